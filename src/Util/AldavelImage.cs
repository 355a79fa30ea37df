/*
 * Makes sure three image folders exist under an install path, then maps a relative file path in
 * each folder to a bitmap from the embedded InstallFiles resources and returns that map.
 */
using System.IO;
using System.Collections.Generic;

using System.Drawing;


namespace GarsaTor.Util
{
    public class AldavelImage
    {
        public Dictionary<string, Bitmap> AddFiles(string strInstallPath)
        {
            Dictionary<string, Bitmap> dImages = new Dictionary<string, Bitmap>();


            // CreateDirectory also creates any missing parent folders, such as Resources and
            // Images, and is skipped when the folder already exists.
            if (!Directory.Exists(strInstallPath + "\\Resources\\Images\\Common"))
            {
                Directory.CreateDirectory(strInstallPath + "\\Resources\\Images\\Common");
            }

            if (!Directory.Exists(strInstallPath + "\\Resources\\Images\\ProductRank"))
            {
                Directory.CreateDirectory(strInstallPath + "\\Resources\\Images\\ProductRank");
            }

            if (!Directory.Exists(strInstallPath + "\\Data\\Image\\PhotoBank"))
            {
                Directory.CreateDirectory(strInstallPath + "\\Data\\Image\\PhotoBank");
            }

            // Keys are relative to strInstallPath. Dictionary.Add throws on a duplicate key, so
            // every path listed must be distinct.
            dImages.Add("Resources\\Images\\Common\\移过.png", GarsaTor.Properties.InstallFiles.移过);
            dImages.Add("Data\\Image\\PhotoBank\\defaultimage.png", GarsaTor.Properties.InstallFiles.defaultimage);
            dImages.Add("Resources\\Images\\ProductRank\\progress1.gif", GarsaTor.Properties.InstallFiles.progress1);

            return dImages;
        }
    }
}
