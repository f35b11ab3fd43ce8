using Cyrerio.Application.Event;
using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using Cyrerio.Usb;
using Cyrerio.Usb.Dll.Structures;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace Cyrerio.Application
{
    /// <summary>
    /// The selected printer, the installed printers of these models, and the printer's firmware
    /// on USB.
    /// </summary>
    public class PrinterManager
    {
        /// <summary>
        /// The saving printer information: each change goes to the config and the settings.
        /// </summary>
        public static PrinterInformation SelectedPrinterInfo = new PrinterInformation(true);

        /// <summary>
        /// Each default paper in printer dots, 8 dots a millimetre (72 mm = 576 dots).
        /// </summary>
        public static readonly IDictionary<PaperModel.DefaultPaperType, Size> PaperDots = new Dictionary<PaperModel.DefaultPaperType, Size>
        {
            { PaperModel.DefaultPaperType.P72x72mm, new Size(576, 576) },
            { PaperModel.DefaultPaperType.P96x72mm, new Size(768, 576) },
            { PaperModel.DefaultPaperType.P48x72mm, new Size(384, 576) },
            { PaperModel.DefaultPaperType.P20x72mm, new Size(160, 576) },
            { PaperModel.DefaultPaperType.P72x96mm, new Size(576, 768) },
            { PaperModel.DefaultPaperType.P72x48mm, new Size(576, 384) },
            { PaperModel.DefaultPaperType.P72x20mm, new Size(576, 160) },
        };

        public event EventHandler<FirmwareUpdateFinish> FirmwareUpdateFinish;

        /// <summary>
        /// The installed printers whose name holds one of the models, with their kind.
        /// </summary>
        public IEnumerable<PrinterInformation> GetPrinterList()
        {
            var printers = new List<PrinterInformation>();
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                var kind = GetPrinterKind(printerName);
                if (kind != PrinterInformation.PrinterKinds.Unknown)
                {
                    printers.Add(new PrinterInformation { PrinterName = printerName, PrinterKind = kind });
                }
            }
            return printers;
        }

        /// <summary>
        /// The selected printer's firmware version; null when it is not connected.
        /// </summary>
        public string FirmwareVersion => OpenSelectedPrinter()?.FirmwareVersion;

        /// <summary>
        /// Sends the downloaded firmware file to the selected printer and raises
        /// FirmwareUpdateFinish with the result.
        /// </summary>
        public void UpdateFirmware()
        {
            bool success = false;
            try
            {
                var device = OpenSelectedPrinter();
                if (device != null)
                {
                    success = device.WriteFirmware(File.ReadAllBytes(Path.Combine(CyrerioSettings.TemporaryDirectory, FirmwareUpdateViewModel.FirmwareFileName)));
                }
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to update firmware", e);
            }

            App.MainLogger.RecordLog(LogLevel.TRACE, "Firmware update finished: " + success, null);
            FirmwareUpdateFinish?.Invoke(this, new FirmwareUpdateFinish(success));
        }

        private static PrinterInformation.PrinterKinds GetPrinterKind(string printerName)
        {
            if (printerName.Contains("MIP-001"))
                return PrinterInformation.PrinterKinds.Cyrerio;
            if (printerName.Contains("MIP-101"))
                return PrinterInformation.PrinterKinds.CyrerioMini;
            if (printerName.Contains("MIP-201"))
                return PrinterInformation.PrinterKinds.Mercury;
            return PrinterInformation.PrinterKinds.Unknown;
        }

        private static CyrerioDevice OpenSelectedPrinter()
        {
            switch (SelectedPrinterInfo.PrinterKind)
            {
                case PrinterInformation.PrinterKinds.Cyrerio:
                    return CyrerioDevice.Open(CyrerioType.MIP_001);
                case PrinterInformation.PrinterKinds.CyrerioMini:
                    return CyrerioDevice.Open(CyrerioType.MIP_101);
                case PrinterInformation.PrinterKinds.Mercury:
                    return CyrerioDevice.Open(CyrerioType.MIP_201);
                default:
                    return null;
            }
        }
    }
}
