using System;
using System.Reflection;
using System.Windows.Forms;
using ModularServerDiscovery;
using Xunit;

namespace ModularServer.Tests
{
    public class DiscoveryTests
    {
        static T Field<T>(object owner, string name)
        {
            return (T)typeof(Discovery).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void D1_OpensWithTextFromTheInstallFolderResources()
        {
            using (new TestInstall())
            using (Discovery form = new Discovery())
            {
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
        public void D1_WithoutInstallFolderReportsResourceFilesNotFound()
        {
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
                error.SetValue(null, false);
            }
        }
    }
}
