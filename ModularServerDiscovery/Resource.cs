/*
 * Holds the constant strings the tool shares: file names for the native library, its schema and
 * its log, opening and closing XML tag pairs grouped for interop, and keys for looking up
 * localized interface text. It also declares the device structure and the numbered enumerations
 * kept beside them. Every string member is a compile-time constant, so its value is copied into
 * each caller when that caller is compiled. For every constant, the string value, not the member
 * name, is what other code sends or looks up.
 */
using System;
using System.IO;
using System.Net;


namespace ModularServerDiscovery
{
    /// <summary>
    /// Contains only const fields, so no state is created or changed at run time.
    /// </summary>
    public static class ResourceStrings
    {
        #region Resource Path
        /// <summary>
        /// File Names
        /// </summary>
        public const string SdkDllName = "MultiFlexMgmt.dll";
        /// <summary>
        /// These are bare file names with no directory part, so the folder they resolve against
        /// depends entirely on how the caller combines or searches for them.
        /// </summary>
        public const string xsdFileName = "MultiFlexMgmtSchema.xsd";
        public const string CDllLogFileName = "MultiFlexMgmtSDK.log";

        /// <summary>
        /// Default culture name
        /// </summary>
        public const string DefaultLocale = "en-US";

        /// <summary>
        /// Name of the resource
        /// </summary>
        public const string resourceName = "ModularServerDiscovery";

        /// <summary>
        /// The default resource path
        /// </summary>
        public const string defaultResourcePath = @"C:\Program Files\Intel\ModularServerConsole";
        #endregion

        #region Strings used for Interop

        /// <summary>
        /// Each Api member comes as an OpenTag and CloseTag pair whose strings differ only by the
        /// slash; a rename must change both halves, or the XML built from them will not be well
        /// formed.
        /// </summary>
        public const string ApiGetCMMInfoOpenTag           =   "<IntelSrvrMgmt_MMGetCMMInfo>";
        public const string ApiGetCMMInfoCloseTag          =   "</IntelSrvrMgmt_MMGetCMMInfo>";
        public const string ApiGetProcessorInfoOpenTag     = "<IntelSrvrMgmt_MMGetProcessorInfo>";
        public const string ApiGetProcessorInfoCloseTag    = "</IntelSrvrMgmt_MMGetProcessorInfo>";  
        public const string ApiGetChassisInfoOpenTag       =   "<IntelSrvrMgmt_MMGetChassisInfo>";
        public const string ApiGetChassisInfoCloseTag      =   "</IntelSrvrMgmt_MMGetChassisInfo>";
        public const string ApiGetComputerSystemInfoOpenTag =   "<IntelSrvrMgmt_MMGetComputerSystemInfo>";
        public const string ApiGetComputerSystemInfoCloseTag =   "</IntelSrvrMgmt_MMGetComputerSystemInfo>";
        public const string ApiGetDeviceStatusOpenTag =   "<IntelSrvrMgmt_MMGetDeviceStatus>";
        public const string ApiGetDeviceStatusCloseTag =   "</IntelSrvrMgmt_MMGetDeviceStatus>";
        /// <summary>
        /// Constant name and element name part ways here: the DIMM pair holds the
        /// MMGetComputerSystemMemoryInfo element, so trace these members by their string value
        /// rather than their name.
        /// </summary>
        public const string ApiGetDIMMInfoOpenTag =   "<IntelSrvrMgmt_MMGetComputerSystemMemoryInfo>";
        public const string ApiGetDIMMInfoCloseTag =  "</IntelSrvrMgmt_MMGetComputerSystemMemoryInfo>";
        public const string ApiGetComputerSystemDriveInfoOpenTag =   "<IntelSrvrMgmt_MMGetComputerSystemDriveInfo>";
        public const string ApiGetComputerSystemDriveInfoCloseTag =  "</IntelSrvrMgmt_MMGetComputerSystemDriveInfo>";
        public const string ApiGetComputerSystemMacInfoOpenTag =     "<IntelSrvrMgmt_MMGetComputerSystemMacInfo>";
        public const string ApiGetComputerSystemMacInfoCloseTag =    "</IntelSrvrMgmt_MMGetComputerSystemMacInfo>";
       
