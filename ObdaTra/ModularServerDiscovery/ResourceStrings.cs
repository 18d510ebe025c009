/*
 * Collects compile-time String constants for the discovery add-in. They cover the native
 * management library's file name with related schema and log file names, a default culture and
 * install path, matched XML open and close tags for SDK API elements and request fields, and named
 * entries grouped by the screen or message area they serve. Because each is const, its value is
 * copied into every referencing assembly when that assembly compiles, so changing a value only
 * takes effect once those assemblies are rebuilt.
 */
using System;
using System.Resources;
using System.Security;

namespace ModularServerDiscovery
{
    /// <summary>
    /// Static and holding only public const String members, so every entry can appear where C#
    /// demands a compile-time constant, such as attribute arguments and switch case labels.
    /// </summary>
    public static class ResourceStrings
    {
        #region Class Variables

        /// <summary>
        /// Used as the library name by every DllImport in SafeNativeMethods; attribute arguments
        /// must be constants, so turning this into a static readonly field would stop those
        /// declarations compiling.
        /// </summary>
        public const String SdkDllName = "MultiFlexMgmt.dll";
        /// <summary>
        /// A bare file name with no directory part; whatever code opens it must supply any path.
        /// </summary>
        public const String xsdFileName = "MultiFlexMgmtSchema.xsd";
        /// <summary>
        /// Like the schema name, only a file name; any directory has to be added by the code using
        /// it.
        /// </summary>
        public const String CDllLogFileName = "MultiFlexMgmtSDK.log";
        /// <summary>
        /// Culture name in the language-region form that CultureInfo accepts, here English for the
        /// United States.
        /// </summary>
        public const String DefaultLocale = "en-US";
        /// <summary>
        /// Its value is the same text as this class's namespace.
        /// </summary>
        public const String resourceName = "ModularServerDiscovery";
        public const String OEMresourceName = "Resources";
        /// <summary>
        /// Verbatim literal, so each backslash is a literal path separator and needs no escaping;
        /// the absolute path is fixed at compile time and does not follow an install placed
        /// elsewhere.
        /// </summary>
        public const String defaultResourcePath = @"C:\Program Files\Intel\ModularServerConsole";


