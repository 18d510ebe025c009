/*
 * Tests the discovery dialog directly, reaching its non-public fields and methods by reflection,
 * inside a TestInstall that describes chassis at loopback addresses. Discover plays a user
 * session: once the dialog is shown it fills in the address or range and the community and clicks
 * Discover. It then returns the messages shown until the dialog closes, along with ReturnVal.
 * LocalMac lets a chassis report this machine's MAC on a blade, which every successful case
 * includes. Other tests check CMMIP.txt and CommunityString.txt, call the validation helpers one
 * case at a time, and check CheckIfSameCMM.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ModularServerDiscovery;
using Xunit;

namespace ModularServer.Tests
{
    public class DiscoveryTests
    {
        static T Field<T>(object owner, string name)
        {
            // Looks up both instance and static fields, so owner may be null for a static one. A
            // name Discovery does not declare makes GetField return null, and the call throws.
            return (T)typeof(Discovery).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void OpensWithTextFromTheInstallFolderResources()
        {
            using (new TestInstall())
            using (Discovery form = new Discovery())
            {
                // Inside a TestInstall no error is flagged and the controls carry their texts. The
                // community starts as public, with the host-name option selected.
                Assert.False(form.GetErrorStatus());
                Assert.Equal("Modular Server Discovery", form.Text);
                Assert.Equal("Discover", Field<Button>(form, "Discovery_button").Text);
                Assert.Equal("Close", Field<Button>(form, "Close_button").Text);
                Assert.Equal("SNMP Community String", Field<Label>(form, "label1").Text);
                Assert.Equal("public", Field<TextBox>(form, "textBox_SNMP").Text);
                Assert.True(Field<RadioButton>(form, "rad_ModularServerIPOrHostName").Checked);
            }
        }

        [Fact]
        public void WithoutInstallFolderReportsResourceFilesNotFound()
        {
            // With ModularServerConsole cleared, the dialog is expected to report its resource
            // files missing.
            Environment.SetEnvironmentVariable("ModularServerConsole", null);
            FieldInfo error = typeof(Discovery).GetField("errorOccured", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                using (Discovery form = new Discovery())
                {
                    Assert.True(form.GetErrorStatus());
                    Assert.Equal("Resource Files not Found", form.GetErrorString());
                }
            }
            finally
            {
                // errorOccured is static, so without this reset the error would stay set for
                // dialogs created later in the process.
                error.SetValue(null, false);
            }
        }
    
        static bool Call(string method, params object[] args)
        {
            using (Discovery form = new Discovery())
            {
                // The method runs on a fresh dialog that is disposed right after. The method must
                // return bool for the cast to hold.
                return (bool)typeof(Discovery).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
            }
        }

        static string LocalMac()
        {
            using (Discovery form = new Discovery())
            {
                // A chassis answer carrying this value is what lets that chassis pass as managing
                // this system.
                return form.GetCurrentMACAddress();
            }
        }

        /// <summary>
        /// Whether the Discover button could be clicked again when the dialog closed.
        /// </summary>
        static bool discoverEnabled;

        /// <summary>
        /// Runs the dialog as Program does: the address (or, with end, the range) and the community
        /// typed in, the Discover button clicked; the messages shown come back, with the exit code.
        /// A control used off the dialog's thread throws, as it may on Windows.
        /// </summary>
        static List<string> Discover(string address, string end, string community, out int returnVal)
        {
            Discovery discovery = null;
            // While this is on, any control touched off the dialog's thread throws during the run.
            // It is turned off again afterwards.
            Control.CheckForIllegalCrossThreadCalls = true;
            List<string> messages = MessageBoxes.Run(() =>
            {
                discovery = new Discovery();
                // Records the button state just before the dialog closes, for the refusal that
                // expects Discover to stay clickable.
                discovery.FormClosing += (s, e) => discoverEnabled = Field<Button>(discovery, "Discovery_button").Enabled;
                // Shown fires once the message loop is running, so the click and the message boxes
                // it leads to happen inside Application.Run and are collected by MessageBoxes.Run.
                discovery.Shown += (s, e) =>
                {
                    if (end != null)
                    {
                        Field<RadioButton>(discovery, "Rnd_Range").Checked = true;
                        // Read as TextBox. IPAddressControl derives from TextBox, so the cast
                        // holds for it.
                        Field<TextBox>(discovery, "Start_IP").Text = address;
                        Field<TextBox>(discovery, "End_IP").Text = end;
                    }
                    else
                    {
                        Field<MaskedTextBox>(discovery, "CMM_IPOrHostName").Text = address;
                    }
                    Field<TextBox>(discovery, "textBox_SNMP").Text = community;
                    Field<Button>(discovery, "Discovery_button").PerformClick();
                };
                Application.Run(discovery);
            });
            Control.CheckForIllegalCrossThreadCalls = false;
            returnVal = discovery.ReturnVal;
            return messages;
        }

        [Fact]
        public void ByAddressSavesTheModuleHoldingThisMachine()
        {
            using (TestInstall install = new TestInstall())
            {
                install.Chassis("127.0.0.5", "secret", TestInstall.MacAnswer(1, "001122334455") + TestInstall.MacAnswer(4, LocalMac()));
                int returnVal;
                List<string> messages = Discover("127.0.0.5", null, "secret", out returnVal);
                Assert.Equal(new[] { "Modular server discovery is successful." }, messages);
                Assert.Equal(0, returnVal);
                Assert.Equal("127.0.0.5", install.Read("CMMIP.txt").Trim());
                Assert.Equal("secret", install.Read("CommunityString.txt").Trim());
            }
        }

        [Fact]
        public void ByHostNameSavesTheResolvedAddress()
        {
            using (TestInstall install = new TestInstall())
            {
                // The chassis sits at the first address localhost resolves to, and that address,
                // not the host name, is what must be saved.
                string address = System.Net.Dns.GetHostEntry("localhost").AddressList[0].ToString();
                install.Chassis(address, "public", TestInstall.MacAnswer(2, LocalMac()));
                int returnVal;
                List<string> messages = Discover("localhost", null, "public", out returnVal);
                Assert.Equal(new[] { "Modular server discovery is successful." }, messages);
                Assert.Equal(0, returnVal);
                Assert.Equal(address, install.Read("CMMIP.txt").Trim());
            }
        }

        [Fact]
        public void ByRangeSavesTheFirstConfirmedAddress()
        {
            using (TestInstall install = new TestInstall())
            {
                // .4 answers with another MAC, while .6 and .7 both hold this machine. Scanning .3
                // to .9 must save .6, the lower of the two.
                install.Chassis("127.0.0.4", "public", TestInstall.MacAnswer(1, "001122334455"));
                install.Chassis("127.0.0.6", "public", TestInstall.MacAnswer(6, LocalMac()));
                install.Chassis("127.0.0.7", "public", TestInstall.MacAnswer(6, LocalMac()));
                int returnVal;
                List<string> messages = Discover("127.0.0.3", "127.0.0.9", "public", out returnVal);
                Assert.Equal(new[] { "Modular server discovery is successful." }, messages);
                Assert.Equal(0, returnVal);
                Assert.Equal("127.0.0.6", install.Read("CMMIP.txt").Trim());
            }
        }

        [Theory]
        [InlineData("127.0.0.5", null)]
        [InlineData("127.0.0.2", "127.0.0.8")]
        public void AnAddressAlreadySavedIsReportedAndKept(string address, string end)
        {
            using (TestInstall install = new TestInstall())
            {
                install.Write("CMMIP.txt", "127.0.0.5\n");
                int returnVal;
                List<string> messages = Discover(address, end, "public", out returnVal);
                Assert.Equal(new[] { "This modular server has already been discovered." }, messages);
                Assert.Equal(1, returnVal);
                Assert.Equal("127.0.0.5", install.Read("CMMIP.txt").Trim());
            }
        }

        [Theory]
        [InlineData("127.0.0.5", null, "ab", "Enter a valid SNMP community string.")]
        [InlineData("1.2.3", null, "public", "Enter a valid modular server IP address or host name.")]
        [InlineData("127.0.0.9", "127.0.0.3", "public", "Enter a valid IP address range: the start and end addresses must share the first three octets and the start must be lower than the end.")]
        [InlineData("127.0.0.8", null, "public", "The entered IP address is not a modular server, or the community string does not match.")]
        [InlineData("127.0.0.5", null, "other", "The entered IP address is not a modular server, or the community string does not match.")]
        [InlineData("127.0.0.7", null, "public", "The entered management module does not manage this system.")]
        [InlineData("127.0.0.1", "127.0.0.3", "public", "The entered IP address is not a modular server, or the community string does not match.")]
        [InlineData("nosuchhost", null, "public", "The entered host name is not a modular server, or the community string does not match.")]
        public void RefusalsShowTheirMessageAndSaveNoAddress(string address, string end, string community, string message)
        {
            using (TestInstall install = new TestInstall())
            {
                // As the console leaves it once it has cleared a module that no longer answers.
                install.Write("CMMIP.txt", "\n");
                // .5 manages this machine but answers only to "public", and .7 answers with
                // another MAC. .8, the range .1 to .3 and nosuchhost reach no chassis.
                install.Chassis("127.0.0.5", "public", TestInstall.MacAnswer(1, LocalMac()));
                install.Chassis("127.0.0.7", "public", TestInstall.MacAnswer(1, "001122334455"));
                int returnVal;
                List<string> messages = Discover(address, end, community, out returnVal);
                Assert.Equal(new[] { message }, messages);
                Assert.Equal(1, returnVal);
                Assert.Equal("", install.Read("CMMIP.txt").Trim());
                if (community == "ab")
                {
                    // Refused before any discovery starts, with Discover left on for another try.
                    Assert.True(discoverEnabled);
                }
            }
        }

        /// <summary>
        /// Four dotted parts, each 0 to 255. Three parts or an empty string fail.
        /// </summary>
        [Theory]
        [InlineData("10.0.0.1", true)]
        [InlineData("255.255.255.255", true)]
        [InlineData("256.1.1.1", false)]
        [InlineData("10.0.0.256", false)]
        [InlineData("1.0.0.1", true)]
        [InlineData("10.0.0", false)]
        [InlineData("", false)]
        public void ValidIPAddressChecksFormAndOctets(string ip, bool valid)
        {
            using (new TestInstall())
            {
                Assert.Equal(valid, Call("ValidIPAddress", ip));
            }
        }

        /// <summary>
        /// At least four characters, a letter first and no spaces. ValidIPAddressOrHostName gives
        /// the same answer for each of these names.
        /// </summary>
        [Theory]
        [InlineData("cmm-01.example", true)]
        [InlineData("abcd", true)]
        [InlineData("abc", false)]
        [InlineData("1cmm", false)]
        [InlineData("cmm 01", false)]
        [InlineData("", false)]
        public void HostNamesStartWithALetterAndHaveFourCharacters(string name, bool valid)
        {
            using (new TestInstall())
            {
                Assert.Equal(valid, Call("ValidateHostName", name));
                Assert.Equal(valid, Call("ValidIPAddressOrHostName", name));
            }
        }

        /// <summary>
        /// The range needs the same first three octets and a strictly higher end. An equal or lower
        /// end, another third octet or an empty end all fail.
        /// </summary>
        [Theory]
        [InlineData("10.1.2.3", "10.1.2.200", true)]
        [InlineData("10.1.2.3", "10.1.2.3", false)]
        [InlineData("10.1.2.9", "10.1.2.3", false)]
        [InlineData("10.1.2.3", "10.1.3.9", false)]
        [InlineData("10.1.2.3", "", false)]
        public void ValidateIPRangeNeedsTheSameThreeOctetsAndARisingEnd(string start, string end, bool valid)
        {
            using (new TestInstall())
            {
                Assert.Equal(valid, Call("ValidateIPRange", start, end));
            }
        }

        [Fact]
        public void CheckIfSameCMMRetriesWithTheSizeAnAnswerNeeds()
        {
            using (TestInstall install = new TestInstall())
            {
                // 1200 entries of 39 characters (46,800 in all) pad both MAC answers. In blade 2's
                // answer the local MAC's binaryValue is closed first, so it stays ahead of the
                // padding.
                StringBuilder padding = new StringBuilder();
                for (int i = 0; i < 1200; i++)
                {
                    padding.Append("<binaryValue>FFFFFFFFFFFF</binaryValue>");
                }
                install.Chassis("127.0.0.5", "public", TestInstall.MacAnswer(1, "001122334455").Replace("</serverMac>", padding + "</serverMac>")
                    + TestInstall.MacAnswer(2, LocalMac() + "</binaryValue>" + padding + "<binaryValue>"));
                using (Discovery form = new Discovery())
                {
                    // Blade 2, which holds this machine's MAC, follows blade 1's padded answer, so
                    // the check succeeds only if it gets that far.
                    Assert.True(form.CheckIfSameCMM("127.0.0.5", "public"));
                }
            }
        }

        [Fact]
        public void CheckIfSameCMMRefusesAModuleWhoseBladesHaveOtherMacs()
        {
            using (TestInstall install = new TestInstall())
            {
                // Blades 1 and 6 both report MACs other than this machine's.
                install.Chassis("127.0.0.5", "public", TestInstall.MacAnswer(1, "001122334455") + TestInstall.MacAnswer(6, "00112233445A"));
                using (Discovery form = new Discovery())
                {
                    Assert.False(form.CheckIfSameCMM("127.0.0.5", "public"));
                }
            }
        }
    }
}