        /// <summary>
        /// MgmtAPI is the one element in this group without the shared prefix that every other
        /// element name starts with.
        /// </summary>
        public const string ApiMgmtAPIOpenTag              =   "<MgmtAPI>";
        public const string ApiMgmtAPICloseTag             =   "</MgmtAPI>";
        public const string ApiGetSensorListOpenTag        =   "<IntelSrvrMgmt_MMGetSensorList>";
        public const string ApiGetSensorListCloseTag       =   "</IntelSrvrMgmt_MMGetSensorList>";
        public const string ApiGetLedListOpenTag           =   "<IntelSrvrMgmt_MMGetLedList>";
        public const string ApiGetLedListCloseTag          =   "</IntelSrvrMgmt_MMGetLedList>";
        public const string ApiGetSwitchInfoOpenTag        =   "<IntelSrvrMgmt_MMGetSwitchInfo>";
        public const string ApiGetSwitchInfoCloseTag       =   "</IntelSrvrMgmt_MMGetSwitchInfo>";
        public const string ApiGetBlowerModuleInfoOpenTag  =   "<IntelSrvrMgmt_MMGetBlowerModuleInfo>";
        public const string ApiGetBlowerModuleInfoCloseTag =   "</IntelSrvrMgmt_MMGetBlowerModuleInfo>";
        /// <summary>
        /// The PowerModule pair writes the MMGetPowerSupplyInfo element, not an element with
        /// PowerModule in its name.
        /// </summary>
        public const string ApiGetPowerModuleInfoOpenTag   =   "<IntelSrvrMgmt_MMGetPowerSupplyInfo>";
        public const string ApiGetPowerModuleInfoCloseTag  =   "</IntelSrvrMgmt_MMGetPowerSupplyInfo>";
        public const string ApiGetSCMInfoOpenTag           =   "<IntelSrvrMgmt_MMGetSCMInfo>";
        public const string ApiGetSCMInfoCloseTag          =   "</IntelSrvrMgmt_MMGetSCMInfo>";
        public const string ApiGetSCMBatteryInfoOpenTag    =   "<IntelSrvrMgmt_MMGetSCMBatteryInfo>";
        public const string ApiGetSCMBatteryInfoCloseTag   =   "</IntelSrvrMgmt_MMGetSCMBatteryInfo>";
        public const string ApiGetDriveInfoOpenTag         =   "<IntelSrvrMgmt_MMGetDriveInfo>";
        public const string ApiGetDriveInfoCloseTag        =   "</IntelSrvrMgmt_MMGetDriveInfo>";
        public const string ApiGetStoragePoolInfoOpenTag   =   "<IntelSrvrMgmt_MMGetStoragePoolInfo>";
        public const string ApiGetStoragePoolInfoCloseTag  =   "</IntelSrvrMgmt_MMGetStoragePoolInfo>";
        public const string ApiGetStorageInfoOpenTag       =   "<IntelSrvrMgmt_MMGetStorageInfo>";
        public const string ApiGetStorageInfoCloseTag      =   "</IntelSrvrMgmt_MMGetStorageInfo>";
        /// <summary>
        /// The VirtualDrive pair maps to MMGetStorageVirtualDriveInfo and the SpareDrive pair below
        /// maps to MMGetStorageSpareInfo, both with a Storage part absent from the constant names.
        /// </summary>
        public const string ApiGetVirtualDriveInfoOpenTag  =   "<IntelSrvrMgmt_MMGetStorageVirtualDriveInfo>";
        public const string ApiGetVirtualDriveInfoCloseTag =   "</IntelSrvrMgmt_MMGetStorageVirtualDriveInfo>";
        public const string ApiGetSpareDriveInfoOpenTag    =   "<IntelSrvrMgmt_MMGetStorageSpareInfo>";
        public const string ApiGetSpareDriveInfoCloseTag   =   "</IntelSrvrMgmt_MMGetStorageSpareInfo>";
        /// <summary>
        /// The element is spelled ComputerSysVirtlDriveInfo exactly as shown; the string must stay
        /// byte for byte the same, whatever the constant is called.
        /// </summary>
        public const string ApiGetBladeToVirtDriveInfoOpenTag           =   "<IntelSrvrMgmt_MMGetComputerSysVirtlDriveInfo>";
        public const string ApiGetBladeToVirtDriveInfoCloseTag          =   "</IntelSrvrMgmt_MMGetComputerSysVirtlDriveInfo>";
        public const string ApiGetComputerSystemFruInfoOpenTag          =   "<IntelSrvrMgmt_MMGetComputerSystemFruInfo>";
        public const string ApiGetComputerSystemFruInfoCloseTag         =   "</IntelSrvrMgmt_MMGetComputerSystemFruInfo>";
        public const string ApiGetSwitchIfInfoOpenTag              =   "<IntelSrvrMgmt_MMGetSwitchIfInfo>";
        public const string ApiGetSwitchIfInfoCloseTag             =   "</IntelSrvrMgmt_MMGetSwitchIfInfo>";
        /// <summary>
        /// Unlike most elements here, MMGetSwitchPhyPorts has no Info suffix, and the
        /// DriveIndexInfo pair below writes MMGetStorageDeviceIndexes.
        /// </summary>
        public const string ApiGetSwitchPhyPortsInfoOpenTag        =   "<IntelSrvrMgmt_MMGetSwitchPhyPorts>";
        public const string ApiGetSwitchPhyPortsInfoCloseTag       =   "</IntelSrvrMgmt_MMGetSwitchPhyPorts>";
        public const string ApiGetDriveIndexInfoOpenTag            =   "<IntelSrvrMgmt_MMGetStorageDeviceIndexes>";
        public const string ApiGetDriveIndexInfoCloseTag           =   "</IntelSrvrMgmt_MMGetStorageDeviceIndexes>";

