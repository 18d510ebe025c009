/*
 * Stand-in for MultiFlexMgmt.dll, the vendor's management library through which both parts reach
 * the chassis management module (CMM) of a modular server. The library and the CMM, a device, can't
 * be had here, so this small native replacement does the library's work against a description of
 * each chassis instead of the network: one file per chassis address, <folder>/<address>.xml, the
 * folder named by the environment variable MULTIFLEXMGMT_CHASSIS_DIR. A description holds the
 * community string and, for each API element and device, the body that the module answers:
 *
 *   <chassis community="public">
 *     <IntelSrvrMgmt_MMGetComputerSystemMacInfo deviceType="2" deviceID="1">...</...>
 *   </chassis>
 *
 * A request without DEVICE_INFO matches the element without attributes. Built as
 * libMultiFlexMgmt.so, which Mono loads for DllImport("MultiFlexMgmt.dll").
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <libxml/parser.h>
#include <libxml/tree.h>

/* The status codes of the library's api_status. */
enum
{
    STATUS_SUCCESS = 0,
    STATUS_INVALID_SESSION = 3,
    STATUS_SDK_NOT_INITIALIZED = 4,
    STATUS_SDK_ALLREADY_INITIALIZED = 5,
    STATUS_OPEN_CONNECTION_FAILED = 8,
    STATUS_XML_PARSING_ERROR = 9,
    STATUS_SNMP_TIMEOUT = 11,
    STATUS_INVALID_TARGET = 13,
    STATUS_INSUFFICIENT_MEMORY = 14
};

/* Layouts as the callers marshal them: five char* and an int; one pointer-sized handle. */
typedef struct
{
    char *ServerHostName;
    char *ServerIPAddress;
    char *Community;
    char *UserName;
    char *Password;
    int protocol;
} ServerInfo;

typedef struct
{
    intptr_t ConnectionHandle;
} SessionInfo;

#define MAX_SESSIONS 64
#define RESPONSE "<MgmtAPI><%s><Response>%s</Response></%s></MgmtAPI></MultiFlexMgmtAPIs>"

static struct
{
    intptr_t handle;
    char address[64];
} sessions[MAX_SESSIONS];

static int initialized;
static intptr_t lastHandle;
static char logPath[4096];

static void logLine(const char *what, const char *address, int status)
{
    FILE *log = logPath[0] ? fopen(logPath, "a") : NULL;
    if (log)
    {
        fprintf(log, "%s %s: %d\n", what, address ? address : "", status);
        fclose(log);
    }
}

