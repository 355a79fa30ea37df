/*
 * Starts the installer: it reads the version recorded by an earlier install in the registry and,
 * when that version equals or exceeds this setup's own, asks the user to confirm a repair or a
 * downgrade before the install form runs. Errors during the check or the form show a generic
 * message box, and exceptions reaching the AppDomain are appended to a log beside the executable.
 */
using GarsaTor.Util;
using System;
using Util;
using Util.Tools;
using System.Windows.Forms;

namespace GarsaTor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            try
            {
                // OpenSubKey opens the key read-only and returns null when it is absent, which
                // skips both prompts.
                Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UnInstallation\\" + AldavelConfig.AldavelProductNameEnglish);

                if (reg != null)
                {
                    // An empty or unreadable DisplayVersion skips both prompts, and installation
                    // proceeds directly. Versions compare part by part.
                    string version = reg.GetValue("DisplayVersion", "").ToString();
                    reg.Close();
                    // Installed 1.2.10 against setup 1.2.9 counts as newer and prompts; installed
                    // 1.2 ranks below 1.2.0, so neither prompt shows.
                    if (!Version.TryParse(version, out Version installed))
                    {
                    }
                    else if (installed == new Version(Application.ProductVersion))
                    {
                        // Any answer but Yes, including Cancel, returns at once; the finally block
                        // still calls Application.Exit.
                        if (new AldavelMessageBox("系统提示", "当前计算机中已安装了本产品的相同版本，你确定以修复方式重新安装？", AldavelMessageBox.MessageBoxStyle.YesNoCancel).ShowDialog() !=
                        DialogResult.Yes)
                        { return; }
                    }
                    else if (installed > new Version(Application.ProductVersion))
                    {

                        if (new AldavelMessageBox("系统提示", "当前计算机中安装的产品版本高于当前安装程序的版本，你确定要使用旧版本替换新版本吗？", AldavelMessageBox.MessageBoxStyle.YesNoCancel).ShowDialog() !=
                        DialogResult.Yes)
                        { return; }
                    }

                }

                Application.Run(new AldavelInstallsForm());
            }
            catch
            {
                // Also reached when Application.ProductVersion does not parse, since the Version
                // constructor throws.
                new AldavelMessageBox("系统提示", "发生未知错误，程序即将退出", AldavelMessageBox.MessageBoxStyle.Ok).ShowDialog();
            }
            finally
            {
                Application.Exit();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Concatenation yields the exception object's ToString text, or an empty string for
            // null.
            var ex = e.ExceptionObject + "";
            var msg = string.Format("{0}发生系统异常。\r\n{1}\r\n\r\n\r\n",
                   DateTime.Now,
                            ex);
           System.IO.File.AppendAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "系统异常.log"), msg);
        }
    }
}