       /// <summary>
       /// Casing is mixed on purpose of the values themselves: SESSION and DEVICE_INFO are upper
       /// case while connectionHandle, deviceType and deviceID are camel case. XML names are case
       /// sensitive, so each spelling must be kept exactly.
       /// </summary>
       public const string TypeRequestOpenTag             =   "<Request>";
        public const string TypeRequestCloseTag            =   "</Request>";
        public const string TypeSessionOpenTag             =   "<SESSION>";
        public const string TypeSessionCloseTag            =   "</SESSION>";
        public const string TypeConnectionHandleOpenTag    =    "<connectionHandle>";
        public const string TypeConnectionHandleCloseTag   =    "</connectionHandle>";
        public const string TypeDeviceInfoOpenTag          =   "<DEVICE_INFO>";
        public const string TypeDeviceInfoCloseTag         =   "</DEVICE_INFO>";
        public const string TypeDeviceTypeOpenTag          =   "<deviceType>";
        public const string TypeDeviceTypeCloseTag         =   "</deviceType>";
        public const string TypeDeviceIdOpenTag            =   "<deviceID>";
        public const string TypeDeviceIdCloseTag           =   "</deviceID>";
        #endregion

       

        #region Resource strings for Native and Discovery

        /// <summary>
        /// In this region nearly every value repeats its member name, so the value acts as the key
        /// for a localized resource entry. Renaming a member leaves lookups unchanged, while
        /// editing the string changes which entry is found.
        /// </summary>
        public const string RunDiscoveryButton      = "RunDiscoveryButton";
        public const string CloseButton             = "CloseButton";      
        public const string IPAddress               = "IPAddress";
        public const string HostName                = "HostName";
        public const string DefaultCommunityString  = "DefaultCommunityString";
        public const string CommunityStringLabel    = "CommunityStringLabel";
        /// <summary>
        /// One of the few keys whose value differs from its member name; lookups use
        /// DiscoveryConfigurationFormTitle.
        /// </summary>
        public const string MainScreenTitle         = "DiscoveryConfigurationFormTitle";

