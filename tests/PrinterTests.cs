/*
 * Runs printing, printer selection, firmware update and app update against the test environment.
 * Print jobs go to CUPS queues, and each finished job shows up as a PDF file in the user's PDF
 * folder. Update files come from TestEnvironment.Serve. The constructor selects the
 * cyrerio_MIP-001 queue as a Cyrerio printer before each test. Print tests wait for CUPS to be
 * idle and then poll through WaitUntil for the new PDF, reading queue state by running lpstat.
 */
using Cyrerio.Application;
using Cyrerio.Application.Event;
using Cyrerio.Application.Model;
using Cyrerio.Application.Module;
using Cyrerio.Application.ViewModel;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Cyrerio.Tests
{
    /// <summary>
    /// Printing on the stand-in queue, the printer list, the firmware update and the app update.
    /// </summary>
    public class PrinterTests
    {
        /// <summary>
        /// Finished print jobs appear here as PDF files, and PdfCount treats a missing folder as
        /// zero files.
        /// </summary>
        private static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        public PrinterTests()
        {
            TestEnvironment.Start();
            PrinterManager.SelectedPrinterInfo.PrinterKind = PrinterInformation.PrinterKinds.Cyrerio;
            PrinterManager.SelectedPrinterInfo.PrinterName = "cyrerio_MIP-001";
        }

        private static int PdfCount() => Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf").Length : 0;

        /// <summary>
        /// Reads the private updateViewStatus field to learn which page the update form reached.
        /// </summary>
        private static object Status(FirmwareUpdateForm form)
        {
            return typeof(FirmwareUpdateForm).GetField("updateViewStatus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Runs lpstat as a child process and returns its whole standard output; ReadToEnd blocks
        /// until the process closes the stream.
        /// </summary>
        private static string Lpstat(string arguments)
        {
            var lpstat = Process.Start(new ProcessStartInfo("lpstat", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            return lpstat.StandardOutput.ReadToEnd();
        }

        /// <summary>
        /// Waits until CUPS has no pending job, so the jobs of one test don't mix with another's.
        /// </summary>
        private static void WaitForEmptyQueues()
        {
            // lpstat -o lists the jobs not yet done, so empty output means no queue has work.
            WaitUntil(() => Lpstat("-o").Trim().Length == 0);
        }

        /// <summary>
        /// Polls for up to 30 seconds, letting the windows handle their messages meanwhile.
        /// </summary>
        private static void WaitUntil(Func<bool> condition)
        {
            // 300 rounds of 100 ms; on timeout it returns without error, so the caller's own
            // assert decides the outcome.
            for (int i = 0; i < 300 && !condition(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void PrintedMemoReachesTheSelectedQueueWithItsCopies()
        {
            WaitForEmptyQueues();
            int before = PdfCount();
            using (var form = new CyrerioForm())
            {
                form.Show();
                form.ControlLayersView.TextLayerView.Text = "print me";
                // Two copies are asked for, and the paper's CountPrint is expected to show the
                // same number.
                form.MemoViewModel.PrintCopies = 2;
                form.MenuCtrl.Print();
                WaitUntil(() => PdfCount() > before);
                Assert.Equal(2, form.CurrentPaper.CountPrint);
                form.IsSaved = true;
            }
            Assert.True(PdfCount() > before);
            WaitForEmptyQueues();

            // The newest finished job is this one; its control file in the CUPS spool holds its
            // IPP attributes, where "copies" is an integer whose 4-byte value follows the name
            // and its length. CUPS writes control files a little later.
            int jobId = Lpstat("-W completed -o cyrerio_MIP-001").Split('\n')
                .Select(line => line.Split(' ')[0]).Where(name => name.StartsWith("cyrerio_MIP-001-"))
                .Max(name => int.Parse(name.Substring("cyrerio_MIP-001-".Length)));
            // The control file is "c" plus the job id padded to five digits; job 42, for example,
            // gives /var/spool/cups/c00042.
            string control = $"/var/spool/cups/c{jobId:D5}";
            WaitUntil(() => File.Exists(control));
            // ISO-8859-1 maps each byte to the char of the same value, so the binary attribute
            // bytes come through unchanged as chars.
            string job = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(control));
            // Adding the name's length and the two length bytes lands on the first of the four
            // value bytes.
            int copies = job.IndexOf("copies", StringComparison.Ordinal) + "copies".Length + 2;
            // The four bytes are read big-endian: 0, 0, 0, 2 gives 2.
            Assert.Equal(2, (job[copies] << 24) | (job[copies + 1] << 16) | (job[copies + 2] << 8) | job[copies + 3]);
        }

        [Fact]
        public void LoadingPanelHidesAgainWhenItsTaskFails()
        {
            using (var form = new CyrerioForm())
            {
                form.Show();
                bool ran = false;
                // The task sets ran and then throws; the panel still has to hide.
                form.AsyncPanel.RunAsyncTask(() => { ran = true; throw new InvalidOperationException("failed task"); });
                // Waits until the task has run and the panel is hidden.
                WaitUntil(() => ran && !form.AsyncPanel.Visible);
                Assert.False(form.AsyncPanel.Visible);
                form.IsSaved = true;
            }
        }

        [Fact]
        public void ShortcutListPrintsOnTheSelectedQueue()
        {
            WaitForEmptyQueues();
            int before = PdfCount();
            using (var document = new ShortcutDocument())
            {
                // The shortcut list prints to the queue selected in the constructor.
                document.Print();
            }
            WaitUntil(() => PdfCount() > before);
            Assert.True(PdfCount() > before);
        }

        [Fact]
        public void ChoosingTheMiniInThePrinterSelectionSavesItAndCapsTheCopies()
        {
            using (var form = new CyrerioForm())
            using (var selection = new SelectPrinterForm())
            {
                selection.Show();
                // The private PrinterListView is read by reflection.
                var list = (ListView)typeof(SelectPrinterForm).GetField("PrinterListView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selection);
                var rows = list.Items.Cast<ListViewItem>().ToArray();
                // The list shows the selected queue already selected and leaves out
                // office_printer.
                Assert.Contains(rows, row => row.Text == "cyrerio_MIP-001" && row.Selected);
                Assert.DoesNotContain(rows, row => row.Text == "office_printer");

                // Selects only the cyrerio_MIP-101 row.
                foreach (var row in rows)
                    row.Selected = row.Text == "cyrerio_MIP-101";
                // Confirming saves the name to the config and sets the kind to CyrerioMini. It
                // also caps copies at 5 on the open memo's title control and updates the printer's
                // description text.
                MemoWindowTests.Invoke(selection, "ConfirmButton_Click", selection, EventArgs.Empty);

                Assert.True(selection.IsSelected);
                Assert.Equal("cyrerio_MIP-101", new ConfigManager().ConfigData["PrinterName"]);
                Assert.Equal("CyrerioMini", Cyrerio.Application.Properties.Settings.Default.PrinterKinds);
                Assert.Equal(5, form.MenuCtrl.TitleCtrl.MaxCopies);
                Assert.Equal("cyrerio mini (MIP-101)", PrinterManager.SelectedPrinterInfo.PrinterInfo);
            }
        }

        [Fact]
        public void FirmwareUpdateRunsFromDownloadToTheSuccessPage()
        {
            // Connects a printer on firmware 1.0.0. The served version file lists 1.2.0 as the
            // update for 0.9.0 and 1.0.0, and the served image starts with its version.
            TestEnvironment.ConnectPrinter("IDEA_PRINTER", "MIP-001", "S1", "00:11:22:33:44:55", "1.0.0");
            TestEnvironment.Serve("YOUR_BUCKET_NAME/firmware/fwVersion.json", Encoding.UTF8.GetBytes("{\"1.2.0\":{\"fileName\":\"fw_1.2.0.bin\",\"enforce\":\"false\",\"targetVersion\":[\"0.9.0\",\"1.0.0\"]}}"));
            TestEnvironment.Serve("YOUR_BUCKET_NAME/firmware/fw_1.2.0.bin", Encoding.ASCII.GetBytes("1.2.0\nfirmware image"));
            // Removes a firmware file left by an earlier run, so the download has to happen again.
            File.Delete(Path.Combine(CyrerioSettings.TemporaryDirectory, "fw_1.2.0.bin"));
            try
            {
                var viewModel = new FirmwareUpdateViewModel { FirmwareVersion = App.PrinterManager.FirmwareVersion };
                Assert.True(viewModel.DownloadFirmwareVersionFile());
                Assert.True(viewModel.IsFirmwareUpdateExist(viewModel.FirmwareVersion));
                Assert.Equal("1.2.0", viewModel.InstallerVersion);

                bool? finished = null;
                // Records the Success flag that the finish event reports.
                App.PrinterManager.FirmwareUpdateFinish += (sender, e) => finished = e.Success;
                using (var form = new FirmwareUpdateForm(viewModel))
                {
                    // The status is already SuccessUpdate when Button_Click returns, so the whole
                    // update runs within that call.
                    MemoWindowTests.Invoke(form, "Button_Click", form, EventArgs.Empty);
                    Assert.Equal(FirmwareUpdateViewModel.UpdateViewStatus.SuccessUpdate, Status(form));
                }
                Assert.True(finished);
                // The printer now reports 1.2.0.
                Assert.Equal("1.2.0", App.PrinterManager.FirmwareVersion);
            }
            finally
            {
                // Disconnects the printer again for the tests that follow.
                TestEnvironment.DisconnectPrinter();
            }
        }

        [Fact]
        public void FirmwareUpdateFailsWithoutPrinterOrDownload()
        {
            TestEnvironment.DisconnectPrinter();
            // With no printer connected there is no firmware version.
            Assert.Null(App.PrinterManager.FirmwareVersion);

            // A firmware file that isn't there fails at the download step.
            FirmwareUpdateViewModel.FirmwareFileName = "fw_missing.bin";
            var viewModel = new FirmwareUpdateViewModel();
            using (var form = new FirmwareUpdateForm(viewModel))
            {
                MemoWindowTests.Invoke(form, "Button_Click", form, EventArgs.Empty);
                Assert.Equal(FirmwareUpdateViewModel.UpdateViewStatus.FailedDownloadFirmwareFile, Status(form));
            }

            // A firmware file that is present still fails, at the update step, with no printer
            // connected.
            File.WriteAllText(Path.Combine(CyrerioSettings.TemporaryDirectory, "fw_present.bin"), "2.0.0");
            FirmwareUpdateViewModel.FirmwareFileName = "fw_present.bin";
            using (var form = new FirmwareUpdateForm(viewModel))
            {
                MemoWindowTests.Invoke(form, "Button_Click", form, EventArgs.Empty);
                Assert.Equal(FirmwareUpdateViewModel.UpdateViewStatus.FailedUpdate, Status(form));
            }
        }

        [Fact]
        public void FirmwareVersionFileMatchesOnlyListedVersionsAndSafeNames()
        {
            string versionFile = Path.Combine(CyrerioSettings.TemporaryDirectory, "fwVersion.json");
            var viewModel = new FirmwareUpdateViewModel();
            File.WriteAllText(versionFile, "{\"1.2.0\":{\"fileName\":\"fw.bin\",\"enforce\":\"true\",\"targetVersion\":[\"1.0.0\"]}}");
            // 0.5.0 isn't among the target versions, so no update is found.
            Assert.False(viewModel.IsFirmwareUpdateExist("0.5.0"));

            File.WriteAllText(versionFile, "{\"1.2.0\":{\"fileName\":\"../fw.bin\",\"enforce\":\"true\",\"targetVersion\":[\"1.0.0\"]}}");
            // A fileName with a parent-directory part is refused even for a listed version, and it
            // isn't taken into FirmwareFileName.
            Assert.False(viewModel.IsFirmwareUpdateExist("1.0.0"));
            Assert.NotEqual("../fw.bin", FirmwareUpdateViewModel.FirmwareFileName);
        }

        [Fact]
        public void AppUpdateComparesTheServedVersionWithTheApp()
        {
            // The served version.txt ends with a newline, which ServerVersion leaves out; 9.0.0
            // counts as newer than the app.
            TestEnvironment.Serve("cyrerio/cyrerio_windows/version.txt", Encoding.ASCII.GetBytes("9.0.0\n"));
            Assert.Equal("9.0.0", CyrerioUpdater.ServerVersion);
            Assert.True(CyrerioUpdater.IsUpdateExist());

            var compare = typeof(CyrerioUpdater).GetMethod("VersionCompared", BindingFlags.Static | BindingFlags.NonPublic);
            // VersionCompared is true only when the first version is newer. It compares
            // numerically part by part, so 1.10.0 beats 1.9.3 because 10 > 9. Equal versions and
            // 1.0.9 against 1.1.0 give false.
            Assert.True((bool)compare.Invoke(null, new object[] { "1.10.0", "1.9.3" }));
            Assert.False((bool)compare.Invoke(null, new object[] { "1.0.0", "1.0.0" }));
            Assert.False((bool)compare.Invoke(null, new object[] { "1.0.9", "1.1.0" }));
        }
    }
}