        /// <summary>
        /// Each OpenTag/CloseTag pair holds the start and end tag of one XML element, the close tag
        /// being the same name with a leading slash; XML names are case-sensitive, so the text must
        /// match the element exactly, character for character.
        /// </summary>
        public const String ApiGetCMMInfoOpenTag = "<IntelSrvrMgmt_MMGetCMMInfo>";
        public const String ApiGetCMMInfoCloseTag = "</IntelSrvrMgmt_MMGetCMMInfo>";
        public const String ApiGetProcessorInfoOpenTag = "<IntelSrvrMgmt_MMGetProcessorInfo>";
        public const String ApiGetProcessorInfoCloseTag = "</IntelSrvrMgmt_MMGetProcessorInfo>";
        public const String ApiGetChassisInfoOpenTag = "<IntelSrvrMgmt_MMGetChassisInfo>";
        public const String ApiGetChassisInfoCloseTag = "</IntelSrvrMgmt_MMGetChassisInfo>";
        public const String ApiGetComputerSystemInfoOpenTag = "<IntelSrvrMgmt_MMGetComputerSystemInfo>";
        public const String ApiGetComputerSystemInfoCloseTag = "</IntelSrvrMgmt_MMGetComputerSystemInfo>";
        public const String ApiGetDeviceStatusOpenTag = "<IntelSrvrMgmt_MMGetDeviceStatus>";
        public const String ApiGetDeviceStatusCloseTag = "</IntelSrvrMgmt_MMGetDeviceStatus>";
        /// <summary>
        /// The element name does not always follow the identifier: this DIMM pair wraps a
        /// ComputerSystemMemoryInfo element, and the power module, spare drive,
        /// blade-to-virtual-drive, physical ports and drive index pairs below differ too, so search
        /// by tag text rather than field name.
        /// </summary>
        public const String ApiGetDIMMInfoOpenTag = "<IntelSrvrMgmt_MMGetComputerSystemMemoryInfo>";
        public const String ApiGetDIMMInfoCloseTag = "</IntelSrvrMgmt_MMGetComputerSystemMemoryInfo>";
        public const String ApiGetComputerSystemDriveInfoOpenTag = "<IntelSrvrMgmt_MMGetComputerSystemDriveInfo>";
        public const String ApiGetComputerSystemDriveInfoCloseTag = "</IntelSrvrMgmt_MMGetComputerSystemDriveInfo>";
        public const String ApiGetComputerSystemMacInfoOpenTag = "<IntelSrvrMgmt_MMGetComputerSystemMacInfo>";
        public const String ApiGetComputerSystemMacInfoCloseTag = "</IntelSrvrMgmt_MMGetComputerSystemMacInfo>";
        /// <summary>
        /// This pair holds a bare element name without the shared prefix that every other Api pair
        /// carries.
        /// </summary>
        public const String ApiMgmtAPIOpenTag = "<MgmtAPI>";
        public const String ApiMgmtAPICloseTag = "</MgmtAPI>";
        public const String ApiGetSensorListOpenTag = "<IntelSrvrMgmt_MMGetSensorList>";
        public const String ApiGetSensorListCloseTag = "</IntelSrvrMgmt_MMGetSensorList>";
        public const String ApiGetLedListOpenTag = "<IntelSrvrMgmt_MMGetLedList>";
        public const String ApiGetLedListCloseTag = "</IntelSrvrMgmt_MMGetLedList>";
        public const String ApiGetSwitchInfoOpenTag = "<IntelSrvrMgmt_MMGetSwitchInfo>";
        public const String ApiGetSwitchInfoCloseTag = "</IntelSrvrMgmt_MMGetSwitchInfo>";
        public const String ApiGetBlowerModuleInfoOpenTag = "<IntelSrvrMgmt_MMGetBlowerModuleInfo>";
        public const String ApiGetBlowerModuleInfoCloseTag = "</IntelSrvrMgmt_MMGetBlowerModuleInfo>";
        /// <summary>
        /// Named PowerModule here while the element is PowerSupplyInfo; edit both halves of a pair
        /// together, since an open tag without its matching close tag yields malformed XML.
        /// </summary>
        public const String ApiGetPowerModuleInfoOpenTag = "<IntelSrvrMgmt_MMGetPowerSupplyInfo>";
        public const String ApiGetPowerModuleInfoCloseTag = "</IntelSrvrMgmt_MMGetPowerSupplyInfo>";
        public const String ApiGetSCMInfoOpenTag = "<IntelSrvrMgmt_MMGetSCMInfo>";
        public const String ApiGetSCMInfoCloseTag = "</IntelSrvrMgmt_MMGetSCMInfo>";
        public const String ApiGetSCMBatteryInfoOpenTag = "<IntelSrvrMgmt_MMGetSCMBatteryInfo>";
        public const String ApiGetSCMBatteryInfoCloseTag = "</IntelSrvrMgmt_MMGetSCMBatteryInfo>";
        public const String ApiGetDriveInfoOpenTag = "<IntelSrvrMgmt_MMGetDriveInfo>";
        public const String ApiGetDriveInfoCloseTag = "</IntelSrvrMgmt_MMGetDriveInfo>";
        public const String ApiGetStoragePoolInfoOpenTag = "<IntelSrvrMgmt_MMGetStoragePoolInfo>";
        public const String ApiGetStoragePoolInfoCloseTag = "</IntelSrvrMgmt_MMGetStoragePoolInfo>";
        public const String ApiGetStorageInfoOpenTag = "<IntelSrvrMgmt_MMGetStorageInfo>";
        public const String ApiGetStorageInfoCloseTag = "</IntelSrvrMgmt_MMGetStorageInfo>";
        public const String ApiGetVirtualDriveInfoOpenTag = "<IntelSrvrMgmt_MMGetStorageVirtualDriveInfo>";
        public const String ApiGetVirtualDriveInfoCloseTag = "</IntelSrvrMgmt_MMGetStorageVirtualDriveInfo>";
        public const String ApiGetSpareDriveInfoOpenTag = "<IntelSrvrMgmt_MMGetStorageSpareInfo>";
        public const String ApiGetSpareDriveInfoCloseTag = "</IntelSrvrMgmt_MMGetStorageSpareInfo>";
        /// <summary>
        /// The element spelling ComputerSysVirtlDriveInfo is abbreviated differently from the
        /// identifier; keep the text as written or it will no longer match the element.
        /// </summary>
        public const String ApiGetBladeToVirtDriveInfoOpenTag = "<IntelSrvrMgmt_MMGetComputerSysVirtlDriveInfo>";
        public const String ApiGetBladeToVirtDriveInfoCloseTag = "</IntelSrvrMgmt_MMGetComputerSysVirtlDriveInfo>";
        public const String ApiGetComputerSystemFruInfoOpenTag = "<IntelSrvrMgmt_MMGetComputerSystemFruInfo>";
        public const String ApiGetComputerSystemFruInfoCloseTag = "</IntelSrvrMgmt_MMGetComputerSystemFruInfo>";
        public const String ApiGetSwitchIfInfoOpenTag = "<IntelSrvrMgmt_MMGetSwitchIfInfo>";
        public const String ApiGetSwitchIfInfoCloseTag = "</IntelSrvrMgmt_MMGetSwitchIfInfo>";
        public const String ApiGetSwitchPhyPortsInfoOpenTag = "<IntelSrvrMgmt_MMGetSwitchPhyPorts>";
        public const String ApiGetSwitchPhyPortsInfoCloseTag = "</IntelSrvrMgmt_MMGetSwitchPhyPorts>";
        /// <summary>
        /// Last Api pair; its element is StorageDeviceIndexes, while the DriveIndexes struct in
        /// MsmApiModularServerAddin.cs keeps pool, virtual drive and spare index fields as strings.
        /// </summary>
        public const String ApiGetDriveIndexInfoOpenTag = "<IntelSrvrMgmt_MMGetStorageDeviceIndexes>";
        public const String ApiGetDriveIndexInfoCloseTag = "</IntelSrvrMgmt_MMGetStorageDeviceIndexes>";
        