        /// <summary>
        /// Unlike its neighbours this value is ready-made English text with spaces rather than a
        /// lookup key, so it can be used without any localized resource being loaded.
        /// </summary>
        public const string ResourceFilesNotFoundError = "Resource Files not Found";
        public const string GeneralInformation      = "GeneralInformation";
        public const string HealthStatus            = "HealthStatus";
        public const string FirmwareVersion         = "FirmwareVersion";
        public const string Temperature             = "Temperature";
        public const string DegreeCelsius           = "DegreeCelsius";
        public const string Name                    = "Name";
        public const string PowerState              = "PowerState";
        public const string OSinstalled             = "OSinstalled";
        public const string Memory                  = "Memory";
        public const string Processor1              = "Processor1";
        public const string Processor1Status        = "Processor1Status";
        public const string Processor2              = "Processor2";
        public const string Processor2Status        = "Processor2Status";
        /// <summary>
        /// Even the unit label is a key, so the displayed unit text comes from the resource entry,
        /// not from this string.
        /// </summary>
        public const string GB                      = "GB";
        public const string VirtualDriveName        = "VirtualDriveName";
        public const string RAIDLevel               = "RAIDLevel";
        public const string Drive                   = "Drive";
        /// <summary>
        /// AssignedServer and AssignedServername are two separate keys that differ only by the
        /// trailing "name".
        /// </summary>
        public const string AssignedServer          = "AssignedServer";
        public const string AssignedServername      = "AssignedServername";
       
        public const string ChassisDiscovery        = "ChassisDiscovery";
        public const string Discovery               = "Discovery";
        public const string DiscoverModularServer   = "DiscoverModularServer";
        public const string DiscoveryPending        = "DiscoveryPending";        
        public const string ChassisManagement       = "ChassisManagement";
        public const string ChassisPowerandCooling  = "ChassisPowerandCooling";
        /// <summary>
        /// Keys are kept in the exact spelling given, as with ManagmentModule further down;
        /// changing the spelling points the lookup at a different entry.
        /// </summary>
        public const string ChassisStorageModuleandEthernetSwitchs = "ChassisStorageModuleandEthernetSwitchs";
        public const string ComputeModules          = "ComputeModules";
        public const string Storage                 = "Storage";
        public const string VirtualDrive1           = "VirtualDrive1";
        /// <summary>
        /// The status keys OK, WARNING, CRITICAL, UNKNOWN and NOTPRESENT are all upper case, and a
        /// ResourceManager lookup is case sensitive unless IgnoreCase is set.
        /// </summary>
        public const string OK                      = "OK";
        public const string WARNING                 = "WARNING";
        public const string CRITICAL                = "CRITICAL";
        public const string UNKNOWN                 = "UNKNOWN";
        public const string NOTPRESENT              = "NOTPRESENT";
        /// <summary>
        /// Six fixed numbered keys, Server1 to Server6; a seventh label would need its own new
        /// constant.
        /// </summary>
        public const string Server1                 = "Server1";
        public const string Server2                 = "Server2";
        public const string Server3                 = "Server3";
        public const string Server4                 = "Server4";
        public const string Server5                 = "Server5";
        public const string Server6                 = "Server6";
        public const string StorageControllerModules = "StorageControllerModules";
        public const string EthernetSwitchModules   = "EthernetSwitchModules";
        public const string PowerSupplies           = "PowerSupplies";
        public const string ManagmentModule         = "ManagmentModule";
        public const string ClickOnDiscoveryTask    = "ClickOnDiscoveryTask";
        public const string None                    = "None";
        public const string Fans                    = "Fans";
        public const string LaunchModularServerControlUI = "LaunchModularServerControlUI";
        public const string Edition                 = "Edition";
        public const string SubSystem               = "SubSystem";
        public const string DatasourceName                  = "DatasourceName";
        public const string Health                  = "Health";
        public const string Status                  = "Status";
        public const string ModularServerConsole    = "ModularServerConsole";
        /// <summary>
        /// These validation keys are all distinct strings; the IP and host name variants must not
        /// be merged, as each looks up its own text.
        /// </summary>
        public const string EnterValidSNMPCommunityString = "EnterValidSNMPCommunityString";
        public const string EnterValidModularServerIP   = "EnterValidModularServerIP";
        public const string EnterValidModularServerHostName = "EnterValidModularServerHostName";
        public const string EnteredCMMIPisnotoncurrentsystem  = "EnteredCMMIPisnotoncurrentsystem";
        public const string ModularServerDiscoveryisSuccessful = "ModularServerDiscoveryisSuccessful";
        public const string ModularServerhasalreadybeenDiscovered = "ModularServerhasalreadybeenDiscovered";
        public const string EnteredIPaddressisnotaModularServer = "EnteredIPaddressisnotaModularServer";
        public const string InvalidModularServerHostName = "InvalidModularServerHostName";
        public const string ModularServer           = "ModularServer";
        public const string ModularServerDescription = "ModularServerDescription";
        public const string ChecktheRemoteConnection = "ChecktheRemoteConnection";
        public const string ServerisSwitchedoff     = "ServerisSwitchedoff";
        public const string PowerBlank              = "PowerBlank";
        public const string StoragePoolID           = "StoragePoolID";
        public const string Error                   = "Error";
        public const string Version                 = "Version";
        public const string Windows                 = "Windows";
        public const string Checknetwork            = "Checknetwork";
        /// <summary>
        /// The Centro keys are used as they stand; each names its own entry.
        /// </summary>
        public const string CentroManagementConnection  = "CentroManagementConnection";
        public const string CentroSecurityConnection    = "CentroSecurityConnection";
        public const string CentroMessagingConnection   = "CentroMessagingConnection";
        public const string CentroSQLConnection         = "CentroSQLConnection";
        /// <summary>
        /// off is lower case while ON below is upper case, so under a case-sensitive lookup they
        /// are separate keys.
        /// </summary>
        public const string off                    = "off";
        public const string DATA_NOT_AVAILABLE     = "DATA_NOT_AVAILABLE";
        public const string STANDBY                = "STANDBY";
        public const string ON                     = "ON";
        public const string NotReachable           = "NotReachable";
        public const string ValidateIP             = "ValidateIP";
        public const string IPOrHostName           = "IPOrHostName";
        /// <summary>
        /// IPRange, StartIP, EndIP and ErrorIPRange are four independent keys with nothing tying
        /// their values together.
        /// </summary>
        public const string IPRange                = "IPRange";
        public const string StartIP                = "StartIP";
        public const string EndIP                  = "EndIP";
        public const string DisplayError           = "DisplayError";
        public const string ErrorIPRange           = "ErrorIPRange";
        #endregion

    }
    #region Structures
    /// <summary>
    /// A struct with no layout attribute is laid out sequentially, so field order here is the
    /// memory order: an int, then a byte. DeviceID as a byte holds only 0 to 255; an int larger
    /// than that needs an explicit cast and wraps in unchecked code, for example 300 becomes 44.
    /// </summary>
    internal struct DeviceInfo
    {
        public int TypeOfDevice;
        public byte DeviceID;
    }

