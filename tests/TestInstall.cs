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

        public TestInstall()
        {
            string resources = Path.Combine(Dir, "Resources", "ENU");
            Directory.CreateDirectory(resources);
            foreach (string file in Directory.GetFiles(Path.Combine(BuiltInstallDir, "Resources", "ENU")))
            {
                File.Copy(file, Path.Combine(resources, Path.GetFileName(file)));
            }
            Environment.SetEnvironmentVariable("ModularServerConsole", Dir);
        }

        public string Read(string name)
        {
            return File.ReadAllText(Path.Combine(Dir, name));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ModularServerConsole", null);
            Directory.Delete(Dir, true);
        }
    }
}
