/*
 * Polls a chassis through a native management library and turns what it finds into display items
 * for a console list. Each poll, GetData makes sure a set of text files exists in the install
 * folder and checks the address stored in CMMIP.txt with a discovery call. It then has
 * CBDataHandler fill one DataSource and adds the chassis-level items. Next it routes six server
 * slots by edition into four role files through the Store methods, and reads those files back to
 * add one server item per role. InitializeResources must succeed first, because every message and
 * slot label comes from the static resource manager it sets up.
 */
using System.Collections.Generic;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
using System.IO;
using System;
using System.Resources;
using System.Globalization;
using ModularServerDiscovery;
using System.Windows.Forms;
using System.DirectoryServices;

namespace ObdaTra
{
    /// <summary>
    /// This class collects the chassis and server data through the ModularServerDiscovery components
    /// and stores the Centro server data to Management.txt, Security.txt, Messaging.txt and SQLServer.txt.
    /// The collected items are presented as part of the Modular Server Console addin.
    /// </summary>
    internal class AddinListProvider : PollingListProvider<DataSource>
    {
        /// <summary>
        /// Hours between polls, as given to the constructor. The base class receives a TimeSpan
        /// built from this value once, at construction. After that the field is only read and
        /// written through the refreshInterval property.
        /// </summary>
        private int _refreshInterval;
        /// <summary>
        /// Static, so every instance shares it, and each InitializeResources call replaces it. All
        /// user messages come through it, and so do the slot labels Server1 to Server6 that GetData
        /// compares against role-file contents. It stays null until InitializeResources has
        /// succeeded once.
        /// </summary>
        private static ResourceManager _mResourceMgr;
        /// <summary>
        /// Culture passed to every GetString call. InitializeResources sets it to the current
        /// culture, or to en-US when no resource file exists for the current one. That keeps the
        /// culture of each lookup matched to the resource folder that was loaded.
        /// </summary>
        private static CultureInfo ci;
        /// <summary>
        /// Folder holding CMMIP.txt, the community file and the four role files. It stays empty if
        /// the constructor lookup fails. GetData and each Store method replace an empty or null
        /// value with the same fixed default folder before building paths, so reads and writes meet
        /// in one place.
        /// </summary>
        public string sInstallPath = "";

        /// <summary>
        /// RefreshInterval is taken as hours: new TimeSpan(h, 0, 0) with h = 2 gives a two-hour
        /// poll period. ItemEqualityComparer is the comparer the base class is given for DataSource
        /// items.
        /// </summary>
        public AddinListProvider(int RefreshInterval)
            : base(new TimeSpan(RefreshInterval, 0, 0), new ItemEqualityComparer())
        {
            _refreshInterval = RefreshInterval;
            // The name of the environment variable is itself a resource string, so the lookup can
            // only happen after InitializeResources succeeds. If initialization fails,
            // sInstallPath stays empty; if the variable is unset, it becomes null. GetData covers
            // both cases with the default folder.
            if (InitializeResources())
                sInstallPath = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole", ci), EnvironmentVariableTarget.Process);
        }