/* The description of the chassis at address, or NULL when there is none. */
static xmlDocPtr loadChassis(const char *address)
{
    const char *dir = getenv("MULTIFLEXMGMT_CHASSIS_DIR");
    char path[4096];
    if (!dir || !address || !*address || strchr(address, '/'))
    {
        return NULL;
    }
    snprintf(path, sizeof(path), "%s/%s.xml", dir, address);
    return xmlReadFile(path, NULL, XML_PARSE_NOBLANKS | XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
}

/* 0 when the chassis answers to this community, else the status the caller reports. */
static int checkChassis(const ServerInfo *server, int *communityMatches)
{
    xmlDocPtr doc = loadChassis(server->ServerIPAddress);
    xmlChar *community;
    if (!doc)
    {
        return STATUS_SNMP_TIMEOUT;
    }
    community = xmlGetProp(xmlDocGetRootElement(doc), BAD_CAST "community");
    *communityMatches = community && server->Community && strcmp((char *)community, server->Community) == 0;
    xmlFree(community);
    xmlFreeDoc(doc);
    return STATUS_SUCCESS;
}

int InitializeServerMgmtAPI(const char *errorLogName)
{
    char *p;
    if (initialized)
    {
        return STATUS_SDK_ALLREADY_INITIALIZED;
    }
    initialized = 1;
    /* The log's name may use either path separator, as on the library's own platform. */
    snprintf(logPath, sizeof(logPath), "%s", errorLogName ? errorLogName : "");
    for (p = logPath; *p; p++)
    {
        if (*p == '\\')
        {
            *p = '/';
        }
    }
    logLine("InitializeServerMgmtAPI", NULL, STATUS_SUCCESS);
    return STATUS_SUCCESS;
}

int IntelSrvrMgmt_MMDiscoverServer(ServerInfo *serverInfo, int *bIsDiscovered)
{
    int matches = 0;
    int status;
    if (!initialized)
    {
        return STATUS_SDK_NOT_INITIALIZED;
    }
    status = checkChassis(serverInfo, &matches);
    *bIsDiscovered = status == STATUS_SUCCESS && matches;
    logLine("IntelSrvrMgmt_MMDiscoverServer", serverInfo->ServerIPAddress, status);
    return status;
}

int IntelSrvrMgmt_MMGetConnection(ServerInfo *serverInfo, SessionInfo *session)
{
    int matches = 0;
    int i;
    if (!initialized)
    {
        return STATUS_SDK_NOT_INITIALIZED;
    }
    if (checkChassis(serverInfo, &matches) != STATUS_SUCCESS || !matches)
    {
        logLine("IntelSrvrMgmt_MMGetConnection", serverInfo->ServerIPAddress, STATUS_OPEN_CONNECTION_FAILED);
        return STATUS_OPEN_CONNECTION_FAILED;
    }
    for (i = 0; i < MAX_SESSIONS && sessions[i].handle; i++)
    {
    }
    if (i == MAX_SESSIONS)
    {
        return STATUS_OPEN_CONNECTION_FAILED;
    }
    sessions[i].handle = ++lastHandle;
    snprintf(sessions[i].address, sizeof(sessions[i].address), "%s", serverInfo->ServerIPAddress);
    session->ConnectionHandle = sessions[i].handle;
    logLine("IntelSrvrMgmt_MMGetConnection", serverInfo->ServerIPAddress, STATUS_SUCCESS);
    return STATUS_SUCCESS;
}

static int findSession(intptr_t handle)
{
    int i;
    for (i = 0; handle && i < MAX_SESSIONS; i++)
    {
        if (sessions[i].handle == handle)
        {
            return i;
        }
    }
    return -1;
}

int IntelSrvrMgmt_MMDisconnectServer(SessionInfo *session)
{
    int i = findSession(session->ConnectionHandle);
    if (i < 0)
    {
        return STATUS_INVALID_SESSION;
    }
    sessions[i].handle = 0;
    return STATUS_SUCCESS;
}

/* The first element child of node named name (any name when NULL). */
static xmlNodePtr child(xmlNodePtr node, const char *name)
{
    xmlNodePtr c;
    for (c = node ? node->children : NULL; c; c = c->next)
    {
        if (c->type == XML_ELEMENT_NODE && (!name || xmlStrcmp(c->name, BAD_CAST name) == 0))
        {
            return c;
        }
    }
    return NULL;
}

/* Whether attribute name of node equals value, or is absent when value is NULL. */
static int attributeIs(xmlNodePtr node, const char *name, const char *value)
{
    xmlChar *attribute = xmlGetProp(node, BAD_CAST name);
    int same = value ? attribute && strcmp((char *)attribute, value) == 0 : attribute == NULL;
    xmlFree(attribute);
    return same;
}

int IntelSrvrMgmt_MMGetManagementXMLInfo(char *xmlString, int *actualSize)
{
    xmlDocPtr request, chassis = NULL;
    xmlNodePtr api, query, device, answer;
    xmlChar *handle, *type = NULL, *id = NULL;
    xmlBufferPtr body;
    const char *mgmt;
    size_t headerLength, needed;
    int session, status = STATUS_SUCCESS;

    if (!initialized)
    {
        return STATUS_SDK_NOT_INITIALIZED;
    }
    request = xmlReadMemory(xmlString, (int)strlen(xmlString), NULL, NULL, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
    mgmt = strstr(xmlString, "<MgmtAPI>");
    api = child(child(xmlDocGetRootElement(request), "MgmtAPI"), NULL);
    query = child(api, "Request");
    if (!request || !mgmt || !query)
    {
        xmlFreeDoc(request);
        return STATUS_XML_PARSING_ERROR;
    }
    handle = xmlNodeGetContent(child(child(query, "SESSION"), "connectionHandle"));
    session = handle ? findSession((intptr_t)strtoll((char *)handle, NULL, 10)) : -1;
    xmlFree(handle);
    if (session < 0)
    {
        xmlFreeDoc(request);
        return STATUS_INVALID_SESSION;
    }
    device = child(query, "DEVICE_INFO");
    if (device)
    {
        type = xmlNodeGetContent(child(device, "deviceType"));
        id = xmlNodeGetContent(child(device, "deviceID"));
    }

    /* The module's answer: the description's element for this API and device. */
    chassis = loadChassis(sessions[session].address);
    for (answer = chassis ? child(xmlDocGetRootElement(chassis), (const char *)api->name) : NULL; answer; answer = answer->next)
    {
        if (answer->type == XML_ELEMENT_NODE && xmlStrcmp(answer->name, api->name) == 0 &&
            attributeIs(answer, "deviceType", (char *)type) && attributeIs(answer, "deviceID", (char *)id))
        {
            break;
        }
    }
    if (!chassis)
    {
        status = STATUS_OPEN_CONNECTION_FAILED;
    }
    else if (!answer)
    {
        status = STATUS_INVALID_TARGET;
    }
    else
    {
        xmlNodePtr c;
        body = xmlBufferCreate();
        for (c = answer->children; c; c = c->next)
        {
            xmlNodeDump(body, chassis, c, 0, 0);
        }
        /* The header of the request, then the response in place of the request. */
        headerLength = (size_t)(mgmt - xmlString);
        needed = headerLength + (size_t)snprintf(NULL, 0, RESPONSE, api->name, xmlBufferContent(body), api->name) + 1;
        if (needed > (size_t)*actualSize)
        {
            *actualSize = (int)needed;
            status = STATUS_INSUFFICIENT_MEMORY;
        }
        else
        {
            sprintf(xmlString + headerLength, RESPONSE, api->name, xmlBufferContent(body), api->name);
        }
        xmlBufferFree(body);
    }
    xmlFree(type);
    xmlFree(id);
    xmlFreeDoc(chassis);
    xmlFreeDoc(request);
    return status;
}
