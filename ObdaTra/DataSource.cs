/*
 * Holds a snapshot of a modular chassis (blade servers, fans, power supplies, Ethernet switches,
 * storage controller modules and virtual drives) in fixed-size arrays and parallel ArrayLists, and
 * turns it into one display object per component. Each Display method takes a filled source
 * instance and builds a fresh DataSource. It copies over the slot or slots it covers, labels the
 * result with Type and DatasourceName text, and for most components folds several slot statuses
 * into one Status using the localized OK, WARNING, CRITICAL and UNKNOWN strings. Lookups go
 * through a static ResourceManager and culture that InitializeResources sets. Every constructor
 * call runs InitializeResources, so these statics are shared by all instances and reloaded
 * whenever any object is made. An exception inside a builder is caught, and the receiver is
 * returned with whatever had been set before it.
 */
using System;
using System.Text;
using System.Collections;
using Microsoft.Win32;
using ModularServerDiscovery;
using System.Resources;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace ObdaTra
{
    public class DataSource
    {
        public int numOfPools, numOfVirtualDrives;

        /// <summary>
        /// Shared by every instance and replaced on each successful InitializeResources call. Every
        /// label and status string used by the builders comes through it, so it has to be loaded
        /// before any Display method compares or assigns text.
        /// </summary>
        private static ResourceManager _mResourceMgr;
        /// <summary>
        /// The culture passed to every GetString call. InitializeResources sets it to the current
        /// culture, or to en-US when no resource file exists for that culture, so the culture used
        /// in lookups matches the folder the resources were loaded from.
        /// </summary>
        private static CultureInfo ci;

        /// <summary>
        /// Per-slot inclusion flags read only by DisplayCentroVirtualDrive. Slot N's virtual drives
        /// are gathered only when iCentroSrvN holds exactly N: iCentroSrv3 = 3 includes slot 3,
        /// while 0, 1 or any other value leaves it out.
        /// </summary>
        public int iCentroSrv1;
        public int iCentroSrv2;
        public int iCentroSrv3;
        public int iCentroSrv4;
        public int iCentroSrv5;
        public int iCentroSrv6;
        public string fanID;
        /// <summary>
        /// Text counts that DisplayStorageControllerInfo carries across unchanged; nothing here
        /// parses them as numbers.
        /// </summary>
        public string scmNumOfPoolsPresent;
        public string scmNumOfVirtualDrivesPresent;
        public string pwrSensorType;
        public string pwrBlankID;
        /// <summary>
        /// Backing fields for the properties below. The Display methods fill them on the receiver
        /// they build, and any field a builder does not copy stays null on that receiver.
        /// </summary>
        private string chassisHealthStatus;
        private string chassisHostName;
        private string chassisIPaddress;
        private string chassisFrimwareVersion;
        /// <summary>
        /// Health text for the four power supply slots. DispalyPowerSupplyInfo fills these from
        /// pwrSupplyStatus, with supply 1 taken from index 0 and supply 4 from index 3.
        /// </summary>
        private string pwrSupply1HealthStatus;
        private string pwrSupply2HealthStatus;
        private string pwrSupply3HealthStatus;
        private string pwrSupply4HealthStatus;

        /// <summary>
        /// Bank health comes from sPwrBlankSupplyStatus in DisplayFanInfo. The banks are shown
        /// alongside the fans, but they do not affect the fans' combined Status.
        /// </summary>
        private string pwrSupplyBank1HealthStatus;
        private string pwrSupplyBank2HealthStatus;
        private string pwrSupplyBank3HealthStatus;
        private string pwrSupplyBank4HealthStatus;
        /// <summary>
        /// The I/O fan is filled from fan slot index 2, and main fans 1 and 2 from indexes 0 and 1.
        /// </summary>
        private string ioFanHealthStatus;
        private string mainFan1HealthStatus;
        private string mainFan2HealthStatus;
        
        /// <summary>
        /// Temperatures are kept as text and assigned only when the source value is non-empty, so
        /// on a receiver an unreported reading stays null rather than becoming an empty string.
        /// </summary>
        private string pwrSupplyBank1Temperature;
        private string pwrSupplyBank2Temperature;
        private string pwrSupplyBank3Temperature;
        private string pwrSupplyBank4Temperature;
        private string ioFanTemperature;
        private string mainFan1Temperature;
        private string mainFan2Temperature;
        /// <summary>
        /// Health texts for the two Ethernet switch slots and the two storage controller slots. The
        /// 1 and 2 suffixes correspond to array indexes 0 and 1.
        /// </summary>
        private string ethernetHealthStatus1;
        private string ethernetHealthStatus2;
        private string scmHealthStatus1;
        private string scmHealthStatus2;
        /// <summary>
        /// DisplayStorageControllerInfo reads these through the source's properties, so they must
        /// be set on the source object before it is passed in.
        /// </summary>
        private string scmBackgroundTask1;
        private string scmBackgroundTask2;
        public string ledType;
        public string ledState;

        /// <summary>
        /// Label text for a component. Most builders look both values up in resources; the virtual
        /// drive builder assigns fixed text instead.
        /// </summary>
        private string datasourceName;
        private string type;
        /// <summary>
        /// Identity of a built receiver. The chassis, Ethernet switch, fan and power supply
        /// builders each assign a fresh Guid.NewGuid() per call, so two builds of the same
        /// component get different ids.
        /// </summary>
        private Guid datasourceId;

        /// <summary>
        /// Three fan slots. DisplayFanInfo treats indexes 0 and 1 as the main fans and index 2 as
        /// the I/O fan; fanStatus feeds the health properties while sFansStatus is what the
        /// combined Status compares.
        /// </summary>
        public string[] fansIndex = new String[]{"","",""};
        public string[] sFansStatus = new String[] { "NOT PRESENT", "NOT PRESENT","NOT PRESENT" };
        public string[] fanStatus = new String[] { "NOT PRESENT","NOT PRESENT","NOT PRESENT" };
        public string[] fansTemparature = new String[] { "", "","" };
        /// <summary>
        /// Public backing field of the Status property; writing either the field or the property
        /// changes the same value.
        /// </summary>
        public string status;
        
        /// <summary>
        /// Two Ethernet switch slots. ethernetSwitchStatus supplies the per-switch health
        /// properties, and sEthernetSwitchStatus is the set compared when Status is rolled up.
        /// </summary>
        public string[] switchIndex = new string[] {"",""};
        public string[] ethernetSwitchStatus = new String[] { "NOT PRESENT", "NOT PRESENT" };
        public string[] sEthernetSwitchStatus = new String[] { "NOT PRESENT", "NOT PRESENT" };
        
        /// <summary>
        /// Two storage controller slots. scmOpStatus supplies SCMHealthStatus1 and
        /// SCMHealthStatus2, scmStatus decides the combined Status, and scmRole is copied across
        /// unchanged.
        /// </summary>
        public string[] scmIndex = new string[] {"",""};
        public string[] scmOpStatus = new String[] { "NOT PRESENT", "NOT PRESENT" };
        public string[] scmStatus = new String[] { "NOT PRESENT", "NOT PRESENT" }; 
        public string[] scmRole = new String[] { "NOT PRESENT", "NOT PRESENT" }; 


        /// <summary>
        /// Six blade slots; DisplayServerN reads index N-1, so Server1 uses index 0 and Server6
        /// index 5.
        /// </summary>
        public string[] bladeSlotId = new string[]{"","","","","",""};
        /// <summary>
        /// serverStatus is copied into the receiver's server_Status array, while sServerStatus
        /// becomes the receiver's Status directly, with no rollup.
        /// </summary>
        public string[] serverStatus = new string[] { "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT" };
        public string[] sServerStatus = new string[] { "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT" };
        /// <summary>
        /// Besides the per-server builders, DisplayCentroVirtualDrive calls ToString on serverName
        /// for each gathered drive, so an included slot needs a non-null name there.
        /// </summary>
        public string[] serverName = new string[] { "", "", "", "", "", "" };
        public string[] serverIPAdress = new string[] { "", "", "", "", "", "" };
        public string[] serverPowerState = new string[] { "", "", "", "", "", "" };
        public string[] serverOSInstalled = new string[] { "", "", "", "", "", "" };
        public string[] serverMemory = new string[] { "", "", "", "", "", "" };
        public string[] serverEdition = new string[] { "", "", "", "", "", "" };
        public string[] serverVersion = new string[] { "", "", "", "", "", "" };

        /// <summary>
        /// Two processor entries per blade, stored flat: slot N uses indexes 2(N-1) and 2(N-1)+1.
        /// For example, slot 4 reads indexes 6 and 7, and slot 6 reads 10 and 11.
        /// </summary>
        public string[] serverProcessor = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
        public string[] serverProcessorStatus = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// DisplayChassisInfo shows this value as the chassis IP address.
        /// </summary>
        public string serverip;
        public string firmware;

        public CBChassis chassisInfo;
        /// <summary>
        /// DisplayChassisInfo reads cmmSysName and cmmFirmWare from this object, so it must be
        /// assigned on the source before that call.
        /// </summary>
        public CMMInfo oCmminfo;
        public DriveIndexes DriveindexesInfo;

        /// <summary>
        /// Eight parallel lists per blade slot; the entry at index k in each list describes the
        /// same virtual drive. The copy loops index every list with the same k, so each list must
        /// hold at least as many entries as the list that bounds the loop.
        /// </summary>
        public ArrayList VirtualDrive_Server1Status = new ArrayList();
        public ArrayList VirtualDrive_Server1Name = new ArrayList();
        public ArrayList VirtualDrive_Server1AssignedServer = new ArrayList();
        public ArrayList VirtualDrive_Server1AssignedServerName = new ArrayList();
        public ArrayList VirtualDrive_Server1RAIDLevel = new ArrayList();
        public ArrayList VirtualDrive_Server1DriveNO = new ArrayList();
        public ArrayList VirtualDrive_Server1PoolID = new ArrayList();
        public ArrayList VirtualDrive_Server1OpStatus = new ArrayList();

        /// <summary>
        /// Same parallel layout for blade slot 2, read by DisplayServer2 and by
        /// DisplayCentroVirtualDrive when iCentroSrv2 is 2.
        /// </summary>
        public ArrayList VirtualDrive_Server2Status = new ArrayList();
        public ArrayList VirtualDrive_Server2Name = new ArrayList();
        public ArrayList VirtualDrive_Server2AssignedServer = new ArrayList();
        public ArrayList VirtualDrive_Server2AssignedServerName = new ArrayList();
        public ArrayList VirtualDrive_Server2RAIDLevel = new ArrayList();
        public ArrayList VirtualDrive_Server2DriveNO = new ArrayList();
        public ArrayList VirtualDrive_Server2PoolID = new ArrayList();
        public ArrayList VirtualDrive_Server2OpStatus = new ArrayList();

        /// <summary>
        /// Same parallel layout for blade slot 3, read by DisplayServer3 and by
        /// DisplayCentroVirtualDrive when iCentroSrv3 is 3.
        /// </summary>
        public ArrayList VirtualDrive_Server3Status = new ArrayList();
        public ArrayList VirtualDrive_Server3Name = new ArrayList();
        public ArrayList VirtualDrive_Server3AssignedServer = new ArrayList();
        public ArrayList VirtualDrive_Server3AssignedServerName = new ArrayList();
        public ArrayList VirtualDrive_Server3RAIDLevel = new ArrayList();
        public ArrayList VirtualDrive_Server3DriveNO = new ArrayList();
        public ArrayList VirtualDrive_Server3PoolID = new ArrayList();
        public ArrayList VirtualDrive_Server3OpStatus = new ArrayList();

        /// <summary>
        /// Same parallel layout for blade slot 4, read by DisplayServer4 and by
        /// DisplayCentroVirtualDrive when iCentroSrv4 is 4.
        /// </summary>
        public ArrayList VirtualDrive_Server4Status = new ArrayList();
        public ArrayList VirtualDrive_Server4Name = new ArrayList();
        public ArrayList VirtualDrive_Server4AssignedServer = new ArrayList();
        public ArrayList VirtualDrive_Server4AssignedServerName = new ArrayList();
        public ArrayList VirtualDrive_Server4RAIDLevel = new ArrayList();
        public ArrayList VirtualDrive_Server4DriveNO = new ArrayList();
        public ArrayList VirtualDrive_Server4PoolID = new ArrayList();
        public ArrayList VirtualDrive_Server4OpStatus = new ArrayList();

        /// <summary>
        /// Same parallel layout for blade slot 5, read by DisplayServer5 and by
        /// DisplayCentroVirtualDrive when iCentroSrv5 is 5.
        /// </summary>
        public ArrayList VirtualDrive_Server5Status = new ArrayList();
        public ArrayList VirtualDrive_Server5Name = new ArrayList();
        public ArrayList VirtualDrive_Server5AssignedServer = new ArrayList();
        public ArrayList VirtualDrive_Server5AssignedServerName = new ArrayList();
        public ArrayList VirtualDrive_Server5RAIDLevel = new ArrayList();
        public ArrayList VirtualDrive_Server5DriveNO = new ArrayList();
        public ArrayList VirtualDrive_Server5PoolID = new ArrayList();
        public ArrayList VirtualDrive_Server5OpStatus = new ArrayList();

        /// <summary>
        /// Same parallel layout for blade slot 6, read by DisplayServer6 and by
        /// DisplayCentroVirtualDrive when iCentroSrv6 is 6.
        /// </summary>
        public ArrayList VirtualDrive_Server6Status = new ArrayList();
        public ArrayList VirtualDrive_Server6Name = new ArrayList();
        public ArrayList VirtualDrive_Server6AssignedServer = new ArrayList();
        public ArrayList VirtualDrive_Server6AssignedServerName = new ArrayList();
        public ArrayList VirtualDrive_Server6RAIDLevel = new ArrayList();
        public ArrayList VirtualDrive_Server6DriveNO = new ArrayList();
        public ArrayList VirtualDrive_Server6PoolID = new ArrayList();
        public ArrayList VirtualDrive_Server6OpStatus = new ArrayList();

        public string[] pwrSupplyIndexes = new string[] {"","","","","","","","" };
        public string sPwrSupplyIndexes = "";
        public string[] pwrSupplyBlankIndexes = new string[]{"","","","" };
        /// <summary>
        /// Health text for four supply slots, copied one-to-one into PwrSupply1HealthStatus through
        /// PwrSupply4HealthStatus.
        /// </summary>
        public string[] pwrSupplyStatus = new string[] { "", "", "", ""};
        /// <summary>
        /// DispalyPowerSupplyInfo copies and compares indexes 0 to 3 of this array when it works
        /// out the power Status.
        /// </summary>
        public string[] sPwrSupplyStatus = new String[] { "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT" };
        /// <summary>
        /// Four power bank slots. DisplayFanInfo shows sPwrBlankSupplyStatus as bank health and
        /// pwrSupplyBlankTemperature as bank temperature, matched by index.
        /// </summary>
        public string[] sPwrBlankSupplyStatus = new String[] { "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT" };
        public string[] sBlankSupplyStatus = new String[] { "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT" };
        public string[] pwrSupplyBlankTemperature = new String[] { "", "", "", "" };

        /// <summary>
        /// Combined parallel lists that DisplayCentroVirtualDrive fills in slot order 1 to 6; index
        /// k across them describes one drive.
        /// </summary>
        public ArrayList VirtualDrive_Index = new ArrayList();
        public ArrayList VirtualDrive_Status = new ArrayList();
        /// <summary>
        /// On a receiver this holds the operational status of each gathered drive. On the source
        /// object it is the list that DisplayCentroVirtualDrive scans to set Status.
        /// </summary>
        public ArrayList sVirtDriveOpStatus = new ArrayList();
        public ArrayList VirtualDrive_Name = new ArrayList();
        public ArrayList VirtualDrive_AssignedServer = new ArrayList();
        public ArrayList VirtualDrive_AssignedServerName = new ArrayList();
        public ArrayList VirtualDrive_RAIDLevel = new ArrayList();
        public ArrayList VirtualDrive_DriveNO = new ArrayList();
        public ArrayList VirtualDrive_PoolID = new ArrayList();

        /// <summary>
        /// Receiver-side per-slot arrays. Each DisplayServerN writes only index N-1, so the other
        /// five entries keep their initial "NOT PRESENT" or empty values.
        /// </summary>
        public string[] server_Status = new string[] { "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT", "NOT PRESENT" };
        public string[] server_Name = new string[] { "", "", "", "", "", "" };
        public string[] server_IPAdress = new string[] { "", "", "", "", "", "" };
        public string[] server_PowerState = new string[] { "", "", "", "", "", "" };
        public string[] server_OSInstalled = new string[] { "", "", "", "", "", "" };
        public string[] server_Memory = new string[] { "", "", "", "", "", "" };
        public string[] server_Edition = new string[] { "", "", "", "", "", "" };

        /// <summary>
        /// Receiver-side processor pair per slot: the Processor01 arrays take the even flat index
        /// from serverProcessor and the Processor02 arrays take the odd one.
        /// </summary>
        public string[] server_Processor01 = new string[] { "", "", "", "", "", "" };
        public string[] server_Processor01Status = new string[] { "", "", "", "", "", "" };
        public string[] server_Processor02 = new string[] { "", "", "", "", "", "" };
        public string[] server_Processor02Status = new string[] { "", "", "", "", "", "" };

        public string[] mem = new string[] { "", "", "", "", "", "" };
        public string[] numOfmac = new string[] { "", "", "", "", "", "" };
        public string[] Blademac1 = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Every construction reloads the shared resource statics, and that includes each receiver
        /// the Display methods create. When InitializeResources returns false, _mResourceMgr and ci
        /// keep whatever they held before the call.
        /// </summary>
        public DataSource()
        {
            if (InitializeResources() == true)
            {
            }
        }

        /// <summary>
        /// Plain get/set wrappers over the private fields above; none of them validates or changes
        /// the value passed through.
        /// </summary>
        public string DatasourceName
        {
            get
            {
                return datasourceName;
            }
            set
            {
                datasourceName = value;
            }
        }
  
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
     
        /// <summary>
        /// DisplayChassisInfo writes the backing field directly on the receiver rather than through
        /// this setter; the effect is the same.
        /// </summary>
        public string ChassisHealthStatus
        {
            get
            {
                return chassisHealthStatus;
            }
            set
            {
                chassisHealthStatus = value;
            }
        }
        
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
      
        /// <summary>
        /// Filled from oCmminfo.cmmSysName by DisplayChassisInfo.
        /// </summary>
        public string ChassisHostName
        {
            get
            {
                return chassisHostName;
            }
            set
            {
                chassisHostName = value;
            }
        }
       
        /// <summary>
        /// Filled from the source's serverip by DisplayChassisInfo.
        /// </summary>
        public string ChassisIPaddress
        {
            get
            {
                return chassisIPaddress;
            }
            set
            {
                chassisIPaddress = value;
            }
        }
      
        /// <summary>
        /// Filled from oCmminfo.cmmFirmWare by DisplayChassisInfo.
        /// </summary>
        public string ChassisFrimwareVersion
        {
            get
            {
                return chassisFrimwareVersion;
            }
            set
            {
                chassisFrimwareVersion = value;
            }
        }
     
        /// <summary>
        /// Each of the four supply properties is filled from pwrSupplyStatus at the matching
        /// zero-based index.
        /// </summary>
        public string PwrSupply1HealthStatus
        {
            get
            {
                return pwrSupply1HealthStatus;
            }
            set
            {
                pwrSupply1HealthStatus = value;
            }
        }
     
        public string PwrSupply2HealthStatus
        {
            get
            {
                return pwrSupply2HealthStatus;
            }
            set
            {
                pwrSupply2HealthStatus = value;
            }
        }
   
        public string PwrSupply3HealthStatus
        {
            get
            {
                return pwrSupply3HealthStatus;
            }
            set
            {
                pwrSupply3HealthStatus = value;
            }
        }
 
        public string PwrSupply4HealthStatus
        {
            get
            {
                return pwrSupply4HealthStatus;
            }
            set
            {
                pwrSupply4HealthStatus = value;
            }
        }
 
        /// <summary>
        /// Each of the four bank health properties is filled from sPwrBlankSupplyStatus at the
        /// matching zero-based index.
        /// </summary>
        public string PwrSupplyBank1HealthStatus
        {
            get
            {
                return pwrSupplyBank1HealthStatus;
            }
            set
            {
                pwrSupplyBank1HealthStatus = value;
            }
        }
   
        /// <summary>
        /// Set only when the source temperature is non-empty; otherwise it stays null on the
        /// receiver.
        /// </summary>
        public string PwrSupplyBank1Temperature
        {
            get
            {
                return pwrSupplyBank1Temperature;
            }
            set
            {
                pwrSupplyBank1Temperature = value;
            }
        }
   
        public string PwrSupplyBank2HealthStatus
        {
            get
            {
                return pwrSupplyBank2HealthStatus;
            }
            set
            {
                pwrSupplyBank2HealthStatus = value;
            }
        }
      
        public string PwrSupplyBank2Temperature
        {
            get
            {
                return pwrSupplyBank2Temperature;
            }
            set
            {
                pwrSupplyBank2Temperature = value;
            }
        }

        
        public string PwrSupplyBank3HealthStatus
        {
            get
            {
                return pwrSupplyBank3HealthStatus;
            }
            set
            {
                pwrSupplyBank3HealthStatus = value;
            }
        }
       
        public string PwrSupplyBank3Temperature
        {
            get
            {
                return pwrSupplyBank3Temperature;
            }
            set
            {
                pwrSupplyBank3Temperature = value;
            }
        }
      
        public string PwrSupplyBank4HealthStatus
        {
            get
            {
                return pwrSupplyBank4HealthStatus;
            }
            set
            {
                pwrSupplyBank4HealthStatus = value;
            }
        }
     
        public string PwrSupplyBank4Temperature
        {
            get
            {
                return pwrSupplyBank4Temperature;
            }
            set
            {
                pwrSupplyBank4Temperature = value;
            }
        }
 
        /// <summary>
        /// Taken from fan slot index 2, which is the last of the three fan slots.
        /// </summary>
        public string IOFanHealthStatus
        {
            get
            {
                return ioFanHealthStatus;
            }
            set
            {
                ioFanHealthStatus = value;
            }
        }
   
        public string IOFanTemperature
        {
            get
            {
                return ioFanTemperature;
            }
            set
            {
                ioFanTemperature = value;
            }
        }
        
        /// <summary>
        /// Taken from fan slot index 0.
        /// </summary>
        public string MainFan1HealthStatus
        {
            get
            {
                return mainFan1HealthStatus;
            }
            set
            {
                mainFan1HealthStatus = value;
            }
        }
    
        public string MainFan1Temperature
        {
            get
            {
                return mainFan1Temperature;
            }
            set
            {
                mainFan1Temperature = value;
            }
        }
     
        /// <summary>
        /// Taken from fan slot index 1.
        /// </summary>
        public string MainFan2HealthStatus
        {
            get
            {
                return mainFan2HealthStatus;
            }
            set
            {
                mainFan2HealthStatus = value;
            }
        }
      
        public string MainFan2Temperature
        {
            get
            {
                return mainFan2Temperature;
            }
            set
            {
                mainFan2Temperature = value;
            }
        }
     
        /// <summary>
        /// Set from ethernetSwitchStatus[0]; EthernetHealthStatus2 takes index 1.
        /// </summary>
        public string EthernetHealthStatus1
        {
            get
            {
                return ethernetHealthStatus1;
            }
            set
            {
                ethernetHealthStatus1 = value;
            }
        }
       
        public string EthernetHealthStatus2
        {
            get
            {
                return ethernetHealthStatus2;
            }
            set
            {
                ethernetHealthStatus2 = value;
            }
        }
      
        /// <summary>
        /// Set from scmOpStatus, not scmStatus, so the health shown can differ from the text that
        /// decides Status.
        /// </summary>
        public string SCMHealthStatus1
        {
            get
            {
                return scmHealthStatus1;
            }
            set
            {
                scmHealthStatus1 = value;
            }
        }

       
        public string SCMBackgroundTask1
        {
            get
            {
                return scmBackgroundTask1;
            }
            set
            {
                scmBackgroundTask1 = value;
            }
        }
       
        public string SCMHealthStatus2
        {
            get
            {
                return scmHealthStatus2;
            }
            set
            {
                scmHealthStatus2 = value;
            }
        }
       
        public string SCMBackgroundTask2
        {
            get
            {
                return scmBackgroundTask2;
            }
            set
            {
                scmBackgroundTask2 = value;
            }
        }

        
        /// <summary>
        /// Assigned with Guid.NewGuid() by the builders that set an id.
        /// </summary>
        public Guid DatasourceId
        {
            get
            {
                return datasourceId;
            }
            set
            {
                datasourceId = value;
            }
        }
  
        #region "Datasources"
        /// <summary>
        /// Builds the chassis management entry. Status and health are copied from the source rather
        /// than rolled up. If oCmminfo is null, the host name step throws and the exception is
        /// caught, so the receiver comes back with Type, DatasourceName and health set but no host
        /// name, address, firmware, Status or id.
        /// </summary>
        public DataSource DisplayChassisInfo(DataSource businessobj)
        {
            // The receiver's constructor reloads the resource statics before the lookups below use
            // them.
            DataSource rcvr = new DataSource();
            try
            {
                // Both labels are resource lookups in the culture held by ci, so the text follows
                // whichever resource folder InitializeResources chose.
                rcvr.Type = _mResourceMgr.GetString("ChassisManagement", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("ManagmentModule", ci);
                rcvr.chassisHealthStatus = businessobj.ChassisHealthStatus;
                rcvr.ChassisHostName = businessobj.oCmminfo.cmmSysName;
                rcvr.ChassisIPaddress = businessobj.serverip;
                rcvr.ChassisFrimwareVersion = businessobj.oCmminfo.cmmFirmWare;
                rcvr.Status = businessobj.Status;
                rcvr.DatasourceId = Guid.NewGuid();
            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Builds one entry for both Ethernet switches and sets Status from their two rollup
        /// statuses. If any lookup or comparison throws, for example on a null status text, the
        /// receiver is returned without Status or id.
        /// </summary>
        public DataSource DisplayEthernetSwitchInfo(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ChassisStorageModuleandEthernetSwitchs", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("EthernetSwitchModules", ci);
                // The health text goes into the per-switch properties, while the rollup uses the
                // separate s-prefixed statuses copied next.
                rcvr.EthernetHealthStatus1 = businessobj.ethernetSwitchStatus[0];
                rcvr.EthernetHealthStatus2 = businessobj.ethernetSwitchStatus[1];
                // The statuses are copied into the receiver's own arrays first, so the comparisons
                // below read the receiver and not the source.
                rcvr.sEthernetSwitchStatus[0] = businessobj.sEthernetSwitchStatus[0];
                rcvr.sEthernetSwitchStatus[1] = businessobj.sEthernetSwitchStatus[1];

                // Status is OK when each switch is OK or not present. For example, OK with
                // NOTPRESENT gives OK. Any other combination falls through to the WARNING,
                // CRITICAL and UNKNOWN tests, in that order.
                if ((rcvr.sEthernetSwitchStatus[0].Equals(_mResourceMgr.GetString("OK", ci)) || rcvr.sEthernetSwitchStatus[0].Equals(_mResourceMgr.GetString("NOTPRESENT", ci))) && (rcvr.sEthernetSwitchStatus[1].Equals(_mResourceMgr.GetString("OK", ci)) || rcvr.sEthernetSwitchStatus[1].Equals(_mResourceMgr.GetString("NOTPRESENT", ci))))
                {
                    rcvr.Status = _mResourceMgr.GetString("OK", ci);
                }
                else if (rcvr.sEthernetSwitchStatus[0].Equals(_mResourceMgr.GetString("WARNING", ci)) || rcvr.sEthernetSwitchStatus[1].Equals(_mResourceMgr.GetString("WARNING", ci)))
                {
                    // WARNING is tested before CRITICAL, so a pair where one switch is WARNING and
                    // the other CRITICAL ends up WARNING.
                    rcvr.Status = _mResourceMgr.GetString("WARNING", ci);
                }
                else if (rcvr.sEthernetSwitchStatus[0].Equals(_mResourceMgr.GetString("CRITICAL", ci)) || rcvr.sEthernetSwitchStatus[1].Equals(_mResourceMgr.GetString("CRITICAL", ci)))
                {
                    // Reached only when neither switch matched WARNING, and at least one matches
                    // CRITICAL.
                    rcvr.Status = _mResourceMgr.GetString("CRITICAL", ci);
                }
                else
                {
                    // Reached when the statuses match none of the tests above, for example one
                    // switch OK and the other holding text that matches none of the looked-up
                    // strings.
                    rcvr.Status = _mResourceMgr.GetString("UNKNOWN", ci);
                }
                // The id is set last, so an exception anywhere above leaves the receiver without
                // one.
                rcvr.DatasourceId = Guid.NewGuid();

            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Builds one entry for both storage controller modules. It copies per-module health,
        /// background task, role and the pool and virtual drive counts, then sets Status from
        /// scmStatus using the same rules as the Ethernet switch builder.
        /// </summary>
        public DataSource DisplayStorageControllerInfo(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ChassisStorageModuleandEthernetSwitchs", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("StorageControllerModules", ci);
                // Health comes from scmOpStatus, while the rollup below is decided by scmStatus.
                rcvr.SCMHealthStatus1 = businessobj.scmOpStatus[0];
                // Read through the source's property, so the value must have been set on the
                // source's private field beforehand.
                rcvr.SCMBackgroundTask1 = businessobj.SCMBackgroundTask1;
                rcvr.SCMHealthStatus2 = businessobj.scmOpStatus[1];
                rcvr.SCMBackgroundTask2 = businessobj.SCMBackgroundTask2;
                rcvr.scmNumOfPoolsPresent = businessobj.scmNumOfPoolsPresent;
                rcvr.scmNumOfVirtualDrivesPresent = businessobj.scmNumOfVirtualDrivesPresent;
                // The statuses are copied into the receiver's arrays so the rollup compares the
                // receiver's values.
                rcvr.scmStatus[0] = businessobj.scmStatus[0];
                rcvr.scmStatus[1] = businessobj.scmStatus[1];
                rcvr.scmRole[0] = businessobj.scmRole[0];
                rcvr.scmRole[1] = businessobj.scmRole[1];
                // OK requires each module to be OK or not present, so OK with NOTPRESENT gives OK.
                // Otherwise WARNING is tested before CRITICAL, so WARNING with CRITICAL gives
                // WARNING.
                if ((rcvr.scmStatus[0].Equals(_mResourceMgr.GetString("OK", ci)) || rcvr.scmStatus[0].Equals(_mResourceMgr.GetString("NOTPRESENT", ci))) && (rcvr.scmStatus[1].Equals(_mResourceMgr.GetString("OK", ci)) || rcvr.scmStatus[1].Equals(_mResourceMgr.GetString("NOTPRESENT", ci))))
                {
                    rcvr.Status = _mResourceMgr.GetString("OK", ci);
                }
                else if (rcvr.scmStatus[0].Equals(_mResourceMgr.GetString("WARNING", ci)) || rcvr.scmStatus[1].Equals(_mResourceMgr.GetString("WARNING", ci)))
                {
                    // At least one module matched WARNING after the OK test failed.
                    rcvr.Status = _mResourceMgr.GetString("WARNING", ci);
                }
                else if (rcvr.scmStatus[0].Equals(_mResourceMgr.GetString("CRITICAL", ci)) || rcvr.scmStatus[1].Equals(_mResourceMgr.GetString("CRITICAL", ci)))
                {
                    // No module matched WARNING, and at least one matches CRITICAL.
                    rcvr.Status = _mResourceMgr.GetString("CRITICAL", ci);
                }
                else
                {
                    // Neither module matches WARNING or CRITICAL, and they did not pass the OK
                    // test.
                    rcvr.Status = _mResourceMgr.GetString("UNKNOWN", ci);
                }

            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Builds the cooling entry. It maps three fan slots and four power bank slots onto named
        /// properties, then sets Status from the three fan rollup statuses only. The banks are
        /// displayed but do not affect Status.
        /// </summary>
        public DataSource DisplayFanInfo(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ChassisPowerandCooling", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("Fans", ci);
                // The id is assigned before any copying, so a receiver returned after a caught
                // exception still has an id.
                rcvr.DatasourceId = Guid.NewGuid();
                // Slot index 2 is the I/O fan here; indexes 0 and 1 become main fans 1 and 2
                // below.
                rcvr.IOFanHealthStatus = businessobj.fanStatus[2];
                // A null or empty temperature is skipped, leaving the receiver's property null
                // rather than empty.
                if (!string.IsNullOrEmpty(businessobj.fansTemparature[2]))
                {
                    rcvr.IOFanTemperature = businessobj.fansTemparature[2];
                }
                rcvr.MainFan1HealthStatus = businessobj.fanStatus[0];
                if (!string.IsNullOrEmpty(businessobj.fansTemparature[0]))
                {
                    rcvr.MainFan1Temperature = businessobj.fansTemparature[0];
                }
                rcvr.MainFan2HealthStatus = businessobj.fanStatus[1];
                if (!string.IsNullOrEmpty(businessobj.fansTemparature[1]))
                {
                    rcvr.MainFan2Temperature = businessobj.fansTemparature[1];
                }
                // Bank health and temperature are matched by index: bank 1 uses index 0 of both
                // arrays, and bank 4 uses index 3.
                rcvr.PwrSupplyBank1HealthStatus = businessobj.sPwrBlankSupplyStatus[0];
                if (!string.IsNullOrEmpty(businessobj.pwrSupplyBlankTemperature[0]))
                {
                    rcvr.PwrSupplyBank1Temperature = businessobj.pwrSupplyBlankTemperature[0];
                }
                rcvr.PwrSupplyBank2HealthStatus = businessobj.sPwrBlankSupplyStatus[1];
                if (!string.IsNullOrEmpty(businessobj.pwrSupplyBlankTemperature[1]))
                {
                    rcvr.PwrSupplyBank2Temperature = businessobj.pwrSupplyBlankTemperature[1];
                }
                rcvr.PwrSupplyBank3HealthStatus = businessobj.sPwrBlankSupplyStatus[2];
                if (!string.IsNullOrEmpty(businessobj.pwrSupplyBlankTemperature[2]))
                {
                    rcvr.PwrSupplyBank3Temperature = businessobj.pwrSupplyBlankTemperature[2];
                }
                rcvr.PwrSupplyBank4HealthStatus = businessobj.sPwrBlankSupplyStatus[3];
                if (!string.IsNullOrEmpty(businessobj.pwrSupplyBlankTemperature[3]))
                {
                    rcvr.PwrSupplyBank4Temperature = businessobj.pwrSupplyBlankTemperature[3];
                }
                // The fan statuses are copied into the receiver so the rollup reads the receiver's
                // values.
                rcvr.sFansStatus[0] = businessobj.sFansStatus[0];
                rcvr.sFansStatus[1] = businessobj.sFansStatus[1];
                rcvr.sFansStatus[2] = businessobj.sFansStatus[2];
                // This rule is stricter than the switch and controller builders: all three fans
                // must equal OK, and NOTPRESENT is not accepted. For example, OK, OK, NOTPRESENT
                // fails this test and, unless some slot is WARNING or CRITICAL, ends as UNKNOWN.
                // String == compares values and is null-safe.
                if (rcvr.sFansStatus[0] == _mResourceMgr.GetString("OK", ci) && rcvr.sFansStatus[1] == _mResourceMgr.GetString("OK", ci) && rcvr.sFansStatus[2] == _mResourceMgr.GetString("OK", ci))
                {
                    rcvr.Status = _mResourceMgr.GetString("OK", ci);
                }
                else if (rcvr.sFansStatus[0] == _mResourceMgr.GetString("WARNING", ci) || rcvr.sFansStatus[1] == _mResourceMgr.GetString("WARNING", ci) || rcvr.sFansStatus[2] == _mResourceMgr.GetString("WARNING", ci))
                {
                    // Any single fan at WARNING gives WARNING, even when another fan is CRITICAL,
                    // because this branch is tested first.
                    rcvr.Status = _mResourceMgr.GetString("WARNING", ci);
                }
                else if (rcvr.sFansStatus[0] == _mResourceMgr.GetString("CRITICAL", ci) || rcvr.sFansStatus[1] == _mResourceMgr.GetString("CRITICAL", ci) || rcvr.sFansStatus[2] == _mResourceMgr.GetString("CRITICAL", ci))
                {
                    // Reached when no fan is WARNING and at least one is CRITICAL.
                    rcvr.Status = _mResourceMgr.GetString("CRITICAL", ci);
                }
                else
                {
                    // Reached when the fans are not all OK and none is WARNING or CRITICAL.
                    rcvr.Status = _mResourceMgr.GetString("UNKNOWN", ci);
                }
            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Builds the power supply entry from four supply slots. It copies per-supply health and
        /// the rollup statuses, then sets Status, counting a blank or empty slot as healthy.
        /// </summary>
        public DataSource DispalyPowerSupplyInfo(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ChassisPowerandCooling", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("PowerSupplies", ci);
                // Health text for supplies 1 to 4 comes from pwrSupplyStatus indexes 0 to 3.
                rcvr.PwrSupply1HealthStatus = businessobj.pwrSupplyStatus[0];
                rcvr.PwrSupply2HealthStatus = businessobj.pwrSupplyStatus[1];
                rcvr.PwrSupply3HealthStatus = businessobj.pwrSupplyStatus[2];
                rcvr.PwrSupply4HealthStatus = businessobj.pwrSupplyStatus[3];
                // Only the first four rollup statuses are copied; the receiver's fifth entry stays
                // at its initial value.
                rcvr.sPwrSupplyStatus[0] = businessobj.sPwrSupplyStatus[0];
                rcvr.sPwrSupplyStatus[1] = businessobj.sPwrSupplyStatus[1];
                rcvr.sPwrSupplyStatus[2] = businessobj.sPwrSupplyStatus[2];
                rcvr.sPwrSupplyStatus[3] = businessobj.sPwrSupplyStatus[3];
                // The id is set before the rollup, so it survives an exception in the comparisons
                // below.
                rcvr.DatasourceId = Guid.NewGuid();

                // OK requires every slot to be OK, PowerBlank or NOTPRESENT. For example, OK,
                // PowerBlank, NOTPRESENT, OK gives OK, while OK, WARNING, CRITICAL, OK fails this
                // test and is resolved by the WARNING branch next.
                if ((rcvr.sPwrSupplyStatus[0] == _mResourceMgr.GetString("OK", ci) || rcvr.sPwrSupplyStatus[0] == _mResourceMgr.GetString("PowerBlank", ci) || rcvr.sPwrSupplyStatus[0] == _mResourceMgr.GetString("NOTPRESENT", ci))
                   && (rcvr.sPwrSupplyStatus[1] == _mResourceMgr.GetString("OK", ci) || rcvr.sPwrSupplyStatus[1] == _mResourceMgr.GetString("PowerBlank", ci) || rcvr.sPwrSupplyStatus[1] == _mResourceMgr.GetString("NOTPRESENT", ci))
                   && (rcvr.sPwrSupplyStatus[2] == _mResourceMgr.GetString("OK", ci) || rcvr.sPwrSupplyStatus[2] == _mResourceMgr.GetString("PowerBlank", ci) || rcvr.sPwrSupplyStatus[2] == _mResourceMgr.GetString("NOTPRESENT", ci))
                   && (rcvr.sPwrSupplyStatus[3] == _mResourceMgr.GetString("OK", ci) || rcvr.sPwrSupplyStatus[3] == _mResourceMgr.GetString("PowerBlank", ci) || rcvr.sPwrSupplyStatus[3] == _mResourceMgr.GetString("NOTPRESENT", ci)))
                {
                    rcvr.Status = _mResourceMgr.GetString("OK", ci);
                }
                else if (rcvr.sPwrSupplyStatus[0] == _mResourceMgr.GetString("WARNING", ci) || rcvr.sPwrSupplyStatus[1] == _mResourceMgr.GetString("WARNING", ci) || rcvr.sPwrSupplyStatus[2] == _mResourceMgr.GetString("WARNING", ci) || rcvr.sPwrSupplyStatus[3] == _mResourceMgr.GetString("WARNING", ci))
                {
                    // WARNING on any slot wins over CRITICAL on another, because this branch is
                    // tested first.
                    rcvr.Status = _mResourceMgr.GetString("WARNING", ci);
                }
                else if (rcvr.sPwrSupplyStatus[0] == _mResourceMgr.GetString("CRITICAL", ci) || rcvr.sPwrSupplyStatus[1] == _mResourceMgr.GetString("CRITICAL", ci) || rcvr.sPwrSupplyStatus[2] == _mResourceMgr.GetString("CRITICAL", ci) || rcvr.sPwrSupplyStatus[3] == _mResourceMgr.GetString("CRITICAL", ci))
                {
                    // Reached when no slot is WARNING and at least one is CRITICAL.
                    rcvr.Status = _mResourceMgr.GetString("CRITICAL", ci);
                }
                else
                {
                    // Reached when a slot holds text outside the accepted set and none is WARNING
                    // or CRITICAL.
                    rcvr.Status = _mResourceMgr.GetString("UNKNOWN", ci);
                }

            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Builds the entry for blade slot 1. It copies slot index 0 of each per-server array and
        /// processors at flat indexes 0 and 1, then copies slot 1's virtual drive name, status,
        /// RAID level and drive number lists. Status is taken directly from sServerStatus[0] with
        /// no rollup. DisplayServer2 to DisplayServer6 follow the same pattern for their own slots.
        /// </summary>
        public DataSource DisplayServer1(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ComputeModules", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("Server1", ci);
                // Only index 0 of the receiver's server_ arrays is written here; the other indexes
                // keep their initial values.
                rcvr.server_Status[0] = businessobj.serverStatus[0];
                rcvr.Status = businessobj.sServerStatus[0];
                rcvr.server_Name[0] = businessobj.serverName[0];
                rcvr.server_IPAdress[0] = businessobj.serverIPAdress[0];
                rcvr.server_PowerState[0] = businessobj.serverPowerState[0];
                rcvr.server_OSInstalled[0] = businessobj.serverOSInstalled[0];
                rcvr.server_Edition[0] = businessobj.serverEdition[0];
                rcvr.server_Memory[0] = businessobj.serverMemory[0];
                // Version goes into the receiver's serverVersion array, not a server_ array.
                rcvr.serverVersion[0] = businessobj.serverVersion[0];
                // Slot 1's two processors are the first pair of the flat twelve-entry array.
                rcvr.server_Processor01[0] = businessobj.serverProcessor[0];
                rcvr.server_Processor01Status[0] = businessobj.serverProcessorStatus[0];
                rcvr.server_Processor02[0] = businessobj.serverProcessor[1];
                rcvr.server_Processor02Status[0] = businessobj.serverProcessorStatus[1];
                // The loop runs over the Name list's count and indexes the Status, RAIDLevel and
                // DriveNO lists with the same k. If one of those lists is shorter, the resulting
                // ArgumentOutOfRangeException is caught, and the receiver's lists can end up with
                // different lengths.
                for (int k = 0, j = 0; k < businessobj.VirtualDrive_Server1Name.Count; k++)
                {
                    // ToString is called on each element, so a null entry throws and stops the
                    // copy at that drive.
                    rcvr.VirtualDrive_Server1Name.Add(businessobj.VirtualDrive_Server1Name[k].ToString());
                    rcvr.VirtualDrive_Server1Status.Add(businessobj.VirtualDrive_Server1Status[k].ToString());
                    rcvr.VirtualDrive_Server1RAIDLevel.Add(businessobj.VirtualDrive_Server1RAIDLevel[k].ToString());
                    rcvr.VirtualDrive_Server1DriveNO.Add(businessobj.VirtualDrive_Server1DriveNO[k].ToString());

                    j++;
                }

            }
            catch (Exception e)
            {
            }
            return rcvr;
        }
       
        /// <summary>
        /// Builds the entry for blade slot 2 by copying index 1 of each per-server array and slot
        /// 2's virtual drive lists. Status comes straight from sServerStatus[1].
        /// </summary>
        public DataSource DisplayServer2(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ComputeModules", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("Server2", ci);
                rcvr.server_Status[1] = businessobj.serverStatus[1];
                rcvr.Status = businessobj.sServerStatus[1];
                rcvr.server_Name[1] = businessobj.serverName[1];
                rcvr.server_IPAdress[1] = businessobj.serverIPAdress[1];
                rcvr.server_PowerState[1] = businessobj.serverPowerState[1];
                rcvr.server_Edition[1] = businessobj.serverEdition[1];
                rcvr.server_OSInstalled[1] = businessobj.serverOSInstalled[1];
                rcvr.server_Memory[1] = businessobj.serverMemory[1];
                rcvr.serverVersion[1] = businessobj.serverVersion[1];
                // Slot 2's processors are at flat indexes 2 and 3.
                rcvr.server_Processor01[1] = businessobj.serverProcessor[2];
                rcvr.server_Processor01Status[1] = businessobj.serverProcessorStatus[2];
                rcvr.server_Processor02[1] = businessobj.serverProcessor[3];
                rcvr.server_Processor02Status[1] = businessobj.serverProcessorStatus[3];

                // The loop is bounded by the Name list's count; the other three lists must be at
                // least as long, or the copy stops part-way with the exception caught.
                for (int j = 0; j < businessobj.VirtualDrive_Server2Name.Count; j++)
                {
                    rcvr.VirtualDrive_Server2Name.Add(businessobj.VirtualDrive_Server2Name[j].ToString());
                    rcvr.VirtualDrive_Server2Status.Add(businessobj.VirtualDrive_Server2Status[j].ToString());
                    rcvr.VirtualDrive_Server2RAIDLevel.Add(businessobj.VirtualDrive_Server2RAIDLevel[j].ToString());
                    rcvr.VirtualDrive_Server2DriveNO.Add(businessobj.VirtualDrive_Server2DriveNO[j].ToString());
                }
            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Builds the entry for blade slot 3 from index 2 of each per-server array and slot 3's
        /// virtual drive lists. Status comes from sServerStatus[2].
        /// </summary>
        public DataSource DisplayServer3(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ComputeModules", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("Server3", ci);
                rcvr.server_Status[2] = businessobj.serverStatus[2];
                rcvr.Status = businessobj.sServerStatus[2];
                rcvr.server_Name[2] = businessobj.serverName[2];
                rcvr.server_IPAdress[2] = businessobj.serverIPAdress[2];
                rcvr.server_PowerState[2] = businessobj.serverPowerState[2];
                rcvr.server_OSInstalled[2] = businessobj.serverOSInstalled[2];
                rcvr.server_Edition[2] = businessobj.serverEdition[2];
                rcvr.server_Memory[2] = businessobj.serverMemory[2];
                rcvr.serverVersion[2] = businessobj.serverVersion[2];
                // Slot 3's processors are at flat indexes 4 and 5.
                rcvr.server_Processor01[2] = businessobj.serverProcessor[4];
                rcvr.server_Processor01Status[2] = businessobj.serverProcessorStatus[4];
                rcvr.server_Processor02[2] = businessobj.serverProcessor[5];
                rcvr.server_Processor02Status[2] = businessobj.serverProcessorStatus[5];
                // The loop is bounded by the Name list's count, and each element is converted with
                // ToString as it is copied.
                for (int j = 0; j < businessobj.VirtualDrive_Server3Name.Count; j++)
                {
                    rcvr.VirtualDrive_Server3Name.Add(businessobj.VirtualDrive_Server3Name[j].ToString());
                    rcvr.VirtualDrive_Server3Status.Add(businessobj.VirtualDrive_Server3Status[j].ToString());
                    rcvr.VirtualDrive_Server3RAIDLevel.Add(businessobj.VirtualDrive_Server3RAIDLevel[j].ToString());
                    rcvr.VirtualDrive_Server3DriveNO.Add(businessobj.VirtualDrive_Server3DriveNO[j].ToString());
                }
            }
            catch (Exception e)
            {
            }
            return rcvr;
        }
       
        /// <summary>
        /// Builds the entry for blade slot 4 from index 3 of each per-server array and slot 4's
        /// virtual drive lists. Status comes from sServerStatus[3].
        /// </summary>
        public DataSource DisplayServer4(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ComputeModules", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("Server4", ci);
                rcvr.server_Status[3] = businessobj.serverStatus[3];
                rcvr.Status = businessobj.sServerStatus[3];
                rcvr.server_Name[3] = businessobj.serverName[3];
                rcvr.server_IPAdress[3] = businessobj.serverIPAdress[3];
                rcvr.server_PowerState[3] = businessobj.serverPowerState[3];
                rcvr.server_OSInstalled[3] = businessobj.serverOSInstalled[3];
                rcvr.server_Edition[3] = businessobj.serverEdition[3];
                rcvr.server_Memory[3] = businessobj.serverMemory[3];
                rcvr.serverVersion[3] = businessobj.serverVersion[3];
                // Slot 4's processors are at flat indexes 6 and 7.
                rcvr.server_Processor01[3] = businessobj.serverProcessor[6];
                rcvr.server_Processor01Status[3] = businessobj.serverProcessorStatus[6];
                rcvr.server_Processor02[3] = businessobj.serverProcessor[7];
                rcvr.server_Processor02Status[3] = businessobj.serverProcessorStatus[7];
                // The loop is bounded by the Name list's count; a shorter Status, RAIDLevel or
                // DriveNO list ends the copy early.
                for (int j = 0; j < businessobj.VirtualDrive_Server4Name.Count; j++)
                {
                    rcvr.VirtualDrive_Server4Name.Add(businessobj.VirtualDrive_Server4Name[j].ToString());
                    rcvr.VirtualDrive_Server4Status.Add(businessobj.VirtualDrive_Server4Status[j].ToString());
                    rcvr.VirtualDrive_Server4RAIDLevel.Add(businessobj.VirtualDrive_Server4RAIDLevel[j].ToString());
                    rcvr.VirtualDrive_Server4DriveNO.Add(businessobj.VirtualDrive_Server4DriveNO[j].ToString());
                }
            }
            catch (Exception e)
            {
            }
            return rcvr;
        }
      
        /// <summary>
        /// Builds the entry for blade slot 5 from index 4 of each per-server array and slot 5's
        /// virtual drive lists. Status comes from sServerStatus[4].
        /// </summary>
        public DataSource DisplayServer5(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ComputeModules", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("Server5", ci);
                rcvr.server_Status[4] = businessobj.serverStatus[4];
                rcvr.Status = businessobj.sServerStatus[4];
                rcvr.server_Name[4] = businessobj.serverName[4];
                rcvr.server_IPAdress[4] = businessobj.serverIPAdress[4];
                rcvr.server_PowerState[4] = businessobj.serverPowerState[4];
                rcvr.server_OSInstalled[4] = businessobj.serverOSInstalled[4];
                rcvr.server_Edition[4] = businessobj.serverEdition[4];
                rcvr.server_Memory[4] = businessobj.serverMemory[4];
                rcvr.serverVersion[4] = businessobj.serverVersion[4];
                // Slot 5's processors are at flat indexes 8 and 9.
                rcvr.server_Processor01[4] = businessobj.serverProcessor[8];
                rcvr.server_Processor01Status[4] = businessobj.serverProcessorStatus[8];
                rcvr.server_Processor02[4] = businessobj.serverProcessor[9];
                rcvr.server_Processor02Status[4] = businessobj.serverProcessorStatus[9];
                // The loop is bounded by the Name list's count, and the other lists are indexed
                // with the same j.
                for (int j = 0; j < businessobj.VirtualDrive_Server5Name.Count; j++)
                {
                    rcvr.VirtualDrive_Server5Name.Add(businessobj.VirtualDrive_Server5Name[j].ToString());
                    rcvr.VirtualDrive_Server5Status.Add(businessobj.VirtualDrive_Server5Status[j].ToString());
                    rcvr.VirtualDrive_Server5RAIDLevel.Add(businessobj.VirtualDrive_Server5RAIDLevel[j].ToString());
                    rcvr.VirtualDrive_Server5DriveNO.Add(businessobj.VirtualDrive_Server5DriveNO[j].ToString());
                }
            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Builds the entry for blade slot 6 from index 5 of each per-server array and slot 6's
        /// virtual drive lists. Status comes from sServerStatus[5].
        /// </summary>
        public DataSource DisplayServer6(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                rcvr.Type = _mResourceMgr.GetString("ComputeModules", ci);
                rcvr.DatasourceName = _mResourceMgr.GetString("Server6", ci);
                rcvr.server_Status[5] = businessobj.serverStatus[5];
                rcvr.Status = businessobj.sServerStatus[5];
                rcvr.server_Name[5] = businessobj.serverName[5];
                rcvr.server_IPAdress[5] = businessobj.serverIPAdress[5];
                rcvr.server_PowerState[5] = businessobj.serverPowerState[5];
                rcvr.server_OSInstalled[5] = businessobj.serverOSInstalled[5];
                rcvr.server_Edition[5] = businessobj.serverEdition[5];
                rcvr.server_Memory[5] = businessobj.serverMemory[5];
                rcvr.serverVersion[5] = businessobj.serverVersion[5];
                // Slot 6's processors are at flat indexes 10 and 11, the last pair in the array.
                rcvr.server_Processor01[5] = businessobj.serverProcessor[10];
                rcvr.server_Processor01Status[5] = businessobj.serverProcessorStatus[10];
                rcvr.server_Processor02[5] = businessobj.serverProcessor[11];
                rcvr.server_Processor02Status[5] = businessobj.serverProcessorStatus[11];
                // The loop is bounded by the Name list's count, and the other lists are indexed
                // with the same j.
                for (int j = 0; j < businessobj.VirtualDrive_Server6Name.Count; j++)
                {
                    rcvr.VirtualDrive_Server6Name.Add(businessobj.VirtualDrive_Server6Name[j].ToString());
                    rcvr.VirtualDrive_Server6Status.Add(businessobj.VirtualDrive_Server6Status[j].ToString());
                    rcvr.VirtualDrive_Server6RAIDLevel.Add(businessobj.VirtualDrive_Server6RAIDLevel[j].ToString());
                    rcvr.VirtualDrive_Server6DriveNO.Add(businessobj.VirtualDrive_Server6DriveNO[j].ToString());
                }
            }
            catch (Exception e)
            {
            }
            return rcvr;
        }

        /// <summary>
        /// Merges the virtual drives of every flagged blade slot into one set of combined parallel
        /// lists, in slot order 1 to 6, then sets Status from the source's sVirtDriveOpStatus list.
        /// For example, if slot 1 is flagged with two drives and slot 3 with one, each combined
        /// list gets three entries: indexes 0 and 1 from slot 1 and index 2 from slot 3.
        /// </summary>
        public DataSource DisplayCentroVirtualDrive(DataSource businessobj)
        {
            DataSource rcvr = new DataSource();
            try
            {
                string installDir = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole", ci), EnvironmentVariableTarget.Process);
                if (string.IsNullOrEmpty(installDir))
                {
                    installDir = "C:\\Program Files\\Intel\\ModularServerConsole";
                }

                // Fixed text rather than resource lookups, so these two labels do not change with
                // the culture.
                rcvr.Type = "Storage";
                rcvr.DatasourceName = "Virtual Drive";

               // The flag must equal the slot number exactly. Here the loop is bounded by the
               // Status list's count, not the Name count the DisplayServer methods use, so every
               // other slot 1 list must be at least that long.
               if (businessobj.iCentroSrv1 == 1)
               {
                    for (int j = 0; j < businessobj.VirtualDrive_Server1Status.Count; j++)
                    {
                        rcvr.VirtualDrive_Name.Add(businessobj.VirtualDrive_Server1Name[j].ToString());
                        rcvr.VirtualDrive_Status.Add(businessobj.VirtualDrive_Server1Status[j].ToString());
                        rcvr.sVirtDriveOpStatus.Add(businessobj.VirtualDrive_Server1OpStatus[j].ToString());
                        rcvr.VirtualDrive_AssignedServer.Add(businessobj.VirtualDrive_Server1AssignedServer[j].ToString());
                        // Every drive from this slot gets the slot's own serverName as its
                        // assigned server name, rather than the per-drive AssignedServerName list.
                        rcvr.VirtualDrive_AssignedServerName.Add(businessobj.serverName[0].ToString());
                        rcvr.VirtualDrive_RAIDLevel.Add(businessobj.VirtualDrive_Server1RAIDLevel[j].ToString());
                        rcvr.VirtualDrive_DriveNO.Add(businessobj.VirtualDrive_Server1DriveNO[j].ToString());
                        rcvr.VirtualDrive_PoolID.Add(businessobj.VirtualDrive_Server1PoolID[j].ToString());
                    }
                }
                // Slot 2 is included only when iCentroSrv2 is 2, and its drives are appended after
                // any from slot 1.
                if (businessobj.iCentroSrv2 == 2)
                {
                    for (int j = 0; j < businessobj.VirtualDrive_Server2Status.Count; j++)
                    {
                        rcvr.VirtualDrive_Name.Add(businessobj.VirtualDrive_Server2Name[j].ToString());
                        rcvr.VirtualDrive_Status.Add(businessobj.VirtualDrive_Server2Status[j].ToString());
                        rcvr.sVirtDriveOpStatus.Add(businessobj.VirtualDrive_Server2OpStatus[j].ToString());
                        rcvr.VirtualDrive_AssignedServer.Add(businessobj.VirtualDrive_Server2AssignedServer[j].ToString());
                        // Each slot 2 drive is labelled with serverName[1].
                        rcvr.VirtualDrive_AssignedServerName.Add(businessobj.serverName[1].ToString());
                        rcvr.VirtualDrive_RAIDLevel.Add(businessobj.VirtualDrive_Server2RAIDLevel[j].ToString());
                        rcvr.VirtualDrive_DriveNO.Add(businessobj.VirtualDrive_Server2DriveNO[j].ToString());
                        rcvr.VirtualDrive_PoolID.Add(businessobj.VirtualDrive_Server2PoolID[j].ToString());

                    }
                }
                // Slot 3 is included only when iCentroSrv3 is 3.
                if (businessobj.iCentroSrv3 == 3)
                {
                    for (int j = 0; j < businessobj.VirtualDrive_Server3Status.Count; j++)
                    {
                        rcvr.VirtualDrive_Name.Add(businessobj.VirtualDrive_Server3Name[j].ToString());
                        rcvr.VirtualDrive_Status.Add(businessobj.VirtualDrive_Server3Status[j].ToString());
                        rcvr.sVirtDriveOpStatus.Add(businessobj.VirtualDrive_Server3OpStatus[j].ToString());
                        rcvr.VirtualDrive_AssignedServer.Add(businessobj.VirtualDrive_Server3AssignedServer[j].ToString());
                        rcvr.VirtualDrive_AssignedServerName.Add(businessobj.serverName[2].ToString());
                        rcvr.VirtualDrive_RAIDLevel.Add(businessobj.VirtualDrive_Server3RAIDLevel[j].ToString());
                        rcvr.VirtualDrive_DriveNO.Add(businessobj.VirtualDrive_Server3DriveNO[j].ToString());
                        rcvr.VirtualDrive_PoolID.Add(businessobj.VirtualDrive_Server3PoolID[j].ToString());
                    }
                }
                // Slot 4 is included only when iCentroSrv4 is 4.
                if (businessobj.iCentroSrv4 == 4)
                {
                    for (int j = 0; j < businessobj.VirtualDrive_Server4Status.Count; j++)
                    {
                        rcvr.VirtualDrive_Name.Add(businessobj.VirtualDrive_Server4Name[j].ToString());
                        rcvr.VirtualDrive_Status.Add(businessobj.VirtualDrive_Server4Status[j].ToString());
                        rcvr.sVirtDriveOpStatus.Add(businessobj.VirtualDrive_Server4OpStatus[j].ToString());
                        rcvr.VirtualDrive_AssignedServer.Add(businessobj.VirtualDrive_Server4AssignedServer[j].ToString());
                        rcvr.VirtualDrive_AssignedServerName.Add(businessobj.serverName[3].ToString());
                        rcvr.VirtualDrive_RAIDLevel.Add(businessobj.VirtualDrive_Server4RAIDLevel[j].ToString());
                        rcvr.VirtualDrive_DriveNO.Add(businessobj.VirtualDrive_Server4DriveNO[j].ToString());
                        rcvr.VirtualDrive_PoolID.Add(businessobj.VirtualDrive_Server4PoolID[j].ToString());
                    }
                }
                // Slot 5 is included only when iCentroSrv5 is 5.
                if (businessobj.iCentroSrv5 == 5)
                {
                    for (int j = 0; j < businessobj.VirtualDrive_Server5Status.Count; j++)
                    {
                        rcvr.VirtualDrive_Name.Add(businessobj.VirtualDrive_Server5Name[j].ToString());
                        rcvr.VirtualDrive_Status.Add(businessobj.VirtualDrive_Server5Status[j].ToString());
                        rcvr.sVirtDriveOpStatus.Add(businessobj.VirtualDrive_Server5OpStatus[j].ToString());
                        rcvr.VirtualDrive_AssignedServer.Add(businessobj.VirtualDrive_Server5AssignedServer[j].ToString());
                        rcvr.VirtualDrive_AssignedServerName.Add(businessobj.serverName[4].ToString());
                        rcvr.VirtualDrive_RAIDLevel.Add(businessobj.VirtualDrive_Server5RAIDLevel[j].ToString());
                        rcvr.VirtualDrive_DriveNO.Add(businessobj.VirtualDrive_Server5DriveNO[j].ToString());
                        rcvr.VirtualDrive_PoolID.Add(businessobj.VirtualDrive_Server5PoolID[j].ToString());
                    }
                }
                // Slot 6 is included only when iCentroSrv6 is 6, and its drives come last.
                if (businessobj.iCentroSrv6 == 6)
                {
                    for (int j = 0; j < businessobj.VirtualDrive_Server6Status.Count; j++)
                    {
                        rcvr.VirtualDrive_Name.Add(businessobj.VirtualDrive_Server6Name[j].ToString());
                        rcvr.VirtualDrive_Status.Add(businessobj.VirtualDrive_Server6Status[j].ToString());
                        rcvr.sVirtDriveOpStatus.Add(businessobj.VirtualDrive_Server6OpStatus[j].ToString());
                        rcvr.VirtualDrive_AssignedServer.Add(businessobj.VirtualDrive_Server6AssignedServer[j].ToString());
                        rcvr.VirtualDrive_AssignedServerName.Add(businessobj.serverName[5].ToString());
                        rcvr.VirtualDrive_RAIDLevel.Add(businessobj.VirtualDrive_Server6RAIDLevel[j].ToString());
                        rcvr.VirtualDrive_DriveNO.Add(businessobj.VirtualDrive_Server6DriveNO[j].ToString());
                        rcvr.VirtualDrive_PoolID.Add(businessobj.VirtualDrive_Server6PoolID[j].ToString());
                    }
                }
                 // Scans the source object's sVirtDriveOpStatus list, not the list just built on
                 // the receiver. The first WARNING or CRITICAL decides Status and ends the scan.
                 // An unrecognized value sets UNKNOWN, and a later OK cannot clear it. For
                 // example, OK, X, OK ends UNKNOWN, and X, CRITICAL, WARNING ends CRITICAL. An
                 // empty list leaves Status null.
                 foreach (string s in businessobj.sVirtDriveOpStatus )
                 {
                    if (s == _mResourceMgr.GetString("OK", ci))
                    {
                        // An OK does not overwrite an UNKNOWN set by an earlier unrecognized
                        // value.
                        if (rcvr.Status != _mResourceMgr.GetString("UNKNOWN", ci))
                            rcvr.Status = _mResourceMgr.GetString("OK", ci);
                        continue;
                    }
                    else if (s == _mResourceMgr.GetString("WARNING", ci))
                    {
                        rcvr.Status = _mResourceMgr.GetString("WARNING", ci);
                        // Stopping here means any later CRITICAL entries are not examined.
                        break;
                    }
                    else if (s == _mResourceMgr.GetString("CRITICAL", ci))
                    {
                        rcvr.Status = _mResourceMgr.GetString("CRITICAL", ci);
                        // Stopping here means any later WARNING entries are not examined.
                        break;
                    }
                    else
                    {
                        // The scan continues after an unknown value, so a later WARNING or
                        // CRITICAL still replaces UNKNOWN.
                        rcvr.Status = _mResourceMgr.GetString("UNKNOWN", ci);                        
                    }
                }


            }
            catch (Exception e)
            {
            }
            return rcvr;
        }
        #endregion
        
        /// <summary>
        /// Loads the shared ResourceManager and culture from resource files under the install
        /// directory. It prefers a folder for the current culture and falls back to the ENU folder
        /// with en-US, returning false only when no install directory is found.
        /// </summary>
        public bool InitializeResources()
        {
            string resxFile = "";
            string resourceDir = "";
            string folder = "";
            // When this returns null, the method exits before touching ci or _mResourceMgr, so
            // both keep their previous values.
            resourceDir = UtilitySet.GetInstallDirPath();
            if (resourceDir == null)
                return false;
            ci = CultureInfo.CurrentCulture;
            string str = ci.ThreeLetterWindowsLanguageName;
            // For an en-US system this builds <install
            // dir>\Resources\ENU\ModularServerDiscovery.en-US.resources, joining the three-letter
            // Windows language name for the folder with the full culture name for the file.
            string path = resourceDir + "\\Resources\\" + str + "\\ModularServerDiscovery." + ci.Name + ".resources";
            folder = resourceDir + "\\Resources\\" + str;
            // Only the current culture's file is checked for existence; if it is missing, the
            // fallback branch is taken.
            if (File.Exists(path))
            {
                resxFile = folder;
                // A file-based manager reads .resources files from this folder by the base name
                // ModularServerDiscovery, with no custom resource set type.
                _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", resxFile, null);
            }
            else
            {
                // ci is switched to en-US so that later GetString calls ask for the same culture
                // whose folder is loaded here.
                ci = new CultureInfo("en-US");
                folder = resourceDir + "\\Resources\\ENU";
                resxFile = folder;
                _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", resxFile, null);
            }
            // True is returned in both branches, and the existence of the fallback folder is never
            // checked.
            return true;
        }
    }
}
