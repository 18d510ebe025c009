/*
 * Builds the detail columns for the information pane from one DataSource, choosing the layout by
 * comparing the source's DatasourceName with localized strings stored under keys such as
 * "VirtualDrive1", "Server1" to "Server6", "Fans" and "ManagmentModule". GetDetails first calls
 * InitializeResources, which creates a file-based ResourceManager for the current culture or for
 * en-US. It then reads row labels through that manager and group titles through GetStringFromINI,
 * which scans a per-language Resources.ini file. The static culture field is shared: both helpers
 * overwrite it, and GetDetails passes whatever value it holds at each lookup. Each branch runs
 * inside a try block with an empty catch, so it returns whatever columns it had finished when an
 * exception occurred.
 */
using System;
using System.Text;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
using ModularServerDiscovery;
using System.Resources;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;


namespace ObdaTra
{
    /// <summary>
    /// Stateless apart from its two static fields, so every member is static and GetDetails
    /// reinitializes the resource manager on each call.
    /// </summary>
    class AddinDetails
    {
        /// <summary>
        /// Set by InitializeResources and read by GetDetails. It stays null until
        /// InitializeResources succeeds at least once, which is why GetDetails returns early when
        /// initialization fails.
        /// </summary>
        private static ResourceManager _mResourceMgr = null;
        /// <summary>
        /// Culture passed to every ResourceManager.GetString call. It is written by
        /// InitializeResources and again by each GetStringFromINI call, so within GetDetails it can
        /// change from the current culture to en-US partway through building a branch.
        /// </summary>
        private static CultureInfo ci;
        /// <summary>
        /// Make the parions of the management object data, which is diaplayed as part of detail columns in 
        /// the inforamation pane.
        /// </summary>
        /// <param name="businessObj">Contains the managaement object data</param>
        /// <returns>detail column collection (which contains the details for the information pane</returns>

        public static DetailColumnCollection GetDetails(DataSource businessObj)
        {
            // Initialization must come first because every label lookup below dereferences
            // _mResourceMgr. On failure the caller gets an empty collection rather than an
            // exception.
            if (!InitializeResources())
                return new DetailColumnCollection();
            // The environment variable's name is itself a resource string, and the variable is
            // read from the process scope only.
            string InstallLocation = System.Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole", ci), EnvironmentVariableTarget.Process);
            if (String.IsNullOrEmpty(InstallLocation))
            {
                // Applies when the variable is missing or empty, so InstallLocation always holds a
                // non-empty path after this point.
                InstallLocation = "C:\\Program Files\\Intel\\ModularServerConsole";
            }
            // These three columns are used only by the virtual-drive branch, which spreads its
            // drive groups across them.
            DetailColumn virtualcolumn1 = new DetailColumn();
            DetailColumn virtualcolumn2 = new DetailColumn();
            DetailColumn virtualcolumn3 = new DetailColumn();
            // Shared result for every branch. Each branch appends columns in display order and
            // returns it, so at most one branch runs per call.
            DetailColumnCollection virtualdetailcollection = new DetailColumnCollection();
            // Matching is by ordinal string equality against the localized text, so DatasourceName
            // must carry the same text the current resource file holds for this key.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("VirtualDrive1", ci))
            {                
                try
                {
                    // detailscount cycles 0, 1, 2 to pick the target column.
                    // VirtualDriveGroupCount is the index into all of the parallel VirtualDrive_*
                    // lists.
                    int VirtualDriveGroupCount = 0;
                    int detailscount = 0;
                    // The loop count comes from sVirtDriveOpStatus, but the body indexes the
                    // VirtualDrive_Name, _Status, _AssignedServer, _AssignedServerName, _RAIDLevel
                    // and _DriveNO lists. If any of them is shorter, the resulting exception ends
                    // the loop and the groups built so far are kept.
                    for (; VirtualDriveGroupCount < businessObj.sVirtDriveOpStatus.Count; VirtualDriveGroupCount++)
                    {
                        // Drives are dealt round-robin into the three columns. With five drives,
                        // column 1 gets drives 0 and 3, column 2 gets drives 1 and 4, and column 3
                        // gets drive 2.
                        if (detailscount == 0)
                        {
                            // The group title is the INI value for key "10", then " : ", then the
                            // drive name. If GetStringFromINI returns null, the concatenation
                            // still yields " : name".
                            DetailGroup virtualgroup1 = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Name[VirtualDriveGroupCount].ToString());
                            virtualgroup1.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Status[VirtualDriveGroupCount].ToString());
                            virtualgroup1.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Name[VirtualDriveGroupCount].ToString());
                            virtualgroup1.Add(_mResourceMgr.GetString("AssignedServer", ci), businessObj.VirtualDrive_AssignedServer[VirtualDriveGroupCount].ToString());
                            virtualgroup1.Add(_mResourceMgr.GetString("AssignedServername", ci), businessObj.VirtualDrive_AssignedServerName[VirtualDriveGroupCount].ToString());
                            virtualgroup1.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_RAIDLevel[VirtualDriveGroupCount].ToString());
                            virtualgroup1.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_DriveNO[VirtualDriveGroupCount].ToString());