        /// <summary>
        /// Performs the data gathering work for the provider.
        /// </summary>
        /// <returns>The data items to be provided by the DataItemProvider.</returns>
        protected override ICollection<DataSource> GetData()
        {
            // Result list for this poll. Every return hands it back as it stands, so a failed step
            // yields an empty or partial collection instead of an exception reaching the base
            // class.
            List<DataSource> objList = new List<DataSource>();
            // Without the install folder's resources there is nothing to show.
            if (!InitializeResources())
            {
                // InitializeResources runs on every poll, which also refreshes ci and the resource
                // manager from the current culture. Without it, the later GetString calls would
                // have no manager to use.
                return objList;
            }

            // IsNullOrEmpty covers both an unset environment variable, which gives null, and a
            // constructor whose initialization failed, which leaves the empty string.
            if (string.IsNullOrEmpty(sInstallPath))
            {
                sInstallPath = @"C:\Program Files\Intel\ModularServerConsole";
            }

            // The first line of CMMIP.txt is the address used for discovery and collection. An
            // empty file or a blank first line is the state in which GetData collects nothing and
            // returns an empty list.
            string path = sInstallPath + @"\CMMIP.txt";
            // The first line of CommunityString.txt is handed to the discovery call as the
            // community value, together with the address.
            string CommunityPath = sInstallPath + @"\CommunityString.txt";
            // The four role files share one layout, written by the Store methods: a slot label
            // line, then name, address, OS, edition, version, memory, and two processor/status
            // pairs. That makes eleven lines, which GetData reads back in the same order.
            string sManagementPath = sInstallPath + @"\Management.txt";
            string sSecurityPath = sInstallPath + @"\Security.txt";
            string sMessagingPath = sInstallPath + @"\Messaging.txt";
            string sSQLPath = sInstallPath + @"\SQLServer.txt";

            // If a file doesn't exist we wil create an empty file, so there is no XP exception.
            if (!File.Exists(sManagementPath))
            {
                // The file is created empty so that the later File.ReadAllLines and StreamReader
                // calls find it. An empty role file then leads to a connection message instead of
                // a missing-file exception.
                TextWriter tw = new StreamWriter(sManagementPath);
                tw.Close();
            }
            // The same creation step for the SQL role file. The order of these checks does not
            // matter, since each one touches only its own path.
            if (!File.Exists(sSQLPath))
            {
                TextWriter tw = new StreamWriter(sSQLPath);
                tw.Close();
            }
            if (!File.Exists(sSecurityPath))
            {
                TextWriter tw = new StreamWriter(sSecurityPath);
                tw.Close();
            }
            if (!File.Exists(sMessagingPath))
            {
                TextWriter tw = new StreamWriter(sMessagingPath);
                tw.Close();
            }
            // Only a missing community file is created; an existing file keeps its contents, so a
            // user-edited community value survives every poll.
            if (!File.Exists(CommunityPath))
            {
                TextWriter tw = new StreamWriter(CommunityPath);
                // A new community file gets one default line, so the discovery call below has a
                // community value on a first run.
                tw.WriteLine("public");
                tw.Close();
            }

            // If the ip file doesn't exist we wil create an empty file, so there is no XP exception.
            if (!File.Exists(path))
            {
                
                // A newly created, empty address file means the block after this if/else sees zero
                // lines and skips collection on this poll.
                TextWriter tw = new StreamWriter(path);
                tw.Close();
            }
            else
            {
                // Two reads of the same file: lines.Length distinguishes an empty file, and sCMMIP
                // holds the first line. Together they treat an empty file and a blank first line
                // alike as having no address.
                string[] lines = File.ReadAllLines(path);
                TextReader tr0 = new StreamReader(path);
                string sCMMIP = tr0.ReadLine();
                tr0.Close();
                // A file that has lines but a blank first line is also skipped. That is exactly
                // the state the discovery failure below writes, so a rejected address is not
                // rechecked on later polls.
                if ((lines.Length != 0) && (sCMMIP != ""))
                {
                    TextReader tr1 = new StreamReader(path);
                    // The file is read once more, so CMMIP holds the same first-line value that
                    // the check above approved.
                    string CMMIP = tr1.ReadLine();
                    tr1.Close();

                    /********* First validate if the input CMMIP address */
                    int lInit = SafeNativeMethods.InitializeServerMgmtAPI(sInstallPath + @"\MultiFlexMgmtSDK.log");
                    // The quick validation runs only when the SDK initialization call returns
                    // something other than the already-initialized status. When that status comes
                    // back, the stored address is used as it is, without a discovery call.
                    if (lInit != (int)api_status.STATUS_SDK_ALLREADY_INITIALIZED)
                    {
                        // Input the MM IP Address and Community String to do a quick validation.
                        TextReader tr2 = new StreamReader(CommunityPath);
                        // If the community file is empty, ReadLine returns null, and that null
                        // goes into the discovery call unchanged.
                        String sCommunity = tr2.ReadLine();
                        tr2.Close();

                        // objServInfo is passed by ref to the native call. Only Community and
                        // ServerIPAddress are set before the call.
                        ServerInfo objServInfo = new ServerInfo();
                        Boolean bDiscovered = false;
                        // The community value read above and the stored address are the only
                        // inputs the discovery call receives here.
                        objServInfo.Community = sCommunity;
                        objServInfo.ServerIPAddress = CMMIP;
                        // iErrDesc carries the native return code and bDiscovered the discovery
                        // flag. The next line needs both, a zero code and a true flag, to accept
                        // the address.
                        int iErrDesc = SafeNativeMethods.IntelSrvrMgmt_MMDiscoverServer(ref objServInfo, ref bDiscovered);
                        // Either a nonzero return code or a false discovery flag counts as a
                        // rejected address.
                        if ((iErrDesc != 0) || (bDiscovered == false))
                        {
                            // Overwriting the file with one blank line keeps it present but makes
                            // its first line empty. The collection block below then skips work for
                            // this poll, and later polls skip both discovery and collection until
                            // a new address is written to the file.
                            TextWriter tw = new StreamWriter(path);
                            tw.WriteLine("");
                            tw.Close();
                        }
                       
                    }
                }
            }

            {

                /********** Centro Card Data collection ***********/
                // First Card Management data collection.
                string[] lines5 = File.ReadAllLines(path);
                // The address file is read again here because the validation step above may have
                // blanked it during this same call.
                TextReader tr5 = new StreamReader(path);
                string CMMIP5 = tr5.ReadLine();
                tr5.Close();

                // With an empty file or a blank first line, nothing is collected and control
                // reaches the final return with an empty list.
                if ((lines5.Length == 0) || (CMMIP5 == ""))
                {
                    new DataSource();

                }
                else
                {
                    
                    // CBDataHandler.GetData receives bf, and every item added below is built by
                    // calling methods on bf with bf itself as the argument. The code reads bf's
                    // per-server arrays at indexes 0 to 5 and its processor arrays at 0 to 11.
                    CBDataHandler cb=new CBDataHandler();
                    DataSource bf = new DataSource();
                    // The returned int is a status code. Zero leads to item building, and three
                    // named failure codes lead to a network message.
                    int iGetCBDataRes = cb.GetData(bf);

                    // Only 0 continues. STATUS_FAILURE, STATUS_OPEN_CONNECTION_FAILED and
                    // STATUS_SNMP_TIMEOUT show the network message, and any other value returns
                    // the empty list without a message.
                    if (iGetCBDataRes == 0)
                    {
                        /********** Chassis, Power Supply and EtherSwitch, Storage Controller and Fan Collection 
                         * from Chassis Card **********/
                        try
                        {
                            // The five chassis-level items are added first. They stay in the
                            // returned list even if a later step throws into the catch below.
                            objList.Add(bf.DisplayChassisInfo(bf));
                            objList.Add(bf.DispalyPowerSupplyInfo(bf));
                            objList.Add(bf.DisplayEthernetSwitchInfo(bf));
                            objList.Add(bf.DisplayStorageControllerInfo(bf));
                            objList.Add(bf.DisplayFanInfo(bf));


                        

                            // Based on the Server Edition sends the data to appropriate Centro Card Data stroage 
                            // txt file.
                            //Server1
                            string sCentroSrv = FindCentroServer(bf.serverEdition[0].Trim());
                            // FindCentroServer maps the trimmed edition to Mgt, Scty, Msg, Sql or
                            // NotCentro, and only the four role codes lead to a file write. Each
                            // Store method overwrites its file, so the last slot with a given role
                            // wins: if Server1 and Server4 both report the management edition,
                            // Management.txt ends up holding Server4's record.
                            if ((sCentroSrv == "Mgt") || (sCentroSrv == "Scty") || (sCentroSrv == "Msg") || (sCentroSrv == "Sql"))
                            {
                                // Slot index 0 is paired with the Server1 label. The label becomes
                                // the first line of the role file, and the read-back below matches
                                // it to choose which slot to refill.
                                if (sCentroSrv == "Mgt")
                                    StoreManagmentData(bf, 0, _mResourceMgr.GetString("Server1", ci));
                                if (sCentroSrv == "Scty")
                                    StoreSecurityData(bf, 0, _mResourceMgr.GetString("Server1", ci));
                                if (sCentroSrv == "Msg")
                                    StoreMessagingData(bf, 0, _mResourceMgr.GetString("Server1", ci));
                                if (sCentroSrv == "Sql")
                                    StoreSQLData(bf, 0, _mResourceMgr.GetString("Server1", ci));
                            }

                            //Server2
                            sCentroSrv = FindCentroServer(bf.serverEdition[1].Trim());
                            // The same routing for slot index 1 and the Server2 label. The Store
                            // methods take processor entries index + index and index + index + 1,
                            // which here are 2 and 3.
                            if ((sCentroSrv == "Mgt") || (sCentroSrv == "Scty") || (sCentroSrv == "Msg") || (sCentroSrv == "Sql"))
                            {
                                if (sCentroSrv == "Mgt")
                                    StoreManagmentData(bf, 1, _mResourceMgr.GetString("Server2", ci));
                                if (sCentroSrv == "Scty")
                                    StoreSecurityData(bf, 1, _mResourceMgr.GetString("Server2", ci));
                                if (sCentroSrv == "Msg")
                                    StoreMessagingData(bf, 1, _mResourceMgr.GetString("Server2", ci));
                                if (sCentroSrv == "Sql")
                                    StoreSQLData(bf, 1, _mResourceMgr.GetString("Server2", ci));
                            }

                            //Server3
                            sCentroSrv = FindCentroServer(bf.serverEdition[2].Trim());
                            // Slot index 2 with the Server3 label, using processor entries 4 and
                            // 5.
                            if ((sCentroSrv == "Mgt") || (sCentroSrv == "Scty") || (sCentroSrv == "Msg") || (sCentroSrv == "Sql"))
                            {
                                if (sCentroSrv == "Mgt")
                                    StoreManagmentData(bf, 2, _mResourceMgr.GetString("Server3", ci));
                                if (sCentroSrv == "Scty")
                                    StoreSecurityData(bf, 2, _mResourceMgr.GetString("Server3", ci));
                                if (sCentroSrv == "Msg")
                                    StoreMessagingData(bf, 2, _mResourceMgr.GetString("Server3", ci));
                                if (sCentroSrv == "Sql")
                                    StoreSQLData(bf, 2, _mResourceMgr.GetString("Server3", ci));
                            }

                            //Server4
                            sCentroSrv = FindCentroServer(bf.serverEdition[3].Trim());
                            // Slot index 3 with the Server4 label, using processor entries 6 and
                            // 7.
                            if ((sCentroSrv == "Mgt") || (sCentroSrv == "Scty") || (sCentroSrv == "Msg") || (sCentroSrv == "Sql"))
                            {
                                if (sCentroSrv == "Mgt")
                                    StoreManagmentData(bf, 3, _mResourceMgr.GetString("Server4", ci));
                                if (sCentroSrv == "Scty")
                                    StoreSecurityData(bf, 3, _mResourceMgr.GetString("Server4", ci));
                                if (sCentroSrv == "Msg")
                                    StoreMessagingData(bf, 3, _mResourceMgr.GetString("Server4", ci));
                                if (sCentroSrv == "Sql")
                                    StoreSQLData(bf, 3, _mResourceMgr.GetString("Server4", ci));
                            }

                            //Server5
                            sCentroSrv = FindCentroServer(bf.serverEdition[4].Trim());
                            // Slot index 4 with the Server5 label, using processor entries 8 and
                            // 9.
                            if ((sCentroSrv == "Mgt") || (sCentroSrv == "Scty") || (sCentroSrv == "Msg") || (sCentroSrv == "Sql"))
                            {
                                // Sets slot 5's marker on bf as soon as any role matches, before
                                // the file write. The read-back section sets the same field again
                                // when a role file names Server5.
                                bf.iCentroSrv5 = 5;
                                if (sCentroSrv == "Mgt")
                                    StoreManagmentData(bf, 4, _mResourceMgr.GetString("Server5", ci));
                                if (sCentroSrv == "Scty")
                                    StoreSecurityData(bf, 4, _mResourceMgr.GetString("Server5", ci));
                                if (sCentroSrv == "Msg")
                                    StoreMessagingData(bf, 4, _mResourceMgr.GetString("Server5", ci));
                                if (sCentroSrv == "Sql")
                                    StoreSQLData(bf, 4, _mResourceMgr.GetString("Server5", ci));
                            }

                            //Server6
                            sCentroSrv = FindCentroServer(bf.serverEdition[5].Trim());
                            // Slot index 5 with the Server6 label, using processor entries 10 and
                            // 11, the highest processor entries this class touches.
                            if ((sCentroSrv == "Mgt") || (sCentroSrv == "Scty") || (sCentroSrv == "Msg") || (sCentroSrv == "Sql"))
                            {
                                // Sets slot 6's marker on bf, in the same way as for slot 5 above.
                                bf.iCentroSrv6 = 6;
                                if (sCentroSrv == "Mgt")
                                    StoreManagmentData(bf, 5, _mResourceMgr.GetString("Server6", ci));
                                if (sCentroSrv == "Scty")
                                    StoreSecurityData(bf, 5, _mResourceMgr.GetString("Server6", ci));
                                if (sCentroSrv == "Msg")
                                    StoreMessagingData(bf, 5, _mResourceMgr.GetString("Server6", ci));
                                if (sCentroSrv == "Sql")
                                    StoreSQLData(bf, 5, _mResourceMgr.GetString("Server6", ci));
                            }
                        

                            /********** Sub-Server Task ***********/

                            //MANAGEMENT
                            string sCentroMgtSrv = "";
                            // Reads the role file as just written, or as kept from an earlier
                            // poll. A Store method writes only when its role was found in a slot
                            // with a non-empty blade slot id, so the file can still describe a
                            // server from a previous poll.
                            string[] lines0 = File.ReadAllLines(sManagementPath);
                            TextReader tr00 = new StreamReader(sManagementPath);

                            sCentroMgtSrv = tr00.ReadLine();
                            tr00.Close();
                            // An empty management file, or one with a blank first line, means no
                            // management-role record exists. The user is told through a message
                            // box, and no management item is added.
                            if ((lines0.Length == 0) || (sCentroMgtSrv == ""))
                            {
                                // MessageBox.Show is modal and blocks the calling thread until it
                                // is dismissed, so the rest of this poll, including the other role
                                // sections, waits for the user.
                                MessageBox.Show(_mResourceMgr.GetString("CentroManagementConnection", ci));
                            }
                            else
                            {

                                // A fresh reader starts at the top of the file. Its first line
                                // chooses the slot, and the following ReadLine calls walk the
                                // remaining ten lines in the order the Store methods wrote them.
                                TextReader trMgt = new StreamReader(sManagementPath);
                                // sMgt holds the slot label line, which is compared with each of
                                // the six localized labels in turn.
                                var sMgt = trMgt.ReadLine();
                                // The comparison uses the localized label, so a file written while
                                // one culture's labels were loaded matches only while those same
                                // labels are loaded. If none of the six labels match, no server
                                // item is added for this role.
                                if (sMgt == _mResourceMgr.GetString("Server1", ci))
                                {
                                    // Sets slot 1's marker on bf before DisplayServer1 builds the
                                    // item from bf.
                                    bf.iCentroSrv1 = 1;
                                    // The edition tested here is the live value CBDataHandler put
                                    // into bf, read before the file overwrites it. An empty
                                    // edition marks the slot as not reachable and critical, and
                                    // the user is warned.
                                    if (string.IsNullOrEmpty(bf.serverEdition[0]))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroManagementConnection", ci));
                                    }
                                    // An off, STANDBY or DATA_NOT_AVAILABLE power state, compared
                                    // against localized resource strings, also forces not
                                    // reachable and critical, but without a message box. Neither
                                    // check ever clears these two fields.
                                    if ((bf.serverPowerState[0] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    // From here on, bf's slot 0 fields are replaced with the
                                    // file's values. Name, address and edition then come from the
                                    // stored record, while the status fields set above are kept,
                                    // because the file has no status line.
                                    bf.serverName[0] = trMgt.ReadLine();
                                    bf.serverIPAdress[0] = trMgt.ReadLine();
                                    bf.serverOSInstalled[0] = trMgt.ReadLine();
                                    // This line of the file holds the fixed edition text written
                                    // by StoreManagmentData, not the raw edition the server
                                    // reported.
                                    bf.serverEdition[0] = trMgt.ReadLine();
                                    bf.serverVersion[0] = trMgt.ReadLine();
                                    bf.serverMemory[0] = trMgt.ReadLine();
                                    // Slot 0 owns processor entries 0 and 1; in general slot n
                                    // owns 2n and 2n + 1, matching the index + index arithmetic in
                                    // the Store methods.
                                    bf.serverProcessor[0] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[0] = trMgt.ReadLine();
                                    // If the file has fewer than eleven lines, ReadLine returns
                                    // null for the missing ones, and those bf fields become null.
                                    bf.serverProcessor[1] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[1] = trMgt.ReadLine();
                                    // The reader is closed inside the branch, before the item is
                                    // built. The Close after the last branch repeats this, and a
                                    // second Close on a StreamReader has no further effect.
                                    trMgt.Close();
                                    // DisplayServer1 receives bf after its fields were refilled,
                                    // so the item combines the stored record with the status
                                    // decided from live data.
                                    objList.Add(bf.DisplayServer1(bf));
                                }
                                // The same steps for the Server2 label: slot index 1, processor
                                // entries 2 and 3, and DisplayServer2.
                                if (sMgt == _mResourceMgr.GetString("Server2", ci))
                                {
                                    // Sets slot 2's marker on bf before DisplayServer2 builds the
                                    // item from bf.
                                    bf.iCentroSrv2 = 2;
                                    if (string.IsNullOrEmpty(bf.serverEdition[1]))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroManagementConnection", ci));
                                    }
                                    if ((bf.serverPowerState[1] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[1] = trMgt.ReadLine();
                                    bf.serverIPAdress[1] = trMgt.ReadLine();
                                    bf.serverOSInstalled[1] = trMgt.ReadLine();
                                    bf.serverEdition[1] = trMgt.ReadLine();
                                    bf.serverVersion[1] = trMgt.ReadLine();
                                    bf.serverMemory[1] = trMgt.ReadLine();
                                    bf.serverProcessor[2] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[2] = trMgt.ReadLine();
                                    bf.serverProcessor[3] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[3] = trMgt.ReadLine();
                                    trMgt.Close();
                                    objList.Add(bf.DisplayServer2(bf));
                                }
                                // The same steps for the Server3 label: slot index 2, processor
                                // entries 4 and 5, and DisplayServer3.
                                if (sMgt == _mResourceMgr.GetString("Server3", ci))
                                {
                                    bf.iCentroSrv3 = 3;
                                    if (string.IsNullOrEmpty(bf.serverEdition[2]))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroManagementConnection", ci));
                                    }
                                    if ((bf.serverPowerState[2] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[2] = trMgt.ReadLine();
                                    bf.serverIPAdress[2] = trMgt.ReadLine();
                                    bf.serverOSInstalled[2] = trMgt.ReadLine();
                                    bf.serverEdition[2] = trMgt.ReadLine();
                                    bf.serverVersion[2] = trMgt.ReadLine();
                                    bf.serverMemory[2] = trMgt.ReadLine();
                                    bf.serverProcessor[4] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[4] = trMgt.ReadLine();
                                    bf.serverProcessor[5] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[5] = trMgt.ReadLine();
                                    trMgt.Close();
                                    objList.Add(bf.DisplayServer3(bf));
                                }
                                // The same steps for the Server4 label: slot index 3, processor
                                // entries 6 and 7, and DisplayServer4.
                                if (sMgt == _mResourceMgr.GetString("Server4", ci))
                                {
                                    bf.iCentroSrv4 = 4;
                                    if (string.IsNullOrEmpty(bf.serverEdition[3]))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroManagementConnection", ci));
                                    }
                                    if ((bf.serverPowerState[3] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[3] = trMgt.ReadLine();
                                    bf.serverIPAdress[3] = trMgt.ReadLine();
                                    bf.serverOSInstalled[3] = trMgt.ReadLine();
                                    bf.serverEdition[3] = trMgt.ReadLine();
                                    bf.serverVersion[3] = trMgt.ReadLine();
                                    bf.serverMemory[3] = trMgt.ReadLine();
                                    bf.serverProcessor[6] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[6] = trMgt.ReadLine();
                                    bf.serverProcessor[7] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[7] = trMgt.ReadLine();
                                    trMgt.Close();
                                    objList.Add(bf.DisplayServer4(bf));
                                }
                                // The same steps for the Server5 label: slot index 4, processor
                                // entries 8 and 9, and DisplayServer5.
                                if (sMgt == _mResourceMgr.GetString("Server5", ci))
                                {
                                    bf.iCentroSrv5 = 5;
                                    if (string.IsNullOrEmpty(bf.serverEdition[4]))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroManagementConnection", ci));
                                    }
                                    if ((bf.serverPowerState[4] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[4] = trMgt.ReadLine();
                                    bf.serverIPAdress[4] = trMgt.ReadLine();
                                    bf.serverOSInstalled[4] = trMgt.ReadLine();
                                    bf.serverEdition[4] = trMgt.ReadLine();
                                    bf.serverVersion[4] = trMgt.ReadLine();
                                    bf.serverMemory[4] = trMgt.ReadLine();
                                    bf.serverProcessor[8] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[8] = trMgt.ReadLine();
                                    bf.serverProcessor[9] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[9] = trMgt.ReadLine();
                                    trMgt.Close();
                                    objList.Add(bf.DisplayServer5(bf));
                                }
                                // The same steps for the Server6 label: slot index 5, processor
                                // entries 10 and 11, and DisplayServer6.
                                if (sMgt == _mResourceMgr.GetString("Server6", ci))
                                {
                                    bf.iCentroSrv6 = 6;
                                    if (string.IsNullOrEmpty(bf.serverEdition[5]))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroManagementConnection", ci));
                                    }
                                    if ((bf.serverPowerState[5] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[5] = trMgt.ReadLine();
                                    bf.serverIPAdress[5] = trMgt.ReadLine();
                                    bf.serverOSInstalled[5] = trMgt.ReadLine();
                                    bf.serverEdition[5] = trMgt.ReadLine();
                                    bf.serverVersion[5] = trMgt.ReadLine();
                                    bf.serverMemory[5] = trMgt.ReadLine();
                                    bf.serverProcessor[10] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[10] = trMgt.ReadLine();
                                    bf.serverProcessor[11] = trMgt.ReadLine();
                                    bf.serverProcessorStatus[11] = trMgt.ReadLine();
                                    trMgt.Close();
                                    objList.Add(bf.DisplayServer6(bf));
                                }
                                // Closes the reader when none of the six labels matched. After a
                                // branch has already closed it, this call does nothing further.
                                trMgt.Close();
                            }

                            //SECURITY
                            string sCentroSctySrv = "";

                            // The security file goes through the same read-back as the management
                            // file. If both files name the same slot, that slot's fields are
                            // refilled again from this file, and its Display method is called and
                            // added again.
                            string[] lines1 = File.ReadAllLines(sSecurityPath);
                            TextReader tr01 = new StreamReader(sSecurityPath);
                            sCentroSctySrv = tr01.ReadLine();
                            tr01.Close();
                            // An empty security file means no security-role record exists. The
                            // message uses the CentroSecurityConnection key, and the section adds
                            // nothing.
                            if ((lines1.Length == 0) || (sCentroSctySrv == ""))
                            {
                                MessageBox.Show(_mResourceMgr.GetString("CentroSecurityConnection", ci));
                            }
                            else
                            {

                                // The first line of the security file chooses the slot, and the
                                // next ten lines refill it in the Store layout.
                                TextReader trSecurity = new StreamReader(sSecurityPath);
                                var sSecurity = trSecurity.ReadLine();
                                // The Server1 label maps to slot index 0 and processor entries 0
                                // and 1. An empty live edition brings up the security message key.
                                if (sSecurity == _mResourceMgr.GetString("Server1", ci))
                                {
                                    bf.iCentroSrv1 = 1;
                                    if (string.IsNullOrEmpty(bf.serverEdition[0]))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSecurityConnection", ci));
                                    }
                                    if ((bf.serverPowerState[0] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    // The stored values replace bf's slot 0 fields. The status set
                                    // just above survives, because the file holds no status line.
                                    bf.serverName[0] = trSecurity.ReadLine();
                                    bf.serverIPAdress[0] = trSecurity.ReadLine();
                                    bf.serverOSInstalled[0] = trSecurity.ReadLine();
                                    bf.serverEdition[0] = trSecurity.ReadLine();
                                    bf.serverVersion[0] = trSecurity.ReadLine();
                                    bf.serverMemory[0] = trSecurity.ReadLine();
                                    bf.serverProcessor[0] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[0] = trSecurity.ReadLine();
                                    bf.serverProcessor[1] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[1] = trSecurity.ReadLine();
                                    trSecurity.Close();
                                    // Adds the Server1 item built from the security file's record,
                                    // on top of any item another role section added for the same
                                    // slot.
                                    objList.Add(bf.DisplayServer1(bf));
                                }
                                // The Server2 label maps to slot index 1 and processor entries 2
                                // and 3.
                                if (sSecurity == _mResourceMgr.GetString("Server2", ci))
                                {
                                    bf.iCentroSrv2 = 2;
                                    if (string.IsNullOrEmpty(bf.serverEdition[1]))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSecurityConnection", ci));
                                    }
                                    if ((bf.serverPowerState[1] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[1] = trSecurity.ReadLine();
                                    bf.serverIPAdress[1] = trSecurity.ReadLine();
                                    bf.serverOSInstalled[1] = trSecurity.ReadLine();
                                    bf.serverEdition[1] = trSecurity.ReadLine();
                                    bf.serverVersion[1] = trSecurity.ReadLine();
                                    bf.serverMemory[1] = trSecurity.ReadLine();
                                    bf.serverProcessor[2] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[2] = trSecurity.ReadLine();
                                    bf.serverProcessor[3] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[3] = trSecurity.ReadLine();
                                    trSecurity.Close();
                                    objList.Add(bf.DisplayServer2(bf));
                                }
                                if (sSecurity == _mResourceMgr.GetString("Server3", ci))
                                {
                                    bf.iCentroSrv3 = 3;
                                    if (string.IsNullOrEmpty(bf.serverEdition[2]))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSecurityConnection", ci));
                                    }
                                    if ((bf.serverPowerState[2] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[2] = trSecurity.ReadLine();
                                    bf.serverIPAdress[2] = trSecurity.ReadLine();
                                    bf.serverOSInstalled[2] = trSecurity.ReadLine();
                                    bf.serverEdition[2] = trSecurity.ReadLine();
                                    bf.serverVersion[2] = trSecurity.ReadLine();
                                    bf.serverMemory[2] = trSecurity.ReadLine();
                                    bf.serverProcessor[4] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[4] = trSecurity.ReadLine();
                                    bf.serverProcessor[5] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[5] = trSecurity.ReadLine();
                                    trSecurity.Close();
                                    objList.Add(bf.DisplayServer3(bf));
                                }
                                if (sSecurity == _mResourceMgr.GetString("Server4", ci))
                                {
                                    bf.iCentroSrv4 = 4;
                                    if (string.IsNullOrEmpty(bf.serverEdition[3]))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSecurityConnection", ci));
                                    }
                                    if ((bf.serverPowerState[3] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[3] = trSecurity.ReadLine();
                                    bf.serverIPAdress[3] = trSecurity.ReadLine();
                                    bf.serverOSInstalled[3] = trSecurity.ReadLine();
                                    bf.serverEdition[3] = trSecurity.ReadLine();
                                    bf.serverVersion[3] = trSecurity.ReadLine();
                                    bf.serverMemory[3] = trSecurity.ReadLine();
                                    bf.serverProcessor[6] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[6] = trSecurity.ReadLine();
                                    bf.serverProcessor[7] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[7] = trSecurity.ReadLine();
                                    trSecurity.Close();
                                    objList.Add(bf.DisplayServer4(bf));
                                }
                                if (sSecurity == _mResourceMgr.GetString("Server5", ci))
                                {
                                    bf.iCentroSrv5 = 5;
                                    if (string.IsNullOrEmpty(bf.serverEdition[4]))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSecurityConnection", ci));
                                    }
                                    if ((bf.serverPowerState[4] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[4] = trSecurity.ReadLine();
                                    bf.serverIPAdress[4] = trSecurity.ReadLine();
                                    bf.serverOSInstalled[4] = trSecurity.ReadLine();
                                    bf.serverEdition[4] = trSecurity.ReadLine();
                                    bf.serverVersion[4] = trSecurity.ReadLine();
                                    bf.serverMemory[4] = trSecurity.ReadLine();
                                    bf.serverProcessor[8] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[8] = trSecurity.ReadLine();
                                    bf.serverProcessor[9] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[9] = trSecurity.ReadLine();
                                    trSecurity.Close();
                                    objList.Add(bf.DisplayServer5(bf));
                                }
                                if (sSecurity == _mResourceMgr.GetString("Server6", ci))
                                {
                                    bf.iCentroSrv6 = 6;
                                    if (string.IsNullOrEmpty(bf.serverEdition[5]))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSecurityConnection", ci));
                                    }
                                    if ((bf.serverPowerState[5] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[5] = trSecurity.ReadLine();
                                    bf.serverIPAdress[5] = trSecurity.ReadLine();
                                    bf.serverOSInstalled[5] = trSecurity.ReadLine();
                                    bf.serverEdition[5] = trSecurity.ReadLine();
                                    bf.serverVersion[5] = trSecurity.ReadLine();
                                    bf.serverMemory[5] = trSecurity.ReadLine();
                                    bf.serverProcessor[10] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[10] = trSecurity.ReadLine();
                                    bf.serverProcessor[11] = trSecurity.ReadLine();
                                    bf.serverProcessorStatus[11] = trSecurity.ReadLine();
                                    trSecurity.Close();
                                    objList.Add(bf.DisplayServer6(bf));
                                }
                                // Closes the security reader when no label matched. After a branch
                                // has already closed it, the call does nothing further.
                                trSecurity.Close();
                            }

                            //MESSAGING
                            string sCentroMsgSrv = "";
                            // The messaging section follows the same four steps: check for an
                            // empty file, choose the slot by the first line, apply the live status
                            // checks, then refill the slot from the file and add the item.
                            string[] lines2 = File.ReadAllLines(sMessagingPath);
                            TextReader tr02 = new StreamReader(sMessagingPath);
                            sCentroMsgSrv = tr02.ReadLine();
                            tr02.Close();
                            // An empty messaging file brings up the CentroMessagingConnection
                            // message, and no messaging item is added on this poll.
                            if ((lines2.Length == 0) || (sCentroMsgSrv == ""))
                            {
                                MessageBox.Show(_mResourceMgr.GetString("CentroMessagingConnection", ci));
                            }
                            else
                            {

                                // A fresh reader at the start of Messaging.txt. Its first line is
                                // the label that StoreMessagingData wrote.
                                TextReader trMsg = new StreamReader(sMessagingPath);
                                var sMsg = trMsg.ReadLine();
                                // The Server1 label maps to slot index 0. Between the two status
                                // checks, the code reads only bf's live edition and power state.
                                if (sMsg == _mResourceMgr.GetString("Server1", ci))
                                {
                                    bf.iCentroSrv1 = 1;
                                    if (string.IsNullOrEmpty(bf.serverEdition[0]))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);

                                        MessageBox.Show(_mResourceMgr.GetString("CentroMessagingConnection", ci));
                                    }
                                    if ((bf.serverPowerState[0] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    // The stored messaging record replaces slot 0's name, address,
                                    // OS, edition, version, memory and processor pairs 0 and 1.
                                    bf.serverName[0] = trMsg.ReadLine();
                                    bf.serverIPAdress[0] = trMsg.ReadLine();
                                    bf.serverOSInstalled[0] = trMsg.ReadLine();
                                    bf.serverEdition[0] = trMsg.ReadLine();
                                    bf.serverVersion[0] = trMsg.ReadLine();
                                    bf.serverMemory[0] = trMsg.ReadLine();
                                    bf.serverProcessor[0] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[0] = trMsg.ReadLine();
                                    bf.serverProcessor[1] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[1] = trMsg.ReadLine();
                                    trMsg.Close();
                                    objList.Add(bf.DisplayServer1(bf));
                                }
                                if (sMsg == _mResourceMgr.GetString("Server2", ci))
                                {
                                    bf.iCentroSrv2 = 2;
                                    if (string.IsNullOrEmpty(bf.serverEdition[1]))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroMessagingConnection", ci));
                                    }
                                    if ((bf.serverPowerState[1] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[1] = trMsg.ReadLine();
                                    bf.serverIPAdress[1] = trMsg.ReadLine();
                                    bf.serverOSInstalled[1] = trMsg.ReadLine();
                                    bf.serverEdition[1] = trMsg.ReadLine();
                                    bf.serverVersion[1] = trMsg.ReadLine();
                                    bf.serverMemory[1] = trMsg.ReadLine();
                                    bf.serverProcessor[2] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[2] = trMsg.ReadLine();
                                    bf.serverProcessor[3] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[3] = trMsg.ReadLine();
                                    trMsg.Close();
                                    objList.Add(bf.DisplayServer2(bf));
                                }
                                if (sMsg == _mResourceMgr.GetString("Server3", ci))
                                {
                                    bf.iCentroSrv3 = 3;
                                    if (string.IsNullOrEmpty(bf.serverEdition[2]))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroMessagingConnection", ci));
                                    }
                                    if ((bf.serverPowerState[2] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[2] = trMsg.ReadLine();
                                    bf.serverIPAdress[2] = trMsg.ReadLine();
                                    bf.serverOSInstalled[2] = trMsg.ReadLine();
                                    bf.serverEdition[2] = trMsg.ReadLine();
                                    bf.serverVersion[2] = trMsg.ReadLine();
                                    bf.serverMemory[2] = trMsg.ReadLine();
                                    bf.serverProcessor[4] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[4] = trMsg.ReadLine();
                                    bf.serverProcessor[5] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[5] = trMsg.ReadLine();
                                    trMsg.Close();
                                    objList.Add(bf.DisplayServer3(bf));
                                }
                                if (sMsg == _mResourceMgr.GetString("Server4", ci))
                                {
                                    bf.iCentroSrv4 = 4;
                                    if (string.IsNullOrEmpty(bf.serverEdition[3]))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroMessagingConnection", ci));
                                    }
                                    if ((bf.serverPowerState[3] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[3] = trMsg.ReadLine();
                                    bf.serverIPAdress[3] = trMsg.ReadLine();
                                    bf.serverOSInstalled[3] = trMsg.ReadLine();
                                    bf.serverEdition[3] = trMsg.ReadLine();
                                    bf.serverVersion[3] = trMsg.ReadLine();
                                    bf.serverMemory[3] = trMsg.ReadLine();
                                    bf.serverProcessor[6] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[6] = trMsg.ReadLine();
                                    bf.serverProcessor[7] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[7] = trMsg.ReadLine();
                                    trMsg.Close();
                                    objList.Add(bf.DisplayServer4(bf));
                                }
                                if (sMsg == _mResourceMgr.GetString("Server5", ci))
                                {
                                    bf.iCentroSrv5 = 5;
                                    if (string.IsNullOrEmpty(bf.serverEdition[4]))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroMessagingConnection", ci));
                                    }

                                    if ((bf.serverPowerState[4] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[4] = trMsg.ReadLine();
                                    bf.serverIPAdress[4] = trMsg.ReadLine();
                                    bf.serverOSInstalled[4] = trMsg.ReadLine();
                                    bf.serverEdition[4] = trMsg.ReadLine();
                                    bf.serverVersion[4] = trMsg.ReadLine();
                                    bf.serverMemory[4] = trMsg.ReadLine();
                                    bf.serverProcessor[8] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[8] = trMsg.ReadLine();
                                    bf.serverProcessor[9] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[9] = trMsg.ReadLine();
                                    trMsg.Close();
                                    objList.Add(bf.DisplayServer5(bf));
                                }
                                if (sMsg == _mResourceMgr.GetString("Server6", ci))
                                {
                                    bf.iCentroSrv6 = 6;
                                    if (string.IsNullOrEmpty(bf.serverEdition[5]))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroMessagingConnection", ci));
                                    }

                                    if ((bf.serverPowerState[5] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[5] = trMsg.ReadLine();
                                    bf.serverIPAdress[5] = trMsg.ReadLine();
                                    bf.serverOSInstalled[5] = trMsg.ReadLine();
                                    bf.serverEdition[5] = trMsg.ReadLine();
                                    bf.serverVersion[5] = trMsg.ReadLine();
                                    bf.serverMemory[5] = trMsg.ReadLine();
                                    bf.serverProcessor[10] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[10] = trMsg.ReadLine();
                                    bf.serverProcessor[11] = trMsg.ReadLine();
                                    bf.serverProcessorStatus[11] = trMsg.ReadLine();
                                    trMsg.Close();
                                    objList.Add(bf.DisplayServer6(bf));
                                }
                                // Closes the messaging reader when no label matched. After a
                                // branch has already closed it, the call does nothing further.
                                trMsg.Close();
                            }

                            //SQL
                            string sCentroSqlSrv = "";
                            // The SQL section reads SQLServer.txt, written by StoreSQLData, with
                            // the same layout and the same steps.
                            string[] lines3 = File.ReadAllLines(sSQLPath);
                            TextReader tr03 = new StreamReader(sSQLPath);
                            sCentroSqlSrv = tr03.ReadLine();
                            tr03.Close();
                            // An empty SQL file brings up the CentroSQLConnection message, and no
                            // SQL item is added.
                            if ((lines3.Length == 0) || (sCentroSqlSrv == ""))
                            {
                                MessageBox.Show(_mResourceMgr.GetString("CentroSQLConnection", ci));
                            }
                            else
                            {
                                // A fresh reader at the start of SQLServer.txt. The first line is
                                // the slot label, and ten data lines follow it.
                                TextReader trSQL = new StreamReader(sSQLPath);
                                var sSQL = trSQL.ReadLine();
                                // The Server1 label maps to slot index 0 and processor entries 0
                                // and 1, as in the other role sections.
                                if (sSQL == _mResourceMgr.GetString("Server1", ci))
                                {
                                    bf.iCentroSrv1 = 1;
                                    if (string.IsNullOrEmpty(bf.serverEdition[0]))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSQLConnection", ci));
                                    }
                                    if ((bf.serverPowerState[0] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[0] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[0] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[0] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    // Refills slot 0 from the SQL record. Its edition line is the
                                    // fixed text StoreSQLData writes.
                                    bf.serverName[0] = trSQL.ReadLine();
                                    bf.serverIPAdress[0] = trSQL.ReadLine();
                                    bf.serverOSInstalled[0] = trSQL.ReadLine();
                                    bf.serverEdition[0] = trSQL.ReadLine();
                                    bf.serverVersion[0] = trSQL.ReadLine();
                                    bf.serverMemory[0] = trSQL.ReadLine();
                                    bf.serverProcessor[0] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[0] = trSQL.ReadLine();
                                    bf.serverProcessor[1] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[1] = trSQL.ReadLine();
                                    trSQL.Close();
                                    objList.Add(bf.DisplayServer1(bf));
                                }
                                if (sSQL == _mResourceMgr.GetString("Server2", ci))
                                {
                                    bf.iCentroSrv2 = 2;
                                    if (string.IsNullOrEmpty(bf.serverEdition[1]))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSQLConnection", ci));
                                    }
                                    if ((bf.serverPowerState[1] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[1] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[1] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[1] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[1] = trSQL.ReadLine();
                                    bf.serverIPAdress[1] = trSQL.ReadLine();
                                    bf.serverOSInstalled[1] = trSQL.ReadLine();
                                    bf.serverEdition[1] = trSQL.ReadLine();
                                    bf.serverVersion[1] = trSQL.ReadLine();
                                    bf.serverMemory[1] = trSQL.ReadLine();
                                    bf.serverProcessor[2] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[2] = trSQL.ReadLine();
                                    bf.serverProcessor[3] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[3] = trSQL.ReadLine();
                                    trSQL.Close();
                                    objList.Add(bf.DisplayServer2(bf));
                                }
                                if (sSQL == _mResourceMgr.GetString("Server3", ci))
                                {
                                    bf.iCentroSrv3 = 3;
                                    if (string.IsNullOrEmpty(bf.serverEdition[2]))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSQLConnection", ci));
                                    }
                                    if ((bf.serverPowerState[2] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[2] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[2] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[2] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[2] = trSQL.ReadLine();
                                    bf.serverIPAdress[2] = trSQL.ReadLine();
                                    bf.serverOSInstalled[2] = trSQL.ReadLine();
                                    bf.serverEdition[2] = trSQL.ReadLine();
                                    bf.serverVersion[2] = trSQL.ReadLine();
                                    bf.serverMemory[2] = trSQL.ReadLine();
                                    bf.serverProcessor[4] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[4] = trSQL.ReadLine();
                                    bf.serverProcessor[5] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[5] = trSQL.ReadLine();
                                    trSQL.Close();
                                    objList.Add(bf.DisplayServer3(bf));
                                }
                                if (sSQL == _mResourceMgr.GetString("Server4", ci))
                                {
                                    bf.iCentroSrv4 = 4;
                                    if (string.IsNullOrEmpty(bf.serverEdition[3]))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSQLConnection", ci));
                                    }
                                    if ((bf.serverPowerState[3] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[3] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[3] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[3] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[3] = trSQL.ReadLine();
                                    bf.serverIPAdress[3] = trSQL.ReadLine();
                                    bf.serverOSInstalled[3] = trSQL.ReadLine();
                                    bf.serverEdition[3] = trSQL.ReadLine();
                                    bf.serverVersion[3] = trSQL.ReadLine();
                                    bf.serverMemory[3] = trSQL.ReadLine();
                                    bf.serverProcessor[6] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[6] = trSQL.ReadLine();
                                    bf.serverProcessor[7] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[7] = trSQL.ReadLine();
                                    trSQL.Close();
                                    objList.Add(bf.DisplayServer4(bf));
                                }
                                if (sSQL == _mResourceMgr.GetString("Server5", ci))
                                {
                                    bf.iCentroSrv5 = 5;
                                    if (string.IsNullOrEmpty(bf.serverEdition[4]))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSQLConnection", ci));
                                    }
                                    if ((bf.serverPowerState[4] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[4] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[4] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[4] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[4] = trSQL.ReadLine();
                                    bf.serverIPAdress[4] = trSQL.ReadLine();
                                    bf.serverOSInstalled[4] = trSQL.ReadLine();
                                    bf.serverEdition[4] = trSQL.ReadLine();
                                    bf.serverVersion[4] = trSQL.ReadLine();
                                    bf.serverMemory[4] = trSQL.ReadLine();
                                    bf.serverProcessor[8] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[8] = trSQL.ReadLine();
                                    bf.serverProcessor[9] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[9] = trSQL.ReadLine();
                                    trSQL.Close();
                                    objList.Add(bf.DisplayServer5(bf));
                                }
                                if (sSQL == _mResourceMgr.GetString("Server6", ci))
                                {
                                    bf.iCentroSrv6 = 6;
                                    if (string.IsNullOrEmpty(bf.serverEdition[5]))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                        MessageBox.Show(_mResourceMgr.GetString("CentroSQLConnection", ci));
                                    }
                                    if ((bf.serverPowerState[5] == (_mResourceMgr.GetString("off", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("STANDBY", ci))) ||
                                        (bf.serverPowerState[5] == (_mResourceMgr.GetString("DATA_NOT_AVAILABLE", ci))))
                                    {
                                        bf.serverStatus[5] = _mResourceMgr.GetString("NotReachable", ci);
                                        bf.sServerStatus[5] = _mResourceMgr.GetString("CRITICAL", ci);
                                    }
                                    bf.serverName[5] = trSQL.ReadLine();
                                    bf.serverIPAdress[5] = trSQL.ReadLine();
                                    bf.serverOSInstalled[5] = trSQL.ReadLine();
                                    bf.serverEdition[5] = trSQL.ReadLine();
                                    bf.serverVersion[5] = trSQL.ReadLine();
                                    bf.serverMemory[5] = trSQL.ReadLine();
                                    bf.serverProcessor[10] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[10] = trSQL.ReadLine();
                                    bf.serverProcessor[11] = trSQL.ReadLine();
                                    bf.serverProcessorStatus[11] = trSQL.ReadLine();
                                    trSQL.Close();
                                    objList.Add(bf.DisplayServer6(bf));
                                }
                                // Closes the SQL reader when no label matched. After a branch has
                                // already closed it, the call does nothing further.
                                trSQL.Close();
                            }

                            // The virtual-drive item is added last, and only when every step above
                            // completed without throwing.
                            objList.Add(bf.DisplayCentroVirtualDrive(bf));
                        }
                        catch (Exception)
                        {
                        }
                        // Reached after a normal run and after the catch alike. The list then
                        // holds whatever items were added before any exception.
                        return objList;
                    }
                    else if ((iGetCBDataRes == (int)api_status.STATUS_FAILURE) || (iGetCBDataRes == (int)api_status.STATUS_OPEN_CONNECTION_FAILED) || (iGetCBDataRes == (int)api_status.STATUS_SNMP_TIMEOUT))
                    {
                        // This application has failed because the application could not be initialized CM_E_APP_INIT_FAIL
                        // This application cannot be started because it cannot communicate across the network CM_E_APP_NETWORK_ERROR
                        // This application cannot identify the server to run against CM_E_APP_UNKNOWN_SERVER
                        // All of these errors are likely interconnected because the part of the application that we CAN initialize
                        // is also having trouble connecting across the network to the CMM or MM

                        MessageBox.Show(_mResourceMgr.GetString("Checknetwork", ci));
                        // After the network message the list is returned empty, because no item is
                        // added on this branch.
                        return objList;
                    }
                    else
                    {
                        // Any other nonzero status ends the poll with an empty list and no
                        // message.
                        return objList;
                    }

                }
                // Reached only when the address file was empty or had a blank first line, so the
                // list is still empty here.
                return objList;
            }
        }

        /// <summary>
        /// Method called externally to refresh the provider's data.
        /// </summary>
        public void Refresh()
        {
            // Passes straight to the base class's RefreshData, adding no behavior of its own.
            RefreshData();
        }

        /// <summary>
        /// Displays the object to the user.
        /// </summary>
        /// <param name="businessObj">The Card</param>
        /// <returns>The display name for the object.</returns>
        protected override string GetObjectDisplayName(DataSource businessObj)
        {
            // GetObjectId returns the same DatasourceName, so the text shown for an item and its
            // identifier always agree.
            return businessObj.DatasourceName;
        }

        /// <summary>
        /// Internally identifies the object for tracking purposes.
        /// </summary>
        /// <param name="businessObj">The Server</param>
        /// <returns>The identifier for the object.</returns>
        protected override string GetObjectId(DataSource businessObj)
        {
            // The identifier and the display name are the same string, so changing an item's
            // DatasourceName changes the identity this method reports for it.
            return businessObj.DatasourceName;
        }

        /// <summary>
        /// Returns the role code GetData routes on: Mgt, Scty, Msg or Sql for the four recognized
        /// edition strings, and NotCentro otherwise. The comparison lowercases the input, so
        /// SQLServer and sqlserver both give Sql. Surrounding spaces are removed by the caller's
        /// Trim, not here.
        /// </summary>
        private string FindCentroServer(string sEdition)
        {

            // A null or empty edition routes nowhere, so the slot gets no file write on this poll.
            if (string.IsNullOrEmpty(sEdition))
                return "NotCentro";

            // Only an exact whole-string match after lowercasing counts, so an edition with any
            // extra characters maps to NotCentro.
            if (sEdition.ToLower() == "servermediumbusinessmanagement")
                return "Mgt";
            else if (sEdition.ToLower() == "servermediumbusinesssecurity")
                return "Scty";
            else if (sEdition.ToLower() == "servermediumbusinessmessaging")
                return "Msg";
            else if ((sEdition.ToLower() == "sqlserver"))
                return "Sql";
            else
                return "NotCentro";
        }

        /// <summary>
        /// StoreMangamentData() saves the management server data.
        /// </summary>
        /// <param name="businessObj">DataSource object</param>
        /// <param name="index">CMM Server's index</param>
        /// <param name="Server">CMM Server number, LIke Centro Server1/Server2/Server3/Server4 etc/</param>
        public void StoreManagmentData(DataSource businessObj, int index, string Server)
        {
            // With no blade slot id for this index, nothing is written. The file keeps its earlier
            // content, which GetData will still read back as a current record.
            if (string.IsNullOrEmpty(businessObj.bladeSlotId[index]))
            {
                return;
            }

            // The same fallback GetData uses, so this write goes to the folder GetData reads from.
            if (string.IsNullOrEmpty(sInstallPath))
            {
                sInstallPath = @"C:\Program Files\Intel\ModularServerConsole";
            }

            // Path of the management role file that GetData reads in its management section.
            string sManagementPath = sInstallPath + @"\Management.txt";

            // StreamWriter on a path, without an append flag, replaces any existing file, so each
            // call leaves exactly one record.
            TextWriter tw = new StreamWriter(sManagementPath);
            // Server is the slot label, such as the Server3 resource string. GetData matches this
            // first line to decide which slot to refill.
            tw.WriteLine(Server);
            // Name, address and OS follow the label, in the exact order the read-back assigns
            // them.
            tw.WriteLine(businessObj.serverName[index]);
            tw.WriteLine(businessObj.serverIPAdress[index]);
            tw.WriteLine(businessObj.serverOSInstalled[index]);
            // A fixed edition text is written instead of the reported edition. After the
            // read-back, bf's edition for the slot holds this text.
            tw.WriteLine("Windows Essential Business Server Management Server");
            tw.WriteLine(businessObj.serverVersion[index]);
            tw.WriteLine(businessObj.serverMemory[index]);
            // Processor entries are laid out two per slot: index 2 writes entries 4 and 5, so each
            // pair stays with its server across the round trip.
            tw.WriteLine(businessObj.serverProcessor[index + index]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index]);
            tw.WriteLine(businessObj.serverProcessor[index + index + 1]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index + 1]);
            // Eleven lines are written in all. The read-back consumes one label line and ten data
            // lines.
            tw.Close();
        }
        /// <summary>
        /// StoreSecurityData() saves the security server data.
        /// </summary>
        /// <param name="businessObj">DataSource object</param>
        /// <param name="index">CMM Server's index</param>
        /// <param name="sServer">CMM Server number, LIke Centro Server1/Server2/Server3/Server4 etc/</param>
        public void StoreSecurityData(DataSource businessObj, int index, string sServer)
        {
            // For the security role, as for management, nothing is written without a blade slot
            // id, and the previous file content stays.
            if (string.IsNullOrEmpty(businessObj.bladeSlotId[index]))
            {
                return;
            }
            if (string.IsNullOrEmpty(sInstallPath))
            {
                sInstallPath = @"C:\Program Files\Intel\ModularServerConsole";
            }
            string sSecurityPath = sInstallPath + @"\Security.txt";

            // Replaces Security.txt with one eleven-line record in the shared layout.
            TextWriter tw = new StreamWriter(sSecurityPath);
            // The slot label, such as the Server2 resource string, that GetData's security section
            // compares first.
            tw.WriteLine(sServer);
            tw.WriteLine(businessObj.serverName[index]);
            tw.WriteLine(businessObj.serverIPAdress[index]);
            tw.WriteLine(businessObj.serverOSInstalled[index]);
            // The fixed edition text for the security role, read back into bf's edition field.
            tw.WriteLine("Windows Essential Business Server Security Server");
            tw.WriteLine(businessObj.serverVersion[index]);
            tw.WriteLine(businessObj.serverMemory[index]);
            // Index 5 writes processor entries 10 and 11, the highest processor entries any slot
            // uses.
            tw.WriteLine(businessObj.serverProcessor[index + index]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index]);
            tw.WriteLine(businessObj.serverProcessor[index + index + 1]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index + 1]);
            tw.Close();
        }
        /// <summary>
        /// StoreMessagingData() saves the messaging server data.
        /// </summary>
        /// <param name="businessObj">DataSource object</param>
        /// <param name="index">CMM Server's index</param>
        /// <param name="sServer">CMM Server number, LIke Centro Server1/Server2/Server3/Server4 etc/</param>
        public void StoreMessagingData(DataSource businessObj, int index, string sServer)
        {
            // For the messaging role, an empty blade slot id leaves Messaging.txt untouched.
            if (string.IsNullOrEmpty(businessObj.bladeSlotId[index]))
            {
                return;
            }

            if (string.IsNullOrEmpty(sInstallPath))
            {
                sInstallPath = @"C:\Program Files\Intel\ModularServerConsole";
            }

            string sMessagingPath = sInstallPath + @"\Messaging.txt";

            // Replaces Messaging.txt with a fresh record, so only the last messaging slot routed
            // on a poll remains.
            TextWriter tw = new StreamWriter(sMessagingPath);
            tw.WriteLine(sServer);
            tw.WriteLine(businessObj.serverName[index]);
            tw.WriteLine(businessObj.serverIPAdress[index]);
            tw.WriteLine(businessObj.serverOSInstalled[index]);
            // The fixed edition text for the messaging role.
            tw.WriteLine("Windows Essential Business Server Messaging Server");
            tw.WriteLine(businessObj.serverVersion[index]);
            tw.WriteLine(businessObj.serverMemory[index]);
            // Index 0 writes entries 0 and 1, and index 4 writes entries 8 and 9.
            tw.WriteLine(businessObj.serverProcessor[index + index]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index]);
            tw.WriteLine(businessObj.serverProcessor[index + index + 1]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index + 1]);
            tw.Close();
         }
        /// <summary>
        /// StoreSQLData() stores SQL Server's data.
        /// </summary>
        /// <param name="businessObj">DataSource object</param>
        /// <param name="index">CMM Server's index</param>
        /// <param name="sServer">CMM Server number, LIke Centro Server1/Server2/Server3/Server4 etc/</param>
        public void StoreSQLData(DataSource businessObj, int index, string sServer)
        {
            // For the SQL role, an empty blade slot id leaves SQLServer.txt untouched.
            if (string.IsNullOrEmpty(businessObj.bladeSlotId[index]))
            {
                return;
            }
            if (string.IsNullOrEmpty(sInstallPath))
            {
                sInstallPath = @"C:\Program Files\Intel\ModularServerConsole";
            }

            string sSQLPath = sInstallPath + @"\SQLServer.txt";
            // Replaces SQLServer.txt with one record in the shared eleven-line layout.
            TextWriter tw = new StreamWriter(sSQLPath);
            tw.WriteLine(sServer);
            tw.WriteLine(businessObj.serverName[index]);
            tw.WriteLine(businessObj.serverIPAdress[index]);
            tw.WriteLine(businessObj.serverOSInstalled[index]);
            // The fixed edition text for the SQL role, in the fifth line position that the
            // read-back assigns to the edition.
            tw.WriteLine("ServerStandard,SQL Server");
            tw.WriteLine(businessObj.serverVersion[index]);
            tw.WriteLine(businessObj.serverMemory[index]);
            // The processor pair for the slot, at positions index + index and index + index + 1,
            // like the other Store methods.
            tw.WriteLine(businessObj.serverProcessor[index + index]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index]);
            tw.WriteLine(businessObj.serverProcessor[index + index + 1]);
            tw.WriteLine(businessObj.serverProcessorStatus[index + index + 1]);
            tw.Close();
        }

        /// <summary>
        /// Initializes the globalization/resource references for displaying UI message to
        /// caller.
        /// </summary>
        /// <returns></returns>
        public bool InitializeResources()
        {
            // The parent folder handed to CreateFileBasedResourceManager. It ends in either the
            // locale folder or the ENU folder.
            String strRsrcParentDirPath = "";
            String strPathInstallDir = "";

            try
            {
                //  Get the network installation path
                strPathInstallDir = UtilitySet.GetInstallDirPath();
                // Only null counts as missing; an empty path goes on to build relative resource
                // paths. On false, GetData returns an empty list, and the constructor leaves
                // sInstallPath empty.
                if (null == strPathInstallDir)
                {
                    return false;
                }

                //  Obtain culture information
                ci = System.Globalization.CultureInfo.CurrentCulture;

                //  Obtain the three letter Windows language name to use as the locale code
                String strLocale = ci.ThreeLetterWindowsLanguageName;

                //  Check the locale to see if it has a resource file
                String strRsc = strPathInstallDir + "\\Resources\\" +
                                        strLocale +
                                        "\\ModularServerDiscovery." +
                                        ci.Name +
                                        ".resources";

                //  Resource file path
                strRsrcParentDirPath = strPathInstallDir +
                                              "\\Resources\\" +
                                              strLocale;

                // Only the existence of the culture-specific .resources file is checked. When it
                // exists, the manager is rooted at that locale folder, and lookups use ci.
                if (System.IO.File.Exists(strRsc))
                    _mResourceMgr = System.Resources.ResourceManager.CreateFileBasedResourceManager(
                        "ModularServerDiscovery", strRsrcParentDirPath, null);
                else
                {
                    // Falls back to en-US and replaces ci as well, so later GetString calls ask
                    // for en-US from the ENU folder.
                    ci = new System.Globalization.CultureInfo("en-US");
                    // ENU is a fixed folder name here, not derived from ci.
                    strRsrcParentDirPath = strPathInstallDir + "\\Resources\\ENU";
                    _mResourceMgr = System.Resources.ResourceManager.CreateFileBasedResourceManager(
                        "ModularServerDiscovery", strRsrcParentDirPath, null);
                }
                // True only means a manager was created. A resource key missing from the loaded
                // file is not checked here.
                return (true);
            }
            catch (Exception)
            {
                // Any exception, from the install-path helper or from creating the manager, is
                // reported as false. ci may already hold a value set before the throw.
                return (false);
            }
        }

        /// <summary>
        /// refreshInterval of the Addin listprovider
        /// </summary>
        public int refreshInterval
        {
            // Returns the hours stored at construction or by the setter.
            get { return _refreshInterval; }
            // Changes only this field. The TimeSpan handed to the base constructor is not touched
            // by this setter.
            set { _refreshInterval = value; }
        }

        /// <summary>
        /// Identifies distinct items in the Card Data list.            
        /// </summary>
        private class ItemEqualityComparer : IEqualityComparer<DataSource>
        {
            public bool Equals(DataSource x, DataSource y)
            {
                return false;
            }            
            /// <summary>
            /// Uses the DataSource's own GetHashCode, so any hash-based use of this comparer
            /// depends on that implementation.
            /// </summary>
            public int GetHashCode(DataSource obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
