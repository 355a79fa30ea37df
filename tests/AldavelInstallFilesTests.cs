/*
 * Tests the two builders that Install takes its files from. AldavelInstallFiles.AddFiles must
 * create its subfolders under the given folder and return each file's bytes in the expected
 * encoding. AldavelImage.AddFiles must create its image folders and return three 1×1 bitmaps keyed
 * by relative path. ImageToByteArray must produce GIF data. Each test works in a random temp
 * folder, which Dispose deletes together with its contents.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using GarsaTor.Properties;
using GarsaTor.Util;
using Xunit;

namespace GarsaTor.Tests
{
    public class AldavelInstallFilesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a folder of its own.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void AddFilesMakesItsFoldersAndEncodesEachEntry()
        {
            Directory.CreateDirectory(_folder);

            var files = new AldavelInstallFiles().AddFiles(_folder);

            foreach (string sub in new[] { "x64", "x86", "Resources/Templates/js", "locales" })
            {
                Assert.True(Directory.Exists(Path.Combine(_folder, sub)), sub);
            }
            // Templates keep their text in UTF-8, with no byte order mark.
            Assert.Equal(InstallFiles.Home, Encoding.UTF8.GetString(files[@"Resources\Templates\Home.html"]));
            Assert.NotEqual(0xEF, files[@"Resources\Templates\Home.html"][0]);
            // Config and XML files are ASCII: every character outside it becomes '?'.
            Assert.Equal(Encoding.ASCII.GetBytes(InstallFiles._360旺店国际版_exe), files[@"360旺店国际版.exe.config"]);
            Assert.Equal(InstallFiles.AldavelUnInstal, files[@"AldavelUnInstal.exe"]);
            // The bytes written as favicon.ico start with the BMP signature.
            Assert.Equal("BM", Encoding.ASCII.GetString(files[@"favicon.ico"], 0, 2));
        }

        [Fact]
        public void ImageAddFilesMakesItsFoldersAndMapsThreeImages()
        {
            // The root is not created first, so this also shows that AddFiles creates the whole
            // folder chain on its own.
            var images = new AldavelImage().AddFiles(_folder);

            foreach (string sub in new[] { "Resources/Images/Common", "Resources/Images/ProductRank", "Data/Image/PhotoBank" })
            {
                Assert.True(Directory.Exists(Path.Combine(_folder, sub)), sub);
            }
            // The keys are sorted with an ordinal comparer so the comparison does not depend on
            // the dictionary's order.
            Assert.Equal(new[] { @"Data\Image\PhotoBank\defaultimage.png", @"Resources\Images\Common\移过.png", @"Resources\Images\ProductRank\progress1.gif" },
                images.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.All(images.Values, image => Assert.Equal(new Size(1, 1), image.Size));
        }

        [Fact]
        public void ImageToByteArrayEncodesGif()
        {
            byte[] bytes = new AldavelInstallFiles().ImageToByteArray(InstallFiles.defaultimage);

            // "GIF8" begins both the GIF87a and GIF89a headers.
            Assert.Equal("GIF8", Encoding.ASCII.GetString(bytes, 0, 4));
            using (var image = Image.FromStream(new MemoryStream(bytes)))
            {
                Assert.Equal(new Size(1, 1), image.Size);
            }
        }
    }
}
