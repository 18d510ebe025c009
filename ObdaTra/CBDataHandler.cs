/*
 * Fills a DataSource with the state of one modular server chassis by querying its management
 * module through the native management API. GetData loads the display strings, reads the module's
 * address and community from the first line of two text files in the install folder, and connects.
 * ReadChassis then sends one XML request per item through GetInfoList. The chassis presence masks
 * decide which slots are queried, and the session is released in GetData's finally. Every request
 * reloads the one shared XmlDocument, so a returned node list is read before the next request is
 * made. The status and power-state words come from the static resource manager, so
 * InitializeResources has to run before ReadChassis.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Xml;
using ModularServerDiscovery;

namespace ObdaTra
{
    /// <summary>
    /// Reads the chassis of the discovered modular server through the management library into a
    /// DataSource: the management module, the slots that hold a device, each device's health, the
    /// blades and the virtual drives. The module's address and community come from CMMIP.txt and
    /// CommunityString.txt in the install folder.
    /// </summary>
    internal class CBDataHandler
    {
        /// <summary>
        /// Static and so shared by every instance. They are set by InitializeResources and read by
        /// StatusWord, PowerStateWord and the power-blank text; until then they are null.
        /// </summary>
        private static ResourceManager _mResourceMgr;
        private static CultureInfo ci;
        /// <summary>
        /// Filled by MMGetConnection in GetData. Its ConnectionHandle goes into every request
        /// GetInfoList builds, and the session is released in GetData's finally.
        /// </summary>
        private SessionInfo _mSessionID;
        /// <summary>
        /// One document reused by every request; each GetInfoList call replaces its content with
        /// the newest answer.
        /// </summary>
        private XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Set by GetData and used both for the two text files and for the schema location written
        /// into each request.
        /// </summary>
        private string sInstallPath;

        public CBDataHandler()
        {
            // With no resolver, LoadXml resolves no external DTDs or entities named in a response.
            doc.XmlResolver = null;
        }

        /// <summary>
        /// Fills businessObj from the chassis.
        /// </summary>
        /// <returns>0, or the library's status when it cannot connect to the module.</returns>
        public int GetData(DataSource businessObj)
        {
            // Runs first because the status words ReadChassis writes are looked up in
            // _mResourceMgr and ci.
            InitializeResources();
            sInstallPath = UtilitySet.GetInstallDirPath();
            // A null or empty install path falls back to the fixed folder below.
            if (string.IsNullOrEmpty(sInstallPath))
            {
                sInstallPath = @"C:\Program Files\Intel\ModularServerConsole";
            }

            // Only the first line of each file is used: the module address here and the community
            // below.
            TextReader trIP = new StreamReader(sInstallPath + @"\CMMIP.txt");
            string sCMMIP = trIP.ReadLine();
            trIP.Close();
            TextReader trCommunity = new StreamReader(sInstallPath + @"\CommunityString.txt");
            string sCommunity = trCommunity.ReadLine();
            trCommunity.Close();

            // The API is initialized, with its log file in the install folder, before any
            // connection is attempted.
            SafeNativeMethods.InitializeServerMgmtAPI(sInstallPath + @"\" + ResourceStrings.CDllLogFileName);
            ServerInfo sServerInfo = new ServerInfo();
            sServerInfo.ServerIPAddress = sCMMIP;
            sServerInfo.Community = sCommunity;
            // A nonzero status is handed back unchanged, and businessObj is left unfilled.
            int iStatus = SafeNativeMethods.IntelSrvrMgmt_MMGetConnection(ref sServerInfo, ref _mSessionID);
            if (iStatus != 0)
            {
                return iStatus;
            }

            // The finally disconnects the session even when ReadChassis throws. serverip is
            // written only after the whole chassis has been read.
            try
            {
                ReadChassis(businessObj);
                businessObj.serverip = sCMMIP;
            }
            finally
            {
                SafeNativeMethods.IntelSrvrMgmt_MMDisconnectServer(ref _mSessionID);
            }
            return 0;
        }

        private void ReadChassis(DataSource bf)
        {
            // The module's own data and health come first, then the chassis answer, whose presence
            // masks drive every slot loop below. A missing answer yields empty fields, so ToInt
            // gives 0 and no slot counts as present.
            XmlNode cmm = GetInfo(ResourceStrings.ApiGetCMMInfoOpenTag, ResourceStrings.ApiGetCMMInfoCloseTag);
            bf.oCmminfo.cmmSysName = Field(cmm, "cmmSysName");
            bf.oCmminfo.cmmIndex = Field(cmm, "cmmIndex");
            bf.oCmminfo.cmmFirmWare = Field(cmm, "cmmFirmWare");
            string sHealth;
            // An empty or non-numeric cmmIndex becomes device id 0.
            bf.Status = GetDeviceStatus(DeviceType.DEVICE_TYPE_CMM, ToInt(bf.oCmminfo.cmmIndex), out sHealth);
            bf.ChassisHealthStatus = sHealth;

            XmlNode chassis = GetInfo(ResourceStrings.ApiGetChassisInfoOpenTag, ResourceStrings.ApiGetChassisInfoCloseTag);
            // Each CBChassis field comes from the answer's field of the same name.
            object boxedChassis = bf.chassisInfo;
            // The fields are written through the object reference and that object is assigned
            // back, so the writes reach bf.chassisInfo even if CBChassis is a value type. Field
            // returns a string, so each public field of CBChassis must accept one, or SetValue
            // throws.
            foreach (System.Reflection.FieldInfo field in typeof(CBChassis).GetFields())
            {
                field.SetValue(boxedChassis, Field(chassis, field.Name));
            }
            bf.chassisInfo = (CBChassis)boxedChassis;

            // Ethernet switch modules and storage controller modules, two slots each.
            for (int slot = 1; slot <= 2; slot++)
            {
                // Slot n is bit n-1 of the mask. For example, a mask of "2" marks only slot 2, and
                // "3" marks both slots.
                if (IsPresent(bf.chassisInfo.switchPresenceMask, slot))
                {
                    bf.switchIndex[slot - 1] = slot.ToString();
                    // The returned status word goes into the s-prefixed array, and the module's
                    // opStatus text goes through the out argument into the other array.
                    bf.sEthernetSwitchStatus[slot - 1] = GetDeviceStatus(DeviceType.DEVICE_TYPE_SWITCH, slot, out bf.ethernetSwitchStatus[slot - 1]);
                }
                if (IsPresent(bf.chassisInfo.scmPresenceMask, slot))
                {
                    bf.scmIndex[slot - 1] = slot.ToString();
                    bf.scmStatus[slot - 1] = GetDeviceStatus(DeviceType.DEVICE_TYPE_STORAGE_CONTROLLER, slot, out bf.scmOpStatus[slot - 1]);
                    // The SCM details are requested for this slot only when its presence bit is
                    // set.
                    XmlNode scm = GetInfo(ResourceStrings.ApiGetSCMInfoOpenTag, ResourceStrings.ApiGetSCMInfoCloseTag, DeviceType.DEVICE_TYPE_STORAGE_CONTROLLER, slot);
                    bf.scmRole[slot - 1] = Field(scm, "role");
                    // Slot 1 and slot 2 each have their own background-task field rather than an
                    // array entry.
                    if (slot == 1)
                    {
                        bf.SCMBackgroundTask1 = Field(scm, "backgroundTask");
                    }
                    else
                    {
                        bf.SCMBackgroundTask2 = Field(scm, "backgroundTask");
                    }
                }
            }

            // Main fans 1 and 2 and the I/O fan in slot 3.
            for (int slot = 1; slot <= 3; slot++)
            {
                if (IsPresent(bf.chassisInfo.fanFruPresenceMask, slot))
                {
                    bf.fansIndex[slot - 1] = slot.ToString();
                    bf.sFansStatus[slot - 1] = GetDeviceStatus(DeviceType.DEVICE_TYPE_BLOWER, slot, out bf.fanStatus[slot - 1]);
                    XmlNode fan = GetInfo(ResourceStrings.ApiGetBlowerModuleInfoOpenTag, ResourceStrings.ApiGetBlowerModuleInfoCloseTag, DeviceType.DEVICE_TYPE_BLOWER, slot);
                    // A missing temperature is stored as "-32" by Temperature.
                    bf.fansTemparature[slot - 1] = Temperature(fan, "temperature");
                }
            }

            // Power supplies, or blanks in their bays, each with its fan.
            for (int slot = 1; slot <= 4; slot++)
            {
                // When a bay reports both a supply and a blank, the supply branch wins.
                bool bSupply = IsPresent(bf.chassisInfo.pwrSupplyPresenceMask, slot);
                bool bBlank = IsPresent(bf.chassisInfo.pwrSupplyBlankPresenceMask, slot);
                if (bSupply)
                {
                    bf.pwrSupplyIndexes[slot - 1] = slot.ToString();
                    bf.sPwrSupplyStatus[slot - 1] = GetDeviceStatus(DeviceType.DEVICE_TYPE_POWER_SUPPLY, slot, out bf.pwrSupplyStatus[slot - 1]);
                }
                else if (bBlank)
                {
                    bf.pwrSupplyBlankIndexes[slot - 1] = slot.ToString();
                    // For a blank, the status word and the status text are both the PowerBlank
                    // resource string.
                    bf.sPwrSupplyStatus[slot - 1] = _mResourceMgr.GetString("PowerBlank", ci);
                    bf.pwrSupplyStatus[slot - 1] = bf.sPwrSupplyStatus[slot - 1];
                }
                // The power module is queried for both a supply and a blank. When neither is
                // present, no request is sent and the slot's fan entries keep their earlier
                // values.
                XmlNode supply = (bSupply || bBlank) ? GetInfo(ResourceStrings.ApiGetPowerModuleInfoOpenTag, ResourceStrings.ApiGetPowerModuleInfoCloseTag, DeviceType.DEVICE_TYPE_POWER_SUPPLY, slot) : null;
                if (supply != null)
                {
                    // The bay fan's health is reduced to a status word by StatusWord, so an empty
                    // or unrecognised value becomes UNKNOWN.
                    bf.sPwrBlankSupplyStatus[slot - 1] = StatusWord(Field(supply, "fanHealthStatus"));
                    bf.pwrSupplyBlankTemperature[slot - 1] = Temperature(supply, "fanTemperature");
                }
            }

            // Blades 1-6.
            for (int slot = 1; slot <= 6; slot++)
            {
                // Absent blades are skipped, and their array entries are left as they were.
                if (!IsPresent(bf.chassisInfo.bladePresenceMask, slot))
                {
                    continue;
                }
                int i = slot - 1;
                bf.bladeSlotId[i] = slot.ToString();
                bf.sServerStatus[i] = GetDeviceStatus(DeviceType.DEVICE_TYPE_BLADE, slot, out bf.serverStatus[i]);
                XmlNode server = GetInfo(ResourceStrings.ApiGetComputerSystemInfoOpenTag, ResourceStrings.ApiGetComputerSystemInfoCloseTag, DeviceType.DEVICE_TYPE_BLADE, slot);
                bf.serverName[i] = Field(server, "serverName");
                bf.serverIPAdress[i] = Field(server, "serverIPAddress");
                bf.serverPowerState[i] = PowerStateWord(Field(server, "powerState"));
                bf.serverOSInstalled[i] = Field(server, "osInstalled");
                bf.serverEdition[i] = Field(server, "osEdition");
                bf.serverVersion[i] = Field(server, "osVersion");
                string sMemory = Field(server, "memorySize");
                // The size is divided by 1024 in integer arithmetic: "8192" gives "8" and "1500"
                // gives "1". Non-numeric text gives "0", while an empty field stays empty.
                bf.serverMemory[i] = sMemory == "" ? "" : (ToInt(sMemory) / 1024).ToString();
                XmlNodeList processors = GetInfoList(ResourceStrings.ApiGetProcessorInfoOpenTag, ResourceStrings.ApiGetProcessorInfoCloseTag, DeviceType.DEVICE_TYPE_BLADE, slot);
                // At most two processors are kept per blade, at index 2*i+p. Blade 3 (i = 2) fills
                // entries 4 and 5. A null list, meaning the module gave no answer, is skipped.
                for (int p = 0; p < 2 && processors != null && p < processors.Count; p++)
                {
                    bf.serverProcessor[i + i + p] = Field(processors[p], "processorName");
                    bf.serverProcessorStatus[i + i + p] = Field(processors[p], "processorStatus");
                }
            }

            // Virtual drives, listed for the blade each is assigned to.
            XmlNode indexes = GetInfo(ResourceStrings.ApiGetDriveIndexInfoOpenTag, ResourceStrings.ApiGetDriveIndexInfoCloseTag);
            bf.DriveindexesInfo.poolIndexes = Field(indexes, "poolIndexes");
            bf.DriveindexesInfo.virtDriveIndexes = Field(indexes, "virtDriveIndexes");
            bf.DriveindexesInfo.spareIndexces = Field(indexes, "spareIndexces");
            // Split on spaces and commas, dropping empty entries: "1, 2 5" gives three indexes,
            // and an empty field gives none, so both counts become 0.
            string[] pools = Split(bf.DriveindexesInfo.poolIndexes);
            string[] virtualDrives = Split(bf.DriveindexesInfo.virtDriveIndexes);
            bf.numOfPools = pools.Length;
            bf.numOfVirtualDrives = virtualDrives.Length;
            bf.scmNumOfPoolsPresent = pools.Length.ToString();
            bf.scmNumOfVirtualDrivesPresent = virtualDrives.Length.ToString();

            // One row per blade, in the column order name, status, op status, assigned server,
            // RAID level, drive count and pool ID. The loop below depends on this order through
            // indexes 0 to 6. The lists are bf's own, so adding to them appends to bf without
            // clearing it first.
            ArrayList[][] serverDrives = new ArrayList[][]
            {
                new ArrayList[] { bf.VirtualDrive_Server1Name, bf.VirtualDrive_Server1Status, bf.VirtualDrive_Server1OpStatus, bf.VirtualDrive_Server1AssignedServer, bf.VirtualDrive_Server1RAIDLevel, bf.VirtualDrive_Server1DriveNO, bf.VirtualDrive_Server1PoolID },
                new ArrayList[] { bf.VirtualDrive_Server2Name, bf.VirtualDrive_Server2Status, bf.VirtualDrive_Server2OpStatus, bf.VirtualDrive_Server2AssignedServer, bf.VirtualDrive_Server2RAIDLevel, bf.VirtualDrive_Server2DriveNO, bf.VirtualDrive_Server2PoolID },
                new ArrayList[] { bf.VirtualDrive_Server3Name, bf.VirtualDrive_Server3Status, bf.VirtualDrive_Server3OpStatus, bf.VirtualDrive_Server3AssignedServer, bf.VirtualDrive_Server3RAIDLevel, bf.VirtualDrive_Server3DriveNO, bf.VirtualDrive_Server3PoolID },
                new ArrayList[] { bf.VirtualDrive_Server4Name, bf.VirtualDrive_Server4Status, bf.VirtualDrive_Server4OpStatus, bf.VirtualDrive_Server4AssignedServer, bf.VirtualDrive_Server4RAIDLevel, bf.VirtualDrive_Server4DriveNO, bf.VirtualDrive_Server4PoolID },
                new ArrayList[] { bf.VirtualDrive_Server5Name, bf.VirtualDrive_Server5Status, bf.VirtualDrive_Server5OpStatus, bf.VirtualDrive_Server5AssignedServer, bf.VirtualDrive_Server5RAIDLevel, bf.VirtualDrive_Server5DriveNO, bf.VirtualDrive_Server5PoolID },
                new ArrayList[] { bf.VirtualDrive_Server6Name, bf.VirtualDrive_Server6Status, bf.VirtualDrive_Server6OpStatus, bf.VirtualDrive_Server6AssignedServer, bf.VirtualDrive_Server6RAIDLevel, bf.VirtualDrive_Server6DriveNO, bf.VirtualDrive_Server6PoolID }
            };
            foreach (string sIndex in virtualDrives)
            {
                // A non-numeric index becomes device id 0.
                int iIndex = ToInt(sIndex);
                string sStatus;
                string sOpStatus = GetDeviceStatus(DeviceType.DEVICE_TYPE_STORAGE_VIRT_DRIVE, iIndex, out sStatus);
                // Every drive's status word is recorded here, whether or not it is assigned to a
                // blade.
                bf.sVirtDriveOpStatus.Add(sOpStatus);
                XmlNode drive = GetInfo(ResourceStrings.ApiGetVirtualDriveInfoOpenTag, ResourceStrings.ApiGetVirtualDriveInfoCloseTag, DeviceType.DEVICE_TYPE_STORAGE_VIRT_DRIVE, iIndex);
                // Only servers 1 to 6 pick a row. For example, assignedServer "4" adds to
                // serverDrives[3], while an empty or out-of-range value leaves the drive out of
                // every blade list.
                int iServer = ToInt(Field(drive, "assignedServer"));
                if (iServer >= 1 && iServer <= 6)
                {
                    ArrayList[] lists = serverDrives[iServer - 1];
                    lists[0].Add(Field(drive, "name"));
                    // The Status list receives the module's opStatus text, and the OpStatus list
                    // receives the status word.
                    lists[1].Add(sStatus);
                    lists[2].Add(sOpStatus);
                    lists[3].Add(Field(drive, "assignedServer"));
                    lists[4].Add(Field(drive, "raidLevel"));
                    lists[5].Add(Field(drive, "numOfDrives"));
                    lists[6].Add(Field(drive, "poolID"));
                }
            }
        }

        /// <summary>
        /// A device's health as the status word that the list compares (OK, WARNING, CRITICAL or
        /// UNKNOWN), with the module's text for it in sText.
        /// </summary>
        private string GetDeviceStatus(DeviceType type, int id, out string sText)
        {
            // The health field becomes the returned word. The opStatus text goes out through sText
            // and falls back to that word when it is empty. For example, healthStatus "warning"
            // with no opStatus gives the WARNING string for both.
            XmlNode status = GetInfo(ResourceStrings.ApiGetDeviceStatusOpenTag, ResourceStrings.ApiGetDeviceStatusCloseTag, type, id);
            string sWord = StatusWord(Field(status, "healthStatus"));
            sText = Field(status, "opStatus");
            if (sText == "")
            {
                sText = sWord;
            }
            return sWord;
        }

        private string StatusWord(string sHealth)
        {
            // The comparison ignores case by uppercasing first. A value matching one of the three
            // ResourceStrings keys is looked up under that key; anything else, including an empty
            // value, gives UNKNOWN.
            string sKey = sHealth.ToUpperInvariant();
            if (sKey == ResourceStrings.OK || sKey == ResourceStrings.WARNING || sKey == ResourceStrings.CRITICAL)
            {
                return _mResourceMgr.GetString(sKey, ci);
            }
            return _mResourceMgr.GetString(ResourceStrings.UNKNOWN, ci);
        }

        private string PowerStateWord(string sState)
        {
            // Matching ignores case, so "On" and "ON" give the same word. An empty or unlisted
            // state gives DATA_NOT_AVAILABLE.
            switch (sState.ToUpperInvariant())
            {
                case "ON":
                    return _mResourceMgr.GetString(ResourceStrings.ON, ci);
                case "OFF":
                    return _mResourceMgr.GetString(ResourceStrings.off, ci);
                case "STANDBY":
                    return _mResourceMgr.GetString(ResourceStrings.STANDBY, ci);
                default:
                    return _mResourceMgr.GetString(ResourceStrings.DATA_NOT_AVAILABLE, ci);
            }
        }

        /// <summary>
        /// A temperature reading, or "-32" where the module has none.
        /// </summary>
        private static string Temperature(XmlNode node, string name)
        {
            string sValue = Field(node, name);
            return sValue == "" ? "-32" : sValue;
        }

        /// <summary>
        /// Whether a presence mask (bit 0 for slot 1) has the slot's bit set.
        /// </summary>
        private static bool IsPresent(string sMask, int slot)
        {
            // Empty or non-numeric masks parse to 0, so every slot is absent. For example, mask
            // "5" (binary 101) marks slots 1 and 3.
            return ((ToInt(sMask) >> (slot - 1)) & 1) == 1;
        }

        private static int ToInt(string sValue)
        {
            int iValue;
            // Text that does not parse gives 0. That makes a device id 0, a count of 0 or an
            // assigned server out of range.
            return int.TryParse(sValue, out iValue) ? iValue : 0;
        }

        private static string[] Split(string sList)
        {
            return sList.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string Field(XmlNode node, string name)
        {
            // A null node or a missing child element gives an empty string, so callers never get
            // null. Otherwise the first child element with that name is used, with its text
            // trimmed.
            XmlNode field = node == null ? null : node[name];
            return field == null ? "" : field.InnerText.Trim();
        }

        private XmlNode GetInfo(string openTag, string closeTag)
        {
            // Chassis-wide requests use DEVICE_TYPE_UNKNOWN, which leaves the device block out of
            // the request.
            return GetInfo(openTag, closeTag, DeviceType.DEVICE_TYPE_UNKNOWN, 0);
        }

        private XmlNode GetInfo(string openTag, string closeTag, DeviceType type, int id)
        {
            XmlNodeList structs = GetInfoList(openTag, closeTag, type, id);
            // Only the first structure of the response is used. No answer, or an empty one, gives
            // null, and Field turns that into empty fields.
            return (structs == null || structs.Count == 0) ? null : structs[0];
        }

        /// <summary>
        /// Asks the module one API for one device (none for DEVICE_TYPE_UNKNOWN) and returns the
        /// structures of its response, or null when it has no answer.
        /// </summary>
        private XmlNodeList GetInfoList(string openTag, string closeTag, DeviceType type, int id)
        {
            // Every request carries the session's connection handle. A device request adds the
            // numeric value of the type and the id.
            string sRequest = ResourceStrings.TypeRequestOpenTag + ResourceStrings.TypeSessionOpenTag +
                              ResourceStrings.TypeConnectionHandleOpenTag + _mSessionID.ConnectionHandle + ResourceStrings.TypeConnectionHandleCloseTag +
                              ResourceStrings.TypeSessionCloseTag;
            if (type != DeviceType.DEVICE_TYPE_UNKNOWN)
            {
                sRequest += ResourceStrings.TypeDeviceInfoOpenTag +
                            ResourceStrings.TypeDeviceTypeOpenTag + (int)type + ResourceStrings.TypeDeviceTypeCloseTag +
                            ResourceStrings.TypeDeviceIdOpenTag + id + ResourceStrings.TypeDeviceIdCloseTag +
                            ResourceStrings.TypeDeviceInfoCloseTag;
            }
            sRequest += ResourceStrings.TypeRequestCloseTag;
            // The tags carry their angle brackets, so the XPath below trims them to get the
            // element name. The schema location points into the install folder.
            string sXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<MultiFlexMgmtAPIs xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:noNamespaceSchemaLocation=\"file:/" +
                sInstallPath + "\\" + ResourceStrings.xsdFileName + "\">" +
                ResourceStrings.ApiMgmtAPIOpenTag + openTag + sRequest + closeTag + ResourceStrings.ApiMgmtAPICloseTag +
                "</MultiFlexMgmtAPIs>";

            // The request and the answer share one buffer. When the library reports insufficient
            // memory, the call is repeated with a new builder whose capacity is iBuffLen as the
            // library left it.
            int iBuffLen = 10000;
            int iRet;
            StringBuilder strBuffer;
            do
            {
                strBuffer = new StringBuilder(iBuffLen);
                strBuffer.Append(sXml);
                iRet = SafeNativeMethods.IntelSrvrMgmt_MMGetManagementXMLInfo(strBuffer, ref iBuffLen);
            } while (iRet == (int)api_status.STATUS_INSUFFICIENT_MEMORY);

            // Any other nonzero status means no answer, and callers then see empty fields.
            if (iRet != 0)
            {
                return null;
            }
            doc.LoadXml(strBuffer.ToString());
            // The API element is named by openTag. An open tag such as "<GetX>" selects every
            // child of /MultiFlexMgmtAPIs/MgmtAPI/GetX/Response.
            return doc.SelectNodes("/MultiFlexMgmtAPIs/MgmtAPI/" + openTag.Trim('<', '>') + "/Response/*");
        }

        public static bool InitializeResources()
        {
            // Returns false only when the install path is null; an empty path goes on to build the
            // folder paths below.
            string sInstallDir = UtilitySet.GetInstallDirPath();
            if (sInstallDir == null)
            {
                return false;
            }
            ci = CultureInfo.CurrentCulture;
            // The folder is named by the Windows three-letter language name and the file by the
            // culture name. For de-DE that is Resources\DEU and
            // ModularServerDiscovery.de-DE.resources. If that file is missing, en-US and the ENU
            // folder are used instead.
            string sFolder = sInstallDir + "\\Resources\\" + ci.ThreeLetterWindowsLanguageName;
            if (!File.Exists(sFolder + "\\ModularServerDiscovery." + ci.Name + ".resources"))
            {
                ci = new CultureInfo("en-US");
                sFolder = sInstallDir + "\\Resources\\ENU";
            }
            // The manager reads the .resources files from the chosen folder, and ci, passed to
            // each GetString, selects the file.
            _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", sFolder, null);
            return true;
        }
    }
}
