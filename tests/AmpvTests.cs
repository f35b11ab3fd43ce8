/*
 * xUnit tests of the AMPV reporting path. A simulated USB printer is connected through
 * TestEnvironment, opened with CyrerioDevice, and passed with an AmpvClient to
 * Program.ReportAsync. The tests then check the reloaded settings, the AmpvRepository record and
 * the files recorded under TestEnvironment.RecordFolder. Further tests cover the idle check
 * against the print queues, a refusing or absent server, and the per-printer lists kept in
 * settings. The constructor empties those shared settings lists so that each test starts with no
 * known printer.
 */
using Cyrerio.AMPV;
using Cyrerio.AMPV.Model;
using Cyrerio.AMPV.Properties;
using Cyrerio.AMPV.Utills;
using Cyrerio.Usb;
using Cyrerio.Usb.Dll.Structures;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Cyrerio.Tests
{
    /// <summary>
    /// The AMPV program: reading the printer, keeping the record and sending it.
    /// </summary>
    public class AmpvTests
    {
        public AmpvTests()
        {
            TestEnvironment.Start();
            // The three lists are matched by index (see PrinterListsStayAlignedByIndex), so all
            // three are cleared together.
            Settings.Default.MacAddress.Clear();
            Settings.Default.LastDate.Clear();
            Settings.Default.RetrySendFailed.Clear();
        }

        [Fact]
        public async Task PrinterReadingIsSavedAndSentOnceADay()
        {
            // The random serial keeps records saved by earlier runs from matching this one, since
            // the saved model is looked up by serial.
            TestEnvironment.ConnectPrinter("IDEA_PRINTER", "MIP-001", "SN-" + Guid.NewGuid().ToString("N").Substring(0, 6), "AA:BB:CC:00:11:22");
            try
            {
                // Open returns a device only when the connected model equals the type, so this
                // needs "Cyrerio" to map to MIP_001.
                var device = CyrerioDevice.Open(Program.GetCyrerioType("Cyrerio").Value);
                using (var client = new AmpvClient())
                {
                    Assert.True(await Program.ReportAsync(device, client));
                    // A second report for the same printer on the same day is expected to send
                    // nothing.
                    Assert.False(await Program.ReportAsync(device, client));
                }

                // Rereads the persisted settings so the asserts check what was saved, not values
                // left in memory.
                Settings.Default.Reload();
                // The lists were emptied in the constructor, so this printer's MAC is expected at
                // index 0.
                Assert.Equal(0, AmpvInformation.GetIndex("AA:BB:CC:00:11:22"));
                Assert.False(AmpvInformation.RetrySendFailed);
                // This is the command the stub device answers with its serial. Each ASCII byte
                // becomes one char.
                string serial = device.Write(new byte[] { 0x1C, 0x73 }).Select(b => (char)b).Aggregate("", (s, c) => s + c);
                var saved = await new AmpvRepository().GetPrinterModelAsync(serial);
                // The expected count of 120 has to agree with the state that
                // TestEnvironment.ConnectPrinter writes.
                Assert.Equal("120", saved.Words[(int)AmpvPrinterModel.InfoData.PrintCount]);
                Assert.Equal("AA:BB:CC:00:11:22", saved.Words[(int)AmpvPrinterModel.InfoData.MacAddress]);
                string sent = Directory.GetFiles(Path.Combine(TestEnvironment.RecordFolder, "ampv")).Select(File.ReadAllText).Last();
                Assert.Contains(serial, sent);
            }
            finally
            {
                TestEnvironment.DisconnectPrinter();
            }
        }

        [Fact]
        public void OnlyAnIdlePrinterIsIdle()
        {
            // The WMI stand-in reads the CUPS queues; cyrerio_MIP-201 is kept stopped for this.
            Process.Start("cupsdisable", "cyrerio_MIP-201").WaitForExit();
            Assert.True(AmpvPrinterManager.CheckForPrinterStatusIsIdle(CyrerioType.MIP_001));
            Assert.False(AmpvPrinterManager.CheckForPrinterStatusIsIdle(CyrerioType.MIP_201));
        }

        [Fact]
        public async Task UnknownDeviceOrNoPrinterSendsNothing()
        {
            // The model matches MIP-001, so Open succeeds, but the device name is not the one the
            // first test uses.
            TestEnvironment.ConnectPrinter("OTHER_PRINTER", "MIP-001", "S2", "AA:BB:CC:00:11:33");
            try
            {
                using (var client = new AmpvClient())
                {
                    Assert.False(await Program.ReportAsync(CyrerioDevice.Open(CyrerioType.MIP_001), client));
                    Assert.False(await Program.ReportAsync(null, client));
                }
                // -1 shows that no entry was added for this MAC.
                Assert.Equal(-1, AmpvInformation.GetIndex("AA:BB:CC:00:11:33"));
                // An unknown name gives null rather than a default type.
                Assert.Null(Program.GetCyrerioType("Unknown"));
            }
            finally
            {
                TestEnvironment.DisconnectPrinter();
            }
        }

        [Fact]
        public async Task SendFailsOnRefusalAndOnNoServer()
        {
            var model = new AmpvPrinterModel { Serial = "S3" };
            int port = TestEnvironment.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // The listener answers only its first request, with 401, to model a refusal.
            var answer = listener.GetContextAsync().ContinueWith(context =>
            {
                context.Result.Response.StatusCode = 401;
                context.Result.Response.Close();
            });
            try
            {
                // Set before each AmpvClient is created, so the client targets the local listener.
                Environment.SetEnvironmentVariable("CYRERIO_AMPV_URL", $"http://127.0.0.1:{port}");
                using (var client = new AmpvClient())
                {
                    Assert.False(await client.SendAsync(model));
                }
                // Once the listener stops, nothing answers on the port, so the second send meets
                // no server.
                listener.Stop();
                using (var client = new AmpvClient())
                {
                    Assert.False(await client.SendAsync(model));
                }
            }
            finally
            {
                // Restores the test server URL for the tests that follow.
                Environment.SetEnvironmentVariable("CYRERIO_AMPV_URL", TestEnvironment.ServerUrl);
            }
        }

        [Fact]
        public void PrinterListsStayAlignedByIndex()
        {
            // Each MacAddress assignment is followed by its date and flag. After these six lines
            // the lists hold M1/10/False and M2/20/True.
            AmpvInformation.MacAddress = "M1";
            AmpvInformation.LastDate = 10;
            AmpvInformation.RetrySendFailed = false;
            AmpvInformation.MacAddress = "M2";
            AmpvInformation.LastDate = 20;
            AmpvInformation.RetrySendFailed = true;

            AmpvInformation.Index = AmpvInformation.GetIndex("M1");
            // Index 0 is M1, so 99 replaces 10 and True replaces False, while M2's values stay as
            // they were. The lists store strings, which is why the asserts compare "99" and
            // "True".
            AmpvInformation.ChangeLastDate = 99;
            AmpvInformation.ChangeRetrySendFailed = true;

            Assert.Equal(new[] { "99", "20" }, Settings.Default.LastDate.Cast<string>());
            Assert.Equal(new[] { "True", "True" }, Settings.Default.RetrySendFailed.Cast<string>());
            AmpvInformation.Index = AmpvInformation.GetIndex("M2");
            // Moving Index to M2, which is 1, makes LastDate read that entry's 20.
            Assert.Equal(20, AmpvInformation.LastDate);
            Assert.Equal(-1, AmpvInformation.GetIndex("M3"));
        }
    }
}
