using System;
using System.IO;
using System.Reflection;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModularServer.Tests
{
    /// <summary>
    /// A fresh install folder for one test: the built install folder's resources copied into a
    /// temporary folder that ModularServerConsole points at, so the files the jobs write stay apart.
    /// </summary>
    public class TestInstall : IDisposable
    {
        public static readonly string BuiltInstallDir = typeof(TestInstall).Assembly
            .GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "InstallDir").Value;

        public readonly string Dir = Path.Combine(Path.GetTempPath(), "msc-test-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The management library is initialized once a process, and the add-in checks the saved
        /// module only where its own call was the first; initializing it here keeps the tests
        /// independent of their order.
        /// </summary>
        static TestInstall()
        {
            ObdaTra.SafeNativeMethods.InitializeServerMgmtAPI(Path.Combine(Path.GetTempPath(), "MultiFlexMgmtSDK.log"));
        }

        public TestInstall()
        {
            string resources = Path.Combine(Dir, "Resources", "ENU");
            Directory.CreateDirectory(resources);
            foreach (string file in Directory.GetFiles(Path.Combine(BuiltInstallDir, "Resources", "ENU")))
            {
                File.Copy(file, Path.Combine(resources, Path.GetFileName(file)));
            }
            Environment.SetEnvironmentVariable("ModularServerConsole", Dir);
            Directory.CreateDirectory(ChassisDir);
            Environment.SetEnvironmentVariable("MULTIFLEXMGMT_CHASSIS_DIR", ChassisDir);
        }

        /// <summary>
        /// Where the management library's stand-in finds the chassis descriptions.
        /// </summary>
        public string ChassisDir
        {
            get { return Path.Combine(Dir, "chassis"); }
        }

        /// <summary>
        /// Describes the chassis at address: its community and the answers given as XML elements.
        /// </summary>
        public void Chassis(string address, string community, string answers)
        {
            File.WriteAllText(Path.Combine(ChassisDir, address + ".xml"), "<chassis community=\"" + community + "\">" + answers + "</chassis>");
        }

        /// <summary>
        /// The answer holding one blade's server MAC.
        /// </summary>
        public static string MacAnswer(int blade, string mac)
        {
            return "<IntelSrvrMgmt_MMGetComputerSystemMacInfo deviceType=\"2\" deviceID=\"" + blade + "\"><COMPUTER_SYSTEM_MAC_INFO><serverMac><binaryValue>"
                + mac + "</binaryValue></serverMac></COMPUTER_SYSTEM_MAC_INFO></IntelSrvrMgmt_MMGetComputerSystemMacInfo>";
        }

        public void Write(string name, string text)
        {
            File.WriteAllText(Path.Combine(Dir, name), text);
        }

        public string Read(string name)
        {
            return File.ReadAllText(Path.Combine(Dir, name));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ModularServerConsole", null);
            Environment.SetEnvironmentVariable("MULTIFLEXMGMT_CHASSIS_DIR", null);
            Directory.Delete(Dir, true);
        }
    }
}
