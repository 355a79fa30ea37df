/*
 * Tests the installer window end to end through FormDriver, which clicks 确定 on each box that opens
 * and records what it showed. One test runs Install into a random temp folder and compares the
 * written files with a second AddFiles call into an "expected" subfolder. It then checks the
 * registry values and reloads the desktop shortcut. The other test empties the path box, clicks 安装
 * and checks that nothing was written. The constructor and Dispose both delete the uninstall key,
 * so a key left by another test cannot change a result.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GarsaTor.Util;
using Microsoft.Win32;
using Xunit;

namespace GarsaTor.Tests
{
    public class AldavelInstallsFormTests : IDisposable
    {
        /// <summary>
        /// This is the same key path that Install writes, and ProgramTests uses it too.
        /// </summary>
        internal const string UninstallKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UnInstallation\\" + AldavelConfig.AldavelProductNameEnglish;

        readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string _desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        readonly string _lnk;

        public AldavelInstallsFormTests()
        {
            // The shortcut is saved into this folder, so it is created in case the test machine
            // has no desktop folder; if it already exists this does nothing.
            Directory.CreateDirectory(_desktop);
            _lnk = Path.Combine(_desktop, AldavelConfig.AldavelProductNameEnglish + ".lnk");
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            File.Delete(_lnk);
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        /// <summary>Application.ProductVersion as the installer itself reads it.</summary>
        internal static string InstallerVersion
        {
            get { return typeof(AldavelInstallsForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion; }
        }

        [Fact]
        public void InstallWritesTheFilesTheShortcutAndTheKey()
        {
            var seen = FormDriver.Run("确定", () =>
            {
                using (var form = new AldavelInstallsForm())
                {
                    form.Install(_folder);
                }
            });

            Assert.Contains("AldavelMessageBox:安装完成", seen);
            // The "expected" folder lies inside _folder, so Dispose removes it as well. Calling
            // AddFiles there yields the bytes that Install should have written.
            foreach (var file in new AldavelInstallFiles().AddFiles(Path.Combine(_folder, "expected")))
            {
                Assert.Equal(file.Value, File.ReadAllBytes(Path.Combine(_folder, file.Key)));
            }
            foreach (string image in new AldavelImage().AddFiles(Path.Combine(_folder, "expected")).Keys)
            {
                // Images are checked only for the GIF header, not byte for byte.
                Assert.Equal("GIF8", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(_folder, image)), 0, 4));
            }
            using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(UninstallKey))
            {
                // DisplayVersion must equal the installer's own version, which is also what
                // ProgramTests writes for its "same" case.
                Assert.Equal(InstallerVersion, reg.GetValue("DisplayVersion"));
                Assert.Equal(_folder, reg.GetValue("InstallLocation"));
            }
            var shortcut = new AldavelShortcut.Shortcut();
            shortcut.Load(_lnk);
            Assert.Equal(Path.Combine(_folder, "360旺店国际版.exe"), shortcut.Path);
            Assert.Equal(_folder, shortcut.WorkingDirectory);
            shortcut.Resolve();
        }

        [Fact]
        public void InstallWithAnEmptyFolderBoxIsRefusedAndWritesNothing()
        {
            var seen = FormDriver.Run("确定", () =>
            {
                using (var form = new AldavelInstallsForm())
                {
                    form.Show();
                    // With the box empty, btnInstall_Click returns before Install, so no shortcut
                    // or key may appear.
                    form.Controls.OfType<TextBox>().Single().Text = "";
                    form.Controls.OfType<Button>().Single(b => b.Text == "安装").PerformClick();
                }
            });

            Assert.Contains("AldavelMessageBox:请选择安装路径", seen);
            Assert.False(File.Exists(_lnk));
            Assert.Null(Registry.LocalMachine.OpenSubKey(UninstallKey));
        }
    }
}
