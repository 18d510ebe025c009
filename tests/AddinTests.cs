using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Linq;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
using ObdaTra;
using Xunit;

namespace ModularServer.Tests
{
    public class AddinTests
    {
        /// <summary>
        /// The one message expected while polling Servers(): none of its blades fills Security.txt,
        /// which the role-server test expects to stay empty.
        /// </summary>
        const string Security = "The security server could not be found on this modular server.";

        /// <summary>
        /// Polls the page's provider once, as the console does, with the messages shown meanwhile.
        /// </summary>
        internal static PageContent<DataSource> Content()
        {
            // A new page on every call, so each poll gets content built from the current install
            // files rather than content cached by an earlier page.
            return (PageContent<DataSource>)new AddinPage("").Content;
        }

        /// <summary>
        /// rows is filled inside the lambda that MessageBoxes.Run executes, so the messages
        /// returned are only those shown during this one Poll.
        /// </summary>
        internal static List<DataSource> Poll(out List<string> messages)
        {
            PageContent<DataSource> content = Content();
            List<DataSource> rows = null;
            messages = MessageBoxes.Run(() => rows = content.Provider.Poll().ToList());
            return rows;
        }

        /// <summary>
        /// A test can overwrite either saved file afterwards, as the connection test does with
        /// "private" to make the poll fail.
        /// </summary>
        internal static TestInstall Saved(string answers)
        {
            TestInstall install = new TestInstall();
            install.Chassis("127.0.0.5", "public", answers);
            install.Write("CMMIP.txt", "127.0.0.5\n");
            install.Write("CommunityString.txt", "public\n");
            return install;
        }

        internal static DataSource Row(List<DataSource> rows, string name)
        {
            // Single throws unless exactly one row has the name, so a missing or duplicated row
            // fails the test.
            return rows.Single(r => r.DatasourceName == name);
        }

        [Fact]
        public void ListsTheChassisModulesWithTheirHealth()
        {
            // The first answer for a device counts, so these come before the healthy defaults.
            Chassis chassis = new Chassis().Status(3, 2, "warning", "Link down").Status(12, 3, "Critical", "Stalled");
            // With(0, 3, 3, 7, 3, 4) gives no blades, switches and storage controllers in slots 1
            // and 2, fans in slots 1 to 3, supplies in slots 1 and 2 and a blank in slot 3 (mask
            // 4). The two Status answers make switch 2 "warning" and fan 3 "Critical".
            using (TestInstall install = Saved(chassis.ToString() + Chassis.With(0, 3, 3, 7, 3, 4)))
            {
                List<string> messages;
                List<DataSource> rows = Poll(out messages);
                // Six rows appear even without blades, the Virtual Drive row included.
                Assert.Equal(new[] { "Management Module", "Power Supplies", "Ethernet Switch Modules", "Storage Controller Modules", "Fans", "Virtual Drive" },
                    rows.Select(r => r.DatasourceName));
                // Health comes back upper-cased: switch 2's "warning" becomes WARNING and fan 3's
                // "Critical" becomes CRITICAL.
                Assert.Equal(new[] { "OK", "OK", "WARNING", "OK", "CRITICAL" }, rows.Take(5).Select(r => r.Status));
                DataSource module = Row(rows, "Management Module");
                Assert.Equal("cmm-test", module.ChassisHostName);
                Assert.Equal("127.0.0.5", module.ChassisIPaddress);
                Assert.Equal("Chassis is healthy", module.ChassisHealthStatus);
                // Slot 3 holds only a blank, so its supply health reads Power Blank.
                Assert.Equal("Power Blank", Row(rows, "Power Supplies").PwrSupply3HealthStatus);
                Assert.Equal("Link down", Row(rows, "Ethernet Switch Modules").EthernetHealthStatus2);
                Assert.Equal("Primary", Row(rows, "Storage Controller Modules").scmRole[0]);
                // Fan 3 keeps its blower answer from With, temperature 29 + 3 = 32, although its
                // status was overridden.
                Assert.Equal("32", Row(rows, "Fans").IOFanTemperature);

                // Blanking the saved address makes the next poll return no rows and show no
                // message.
                install.Write("CMMIP.txt", "");
                Assert.Empty(Poll(out messages));
                Assert.Empty(messages);
            }
        }

