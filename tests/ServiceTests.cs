/*
 * These tests check the application's services in the shared environment that
 * TestEnvironment.Start sets up. Analytics hits are checked by reading the last request the local
 * server recorded under "collect". The Dropbox upload is checked by polling a folder named in an
 * environment variable. Image byte conversion, the log writer and config persistence are checked
 * directly. Every test instance calls Start in its constructor, and only the first call does any
 * setup.
 */
using Cyrerio.Application;
using Cyrerio.Application.Module;
using Cyrerio.Library;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Cyrerio.Tests
{
    /// <summary>
    /// Analytics hits, the Dropbox upload, and the rules of the shared library and the config file.
    /// </summary>
    public class ServiceTests
    {
        public ServiceTests()
        {
            TestEnvironment.Start();
        }

        /// <summary>
        /// Sorts the files in the record subfolder by name and returns the text of the last one, so
        /// it finds the newest hit only if file names sort in the order the records arrived. It
        /// throws if the folder is missing or empty.
        /// </summary>
        private static string LastRecord(string kind)
        {
            string folder = Path.Combine(TestEnvironment.RecordFolder, kind);
            return Directory.GetFiles(folder).OrderBy(file => file).Select(File.ReadAllText).Last();
        }

        [Fact]
        public async System.Threading.Tasks.Task EventAndExceptionHitsCarryTheirParameters()
        {
            await GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "StyleBold", "Shortcut"));
            string hit = LastRecord("collect");
            Assert.Contains("v=1", hit);
            Assert.Contains("tid=YOUR_TRACKING_ID", hit);
            Assert.Contains("cid=" + GoogleTracker.ClientID, hit);
            Assert.Contains("t=event", hit);
            Assert.Contains("ec=FontEdit", hit);
            Assert.Contains("ea=StyleBold", hit);
            Assert.Contains("el=Shortcut", hit);

            // The second hit has the Exception category and no label, so the checks expect type
            // exception, exd from Exception, exf=1 from IsFatal, and no el parameter at all.
            await GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.Exception, "Crash") { Exception = "boom", IsFatal = true });
            hit = LastRecord("collect");
            Assert.Contains("t=exception", hit);
            Assert.Contains("exd=boom", hit);
            Assert.Contains("exf=1", hit);
            Assert.DoesNotContain("el=", hit);
        }

        [Fact]
        public void DropboxUploadWritesThePictureUnderItsTitle()
        {
            // A fresh folder per run means a memo.png left by an earlier run cannot satisfy the
            // check.
            string account = Path.Combine(Path.GetTempPath(), "dropbox-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("DROPBOX_STUB_FOLDER", account);
            DropboxManager.DropboxAccessToken = "token";

            DropboxManager.Upload("memo", MemoWindowTests.Picture(8, 8));
            string file = Path.Combine(account, "memo.png");
            Image image = null;
            // Polls up to 50 times at 100 ms, about 5 seconds, because the file may appear late or
            // be half written. Read and decode errors are swallowed and retried, and if the file
            // never appears, image stays null and the size check fails.
            for (int i = 0; i < 50 && image == null; i++)
            {
                Thread.Sleep(100);
                try { image = ImageProcessor.ByteToImage(File.ReadAllBytes(file)); } catch (Exception) { }
            }
            Assert.Equal(new Size(8, 8), image.Size);
        }

        [Fact]
        public void ImageBytesRoundTrip()
        {
            using (var picture = MemoWindowTests.Picture(3, 2))
            using (var image = (Bitmap)ImageProcessor.ByteToImage(ImageProcessor.ImageToByte(picture)))
            {
                Assert.Equal(new Size(3, 2), image.Size);
                // The pixel in the bottom-right corner of the 3 by 2 picture must keep its red
                // colour through the encode and decode.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(2, 1).ToArgb());
            }
            // Null bytes must give a null image rather than an exception.
            Assert.Null(ImageProcessor.ByteToImage(null));
        }

        [Fact]
        public void LoggerWritesTheExceptionAndNeverThrows()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            new FormatedLogger(path, true).RecordLog(LogLevel.ERROR, "it failed", new InvalidOperationException("bad state"));
            string log = File.ReadAllText(path);
            Assert.Contains("[ERROR] it failed", log);
            Assert.Contains("(System.InvalidOperationException) bad state", log);

            // The folder does not exist, and nothing is asserted afterwards, so this passes only
            // if RecordLog swallows the write failure.
            new FormatedLogger("/proc/no/such/folder/x.log", false).RecordLog(LogLevel.TRACE, "lost", null);
        }

        [Fact]
        public void ConfigKeepsEachKeyOnceAcrossReads()
        {
            // Writes the same key twice, then a new ConfigManager reads the file back. It must see
            // only the later value and the same key count as memory, so a repeated key is never
            // stored twice.
            App.ConfigManager.SetValue("DefaultFontSize", "14");
            App.ConfigManager.SetValue("DefaultFontSize", "16");
            var read = new ConfigManager().ConfigData;
            Assert.Equal("16", read["DefaultFontSize"]);
            Assert.Equal(App.ConfigManager.ConfigData.Count, read.Count);
        }
    }
}
