/*
 * Tests the check Program.Main makes before it opens the installer window. Each case writes a
 * DisplayVersion under the uninstall key, or none, and invokes the private Main by reflection
 * through FormDriver. It then compares the windows FormDriver saw, in order, with the expected
 * list.
 */
using System;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace GarsaTor.Tests
{
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Each entry is a form's type name, a colon, and its label texts, as FormDriver records
        /// them.
        /// </summary>
        const string Window = "AldavelInstallsForm:安装路径：";
        const string Repair = "AldavelMessageBox:当前计算机中已安装了本产品的相同版本，你确定以修复方式重新安装？";
        const string Downgrade = "AldavelMessageBox:当前计算机中安装的产品版本高于当前安装程序的版本，你确定要使用旧版本替换新版本吗？";

        public ProgramTests()
        {
            Registry.LocalMachine.DeleteSubKeyTree(AldavelInstallsFormTests.UninstallKey, false);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(AldavelInstallsFormTests.UninstallKey, false);
        }

        [Theory]
        [InlineData(null, "取消", new[] { Window })]
        [InlineData("abc", "取消", new[] { Window })]
        [InlineData("same", "否", new[] { Repair })]
        [InlineData("same", "是", new[] { Repair, Window })]
        [InlineData("2.0", "否", new[] { Downgrade })]
        [InlineData("2.0", "是", new[] { Downgrade, Window })]
        public void MainChecksTheEarlierInstallBeforeTheWindowOpens(string version, string click, string[] expected)
        {
            if (version != null)
            {
                using (RegistryKey reg = Registry.LocalMachine.CreateSubKey(AldavelInstallsFormTests.UninstallKey))
                {
                    // "same" is replaced by the installer's own version and gives the repair
                    // prompt, while "2.0" gives the downgrade prompt. "abc" opens the window
                    // directly, just as having no key does.
                    reg.SetValue("DisplayVersion", version == "same" ? AldavelInstallsFormTests.InstallerVersion : version);
                }
            }

            var seen = FormDriver.Run(click, () => typeof(AldavelInstallsForm).Assembly.GetType("GarsaTor.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));

            Assert.Equal(expected, seen);
        }
    }
}
