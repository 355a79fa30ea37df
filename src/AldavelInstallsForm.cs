/*
 * Installs the product from a small window. The path box starts at the Program Files folder joined
 * with the company and product names from AldavelConfig, and the user can keep it or pick another
 * folder. An empty box is refused with a message. Otherwise Install creates the folder, writes
 * every file and image that AddFiles returns into it, and advances the progress bar once per file.
 * It then saves a desktop shortcut to the installed executable, writes uninstall details under a
 * LocalMachine registry key, tells the user and closes the window.
 */
using GarsaTor.Util;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Util.Tools;

namespace GarsaTor
{
    /// <summary>
    /// The installer window: writes the product's files and images into the chosen folder, saves
    /// the desktop shortcut and registers the install under the key that Program.Main reads.
    /// </summary>
    public partial class AldavelInstallsForm : Form
    {
        public AldavelInstallsForm()
        {
            InitializeComponent();
            this.txtInstallPath.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), AldavelConfig.AldavelCompanyNameEnglish, AldavelConfig.AldavelProductNameEnglish);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtInstallPath.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Only an empty box is refused; a path made of spaces still goes on to Install.
            if (this.txtInstallPath.Text.Length == 0)
            {
                new AldavelMessageBox("系统提示", "请选择安装路径", AldavelMessageBox.MessageBoxStyle.Ok).ShowDialog();
                return;
            }
            Install(this.txtInstallPath.Text);
        }

        /// <summary>
        /// Installs into strInstallPath, then tells the user and closes the window.
        /// </summary>
        public void Install(string strInstallPath)
        {
            // AddFiles creates subfolders inside this folder, so the root is made first; if the
            // folder already exists this does nothing.
            Directory.CreateDirectory(strInstallPath);

            AldavelInstallFiles installFiles = new AldavelInstallFiles();
            Dictionary<string, byte[]> fileByts = installFiles.AddFiles(strInstallPath);
            Dictionary<string, Bitmap> dImages = new AldavelImage().AddFiles(strInstallPath);
            // The bar moves by 1 per PerformStep (the designer sets Step = 1), so with, say, 10
            // files and 3 images the maximum is 13 and the bar is full after the last image.
            this.progressBar1.Maximum = fileByts.Count + dImages.Count;
            foreach (KeyValuePair<string, byte[]> file in fileByts)
            {
                // Keys are relative paths such as @"Resources\Templates\Home.html", joined to the
                // install folder; WriteAllBytes overwrites a file that is already there.
                File.WriteAllBytes(Path.Combine(strInstallPath, file.Key), file.Value);
                this.progressBar1.PerformStep();
            }
            foreach (KeyValuePair<string, Bitmap> image in dImages)
            {
                // Bitmaps are turned into bytes by ImageToByteArray before writing, so the file
                // keeps its .png or .gif name but holds the bytes that method produces.
                File.WriteAllBytes(Path.Combine(strInstallPath, image.Key), installFiles.ImageToByteArray(image.Value));
                this.progressBar1.PerformStep();
            }

            // The shortcut targets the executable just written and starts in the install folder.
            AldavelShortcut.Shortcut shortcut = new AldavelShortcut.Shortcut(Path.Combine(strInstallPath, "360旺店国际版.exe"));
            shortcut.WorkingDirectory = strInstallPath;
            shortcut.Description = AldavelConfig.AldavelProductNameEnglish;
            shortcut.Save(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), AldavelConfig.AldavelProductNameEnglish + ".lnk"));

            // CreateSubKey opens the key if it already exists and overwrites its values, and it
            // needs write access to LocalMachine. Because this runs after the file writes, an
            // exception while copying files leaves neither a shortcut nor a key.
            using (RegistryKey reg = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UnInstallation\\" + AldavelConfig.AldavelProductNameEnglish))
            {
                reg.SetValue("DisplayName", AldavelConfig.AldavelProductNameEnglish);
                reg.SetValue("DisplayVersion", Application.ProductVersion);
                reg.SetValue("Publisher", AldavelConfig.AldavelCompanyNameEnglish);
                reg.SetValue("URLInfoAbout", AldavelConfig.AldavelCompanyUrl);
                reg.SetValue("InstallLocation", strInstallPath);
                reg.SetValue("UninstallString", Path.Combine(strInstallPath, "AldavelUnInstal.exe"));
                reg.SetValue("DisplayIcon", Path.Combine(strInstallPath, "favicon.ico"));
            }

            // ShowDialog blocks until the user closes the box, and only then is the installer
            // window closed.
            new AldavelMessageBox("系统提示", "安装完成", AldavelMessageBox.MessageBoxStyle.Ok).ShowDialog();
            this.Close();
        }
    }
}
