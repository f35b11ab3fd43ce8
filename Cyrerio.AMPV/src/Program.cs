/*
 * Reads a printer's counters over USB, keeps a record per printer and sends it at most once a day
 * unless the last send failed. Main maps the kind argument to a USB type, stops unless the printer
 * is idle, then runs ReportAsync to the end. ReportAsync writes commands to the device and decodes
 * the replies as ASCII. It then finds or creates the printer's entry in AmpvInformation by MAC and
 * sets Index before the save and the due check.
 */
using Cyrerio.AMPV.Model;
using Cyrerio.AMPV.Utills;
using Cyrerio.Usb;
using Cyrerio.Usb.Dll.Structures;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Cyrerio.AMPV
{
    /// <summary>
    /// The reporter the app starts after a print, with the printer kind as its argument. It reads
    /// the printer's counters over USB, keeps a record per printer and sends it once a day.
    /// </summary>
    internal static class Program
    {
        public static AmpvLog AmpvLogger = new AmpvLog();

        private static int Main(string[] args)
        {
            Directory.CreateDirectory(AmpvConstancts.TemporaryDirectoty);
            AmpvLogger.WriteLog(AmpvLog.LogStatus.Trace, "AMPV started: " + string.Join(" ", args));

            // With no argument the empty string reaches the default case, so the kind is null and
            // Main logs and stops.
            CyrerioType? type = GetCyrerioType(args.Length > 0 ? args[0] : string.Empty);
            if (type == null)
            {
                AmpvLogger.WriteLog(AmpvLog.LogStatus.Failed, "Unknown printer kind");
                // Every path in Main returns 0, so a caller cannot tell a failure from the exit
                // code.
                return 0;
            }

            if (!AmpvPrinterManager.CheckForPrinterStatusIsIdle(type.Value))
            {
                AmpvLogger.WriteLog(AmpvLog.LogStatus.Failed, "The printer is not idle");
                return 0;
            }

            using (var client = new AmpvClient())
            {
                // Blocks until ReportAsync finishes; GetResult rethrows its exception unwrapped
                // and drops the bool result.
                ReportAsync(CyrerioDevice.Open(type.Value), client).GetAwaiter().GetResult();
            }
            return 0;
        }

        /// <summary>
        /// Maps the app's PrinterKinds name to the printer's USB type.
        /// </summary>
        internal static CyrerioType? GetCyrerioType(string printerKind)
        {
            // Matching is exact and case-sensitive, so "cyrerio" gives null.
            switch (printerKind)
            {
                case "Cyrerio":
                    return CyrerioType.MIP_001;
                case "CyrerioMini":
                    return CyrerioType.MIP_101;
                case "Mercury":
                    return CyrerioType.MIP_201;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the printer, keeps its record and sends it when due (a day after the last send,
        /// or after a failed one). True when the record was sent.
        /// </summary>
        internal static async Task<bool> ReportAsync(CyrerioDevice device, AmpvClient client)
        {
            if (device == null)
            {
                AmpvLogger.WriteLog(AmpvLog.LogStatus.Failed, "No printer connected");
                return false;
            }

            var model = new AmpvPrinterModel();
            AmpvPrinterModel.DevName = device.DeviceName;
            if (model.GetPrinterKinds(AmpvPrinterModel.DevName) == AmpvPrinterModel.PrinterKinds.Unknown)
            {
                AmpvLogger.WriteLog(AmpvLog.LogStatus.Failed, $"Unknown device {AmpvPrinterModel.DevName}");
                return false;
            }

            // Reset goes first and its reply is discarded; each later Write returns the reply
            // bytes for that command.
            device.Write(model.Reset);
            model.responseByte = device.Write(model.Info);
            model.serialByte = device.Write(model.SerialNum);
            model.macByte = device.Write(model.MacAddress);
            model.Response = Encoding.ASCII.GetString(model.responseByte);
            model.Serial = Encoding.ASCII.GetString(model.serialByte);
            model.Mac = Encoding.ASCII.GetString(model.macByte);
            // The info reply is split on commas into Words.
            model.Words = model.Response.Split(',');
            AmpvLogger.WriteLog(AmpvLog.LogStatus.Trace, $"Read printer {model.SerialNumber} ({model.Mac})");

            int index = AmpvInformation.GetIndex(model.Mac);
            // -1 means no entry has this MAC, so one is created with LastDate 0 and no pending
            // retry, then looked up again.
            if (index == -1)
            {
                // A new printer: its entries are added to every list together.
                AmpvInformation.MacAddress = model.Mac;
                AmpvInformation.LastDate = 0;
                AmpvInformation.RetrySendFailed = false;
                index = AmpvInformation.GetIndex(model.Mac);
            }
            AmpvInformation.Index = index;

            await new AmpvRepository().SavePrinterModelAsync(model).ConfigureAwait(false);
            AmpvLogger.WriteLog(AmpvLog.LogStatus.Trace, $"Saved the record of {model.SerialNumber}");

            // A new printer has LastDate 0, so now minus 0 far exceeds TicksPerDay
            // (864,000,000,000) and the record is due. A pending retry makes it due at once.
            bool isDue = AmpvInformation.RetrySendFailed || DateTime.Now.Ticks - AmpvInformation.LastDate > TimeSpan.TicksPerDay;
            if (!isDue)
            {
                AmpvLogger.WriteLog(AmpvLog.LogStatus.Trace, "Sent within a day; not sent");
                return false;
            }

            bool isSent = await client.SendAsync(model).ConfigureAwait(false);
            if (isSent)
            {
                // The date moves only on success, so a failed send keeps the old date.
                AmpvInformation.ChangeLastDate = DateTime.Now.Ticks;
            }
            // Set on failure so the next run sends regardless of the date, and cleared by a
            // success.
            AmpvInformation.ChangeRetrySendFailed = !isSent;
            AmpvLogger.WriteLog(isSent ? AmpvLog.LogStatus.Success : AmpvLog.LogStatus.Failed, $"Sent the record of {model.SerialNumber}: {isSent}");
            return isSent;
        }
    }
}