        [Fact]
        public void AtStartASavedModuleThatNoLongerAnswersIsCleared()
        {
            using (TestInstall install = new TestInstall())
            {
                install.Write("CMMIP.txt", "127.0.0.9\n");
                Process console = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(TestInstall.BuiltInstallDir, "ConsoleStandIn.exe") + "\"") { UseShellExecute = false });
                try
                {
                    for (int i = 0; i < 300 && install.Read("CMMIP.txt").Trim() != ""; i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Equal("", install.Read("CMMIP.txt").Trim());
                }
                finally
                {
                    // The console is killed only if it is still running, whether or not the
                    // assertion passed.
                    if (!console.HasExited)
                    {
                        console.Kill();
                    }
                }
            }
        }

        internal static string Servers()
        {
            // Mask 23 is binary 10111, which is blade slots 1, 2, 3 and 5 and matches the four
            // Blade calls. The three virtual drives go to servers 1, 2 and 5.
            return Chassis.With(23, 3, 3, 7, 3, 4)
                .Blade(1, "srv1", "ON", "ServerMediumBusinessManagement", "OK")
                .Blade(2, "srv2", "on", "SQLServer", "OK")
                .Blade(3, "srv3", "OFF", "ServerMediumBusinessMessaging", "WARNING")
                .Blade(5, "srv5", "ON", "ServerStandard", "OK")
                .VirtualDrives("1", "2", "3")
                .VirtualDrive(1, "vd1", 1, "OK", "Optimal")
                .VirtualDrive(2, "vd2", 2, "WARNING", "Rebuilding")
                .VirtualDrive(3, "vd3", 5, "OK", "Optimal").ToString();
        }

        [Fact]
        public void ListsTheRoleServersAndKeepsThemInTheRoleFiles()
        {
            using (TestInstall install = Saved(Servers()))
            {
                List<string> messages;
                List<DataSource> rows = Poll(out messages);
                Assert.Equal(new[] { Security }, messages);
                // Only the three role servers become Compute Modules rows, in this order. srv5,
                // with ServerStandard, gets no row.
                Assert.Equal(new[] { "Server 1", "Server 3", "Server 2" }, rows.Where(r => r.Type == "Compute Modules").Select(r => r.DatasourceName));
                // One value per line. memorySize 8192 is written as 8, and each processor's name
                // and status follow in answer order.
                Assert.Equal(new[] { "Server 1", "srv1", "192.0.2.1", "Windows Server 2008", "Windows Essential Business Server Management Server",
                    "6.0.6001", "8", "Xeon 1a", "Enabled", "Xeon 1b", "Disabled" }, install.Read("Management.txt").TrimEnd().Split('\n'));
                Assert.Equal("Server 2", install.Read("SQLServer.txt").Split('\n')[0]);
                Assert.Equal("Server 3", install.Read("Messaging.txt").Split('\n')[0]);
                Assert.Equal("", install.Read("Security.txt"));

                DataSource server2 = Row(rows, "Server 2");
                Assert.Equal("OK", server2.Status);
                // Server 2's values sit at index 1 of the per-server arrays. Its lower-case "on"
                // comes back as ON.
                Assert.Equal("srv2 is OK", server2.server_Status[1]);
                Assert.Equal("ON", server2.server_PowerState[1]);
                Assert.Equal("Xeon 2b", server2.server_Processor02[1]);
                DataSource server3 = Row(rows, "Server 3");
                // Server 3 answered WARNING but is powered OFF, so its row shows CRITICAL and Not
                // Reachable.
                Assert.Equal("CRITICAL", server3.Status);
                Assert.Equal("Not Reachable", server3.server_Status[2]);
                Assert.Equal("OFF", server3.server_PowerState[2]);
            }
        }

