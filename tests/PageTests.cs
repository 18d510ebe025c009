using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
using ObdaTra;
using Xunit;

namespace ModularServer.Tests
{
    /// <summary>
    /// The tests run one at a time because the assembly turns off parallel tests, and each
    /// TestInstall sets process-wide environment variables.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// A blank icon of the given size, as an .ico file.
        /// </summary>
        static void WriteIcon(string path, int size)
        {
            // The .ico is laid out as a 6-byte header, one 16-byte directory entry and a 40-byte
            // bitmap header, followed by pixels and a mask.
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The image is the bitmap header plus 32-bit pixels plus a 1-bit mask stored as 4
                // bytes per row, which fits sizes up to 32; for size 32 this is 40 + 4096 + 128 =
                // 4264.
                int image = 40 + size * size * 4 + size * 4;
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                // In the directory entry, the value 22 is the image's offset: 6 bytes of header
                // plus 16 bytes of entry.
                w.Write((byte)size); w.Write((byte)size); w.Write((short)0); w.Write((short)1); w.Write((short)32); w.Write(image); w.Write(22);
                // The bitmap height is doubled because it counts the pixel rows and the mask rows
                // together.
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32); w.Write(0); w.Write(size * size * 4);
                // These 16 zero bytes fill out the 40-byte header: resolution and colour counts.
                w.Write(new byte[16]);
                w.Write(new byte[size * size * 4 + size * 4]);
            }
        }

        /// <summary>
        /// Puts a shell script in the install folder under a program's name, as that program.
        /// </summary>
        static void WriteProgram(TestInstall install, string name, string script)
        {
            // The file keeps the .exe name that the page starts, but its content is a shell
            // script, so these tests need a host with sh and chmod.
            string path = Path.Combine(install.Dir, name);
            File.WriteAllText(path, "#!/bin/sh\n" + script + "\n");
            // WaitForExit makes sure the script is executable before the test goes on to start it.
            Process.Start("chmod", "+x " + path).WaitForExit();
        }

        static SyncUiTask Task(PageContent<DataSource> content, string name)
        {
            // Single throws if no task has that name, or if more than one does.
            return content.Tasks.Single(t => t.Name == name);
        }

        [Fact]
        public void PageIsNamedFromResourcesIniKeyOne()
        {
            using (TestInstall install = new TestInstall())
            {
                AddinPage page = new AddinPage("");
                Assert.Equal("Modular Server", page.Name);
                Assert.Equal("Health of the modular server's chassis, compute modules and storage", page.Description);

                // Only key 1 sets the name: key 2 is present but ignored, and a page made after
                // the write picks up the new name.
                install.Write(Path.Combine("Resources", "ENU", "Resources.ini"), "1=Chassis Health\n2=Management Module\n");
                Assert.Equal("Chassis Health", new AddinPage("").Name);
                // Once the file is deleted, a new page falls back to the default name again.
                File.Delete(Path.Combine(install.Dir, "Resources", "ENU", "Resources.ini"));
                Assert.Equal("Modular Server", new AddinPage("").Name);
            }

            // With no install folder there are no resources: the page opens empty.
            AddinPage bare = new AddinPage("");
            // This runs after Dispose has cleared ModularServerConsole and deleted the folder.
            Assert.Null(bare.Name);
            Assert.Null(bare.Description);
            PageContent<DataSource> content = (PageContent<DataSource>)bare.Content;
            Assert.Empty(content.Columns);
            Assert.Empty(content.Tasks);
            Assert.Empty(content.Provider.Poll());
            Assert.Empty(content.Details(new DataSource()));
        }

        [Fact]
        public void ColumnsBindNameAndStatusWithIcons()
        {
            using (TestInstall install = new TestInstall())
            {
                PageContent<DataSource> content = AddinTests.Content();
                Assert.Equal(new[] { "SubSystem", "Health" }, content.Columns.Select(c => c.Header));
                Assert.Equal(new[] { "DatasourceName", "Status" }, content.Columns.Select(c => c.PropertyName));
                Assert.All(content.Columns, c => Assert.True(c.IsRequired));

                DataSource row = new DataSource { DatasourceName = "Fans", Status = "OK" };
                // Without icon files both columns give 16-pixel icons.
                Assert.Equal(16, content.Columns[0].IconProvider(row).Width);
                Assert.Equal(16, content.Columns[1].IconProvider(row).Width);
                Directory.CreateDirectory(Path.Combine(install.Dir, "resources", "icons"));
                WriteIcon(Path.Combine(install.Dir, "resources", "icons", "fans.ico"), 32);
                WriteIcon(Path.Combine(install.Dir, "resources", "icons", "okay.ico"), 32);
                // A 32-pixel width shows that the providers look for icon files on each call: the
                // name "Fans" maps to fans.ico and the status "OK" maps to okay.ico.
                Assert.Equal(32, content.Columns[0].IconProvider(row).Width);
                Assert.Equal(32, content.Columns[1].IconProvider(row).Width);

                // A status the provider does not know still gets an icon.
                row.Status = "Degraded";
                Assert.NotNull(content.Columns[1].IconProvider(row));
                // The provider also rewrites the row itself, setting its Status to "UNKNOWN".
                Assert.Equal("UNKNOWN", row.Status);
            }
        }

        [Fact]
        public void RowsAreGroupedByTypeWithGroupIcons()
        {
            using (TestInstall install = AddinTests.Saved(AddinTests.Servers()))
            {
                List<string> messages;
                List<DataSource> rows = AddinTests.Poll(out messages);
                ListGroupingCollection<DataSource> groupings = AddinTests.Content().Groupings;
                Assert.Equal(new[] { "Datasource Type", "Datasource Status" }, groupings.Select(g => g.Name));
                // The default grouping is the second one, by status.
                Assert.Equal("Datasource Status", groupings.DefaultGrouping.Name);
                foreach (DataSource row in rows)
                {
                    ListGroup<DataSource> group = groupings[0].GroupProvider(row);
                    Assert.Equal(row.Type, group.Name);
                    // A group's icon is computed from the read-only list of all rows of that type.
                    Assert.NotNull(group.IconProvider(rows.Where(r => r.Type == row.Type).ToList().AsReadOnly()));
                    Assert.Equal(row.Status, groupings.DefaultGrouping.GroupProvider(row).Name);
                }
                // Distinct and then OrderBy compare the set of types in sorted order, whatever
                // order the poll returned them in.
                Assert.Equal(new[] { "Chassis Management", "Chassis Power and Cooling", "Chassis Storage Modules and Ethernet Switches", "Compute Modules", "Storage" },
                    rows.Select(r => r.Type).Distinct().OrderBy(t => t));
            }
        }

        [Theory]
        [InlineData("Management Module", "Management Module", "Host Name", "cmm-test")]
        [InlineData("Power Supplies", "Power Supply 1", "Health Status", "Supply 1 output normal")]
        [InlineData("Ethernet Switch Modules", "Ethernet Switch Module 1", "Health Status", "Switch 1 operational")]
        [InlineData("Storage Controller Modules", "Storage Controller Module 1", "Role", "Primary")]
        [InlineData("Fans", "I/O Fan", "Temperature", "32 °C")]
        [InlineData("Server 1", "Server Information", "Memory", "8 GB")]
        [InlineData("Virtual Drive", "Virtual Drive : vd1", "Assigned Server Name", "srv1")]
        public void DetailsOfEachRowKind(string rowName, string group, string line, string value)
        {
            using (TestInstall install = AddinTests.Saved(AddinTests.Servers()))
            {
                List<string> messages;
                DataSource row = AddinTests.Row(AddinTests.Poll(out messages), rowName);
                // SelectMany flattens the detail columns into one sequence of groups, so First
                // takes the first group of the first column that has any.
                DetailGroup first = AddinTests.Content().Details(row).SelectMany(c => c).First();
                Assert.Equal(group, first.Name);
                // Single requires the key to appear exactly once in that group.
                Assert.Equal(value, first.Lines.Single(l => l.Key == line).Value);
            }
        }

        [Fact]
        public void AnUnknownRowShowsDisplayError()
        {
            using (new TestInstall())
            {
                DetailColumnCollection details = AddinTests.Content().Details(new DataSource { DatasourceName = "Other" });
                // A row whose name the page does not recognise gets one column with one group, and
                // the message is that group's name.
                Assert.Equal("No details are available for this item.", details.Single().Single().Name);
            }
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        public void DiscoverRunsTheDialogAndRefreshesOnlyOnSuccess(int exitCode, bool refreshed)
        {
            using (TestInstall install = new TestInstall())
            {
                string ran = Path.Combine(install.Dir, "ran");
                // The script sleeps for a second before it touches the marker file, so a missing
                // marker shows that Action returned without waiting for the program.
                WriteProgram(install, "ModularServerDiscovery.exe", "sleep 1; touch " + ran + "; exit " + exitCode);
                PageContent<DataSource> content = AddinTests.Content();
                ManualResetEvent refresh = new ManualResetEvent(false);
                content.Provider.RefreshRequested += (s, e) => refresh.Set();

                Task(content, "Discover Modular Server").Action();
                Assert.False(File.Exists(ran));
                // With exit code 1 no refresh is requested, so this check takes the full 10-second
                // wait.
                Assert.Equal(refreshed, refresh.WaitOne(10000));
                // By this point the program has finished in both cases.
                Assert.True(File.Exists(ran));
            }
        }

        [Fact]
        public void LaunchPassesTheSavedAddressToUILauncher()
        {
            using (TestInstall install = new TestInstall())
            {
                string args = Path.Combine(install.Dir, "args");
                WriteProgram(install, "UILauncher.exe", "echo \"$@\" > " + args);
                // The trailing newline in CMMIP.txt must not reach the arguments that UILauncher
                // receives.
                install.Write("CMMIP.txt", "127.0.0.5\n");

                Task(AddinTests.Content(), "Launch Modular Server Control UI").Action();
                // This polls for up to 100 × 100 ms, that is 10 seconds, for the script to create
                // its output.
                for (int i = 0; i < 100 && !File.Exists(args); i++)
                {
                    Thread.Sleep(100);
                }
                // The shell creates the file before echo writes into it, so the test waits a
                // little longer before reading.
                Thread.Sleep(200);
                // Trim removes the newline that echo adds at the end.
                Assert.Equal("127.0.0.5", File.ReadAllText(args).Trim());
            }
        }
    }
}