        /// <summary>
        /// The Type pairs wrap request-level fields rather than API names, and their casing is
        /// mixed: SESSION and DEVICE_INFO are upper case while connectionHandle, deviceType and
        /// deviceID are camel case, each to be kept exactly as written.
        /// </summary>
        public const String TypeRequestOpenTag = "<Request>";
        public const String TypeRequestCloseTag = "</Request>";
        public const String TypeSessionOpenTag = "<SESSION>";
        public const String TypeSessionCloseTag = "</SESSION>";
        public const String TypeConnectionHandleOpenTag = "<connectionHandle>";
        public const String TypeConnectionHandleCloseTag = "</connectionHandle>";
        public const String TypeDeviceInfoOpenTag = "<DEVICE_INFO>";
        public const String TypeDeviceInfoCloseTag = "</DEVICE_INFO>";
        public const String TypeDeviceTypeOpenTag = "<deviceType>";
        public const String TypeDeviceTypeCloseTag = "</deviceType>";
        public const String TypeDeviceIdOpenTag = "<deviceID>";
        public const String TypeDeviceIdCloseTag = "</deviceID>";

        // MSM Discovery Form
        public const String RunDiscoveryButton = "RunDiscoveryButton";
        /// <summary>
        /// Discovery form entries; each value equals its identifier except MainScreenTitle, whose
        /// value is DiscoveryConfigurationFormTitle, so a search on the value must use that text.
        /// </summary>
        public const String CloseButton = "CloseButton";
        public const String IPAddress = "IPAddress";
        public const String HostName = "HostName";
        public const String DefaultCommunityString = "DefaultCommunityString";
        public const String CommunityStringLabel = "CommunityStringLabel";
        public const String MainScreenTitle = "DiscoveryConfigurationFormTitle";


        // MSM MVP UI Resource Strings
        public const String ResourceFilesNotFoundError = "Resource Files not Found";
        /// <summary>
        /// ResourceFilesNotFoundError just above is the only entry in the class holding readable
        /// English text, which can be shown directly; every entry from here to the end is a string
        /// identical to its own identifier.
        /// </summary>
        public const String GeneralInformation = "GeneralInformation";
        public const String HealthStatus = "HealthStatus";
        public const String FirmwareVersion = "FirmwareVersion";
        public const String Temperature = "Temperature";
        public const String DegreeCelsius = "DegreeCelsius";
        public const String Name = "Name";
        public const String PowerState = "PowerState";
        public const String OSinstalled = "OSinstalled";
        public const String Memory = "Memory";
        /// <summary>
        /// Processor entries come as name and status pairs for exactly two processors; a third
        /// would need two new constants in the same pattern.
        /// </summary>
        public const String Processor1 = "Processor1";
        public const String Processor1Status = "Processor1Status";
        public const String Processor2 = "Processor2";
        public const String Processor2Status = "Processor2Status";
        public const String GB = "GB";
        public const String VirtualDriveName = "VirtualDriveName";
        public const String RAIDLevel = "RAIDLevel";
        public const String Drive = "Drive";
        public const String AssignedServer = "AssignedServer";
        public const String AssignedServername = "AssignedServername";


