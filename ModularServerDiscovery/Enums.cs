using Microsoft.Win32;
using System;

namespace ModularServerDiscovery
{
    enum api_status
    {
        /**
                  The particular operation is successful.
                  **/
        STATUS_SUCCESS = 0,
        /**
                  The particular operation is not successful.
                  **/
        STATUS_FAILURE = 1,
        /**
                  The particular operation is not supported yet.
                  **/
        STATUS_NOT_SUPPORTED = 2,
        /**
                  Session is not valid.
                  **/
        STATUS_INVALID_SESSION = 3,
        /**
                  SDK not initialized.
                  **/
        STATUS_SDK_NOT_INITIALIZED = 4,
        /**
                  SDK is already initialized.
                  **/
        STATUS_SDK_ALLREADY_INITIALIZED = 5,
        /**
                  Memory allocation fails.
                  **/
        STATUS_MEMORY_ALLOCATION_FAILURE = 6,
        /**
                  Arguments are invalid.
                  **/
        STATUS_INVALID_ARGUMENTS = 7,
        /**
                  Fails in opening a tcp connection.
                  **/
        STATUS_OPEN_CONNECTION_FAILED = 8,
        /**
                  XML parsing error.
                  **/
        STATUS_XML_PARSING_ERROR = 9,
        /**
                  Snmp failure getting data.
                  **/
        STATUS_SNMP_DATA_ERROR = 10,
        /**
                  Snmp timeout.
                  **/
        STATUS_SNMP_TIMEOUT = 11,
        /**
                  Snmp error.
                  **/
        STATUS_SNMP_ERROR = 12,
        /**
                  Target is invalid or no data available in the respective target.
                  **/
        STATUS_INVALID_TARGET = 13,
        /**
                  Buffer is not properly allocated (if the user allocates it with invalid size).
                  **/
        STATUS_INSUFFICIENT_MEMORY = 14
    };

    enum protocolVersion
    {
        /**
        * Protocol version to use : Version 1
        **/
        SNMP_VERSION_10 = 10,

        /**
        * Protocol version to use: Version 2
        **/
        SNMP_VERSION_20 = 20,

        /**
        * Protocol version to use: Invalid
        **/
        SNMP_VERSION_INVALID = 0
    };

}
