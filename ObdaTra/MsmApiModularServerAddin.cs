/*
 * Declares the managed side of a native management SDK: string-valued result structs, device and
 * status enums, and P/Invoke entry points in SafeNativeMethods that load the library named by
 * ResourceStrings.SdkDllName. ServerInfo is passed by reference to the connect and discover calls,
 * SessionInfo to the connect and disconnect calls, and Int32 results can be cast to api_status.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using ModularServerDiscovery;


namespace ObdaTra
{
    #region STRUCT DEFINITIONS

    public struct CMMInfo
    {
        public string cmmSysName;
        public string cmmIndex;
        public string cmmFirmWare;

    }

    /// <summary>
    /// Every count and presence mask is a String rather than an integer, so arithmetic or bit tests
    /// need parsing first.
    /// </summary>
    public struct CBChassis
    {
        public String maxBlades;
        public String numOfBlades;
        public String bladePresenceMask;
        public String maxCMM;
        public String numOfCMM;
        public String cmmPresenceMask;
        public String maxSharedDrives;
        public String numOfSharedDrives;
        public String sDrivenumOfFanFRUs;
        public String maxFanFRUs;
        public String numOfFanFRUs;
        public String fanFrunumOfFanFRUs;
        public String fanFruPresenceMask;
        public String maxPowerSupplies;
        public String numOfPowerSupplies;
        public String numOfPowerBlanks;
        public String numOfPowerUnknowns;
        public String pwrSupplyPresenceMask;
        public String pwrSupplyBlankPresenceMask;
        public String pwrSupplyUnknownPresenceMask;
        public String maxSCMs;
        public String numOfSCMs;
        public String scmPresenceMask;
        public String maxSwitches;
        public String numOfSwitches;
        public String switchPresenceMask;
    }

    public struct DriveIndexes
    {
        public String poolIndexes;
        public String virtDriveIndexes;
        public String spareIndexces;
    }

    #endregion

    #region Addin Member Declarations

    /// <summary>
    /// Implicit values run from 0 for DEVICE_TYPE_CMM to 13 for DEVICE_TYPE_UNKNOWN in declaration
    /// order; inserting or reordering members changes each number.
    /// </summary>
    internal enum DeviceType
    {
        DEVICE_TYPE_CMM,
        DEVICE_TYPE_CHASSIS,
        DEVICE_TYPE_BLADE,
        DEVICE_TYPE_SWITCH,
        DEVICE_TYPE_STORAGE_CONTROLLER,
        DEVICE_TYPE_STORAGE_POOL,
        DEVICE_TYPE_STORAGE_VIRT_DRIVE,
        DEVICE_TYPE_STORAGE_SPARE,
        DEVICE_TYPE_DISK_DRIVE,
        DEVICE_TYPE_SENSOR,
        DEVICE_TYPE_LED,
        DEVICE_TYPE_POWER_SUPPLY,
        DEVICE_TYPE_BLOWER,
        DEVICE_TYPE_UNKNOWN
    }

    internal enum DeviceLEDType
    {
        BLADE_LED,
        CMM_LED,
        FAN_FRU_DED,
        POWER_SUPPLY_LED,
        SWITCH_LED
    }

    internal enum DeviceSensorType
    {
        BLADE_CPU_SENSOR,
        FAN_FRU_SENSOR,
        POWER_SUPPLY_SENSOR,
        SCM_BATTERY_SENSOR
    }

    /// <summary>
    /// TypeOfDevice is an int, not DeviceType, so any int fits; DeviceID is a byte, limiting IDs to
    /// 0 through 255.
    /// </summary>
    internal struct DeviceInfo
    {
        public int TypeOfDevice;
        public byte DeviceID;
    }

    #endregion

    #region SDK Type Declarations

    /// <summary>
    /// C# structs default to sequential layout, so fields marshal in declaration order and
    /// reordering them changes what native code reads.
    /// </summary>
    internal struct ServerInfo
    {
        public string ServerHostName;
        public string ServerIPAddress;
        public string Community;
        public string UserName;
        public string Password;
        /// <summary>
        /// Marshals as its Int32 value; an unset ServerInfo has 0 here, which is
        /// SNMP_VERSION_INVALID.
        /// </summary>
        public protocolVersion protocol;
    }

    internal struct SessionInfo
    {
        public IntPtr ConnectionHandle;
    }

    /// <summary>
    /// Explicit values 0 to 14; an out-of-range Int32 still casts without error but matches no
    /// member.
    /// </summary>
    internal enum api_status
    {
        STATUS_SUCCESS = 0,
        STATUS_FAILURE = 1,
        STATUS_NOT_SUPPORTED = 2,
        STATUS_INVALID_SESSION = 3,
        STATUS_SDK_NOT_INITIALIZED = 4,
        STATUS_SDK_ALLREADY_INITIALIZED = 5,
        STATUS_MEMORY_ALLOCATION_FAILURE = 6,
        STATUS_INVALID_ARGUMENTS = 7,
        STATUS_OPEN_CONNECTION_FAILED = 8,
        STATUS_XML_PARSING_ERROR = 9,
        STATUS_SNMP_DATA_ERROR = 10,
        STATUS_SNMP_TIMEOUT = 11,
        STATUS_SNMP_ERROR = 12,
        STATUS_INVALID_TARGET = 13,
        STATUS_INSUFFICIENT_MEMORY = 14
    }

    internal enum protocolVersion
    {
        SNMP_VERSION_10 = 10,
        SNMP_VERSION_20 = 20,
        SNMP_VERSION_INVALID = 0
    }

    #endregion

    #region Native Method Declarations

    [SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// SetLastError saves the native error code for Marshal.GetLastWin32Error; with no CharSet
        /// the string marshals as ANSI.
        /// </summary>
        [DllImport(ResourceStrings.SdkDllName, SetLastError = true)]
        internal static extern Int32 InitializeServerMgmtAPI(string ErrorLogName);

        [DllImport(ResourceStrings.SdkDllName, CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern Int32 IntelSrvrMgmt_MMGetConnection(ref ServerInfo ptrServerInfo, ref SessionInfo ptrSessionID);

        [DllImport(ResourceStrings.SdkDllName, SetLastError = true)]
        internal static extern Int32 IntelSrvrMgmt_MMDisconnectServer(ref SessionInfo ptrSessionID);

        /// <summary>
        /// StringBuilder Capacity sets the buffer size handed to native code, so size it before
        /// calling; actualSize is by reference so a value can come back.
        /// </summary>
        [DllImport(ResourceStrings.SdkDllName, SetLastError = true)]
        internal static extern Int32 IntelSrvrMgmt_MMGetManagementXMLInfo(StringBuilder xmlString, ref Int32 actualSize);

        /// <summary>
        /// UnmanagedType.Bool marshals the flag as a four-byte Win32 BOOL, passed by reference so
        /// the result is written back.
        /// </summary>
        [DllImport(ResourceStrings.SdkDllName, CharSet = CharSet.Auto)]
        internal static extern Int32 IntelSrvrMgmt_MMDiscoverServer(ref ServerInfo serverInfo, [MarshalAs(UnmanagedType.Bool)]ref bool bIsDiscovered);
    }
    #endregion
}