        // MSM_DIAGNOSE_PROGRESS
        public const String ChassisDiscovery = "ChassisDiscovery";
        /// <summary>
        /// Progress area names, followed by the status words, numbered server entries and module
        /// group names.
        /// </summary>
        public const String Discovery = "Discovery";
        public const String DiscoverModularServer = "DiscoverModularServer";
        public const String DiscoveryPending = "DiscoveryPending";
        public const String ChassisManagement = "ChassisManagement";
        public const String ChassisPowerandCooling = "ChassisPowerandCooling";
        public const String ChassisStorageModuleandEthernetSwitchs = "ChassisStorageModuleandEthernetSwitchs";
        public const String ComputeModules = "ComputeModules";
        public const String Storage = "Storage";
        public const String VirtualDrive1 = "VirtualDrive1";
        /// <summary>
        /// The five status words are upper case and equal to their identifiers; String.Equals
        /// compares ordinally by default, so Ok or ok would not match.
        /// </summary>
        public const String OK = "OK";
        public const String WARNING = "WARNING";
        public const String CRITICAL = "CRITICAL";
        public const String UNKNOWN = "UNKNOWN";
        public const String NOTPRESENT = "NOTPRESENT";
        /// <summary>
        /// Six fixed numbered entries, Server1 through Server6; any slot beyond six has no constant
        /// here.
        /// </summary>
        public const String Server1 = "Server1";
        public const String Server2 = "Server2";
        public const String Server3 = "Server3";
        public const String Server4 = "Server4";
        public const String Server5 = "Server5";
        public const String Server6 = "Server6";
        public const String StorageControllerModules = "StorageControllerModules";
        public const String EthernetSwitchModules = "EthernetSwitchModules";
        public const String PowerSupplies = "PowerSupplies";
        public const String ManagmentModule = "ManagmentModule";
        public const String ClickOnDiscoveryTask = "ClickOnDiscoveryTask";
        public const String None = "None";
        public const String Fans = "Fans";
        public const String LaunchModularServerControlUI = "LaunchModularServerControlUI";

        // DiagnoseSubSystem
        public const String Edition = "Edition";
        /// <summary>
        /// Subsystem diagnosis entries; Health and Status are separate strings, and the status
        /// words themselves sit in the progress group above.
        /// </summary>
        public const String SubSystem = "SubSystem";
        public const String DatasourceName = "DatasourceName";
        public const String Health = "Health";
        public const String Status = "Status";

        // DiscoveryFormSubmitHandler
        public const String ModularServerConsole = "ModularServerConsole";
        /// <summary>
        /// One entry per input check (community string, IP address, host name), then outcome
        /// entries for success, already discovered, not a modular server and invalid host name.
        /// </summary>
        public const String EnterValidSNMPCommunityString = "EnterValidSNMPCommunityString";
        public const String EnterValidModularServerIP = "EnterValidModularServerIP";
        public const String EnterValidModularServerHostName = "EnterValidModularServerHostName";
        public const String EnteredCMMIPisnotoncurrentsystem = "EnteredCMMIPisnotoncurrentsystem";
        public const String ModularServerDiscoveryisSuccessful = "ModularServerDiscoveryisSuccessful";
        public const String ModularServerhasalreadybeenDiscovered = "ModularServerhasalreadybeenDiscovered";
        public const String EnteredIPaddressisnotaModularServer = "EnteredIPaddressisnotaModularServer";
        public const String InvalidModularServerHostName = "InvalidModularServerHostName";
        public const String ModularServer = "ModularServer";
        public const String ModularServerDescription = "ModularServerDescription";
        public const String ChecktheRemoteConnection = "ChecktheRemoteConnection";

        // SDK_WSMAN_ERROR
        public const String ServerisSwitchedoff = "ServerisSwitchedoff";
        public const String PowerBlank = "PowerBlank";
        public const String StoragePoolID = "StoragePoolID";
        public const String Error = "Error";

        // INITIALIZING_MODULAR_SERVER_INFO_DB
        public const String Version = "Version";
        public const String Windows = "Windows";

        // ERROR_REGISTRY_ACCESS
        public const String Checknetwork = "Checknetwork";
        /// <summary>
        /// The four connection entries differ only in the subsystem at the end of the name:
        /// management, security, messaging and SQL.
        /// </summary>
        public const String CentroManagementConnection = "CentroManagementConnection";
        public const String CentroSecurityConnection = "CentroSecurityConnection";
        public const String CentroMessagingConnection = "CentroMessagingConnection";
        public const String CentroSQLConnection = "CentroSQLConnection";
        /// <summary>
        /// off is lower case while ON and STANDBY are upper case; under a case-sensitive comparison
        /// off does not equal OFF, so use each exactly.
        /// </summary>
        public const String off = "off";
        public const String DATA_NOT_AVAILABLE = "DATA_NOT_AVAILABLE";
        public const String STANDBY = "STANDBY";
        public const String ON = "ON";
        public const String NotReachable = "NotReachable";

        /// <summary>
        /// IP input entries: a single address or host name, or a start-to-end range that has its
        /// own ErrorIPRange entry besides the general DisplayError.
        /// </summary>
        public const String ValidateIP = "ValidateIP";
        public const String IPOrHostName = "IPOrHostName";
        public const String IPRange = "IPRange";
        public const String StartIP = "StartIP";
        public const String EndIP = "EndIP";
        public const String DisplayError = "DisplayError";
        public const String ErrorIPRange = "ErrorIPRange";
        public const String ScmRole = "ScmRole";

        #endregion
    }
}
