/*
 * Gathers every file the installer deploys into a map from a path relative to the install folder
 * to that file's bytes, drawn from the embedded InstallFiles resources. Binary resources are
 * stored as they are, text resources are encoded with ASCII or UTF-8, and the embedded icon is
 * re-encoded as a bitmap. While building the map it also creates the x64, x86,
 * Resources\Templates\js and locales folders under the install path, so a caller can then write
 * each entry by joining its key to that path. A separate helper encodes any Image as GIF bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;

using GarsaTor.Properties;
using System.Resources;
using System.Drawing.Imaging;

namespace GarsaTor.Util
{
    /// <summary>
    /// Holds no fields; each AddFiles call builds a fresh dictionary from the resources.
    /// </summary>
    public class AldavelInstallFiles
    {
        /// <summary>
        /// strInstallPath is used only for creating folders; the returned keys never include it.
        /// </summary>
        public Dictionary<string, byte[]> AddFiles(string strInstallPath)
        {
            // Add throws ArgumentException on a repeated key, so each path added below must be
            // distinct; the default comparer is case-sensitive, so NPOI.xml and npoi.xml would
            // both be accepted.
            Dictionary<string, byte[]> fileByts = new Dictionary<string, byte[]>();

            // Byte-array resources go in unchanged; string resources are encoded to bytes first.
            fileByts.Add(@"360wdupdate.exe", InstallFiles._360wdupdate);
            fileByts.Add(@"360旺店国际版.exe", InstallFiles._360旺店国际版);
            fileByts.Add(@"360wdEditor.wd", InstallFiles._360wdEditor);
            // ASCIIEncoding writes '?' for every character above 127, so a text resource holding é
            // or any CJK character loses it; the UTF-8 entries keep such characters.
            fileByts.Add(@"360旺店国际版.exe.config", new ASCIIEncoding().GetBytes(InstallFiles._360旺店国际版_exe));
            // UTF8Encoding.GetBytes never emits a byte order mark, so these files begin directly
            // with their text.
            fileByts.Add(@"cef.log", new UTF8Encoding().GetBytes(InstallFiles.cef));
            fileByts.Add(@"cef.pak", InstallFiles.cef1);
            fileByts.Add(@"cef_100_percent.pak", InstallFiles.cef_100_percent);
            fileByts.Add(@"cef_200_percent.pak", InstallFiles.cef_200_percent);
            fileByts.Add(@"cef_extensions.pak", InstallFiles.cef_extensions);
            fileByts.Add(@"d3dcompiler_43.dll", InstallFiles.d3dcompiler_43);
            fileByts.Add(@"NPOI.dll", InstallFiles.NPOI);
            fileByts.Add(@"NPOI.OOXML.dll", InstallFiles.NPOI_OOXML);
            fileByts.Add(@"NPOI.OpenXml4Net.dll", InstallFiles.NPOI_OpenXml4Net);
            fileByts.Add(@"NPOI.OpenXmlFormats.dll", InstallFiles.NPOI_OpenXmlFormats);
            fileByts.Add(@"NPOI.OOXML.xml", new ASCIIEncoding().GetBytes(InstallFiles.NPOI_OOXML1));
            fileByts.Add(@"NPOI.OpenXml4Net.xml", new ASCIIEncoding().GetBytes(InstallFiles.NPOI_OpenXml4Net1));
            fileByts.Add(@"NPOI.xml", new ASCIIEncoding().GetBytes(InstallFiles.NPOI1));
            fileByts.Add(@"devtools_resources.pak", InstallFiles.devtools_resources);
            fileByts.Add(@"EntityFramework.dll", InstallFiles.EntityFramework);
            fileByts.Add(@"EntityFramework.SqlServer.dll", InstallFiles.EntityFramework_SqlServer);
            fileByts.Add(@"EntityFramework.SqlServer.xml", new ASCIIEncoding().GetBytes(InstallFiles.EntityFramework_SqlServer1));
            fileByts.Add(@"EntityFramework.xml", new ASCIIEncoding().GetBytes(InstallFiles.EntityFramework1));
            fileByts.Add(@"ffmpegsumo.dll", InstallFiles.ffmpegsumo);
            fileByts.Add(@"AldavelUI.dll", InstallFiles.AldavelUI);
            fileByts.Add(@"GalaSoft.MvvmLight.dll", InstallFiles.GalaSoft_MvvmLight);
            fileByts.Add(@"GalaSoft.MvvmLight.Extras.dll", InstallFiles.GalaSoft_MvvmLight_Extras);
            fileByts.Add(@"GalaSoft.MvvmLight.Extras.xml", new ASCIIEncoding().GetBytes(InstallFiles.GalaSoft_MvvmLight_Extras2));
            fileByts.Add(@"GalaSoft.MvvmLight.xml", new ASCIIEncoding().GetBytes(InstallFiles.GalaSoft_MvvmLight2));
            fileByts.Add(@"ICSharpCode.SharpZipLib.dll", InstallFiles.ICSharpCode_SharpZipLib);
            fileByts.Add(@"icudtl.dat", InstallFiles.icudtl);
            fileByts.Add(@"libcef.dll", InstallFiles.libcef);
            fileByts.Add(@"libEGL.dll", InstallFiles.libEGL);
            fileByts.Add(@"libGLESv2.dll", InstallFiles.libGLESv2);
            fileByts.Add(@"log4net.config", new ASCIIEncoding().GetBytes(InstallFiles.log4net));
            fileByts.Add(@"log4net.dll", InstallFiles.log4net1);
            // Even the log files are shipped with content taken from UTF-8 text resources.
            fileByts.Add(@"log4net.log",new UTF8Encoding().GetBytes(InstallFiles.log4net2));
            fileByts.Add(@"log4net.xml", new ASCIIEncoding().GetBytes(InstallFiles.log4net3));
            fileByts.Add(@"Microsoft.Office.Interop.Excel.dll", InstallFiles.Microsoft_Office_Interop_Excel);
            fileByts.Add(@"Microsoft.Practices.ServiceLocation.dll", InstallFiles.Microsoft_Practices_ServiceLocation);
            fileByts.Add(@"Microsoft.Practices.ServiceLocation.xml", new ASCIIEncoding().GetBytes(InstallFiles.Microsoft_Practices_ServiceLocation2));
            fileByts.Add(@"Newtonsoft.Json.dll", InstallFiles.Newtonsoft_Json);
            fileByts.Add(@"Newtonsoft.Json.xml", new ASCIIEncoding().GetBytes(InstallFiles.Newtonsoft_Json1));
            fileByts.Add(@"NLog.dll", InstallFiles.NLog);
            fileByts.Add(@"NLog.xml", new ASCIIEncoding().GetBytes(InstallFiles.NLog1));
            fileByts.Add(@"NSoup.dll", InstallFiles.NSoup);
            fileByts.Add(@"nunit.framework.dll", InstallFiles.nunit_framework);
            fileByts.Add(@"nunit.framework.xml", new ASCIIEncoding().GetBytes(InstallFiles.nunit_framework1));
            fileByts.Add(@"pdf.dll", InstallFiles.pdf);
            fileByts.Add(@"System.Data.SQLite.dll", InstallFiles.System_Data_SQLite);
            fileByts.Add(@"System.Data.SQLite.EF6.dll", InstallFiles.System_Data_SQLite_EF6);
            fileByts.Add(@"System.Data.SQLite.Linq.dll", InstallFiles.System_Data_SQLite_Linq);
            fileByts.Add(@"System.Data.SQLite.xml", new ASCIIEncoding().GetBytes(InstallFiles.System_Data_SQLite1));
            fileByts.Add(@"System.Windows.Interactivity.dll", InstallFiles.System_Windows_Interactivity);
            fileByts.Add(@"System.Windows.Interactivity.xml", new ASCIIEncoding().GetBytes(InstallFiles.System_Windows_Interactivity1));
            // update.xml is encoded as UTF-8, unlike the library .xml files, which go through
            // ASCII.
            fileByts.Add(@"update.xml",new UTF8Encoding().GetBytes(InstallFiles.update));
            fileByts.Add(@"wow_helper.exe", InstallFiles.wow_helper);
            fileByts.Add(@"WpfAnimatedGif.dll", InstallFiles.WpfAnimatedGif);
            fileByts.Add(@"WpfAnimatedGif.xml", new ASCIIEncoding().GetBytes(InstallFiles.WpfAnimatedGif1));
            fileByts.Add(@"Xilium.CefGlue.dll", InstallFiles.Xilium_CefGlue);
            fileByts.Add(@"Xilium.CefGlue.WPF.dll", InstallFiles.Xilium_CefGlue_WPF);
            fileByts.Add(@"Xilium.CefGlue.xml", new ASCIIEncoding().GetBytes(InstallFiles.Xilium_CefGlue2));
            fileByts.Add(@"PublicLibraryModule.dll", InstallFiles.PublicLibraryModule);
            fileByts.Add(@"d3dcompiler_47.dll", InstallFiles.d3dcompiler_47);
            fileByts.Add(@"widevinecdmadapter.dll", InstallFiles.widevinecdmadapter);
            fileByts.Add(@"natives_blob.bin", InstallFiles.natives_blob);
            fileByts.Add(@"snapshot_blob.bin", InstallFiles.snapshot_blob);

            // The icon is turned into a Bitmap and saved in BMP format, so the stored bytes are
            // the BMP encoding of the icon's image.
            Bitmap bitmap = InstallFiles.favicon.ToBitmap();
            MemoryStream ms = new MemoryStream();
            bitmap.Save(ms, ImageFormat.Bmp);
            // ToArray copies the whole stream contents regardless of the position Save left it at.
            fileByts.Add(@"favicon.ico", ms.ToArray());

            // CreateDirectory also makes missing parents, so this first call creates the install
            // folder itself when it does not exist; a null strInstallPath concatenates as empty
            // and yields \x64 at the current drive's root.
            if (!Directory.Exists(strInstallPath + @"\x64"))
            {
                Directory.CreateDirectory(strInstallPath + @"\x64");
            }
            // Windows accepts both slash forms, so this key with a forward slash still names the
            // file inside the x64 folder.
            fileByts.Add(@"x64/SQLite.Interop.dll", InstallFiles.SQLite_Interop);
            if (!Directory.Exists(strInstallPath + @"\x86"))
            {
                Directory.CreateDirectory(strInstallPath + @"\x86");
            }
            // Both SQLite interop builds share one file name and are told apart only by their
            // folder keys.
            fileByts.Add(@"x86/SQLite.Interop.dll", InstallFiles.SQLite_Interop1);

            // Making the js folder also creates Resources and Templates, so the later Templates
            // check already finds its folder present.
            if (!Directory.Exists(strInstallPath + @"\Resources\Templates\js"))
            {
                Directory.CreateDirectory(strInstallPath + @"\Resources\Templates\js");
            }
            fileByts.Add(@"Resources\Templates\js\angular.min.js", new UTF8Encoding().GetBytes(InstallFiles.angular_min));
            fileByts.Add(@"Resources\Templates\js\echarts-plain.js",new UTF8Encoding().GetBytes(InstallFiles.echarts_plain));
            fileByts.Add(@"Resources\Templates\js\fusioncharts.js",new UTF8Encoding().GetBytes(InstallFiles.fusioncharts));
            fileByts.Add(@"Resources\Templates\js\fusioncharts.charts.js", new UTF8Encoding().GetBytes(InstallFiles.fusioncharts_charts));
            fileByts.Add(@"Resources\Templates\js\fusioncharts.gantt.js", new UTF8Encoding().GetBytes(InstallFiles.fusioncharts_gantt));
            fileByts.Add(@"Resources\Templates\js\fusioncharts.maps.js", new UTF8Encoding().GetBytes(InstallFiles.fusioncharts_maps));
            fileByts.Add(@"Resources\Templates\js\fusioncharts.powercharts.js", new UTF8Encoding().GetBytes(InstallFiles.fusioncharts_powercharts));
            fileByts.Add(@"Resources\Templates\js\fusioncharts.widgets.js", new UTF8Encoding().GetBytes(InstallFiles.fusioncharts_widgets));
            fileByts.Add(@"Resources\Templates\js\jquery-2.0.3.min.js", new UTF8Encoding().GetBytes(InstallFiles.jquery_2_0_3_min));
            // Unlike the other scripts, main.js is encoded as ASCII, so any non-ASCII character in
            // it becomes '?'.
            fileByts.Add(@"Resources\Templates\js\main.js", new ASCIIEncoding().GetBytes(InstallFiles.main));

            if (!Directory.Exists(strInstallPath + @"\Resources\Templates"))
            {
                Directory.CreateDirectory(strInstallPath + @"\Resources\Templates");
            }
            fileByts.Add(@"Resources\Templates\Home.html", new UTF8Encoding().GetBytes(InstallFiles.Home));
            fileByts.Add(@"Resources\Templates\ProductRank.html", new UTF8Encoding().GetBytes(InstallFiles.ProductRank));
            fileByts.Add(@"Resources\Templates\ProductRankLine.html", new UTF8Encoding().GetBytes(InstallFiles.ProductRankLine));
            fileByts.Add(@"Resources\Templates\RankLine.html", new UTF8Encoding().GetBytes(InstallFiles.RankLine));
            fileByts.Add(@"Resources\Templates\XiaoWang.html", new UTF8Encoding().GetBytes(InstallFiles.XiaoWang));
            fileByts.Add(@"Resources\Templates\XiaoWangUnit.html", new UTF8Encoding().GetBytes(InstallFiles.XiaoWangUnit));

            if (!Directory.Exists(strInstallPath + @"\locales"))
            {
                Directory.CreateDirectory(strInstallPath + @"\locales");
            }
            // Locale .pak files are binary resources and are stored unchanged.
            fileByts.Add(@"locales\en-US.pak", InstallFiles.en_US);
            fileByts.Add(@"locales\zh-CN.pak", InstallFiles.zh_CN);
            fileByts.Add(@"locales\zh-TW.pak", InstallFiles.zh_TW);

            // Keys are relative, so this uninstaller lands in the install root next to the main
            // executable.
            fileByts.Add(@"AldavelUnInstal.exe", InstallFiles.AldavelUnInstal);
            // At this point only folders exist on disk; writing the returned bytes is left to the
            // caller.
            return fileByts;
        }

        /// <summary> 
        /// Image转换成Byte[] 
        /// </summary> 
        /// <param name="imageIn">图片</param> 
        /// <returns>Byte[]</returns> 
        public byte[] ImageToByteArray(Image imageIn)
        {
            // Encodes the image as GIF, which holds at most 256 colours, so richer images are
            // reduced to a palette; the image's original format is not kept.
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, ImageFormat.Gif);
            return ms.ToArray();
        }
    }
}