                            // The group is attached only after all six rows are added, so a drive
                            // whose row lookup throws is left out entirely rather than shown
                            // half-filled.
                            virtualcolumn1.Add(virtualgroup1);
                            // Advances so the next drive lands in the next column.
                            detailscount++;
                        }
                        else if (detailscount == 1)
                        {
                            DetailGroup virtualgroup2 = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Name[VirtualDriveGroupCount].ToString());
                            virtualgroup2.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Status[VirtualDriveGroupCount].ToString());
                            virtualgroup2.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Name[VirtualDriveGroupCount].ToString());
                            virtualgroup2.Add(_mResourceMgr.GetString("AssignedServer", ci), businessObj.VirtualDrive_AssignedServer[VirtualDriveGroupCount].ToString());
                            virtualgroup2.Add(_mResourceMgr.GetString("AssignedServername", ci), businessObj.VirtualDrive_AssignedServerName[VirtualDriveGroupCount].ToString());
                            virtualgroup2.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_RAIDLevel[VirtualDriveGroupCount].ToString());
                            virtualgroup2.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_DriveNO[VirtualDriveGroupCount].ToString());

                            virtualcolumn2.Add(virtualgroup2);
                            detailscount++;
                        }
                        else if (detailscount == 2)
                        {
                            DetailGroup virtualgroup3 = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Name[VirtualDriveGroupCount].ToString());
                            virtualgroup3.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Status[VirtualDriveGroupCount].ToString());
                            virtualgroup3.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Name[VirtualDriveGroupCount].ToString());
                            virtualgroup3.Add(_mResourceMgr.GetString("AssignedServer", ci), businessObj.VirtualDrive_AssignedServer[VirtualDriveGroupCount].ToString());
                            virtualgroup3.Add(_mResourceMgr.GetString("AssignedServername", ci), businessObj.VirtualDrive_AssignedServerName[VirtualDriveGroupCount].ToString());
                            virtualgroup3.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_RAIDLevel[VirtualDriveGroupCount].ToString());
                            virtualgroup3.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_DriveNO[VirtualDriveGroupCount].ToString());
                            virtualcolumn3.Add(virtualgroup3);
                            // Wrapping back to 0 sends the fourth, seventh and later drives to
                            // column 1 again.
                            detailscount = 0;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // All three columns are always added, in order, even when empty. With one drive,
                // columns 2 and 3 are empty but still present.
                virtualdetailcollection.Add(virtualcolumn1);
                virtualdetailcollection.Add(virtualcolumn2);
                virtualdetailcollection.Add(virtualcolumn3);
                return virtualdetailcollection;
            }
            // Server1 through Server6 share one layout and differ only in the index into the
            // server_* lists (0 to 5) and in which VirtualDrive_ServerN lists they read.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("Server1", ci))
            {
                try
                {

                    // The summary column is shown only when the status at index 0 differs from the
                    // localized NOTPRESENT text. The drive column below is built either way.
                    if (businessObj.server_Status[0] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        DetailColumn options = new DetailColumn();
                        DetailGroup servers1 = new DetailGroup(GetStringFromINI("9"));
                        servers1.Add(_mResourceMgr.GetString("HealthStatus",ci), businessObj.server_Status[0]);
                        servers1.Add(_mResourceMgr.GetString("Name", ci), businessObj.server_Name[0]);
                        servers1.Add(_mResourceMgr.GetString("IPAddress", ci),businessObj.server_IPAdress[0]);
                        servers1.Add(_mResourceMgr.GetString("PowerState", ci), businessObj.server_PowerState[0]);
                        servers1.Add(_mResourceMgr.GetString("OSinstalled", ci), businessObj.server_OSInstalled[0]);
                        servers1.Add(_mResourceMgr.GetString("Edition", ci), businessObj.server_Edition[0]);
                        servers1.Add(_mResourceMgr.GetString("Version", ci), businessObj.serverVersion[0]);
                        // Memory is shown as the raw value with the localized GB suffix appended
                        // directly, with no separator added here.
                        servers1.Add(_mResourceMgr.GetString("Memory", ci), businessObj.server_Memory[0] +_mResourceMgr.GetString("GB",ci));
                        servers1.Add(_mResourceMgr.GetString("Processor1",ci), businessObj.server_Processor01[0]);
                        servers1.Add(_mResourceMgr.GetString("Processor1Status",ci), businessObj.server_Processor01Status[0]);
                        servers1.Add(_mResourceMgr.GetString("Processor2",ci), businessObj.server_Processor02[0]);
                        servers1.Add(_mResourceMgr.GetString("Processor2Status",ci), businessObj.server_Processor02Status[0]); 
                        options.Add(servers1);
                        // When present, the summary column is the first column in the result,
                        // ahead of the drive column.
                        virtualdetailcollection.Add(options);
                    }
                    // All of this server's drives go into a single column, one group per drive, in
                    // list order.
                    DetailColumn servervirtualdrives1 = new DetailColumn();
                    // The count comes from VirtualDrive_Server1Name. The Status, RAIDLevel and
                    // DriveNO lists are indexed in parallel and must be at least as long.
                    for (int i = 0; i < businessObj.VirtualDrive_Server1Name.Count; i++)
                    {
                        DetailGroup servers1virtualdrive = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Server1Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Server1Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Server1Status[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_Server1RAIDLevel[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_Server1DriveNO[i].ToString()); 
                        servervirtualdrives1.Add(servers1virtualdrive);
                    }
                    // Added even when the server has no drives, so an absent server still yields
                    // one empty column.
                    virtualdetailcollection.Add(servervirtualdrives1);
                }
                catch (Exception)
                {
                }
                // If the summary block threw, the drive column is never added and the collection
                // may be empty.
                return virtualdetailcollection;
            }
            // Same layout as Server1, using index 1 and the VirtualDrive_Server2 lists.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("Server2", ci))
            {
                try
                {
                    // Index 1 must exist in server_Status and in every other server_* list read
                    // below, or the exception skips the whole branch.
                    if (businessObj.server_Status[1] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        DetailColumn options = new DetailColumn();
                        DetailGroup servers1 = new DetailGroup(GetStringFromINI("9"));
                        servers1.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.server_Status[1]);
                        servers1.Add(_mResourceMgr.GetString("Name", ci), businessObj.server_Name[1]);
                        servers1.Add(_mResourceMgr.GetString("IPAddress", ci), businessObj.server_IPAdress[1]);
                        servers1.Add(_mResourceMgr.GetString("PowerState", ci), businessObj.server_PowerState[1]);
                        servers1.Add(_mResourceMgr.GetString("OSinstalled", ci), businessObj.server_OSInstalled[1]);
                        servers1.Add(_mResourceMgr.GetString("Edition", ci), businessObj.server_Edition[1]);
                        servers1.Add(_mResourceMgr.GetString("Version", ci), businessObj.serverVersion[1]);
                        servers1.Add(_mResourceMgr.GetString("Memory", ci), businessObj.server_Memory[1]+ _mResourceMgr.GetString("GB",ci));
                        servers1.Add(_mResourceMgr.GetString("Processor1",ci), businessObj.server_Processor01[1]);
                        servers1.Add(_mResourceMgr.GetString("Processor1Status",ci), businessObj.server_Processor01Status[1]);
                        servers1.Add(_mResourceMgr.GetString("Processor2",ci), businessObj.server_Processor02[1]);
                        servers1.Add(_mResourceMgr.GetString("Processor2Status",ci), businessObj.server_Processor02Status[1]);
                        options.Add(servers1);
                        virtualdetailcollection.Add(options);
                    }

                    // Drive groups for this server are drawn from the VirtualDrive_Server2 lists,
                    // in list order.
                    DetailColumn servervirtualdrives1 = new DetailColumn();
                    for (int i = 0; i < businessObj.VirtualDrive_Server2Name.Count; i++)
                    {
                        DetailGroup servers1virtualdrive = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Server2Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Server2Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Server2Status[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_Server2RAIDLevel[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_Server2DriveNO[i].ToString()); 
                        servervirtualdrives1.Add(servers1virtualdrive);
                    }
                    virtualdetailcollection.Add(servervirtualdrives1);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Same layout as Server1, using index 2 and the VirtualDrive_Server3 lists.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("Server3", ci))
            {
                try
                {
                    // The summary group is built only when the status at index 2 differs from the
                    // localized NOTPRESENT text.
                    if (businessObj.server_Status[2] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        DetailColumn options = new DetailColumn();
                        DetailGroup servers1 = new DetailGroup(GetStringFromINI("9"));
                        servers1.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.server_Status[2]);
                        servers1.Add(_mResourceMgr.GetString("Name", ci), businessObj.server_Name[2]);
                        servers1.Add(_mResourceMgr.GetString("IPAddress", ci), businessObj.server_IPAdress[2]);
                        servers1.Add(_mResourceMgr.GetString("PowerState", ci), businessObj.server_PowerState[2]);
                        servers1.Add(_mResourceMgr.GetString("OSinstalled", ci), businessObj.server_OSInstalled[2]);
                        servers1.Add(_mResourceMgr.GetString("Edition", ci), businessObj.server_Edition[2]);
                        servers1.Add(_mResourceMgr.GetString("Version", ci), businessObj.serverVersion[2]);
                        servers1.Add(_mResourceMgr.GetString("Memory", ci), businessObj.server_Memory[2] + _mResourceMgr.GetString("GB",ci));
                        servers1.Add(_mResourceMgr.GetString("Processor1",ci), businessObj.server_Processor01[2]);
                        servers1.Add(_mResourceMgr.GetString("Processor1Status",ci), businessObj.server_Processor01Status[2]);
                        servers1.Add(_mResourceMgr.GetString("Processor2",ci), businessObj.server_Processor02[2]);
                        servers1.Add(_mResourceMgr.GetString("Processor2Status",ci), businessObj.server_Processor02Status[2]);
                        options.Add(servers1);
                        virtualdetailcollection.Add(options);
                    }
                    // Built regardless of the server status above.
                    DetailColumn servervirtualdrives1 = new DetailColumn();
                    for (int i = 0; i < businessObj.VirtualDrive_Server3Name.Count; i++)
                    {
                        DetailGroup servers1virtualdrive = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Server3Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Server3Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Server3Status[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_Server3RAIDLevel[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_Server3DriveNO[i].ToString());
                        servervirtualdrives1.Add(servers1virtualdrive);
                    }
                    virtualdetailcollection.Add(servervirtualdrives1);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Same layout as Server1, using index 3 and the VirtualDrive_Server4 lists.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("Server4",ci))
            {
                try
                {
                    // The summary group is built only when the status at index 3 differs from the
                    // localized NOTPRESENT text.
                    if (businessObj.server_Status[3] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        DetailColumn options = new DetailColumn();
                        DetailGroup servers1 = new DetailGroup(GetStringFromINI("9"));
                        servers1.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.server_Status[3]);
                        servers1.Add(_mResourceMgr.GetString("Name", ci), businessObj.server_Name[3]);
                        servers1.Add(_mResourceMgr.GetString("IPAddress", ci), businessObj.server_IPAdress[3]);
                        servers1.Add(_mResourceMgr.GetString("PowerState", ci), businessObj.server_PowerState[3]);
                        servers1.Add(_mResourceMgr.GetString("OSinstalled", ci), businessObj.server_OSInstalled[3]);
                        servers1.Add(_mResourceMgr.GetString("Edition", ci), businessObj.server_Edition[3]);
                        servers1.Add(_mResourceMgr.GetString("Version", ci), businessObj.serverVersion[3]);
                        servers1.Add(_mResourceMgr.GetString("Memory", ci), businessObj.server_Memory[3] + _mResourceMgr.GetString("GB",ci));
                        servers1.Add(_mResourceMgr.GetString("Processor1",ci), businessObj.server_Processor01[3]);
                        servers1.Add(_mResourceMgr.GetString("Processor1Status",ci), businessObj.server_Processor01Status[3]);
                        servers1.Add(_mResourceMgr.GetString("Processor2",ci), businessObj.server_Processor02[3]);
                        servers1.Add(_mResourceMgr.GetString("Processor2Status",ci), businessObj.server_Processor02Status[3]);
                        options.Add(servers1);
                        virtualdetailcollection.Add(options);
                    }

                    // Built regardless of the server status above.
                    DetailColumn servervirtualdrives1 = new DetailColumn();
                    for (int i = 0; i < businessObj.VirtualDrive_Server4Name.Count; i++)
                    {
                        DetailGroup servers1virtualdrive = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Server4Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Server4Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Server4Status[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_Server4RAIDLevel[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_Server4DriveNO[i].ToString());
                        
                        servervirtualdrives1.Add(servers1virtualdrive);
                    }
                    virtualdetailcollection.Add(servervirtualdrives1);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Same layout as Server1, using index 4 and the VirtualDrive_Server5 lists.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("Server5", ci))
            {
                try
                {
                    // The summary group is built only when the status at index 4 differs from the
                    // localized NOTPRESENT text.
                    if (businessObj.server_Status[4] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        DetailColumn options = new DetailColumn();
                        DetailGroup servers1 = new DetailGroup(GetStringFromINI("9"));
                        servers1.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.server_Status[4]);
                        servers1.Add(_mResourceMgr.GetString("Name", ci), businessObj.server_Name[4]);
                        servers1.Add(_mResourceMgr.GetString("IPAddress", ci), businessObj.server_IPAdress[4]);
                        servers1.Add(_mResourceMgr.GetString("PowerState", ci), businessObj.server_PowerState[4]);
                        servers1.Add(_mResourceMgr.GetString("OSinstalled", ci), businessObj.server_OSInstalled[4]);
                        servers1.Add(_mResourceMgr.GetString("Edition", ci), businessObj.server_Edition[4]);
                        servers1.Add(_mResourceMgr.GetString("Version", ci), businessObj.serverVersion[4]);
                        servers1.Add(_mResourceMgr.GetString("Memory", ci), businessObj.server_Memory[4] + _mResourceMgr.GetString("GB",ci));
                        servers1.Add(_mResourceMgr.GetString("Processor1",ci), businessObj.server_Processor01[4]);
                        servers1.Add(_mResourceMgr.GetString("Processor1Status",ci), businessObj.server_Processor01Status[4]);
                        servers1.Add(_mResourceMgr.GetString("Processor2",ci), businessObj.server_Processor02[4]);
                        servers1.Add(_mResourceMgr.GetString("Processor2Status",ci), businessObj.server_Processor02Status[4]);
                        options.Add(servers1);
                        virtualdetailcollection.Add(options);
                    }

                    // Built regardless of the server status above.
                    DetailColumn servervirtualdrives1 = new DetailColumn();
                    for (int i = 0; i < businessObj.VirtualDrive_Server5Name.Count; i++)
                    {
                        DetailGroup servers1virtualdrive = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Server5Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Server5Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Server5Status[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_Server5RAIDLevel[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_Server5DriveNO[i].ToString());
                        servervirtualdrives1.Add(servers1virtualdrive);
                    }
                    virtualdetailcollection.Add(servervirtualdrives1);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Same layout as Server1, using index 5 and the VirtualDrive_Server6 lists.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("Server6", ci))
            {
                try
                {
                    // The summary group is built only when the status at index 5 differs from the
                    // localized NOTPRESENT text.
                    if (businessObj.server_Status[5] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        DetailColumn options = new DetailColumn();
                        DetailGroup servers1 = new DetailGroup(GetStringFromINI("9"));
                        servers1.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.server_Status[5]);
                        servers1.Add(_mResourceMgr.GetString("Name", ci), businessObj.server_Name[5]);
                        servers1.Add(_mResourceMgr.GetString("IPAddress", ci), businessObj.server_IPAdress[5]);
                        servers1.Add(_mResourceMgr.GetString("PowerState", ci), businessObj.server_PowerState[5]);
                        servers1.Add(_mResourceMgr.GetString("OSinstalled", ci), businessObj.server_OSInstalled[5]);
                        servers1.Add(_mResourceMgr.GetString("Edition", ci), businessObj.server_Edition[5]);
                        servers1.Add(_mResourceMgr.GetString("Version", ci), businessObj.serverVersion[5]);
                        servers1.Add(_mResourceMgr.GetString("Memory", ci), businessObj.server_Memory[5] + _mResourceMgr.GetString("GB",ci));
                        servers1.Add(_mResourceMgr.GetString("Processor1",ci), businessObj.server_Processor01[5]);
                        servers1.Add(_mResourceMgr.GetString("Processor1Status",ci), businessObj.server_Processor01Status[5]);
                        servers1.Add(_mResourceMgr.GetString("Processor2",ci), businessObj.server_Processor02[5]);
                        servers1.Add(_mResourceMgr.GetString("Processor2Status",ci), businessObj.server_Processor02Status[5]);
                        options.Add(servers1);
                        virtualdetailcollection.Add(options);
                    }
                    // Built regardless of the server status above.
                    DetailColumn servervirtualdrives1 = new DetailColumn();
                    for (int i = 0; i < businessObj.VirtualDrive_Server6Name.Count; i++)
                    {
                        DetailGroup servers1virtualdrive = new DetailGroup(GetStringFromINI("10") + " : " + businessObj.VirtualDrive_Server6Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("VirtualDriveName", ci), businessObj.VirtualDrive_Server6Name[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.VirtualDrive_Server6Status[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("RAIDLevel", ci), businessObj.VirtualDrive_Server6RAIDLevel[i].ToString());
                        servers1virtualdrive.Add(_mResourceMgr.GetString("Drive", ci), businessObj.VirtualDrive_Server6DriveNO[i].ToString());
                        servervirtualdrives1.Add(servers1virtualdrive);
                    }
                    virtualdetailcollection.Add(servervirtualdrives1);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Produces two columns with one group each, for modules 1 and 2. Health comes from the
            // separate SCMHealthStatus1/2 fields, while the role comes from the scmRole list at
            // indexes 0 and 1.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("StorageControllerModules", ci))
            {
                try
                {
                    DetailColumn StorageControllermodulesColumn1 = new DetailColumn();
                    // The title is the INI value for key "8" with " 1" appended. Module 2 uses "
                    // 2".
                    DetailGroup StorageControllermodules1Group = new DetailGroup(GetStringFromINI("8") + " 1");
                    StorageControllermodules1Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.SCMHealthStatus1);
                    // The health row is always shown, but the role row is skipped when the role
                    // equals the localized NOTPRESENT text.
                    if (businessObj.scmRole[0] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        StorageControllermodules1Group.Add(_mResourceMgr.GetString("ScmRole", ci), businessObj.scmRole[0]);
                    }
                    StorageControllermodulesColumn1.Add(StorageControllermodules1Group);
                    // Column 1 is added before module 2 is read, so if scmRole has fewer than two
                    // entries the exception still leaves module 1 in the result.
                    virtualdetailcollection.Add(StorageControllermodulesColumn1);

                    DetailColumn StorageControllermodulesColumn2 = new DetailColumn();
                    DetailGroup StorageControllermodules2Group = new DetailGroup(GetStringFromINI("8") + " 2");
                    StorageControllermodules2Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.SCMHealthStatus2);
                    if (businessObj.scmRole[1] != _mResourceMgr.GetString("NOTPRESENT", ci))
                    {
                        StorageControllermodules2Group.Add(_mResourceMgr.GetString("ScmRole", ci), businessObj.scmRole[1]);
                    }
                    StorageControllermodulesColumn2.Add(StorageControllermodules2Group);
                    virtualdetailcollection.Add(StorageControllermodulesColumn2);

                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Two columns with a single health row each. Nothing here checks for NOTPRESENT, so
            // both modules are always listed.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("EthernetSwitchModules", ci))
            {
                try
                {
                    DetailColumn EthernetSwitchmodulesColumn1 = new DetailColumn();
                    // The title is the INI value for key "7" followed by the module number.
                    DetailGroup EthernetSwitchmodules1Group = new DetailGroup(GetStringFromINI("7") + " 1");
                    EthernetSwitchmodules1Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.EthernetHealthStatus1);
                    EthernetSwitchmodulesColumn1.Add(EthernetSwitchmodules1Group);
                    virtualdetailcollection.Add(EthernetSwitchmodulesColumn1);

                    DetailColumn EthernetSwitchmodulesColumn2 = new DetailColumn();
                    DetailGroup EthernetSwitchmodules2Group = new DetailGroup(GetStringFromINI("7") + " 2");
                    EthernetSwitchmodules2Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.EthernetHealthStatus2);
                    EthernetSwitchmodulesColumn2.Add(EthernetSwitchmodules2Group);
                    virtualdetailcollection.Add(EthernetSwitchmodulesColumn2);

                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Supplies 1 and 2 share the first column and supplies 3 and 4 share the second. A
            // supply appears only when its health string is neither null nor empty.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("PowerSupplies", ci))
            {
                try
                {
                    DetailColumn PowerSuppliesesColumn1 = new DetailColumn();
                    // Unlike other branches, absence is detected by an empty string here rather
                    // than by comparing with NOTPRESENT.
                    if (!String.IsNullOrEmpty(businessObj.PwrSupply1HealthStatus))
                    {
                        DetailGroup PowerSupplies1Group = new DetailGroup(GetStringFromINI("6") + " 1");
                        PowerSupplies1Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.PwrSupply1HealthStatus);
                        PowerSuppliesesColumn1.Add(PowerSupplies1Group);
                    }

                    if (!String.IsNullOrEmpty(businessObj.PwrSupply2HealthStatus))
                    {
                        DetailGroup PowerSupplies2Group = new DetailGroup(GetStringFromINI("6") + " 2");
                        PowerSupplies2Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.PwrSupply2HealthStatus);
                        PowerSuppliesesColumn1.Add(PowerSupplies2Group);
                    }
                    // Created before its groups are filled, so supplies 3 and 4 can still appear
                    // even when supplies 1 and 2 are both absent.
                    DetailColumn PowerSuppliesesColumn2 = new DetailColumn();

                    
                    if (!String.IsNullOrEmpty(businessObj.PwrSupply3HealthStatus))
                    {
                        DetailGroup PowerSupplies3Group = new DetailGroup(GetStringFromINI("6") + " 3");
                        PowerSupplies3Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.PwrSupply3HealthStatus);
                        PowerSuppliesesColumn2.Add(PowerSupplies3Group);
                    }

                    if (!String.IsNullOrEmpty(businessObj.PwrSupply4HealthStatus))
                    {
                        DetailGroup PowerSupplies4Group = new DetailGroup(GetStringFromINI("6") + " 4");
                        PowerSupplies4Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.PwrSupply4HealthStatus);
                        PowerSuppliesesColumn2.Add(PowerSupplies4Group);
                    }
                    // Both columns are added only at the end. An exception anywhere above returns
                    // an empty collection, and two empty columns are returned when every status is
                    // empty.
                    virtualdetailcollection.Add(PowerSuppliesesColumn1);
                    virtualdetailcollection.Add(PowerSuppliesesColumn2);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // Column A always lists the group titled by INI key "3" and the two groups titled by
            // key "4". Column B lists the groups titled by key "5" only for banks whose health is
            // not NOTPRESENT.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("Fans",ci))
            {
                try
                {
                    DetailColumn FanscolumnA = new DetailColumn();
                    DetailGroup IOFansGroup = new DetailGroup(GetStringFromINI("3"));
                    IOFansGroup.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.IOFanHealthStatus);
                    // A temperature equal to the literal string "-32" suppresses the temperature
                    // row. Any other value, including an empty string, is shown with the localized
                    // degree suffix appended.
                    if (businessObj.IOFanTemperature != "-32")
                    {
                        IOFansGroup.Add(_mResourceMgr.GetString("Temperature", ci), businessObj.IOFanTemperature + _mResourceMgr.GetString("DegreeCelsius",ci));
                    }
                    FanscolumnA.Add(IOFansGroup);
                    {
                        // The enclosing braces only scope the local variable. Main fan 1 is always
                        // listed, and only its temperature row is conditional.
                        DetailGroup MainFans1Group = new DetailGroup(GetStringFromINI("4") + " 1");
                        MainFans1Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.MainFan1HealthStatus);
                        if (businessObj.MainFan1Temperature != "-32")
                        {
                            MainFans1Group.Add(_mResourceMgr.GetString("Temperature", ci), businessObj.MainFan1Temperature + _mResourceMgr.GetString("DegreeCelsius",ci));
                        }
                        FanscolumnA.Add(MainFans1Group);
                    }
                    {
                        // Same handling as main fan 1, reading the MainFan2 fields.
                        DetailGroup MainFans2Group = new DetailGroup(GetStringFromINI("4") + " 2");
                        MainFans2Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.MainFan2HealthStatus);
                        if (businessObj.MainFan2Temperature != "-32")
                        {
                            MainFans2Group.Add(_mResourceMgr.GetString("Temperature",ci), businessObj.MainFan2Temperature + _mResourceMgr.GetString("DegreeCelsius",ci));
                        }
                        FanscolumnA.Add(MainFans2Group);
                    }
                    virtualdetailcollection.Add(FanscolumnA);

                    // Can end up empty when all four banks report NOTPRESENT, and it is still
                    // added as the second column.
                    DetailColumn FanscolumnB = new DetailColumn();
                    // Each bank is checked on its own, so bank 3 can appear without banks 1 and 2.
                    // Numbers in the titles keep the bank number and do not close gaps.
                    if (businessObj.PwrSupplyBank1HealthStatus != _mResourceMgr.GetString("NOTPRESENT",ci))
                    {
                        DetailGroup PwrSupply1Group = new DetailGroup(GetStringFromINI("5") + " 1");
                        PwrSupply1Group.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.PwrSupplyBank1HealthStatus);
                        if (businessObj.PwrSupplyBank1Temperature != "-32")
                        {
                            PwrSupply1Group.Add(_mResourceMgr.GetString("Temperature", ci), businessObj.PwrSupplyBank1Temperature + _mResourceMgr.GetString("DegreeCelsius",ci));
                        }
                        FanscolumnB.Add(PwrSupply1Group);
                    }
                    if (businessObj.PwrSupplyBank2HealthStatus != _mResourceMgr.GetString("NOTPRESENT",ci))
                    {
                        DetailGroup PwrSupply2Group = new DetailGroup(GetStringFromINI("5")+" 2");
                        PwrSupply2Group.Add(_mResourceMgr.GetString("HealthStatus",ci), businessObj.PwrSupplyBank2HealthStatus);
                        if (businessObj.PwrSupplyBank2Temperature != "-32")
                        {
                            PwrSupply2Group.Add(_mResourceMgr.GetString("Temperature",ci), businessObj.PwrSupplyBank2Temperature + _mResourceMgr.GetString("DegreeCelsius",ci));
                        }
                        FanscolumnB.Add(PwrSupply2Group);
                    }
                    if (businessObj.PwrSupplyBank3HealthStatus != _mResourceMgr.GetString("NOTPRESENT",ci))
                    {
                        DetailGroup PwrSupply3Group = new DetailGroup(GetStringFromINI("5")+" 3");
                        PwrSupply3Group.Add(_mResourceMgr.GetString("HealthStatus",ci), businessObj.PwrSupplyBank3HealthStatus);
                        if (businessObj.PwrSupplyBank3Temperature != "-32")
                        {
                            PwrSupply3Group.Add(_mResourceMgr.GetString("Temperature",ci), businessObj.PwrSupplyBank3Temperature + _mResourceMgr.GetString("DegreeCelsius",ci));
                        }
                        FanscolumnB.Add(PwrSupply3Group);
                    }
                    if (businessObj.PwrSupplyBank4HealthStatus != _mResourceMgr.GetString("NOTPRESENT",ci))
                    {
                        DetailGroup PwrSupply4Group = new DetailGroup(GetStringFromINI("5")+" 4");
                        PwrSupply4Group.Add(_mResourceMgr.GetString("HealthStatus",ci), businessObj.PwrSupplyBank4HealthStatus);
                        if (businessObj.PwrSupplyBank4Temperature != "-32")
                        {
                            PwrSupply4Group.Add(_mResourceMgr.GetString("Temperature",ci), businessObj.PwrSupplyBank4Temperature + _mResourceMgr.GetString("DegreeCelsius",ci));
                        }
                        FanscolumnB.Add(PwrSupply4Group);
                    }
                    // Column A was added earlier, so an exception while building column B still
                    // returns column A alone.
                    virtualdetailcollection.Add(FanscolumnB);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
            }
            // One column holding one group with four rows: health, host name, IP address and
            // firmware version.
            if (businessObj.DatasourceName == _mResourceMgr.GetString("ManagmentModule", ci))
            { 
                try
                {
                    DetailColumn LColumn = new DetailColumn();
                    // The group title is the INI value for key "2".
                    DetailGroup LChassisGroup = new DetailGroup(GetStringFromINI("2"));
                    LChassisGroup.Add(_mResourceMgr.GetString("HealthStatus", ci), businessObj.ChassisHealthStatus);
                    LChassisGroup.Add(_mResourceMgr.GetString("HostName", ci), businessObj.ChassisHostName);
                    LChassisGroup.Add(_mResourceMgr.GetString("IPAddress", ci), businessObj.ChassisIPaddress);
                    LChassisGroup.Add(_mResourceMgr.GetString("FirmwareVersion", ci), businessObj.ChassisFrimwareVersion);
                    LColumn.Add(LChassisGroup);
                    virtualdetailcollection.Add(LColumn);
                }
                catch (Exception)
                {
                }
                return virtualdetailcollection;
                
            }
            // Reached only when DatasourceName matches none of the localized names above. The
            // result is one column with a single group titled by the DisplayError resource and no
            // rows.
            DetailColumn dt_error = new DetailColumn();
            try
            {
                DetailGroup dt_error_group = new DetailGroup(_mResourceMgr.GetString("DisplayError", ci));
                dt_error.Add(dt_error_group);
                virtualdetailcollection.Add(dt_error);
            }
            catch (Exception)
            {
            }
            // The fallback column is always returned unless constructing the group threw, in which
            // case the collection is empty.
            return virtualdetailcollection;
        }
        /// <summary>
        /// Fetching the detail column management object from the .ini file
        /// </summary>
        /// <param name="KeyName">Management object name</param>
        /// <returns>Detail column management object name</returns>
        public static string GetStringFromINI(string KeyName)
        {
            // Returns the text after "key=" on the first line of Resources.ini that contains the
            // key. It uses the current culture's three-letter folder, falling back to the en-US
            // folder, and returns null only when the install directory is unknown.
            string LAddInInstallDir = "", Lresfilename = "";
            string value = "", input = "";
            // The same install-directory lookup is used by InitializeResources, so both files come
            // from one Resources tree.
            LAddInInstallDir = UtilitySet.GetInstallDirPath();
            if (LAddInInstallDir == null)
            {
                return null;
            }
            // Overwrites the shared culture field. This also resets any en-US fallback made by
            // InitializeResources, so later label lookups in GetDetails use the current culture
            // again.
            ci = CultureInfo.CurrentCulture;
            string ThreeletterWindowLanguageName = ci.ThreeLetterWindowsLanguageName;
            // For a culture whose three-letter Windows language name is ENU, the path is
            // <install>\Resources\ENU\Resources.ini.
            Lresfilename = LAddInInstallDir + @"\Resources" + @"\" + ThreeletterWindowLanguageName + @"\" + "Resources.ini";
            // When the localized INI exists, its result is returned even if the key was not found,
            // in which case value stays an empty string.
            if (File.Exists(Lresfilename))
            {
                // The file is read line by line, and only the first matching line is used.
                StreamReader Lfile = new StreamReader(Lresfilename);
                while ((input = Lfile.ReadLine()) != null)
                {
                    // The pattern is the key followed by ".*" and is not anchored, so it matches
                    // wherever the key text first appears in the line and captures from there to
                    // the end of the line. For the line "9=Title" and key "9", the match is
                    // "9=Title".
                    string searchstr = Regex.Match(input, KeyName + ".*").Value;
                    if (searchstr != "")
                    {
                        // Removes every occurrence of "key=" from the match. Continuing the
                        // example, "9=Title" becomes "Title".
                        value = searchstr.Replace(KeyName + "=", "");
                        // The value is echoed to the process console as well as being returned.
                        System.Console.WriteLine(value);
                        break;
                    }
                }
                Lfile.Close();
                // An empty string here means no line contained the key.
                return value;
            }
            // This fallback also leaves the shared culture at en-US, so the following label
            // lookups in GetDetails request en-US strings.
            ci = new CultureInfo("en-US");
            ThreeletterWindowLanguageName = ci.ThreeLetterWindowsLanguageName;
            Lresfilename = LAddInInstallDir + @"\Resources" + @"\" + ThreeletterWindowLanguageName + @"\" + "Resources.ini"; 
            // The en-US file is opened without an existence check. If it is missing, StreamReader
            // throws, and GetDetails' surrounding try block drops the rest of that branch.
            StreamReader Rfile = new StreamReader(Lresfilename);
            while ((input = Rfile.ReadLine()) != null)
            {
                string searchstr = Regex.Match(input, KeyName + ".*").Value;
                if (searchstr != "")
                {
                    value = searchstr.Replace(KeyName + "=", "");
                    System.Console.WriteLine(value);
                    break;
                }
            }
            Rfile.Close();
            // Returns the same kinds of result as the localized path: the matched text, or an
            // empty string.
            return value;
        }
        /// <summary>
        /// Initalizes the resources based on the current modular server console culture selection.
        /// </summary>
        /// <returns>boolean value(true/false).</returns>
        public static bool InitializeResources()
        {
            // Builds the ResourceManager for the current culture when its compiled resource file
            // exists, and otherwise for en-US. It returns true after either path and false only
            // when the install directory is unknown or an exception occurs.
            string Lstrresourcepath = "", LIntallPath = "";
            try
            {
                // Returns null when the directory cannot be determined, which makes this method
                // report failure.
                LIntallPath = UtilitySet.GetInstallDirPath();
                if (LIntallPath == null)
                {
                    return false;
                }
                // Sets the shared culture field that GetDetails passes to every GetString call
                // until GetStringFromINI overwrites it.
                ci = CultureInfo.CurrentCulture;
                string ThreeletterWindowLanguageName = ci.ThreeLetterWindowsLanguageName;

                // For a culture named de-DE, whose three-letter Windows language name is DEU, this
                // checks <install>\Resources\DEU\ModularServerDiscovery.de-DE.resources.
                string resourceFile = LIntallPath + "\\Resources\\" + ThreeletterWindowLanguageName + "\\ModularServerDiscovery." + ci.Name + ".resources";

                // Directory handed to the file-based manager. The manager itself chooses the
                // culture-specific file inside it from the culture passed to each lookup.
                Lstrresourcepath = LIntallPath + @"\Resources" + "\\" + ThreeletterWindowLanguageName;
                if (File.Exists(resourceFile))
                {
                    // The base name must match the file-name prefix checked above, so the manager
                    // can find ModularServerDiscovery.<culture>.resources in that folder.
                    _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", Lstrresourcepath, null);
                }
                else
                {
                    // The culture switches to en-US together with the folder, so lookups ask for
                    // en-US strings from the ENU directory.
                    ci = new CultureInfo("en-US");
                    Lstrresourcepath = LIntallPath + @"\Resources" + "\\" + ci.ThreeLetterWindowsLanguageName;
                    // Nothing checks that the en-US resource file exists, so the true returned
                    // below only means a manager was created.
                    _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", Lstrresourcepath, null);
                }
                // A true result does not mean every key resolves. Missing keys surface later in
                // GetDetails as GetString results.
                return true;
            }
            catch (Exception)
            {
                // Any failure during path or manager creation is reported only as false, and
                // GetDetails turns that into an empty collection.
                return false;
            }
        }
    }
}
