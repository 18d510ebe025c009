/*
 * Declares the native entry points of the management library named by SdkDllName, the user32
 * window functions, and the structures passed to them by reference. The native calls return int,
 * and the structures are filled or read in place through ref parameters.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms; 
namespace ModularServerDiscovery
{
    #region Native Structures

    //Session Information Structure
    internal struct SessionInfo
    {
        /// <summary>
        /// Native code writes this IntPtr through the ref parameter, and the same struct is passed
        /// back by reference to the disconnect call.
        /// </summary>
        public IntPtr ConnectionHandle;
    }
    /// <summary>
    /// The attribute skips the runtime's unmanaged-code permission stack walk on each call into
    /// these methods.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the native error code right after the
        /// call returns.
        /// </summary>
        [DllImport(ResourceStrings.SdkDllName, EntryPoint = "InitializeServerMgmtAPI", SetLastError = true)]
        internal static extern int InitializeServerMgmtAPI(string ErrorLogName);

        [DllImport(ResourceStrings.SdkDllName, EntryPoint = "IntelSrvrMgmt_MMGetConnection", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern int IntelSrvrMgmt_MMGetConnection(ref ServerInfo ptrServerInfo, ref SessionInfo ptrSessionID);

        [DllImport(ResourceStrings.SdkDllName, EntryPoint = "IntelSrvrMgmt_MMDisconnectServer", SetLastError = true)]
        internal static extern int IntelSrvrMgmt_MMDisconnectServer(ref SessionInfo ptrSessionID);

        /// <summary>
        /// The marshaller passes the StringBuilder as a writable buffer sized by its capacity, and
        /// the native side writes both the text and actualSize in place.
        /// </summary>
        [DllImport(ResourceStrings.SdkDllName, EntryPoint = "IntelSrvrMgmt_MMGetManagementXMLInfo", SetLastError = true)]
        internal static extern int IntelSrvrMgmt_MMGetManagementXMLInfo(StringBuilder xmlString, ref int actualSize);

        /// <summary>
        /// MarshalAs Bool passes the ref flag as a 4-byte Win32 BOOL that native code can set.
        /// </summary>
        [DllImport(ResourceStrings.SdkDllName, EntryPoint = "IntelSrvrMgmt_MMDiscoverServer", CharSet = CharSet.Auto)]
        internal static extern int IntelSrvrMgmt_MMDiscoverServer(ref ServerInfo serverInfo, [MarshalAs(UnmanagedType.Bool)]ref bool bIsDiscovered);
        
        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Posts the show command to the window's thread and returns without waiting for it to be
        /// carried out.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool IsIconic(IntPtr hWnd);
        [DllImport("user32.dll")]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// EnableMenuItem returns the item's previous state, or -1 when the item does not exist.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern int EnableMenuItem(IntPtr hMenu, int wIDEnableItem, int wEnable);
    }
    /// <summary>
    /// Without a layout attribute the fields are marshalled sequentially in this order.
    /// </summary>
    internal struct ServerInfo
    {
        public string ServerHostName;
        public string ServerIPAddress;
        public string Community;
        public string UserName;
        public string Password;
        public protocolVersion protocol;
    }
    #endregion
}