        [Fact]
        public void TheRoleServersVirtualDrivesFormTheVirtualDriveRow()
        {
            using (TestInstall install = Saved(Servers()))
            {
                List<string> messages;
                DataSource drives = Row(Poll(out messages), "Virtual Drive");
                Assert.Equal("Storage", drives.Type);
                // vd3 belongs to server 5, which holds no role, so only vd1 and vd2 are listed.
                // vd2's WARNING sets the row's status.
                Assert.Equal("WARNING", drives.Status);
                Assert.Equal(new[] { "vd1", "vd2" }, drives.VirtualDrive_Name.Cast<string>());
                Assert.Equal(new[] { "Optimal", "Rebuilding" }, drives.VirtualDrive_Status.Cast<string>());
                Assert.Equal(new[] { "srv1", "srv2" }, drives.VirtualDrive_AssignedServerName.Cast<string>());
                Assert.Equal(new[] { "RAID 5", "RAID 5" }, drives.VirtualDrive_RAIDLevel.Cast<string>());
            }
        }

        [Fact]
        public void AFailedConnectionShowsChecknetworkAndAnEmptyList()
        {
            using (TestInstall install = Saved(Servers()))
            {
                // The chassis answers only "public", so the saved "private" makes the connection
                // fail.
                install.Write("CommunityString.txt", "private\n");
                List<string> messages;
                Assert.Empty(Poll(out messages));
                Assert.Equal(new[] { "The management module could not be reached. Check the network connection." }, messages);
            }
        }

        /// <summary>
        /// Two slots per device. NOT PRESENT counts as healthy, WARNING wins when it appears with
        /// CRITICAL, and UNKNOWN is reported as it is.
        /// </summary>
        [Theory]
        [InlineData("OK", "NOT PRESENT", "OK")]
        [InlineData("NOT PRESENT", "NOT PRESENT", "OK")]
        [InlineData("CRITICAL", "WARNING", "WARNING")]
        [InlineData("OK", "CRITICAL", "CRITICAL")]
        [InlineData("OK", "UNKNOWN", "UNKNOWN")]
        public void SwitchAndStorageControllerHealthRollsUp(string first, string second, string expected)
        {
            using (new TestInstall())
            {
                DataSource bf = new DataSource();
                bf.sEthernetSwitchStatus = new[] { first, second };
                bf.scmStatus = new[] { first, second };
                Assert.Equal(expected, bf.DisplayEthernetSwitchInfo(bf).Status);
                Assert.Equal(expected, bf.DisplayStorageControllerInfo(bf).Status);
            }
        }

        /// <summary>
        /// Four supply slots. Power Blank and NOT PRESENT count as OK, WARNING wins over CRITICAL,
        /// and UNKNOWN comes through.
        /// </summary>
        [Theory]
        [InlineData("OK", "Power Blank", "NOT PRESENT", "OK", "OK")]
        [InlineData("OK", "CRITICAL", "WARNING", "OK", "WARNING")]
        [InlineData("OK", "CRITICAL", "Power Blank", "OK", "CRITICAL")]
        [InlineData("OK", "UNKNOWN", "OK", "OK", "UNKNOWN")]
        public void PowerSupplyHealthRollsUpWithBlanksAsHealthy(string s1, string s2, string s3, string s4, string expected)
        {
            using (new TestInstall())
            {
                DataSource bf = new DataSource();
                bf.sPwrSupplyStatus = new[] { s1, s2, s3, s4 };
                Assert.Equal(expected, bf.DispalyPowerSupplyInfo(bf).Status);
            }
        }

        /// <summary>
        /// Three fan slots. Unlike the switches, a NOT PRESENT fan makes the roll-up UNKNOWN.
        /// </summary>
        [Theory]
        [InlineData("OK", "OK", "OK", "OK")]
        [InlineData("OK", "CRITICAL", "WARNING", "WARNING")]
        [InlineData("OK", "OK", "CRITICAL", "CRITICAL")]
        [InlineData("OK", "OK", "NOT PRESENT", "UNKNOWN")]
        public void FanHealthRollsUp(string f1, string f2, string f3, string expected)
        {
            using (new TestInstall())
            {
                DataSource bf = new DataSource();
                bf.sFansStatus = new[] { f1, f2, f3 };
                Assert.Equal(expected, bf.DisplayFanInfo(bf).Status);
            }
        }
    }
}
