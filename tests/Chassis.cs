/*
 * Builds, in call order, the text of a chassis's answers, which the tests pass to
 * TestInstall.Chassis. Answer writes one element per API call, and Status, With, Blade,
 * VirtualDrives and VirtualDrive all append through it. Every builder returns the same instance,
 * so calls chain, and ToString returns everything appended so far.
 */
using System.Text;

namespace ModularServer.Tests
{
    /// <summary>
    /// Builds the answers of a chassis description for the management library's stand-in.
    /// </summary>
    public class Chassis
    {
        /// <summary>
        /// Only ever appended to, so a device answered twice keeps both answers in the order they
        /// were added.
        /// </summary>
        private readonly StringBuilder answers = new StringBuilder();

        public override string ToString()
        {
            return answers.ToString();
        }

        /// <summary>
        /// One answer: the API element for a device (none when deviceType is null) holding one
        /// structure per fields array, given as name, value pairs.
        /// </summary>
        public Chassis Answer(string api, int? deviceType, int deviceID, string structure, params string[][] structs)
        {
            // With deviceType null the element gets no attributes and deviceID is ignored. For
            // example, Status(3, 2, ...) opens with deviceType="3" deviceID="2".
            answers.Append("<IntelSrvrMgmt_MM" + api + (deviceType == null ? "" : " deviceType=\"" + deviceType + "\" deviceID=\"" + deviceID + "\"") + ">");
            foreach (string[] fields in structs)
            {
                answers.Append("<" + structure + ">");
                // Fields are read in pairs, name then value, so each array needs an even length.
                // Values are written exactly as given.
                for (int i = 0; i < fields.Length; i += 2)
                {
                    answers.Append("<" + fields[i] + ">" + fields[i + 1] + "</" + fields[i] + ">");
                }
                answers.Append("</" + structure + ">");
            }
            answers.Append("</IntelSrvrMgmt_MM" + api + ">");
            return this;
        }

        public Chassis Status(int deviceType, int deviceID, string health, string text)
        {
            return Answer("GetDeviceStatus", deviceType, deviceID, "DEVICE_STATUS", new[] { "healthStatus", health, "opStatus", text });
        }

        /// <summary>
        /// A chassis with the module, the given presence masks (bit 0 for slot 1) and every present
        /// device healthy; blades and virtual drives are added with Blade and VirtualDrive.
        /// </summary>
        public static Chassis With(int blades, int switches, int scms, int fans, int supplies, int blanks)
        {
            // The module info, the chassis status (device type 0, id 1) and the presence masks
            // come first. The blade mask is only recorded here, because blades get their answers
            // from Blade.
            Chassis chassis = new Chassis()
                .Answer("GetCMMInfo", null, 0, "CMM_INFO", new[] { "cmmSysName", "cmm-test", "cmmIndex", "1", "cmmFirmWare", "6.8" })
                .Status(0, 1, "OK", "Chassis is healthy")
                .Answer("GetChassisInfo", null, 0, "CHASSIS_INFO", new[] { "bladePresenceMask", blades.ToString(), "switchPresenceMask", switches.ToString(),
                    "scmPresenceMask", scms.ToString(), "fanFruPresenceMask", fans.ToString(), "pwrSupplyPresenceMask", supplies.ToString(),
                    "pwrSupplyBlankPresenceMask", blanks.ToString() });
            // Switches and storage controllers stop at slot 2, fans at slot 3 and supplies at slot
            // 4, so higher mask bits get no answers.
            for (int slot = 1; slot <= 4; slot++)
            {
                // Slot 1 tests bit 1 and slot 3 tests bit 4, so fans 7 (binary 111) answer for
                // slots 1 to 3.
                int bit = 1 << (slot - 1);
                if (slot <= 2 && (switches & bit) != 0)
                {
                    chassis.Status(3, slot, "OK", "Switch " + slot + " operational");
                }
                if (slot <= 2 && (scms & bit) != 0)
                {
                    chassis.Status(4, slot, "OK", "SCM " + slot + " operational")
                        .Answer("GetSCMInfo", 4, slot, "SCM_INFO", new[] { "role", slot == 1 ? "Primary" : "Secondary", "backgroundTask", "None" });
                }
                if (slot <= 3 && (fans & bit) != 0)
                {
                    chassis.Status(12, slot, "OK", "Fan " + slot + " running")
                        .Answer("GetBlowerModuleInfo", 12, slot, "BLOWER_MODULE_INFO", new[] { "temperature", (29 + slot).ToString() });
                }
                if ((supplies & bit) != 0)
                {
                    chassis.Status(11, slot, "OK", "Supply " + slot + " output normal");
                }
                // A blank gets supply info but no status. With supplies 3 and blanks 4, slots 1
                // and 2 get both, slot 3 only the info (fan temperature 36) and slot 4 neither.
                if (((supplies | blanks) & bit) != 0)
                {
                    chassis.Answer("GetPowerSupplyInfo", 11, slot, "POWER_SUPPLY_INFO", new[] { "fanHealthStatus", "OK", "fanTemperature", (33 + slot).ToString() });
                }
            }
            return chassis;
        }

        public Chassis Blade(int slot, string name, string power, string edition, string health)
        {
            // Device type 2 status, then system info with address 192.0.2.slot, then one processor
            // answer holding two structures: processor a Enabled and processor b Disabled.
            return Status(2, slot, health, name + " is " + health)
                .Answer("GetComputerSystemInfo", 2, slot, "COMPUTER_SYSTEM_INFO", new[] { "serverName", name, "serverIPAddress", "192.0.2." + slot,
                    "powerState", power, "osInstalled", "Windows Server 2008", "osEdition", edition, "osVersion", "6.0.6001", "memorySize", "8192" })
                .Answer("GetProcessorInfo", 2, slot, "PROCESSOR_INFO", new[] { "processorName", "Xeon " + slot + "a", "processorStatus", "Enabled" },
                    new[] { "processorName", "Xeon " + slot + "b", "processorStatus", "Disabled" });
        }

        public Chassis VirtualDrives(params string[] indexes)
        {
            // Pool indexes are fixed at "1 2" and there are no spares. The drive indexes are
            // joined with spaces, for example "1 2 3".
            return Answer("GetStorageDeviceIndexes", null, 0, "DRIVE_INDEXES", new[] { "poolIndexes", "1 2", "virtDriveIndexes", string.Join(" ", indexes), "spareIndexces", "" });
        }

        public Chassis VirtualDrive(int index, string name, int server, string health, string text)
        {
            // server is the slot of the blade the drive is assigned to. The drive gets a device
            // type 6 status plus RAID 5 over 3 drives in pool 1.
            return Status(6, index, health, text)
                .Answer("GetStorageVirtualDriveInfo", 6, index, "VIRTUAL_DRIVE_INFO", new[] { "name", name, "assignedServer", server.ToString(),
                    "raidLevel", "RAID 5", "numOfDrives", "3", "poolID", "1" });
        }
    }
}