    /// <summary>
    /// Explicit values fix each member's number independently of declaration order; FAN_FRU_DED is
    /// used as it stands.
    /// </summary>
    internal enum DeviceLEDType
    {
        BLADE_LED                          =0,
        CMM_LED                            =1,
        FAN_FRU_DED                        =2,
        POWER_SUPPLY_LED                   =3,
        SWITCH_LED                         =4
    }

    /// <summary>
    /// Numbered 0 to 3; because the values are explicit, moving a member does not change its
    /// number.
    /// </summary>
    internal enum DeviceSensorType
    {
        BLADE_CPU_SENSOR                   =0,
        FAN_FRU_SENSOR                     =1,
        POWER_SUPPLY_SENSOR                =2,
        SCM_BATTERY_SENSOR                 =3
    }

    /// <summary>
    /// Values run 0 to 13 with DEVICE_TYPE_UNKNOWN last. A new member needs its own unused number,
    /// and casting an out-of-range int to this enum does not throw, so a value outside the range is
    /// still accepted.
    /// </summary>
    internal enum DeviceType
	{
		DEVICE_TYPE_CMM				       =0,
		DEVICE_TYPE_CHASSIS			       =1,
		DEVICE_TYPE_BLADE			       =2,
		DEVICE_TYPE_SWITCH			       =3,
		DEVICE_TYPE_STORAGE_CONTROLLER     =4,
        DEVICE_TYPE_STORAGE_POOL	       =5,
        DEVICE_TYPE_STORAGE_VIRT_DRIVE	   =6,
        DEVICE_TYPE_STORAGE_SPARE	       =7,
        DEVICE_TYPE_DISK_DRIVE             =8,
        DEVICE_TYPE_SENSOR                 =9,
		DEVICE_TYPE_LED			           =10,
		DEVICE_TYPE_POWER_SUPPLY	       =11,
		DEVICE_TYPE_BLOWER              	   =12,
		DEVICE_TYPE_UNKNOWN                =13
	}
    #endregion
}
