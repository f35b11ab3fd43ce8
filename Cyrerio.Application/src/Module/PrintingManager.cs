/*
 * Sends one memo image to the printer named in PrinterManager.SelectedPrinterInfo as a single page
 * sized to the memo. The printer repeats that page for the paper's copy count, and then the AMPV
 * module is launched; a failure to start it is only logged.
 */
using Cyrerio.Application.Model;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace Cyrerio.Application.Module
{
    /// <summary>
    /// Prints a memo image on the selected printer, then starts the AMPV module.
    /// </summary>
    public static class PrintingManager
    {
        public static void Print(Bitmap image, PaperModel paper)
        {
            // The printer feeds 72 mm paper, so a memo whose width is not 72 mm is printed turned.
            double feedWidth = paper.Rotated ? paper.Height : paper.Width;
            double length = paper.Rotated ? paper.Width : paper.Height;
            if (paper.Rotated)
            {
                // RotateFlip turns the caller's bitmap in place, a quarter turn clockwise, so it
                // matches the swapped feed width and length; it stays turned after the call.
                image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }

            using (var document = new PrintDocument())
            {
                // StandardPrintController prints without the status dialog that WinForms shows by
                // default.
                document.PrintController = new StandardPrintController();
                document.PrinterSettings.PrinterName = PrinterManager.SelectedPrinterInfo.PrinterName;
                document.PrinterSettings.Copies = (short)paper.CountPrint;
                document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                // Hundredths of an inch.
                document.DefaultPageSettings.PaperSize = new PaperSize("Memo", (int)Math.Round(feedWidth * 100), (int)Math.Round(length * 100));
                document.PrintPage += (sender, e) =>
                {
                    // The image is stretched to the same rounded width and length given to the
                    // paper size, so with zero margins it covers the whole page.
                    e.Graphics.DrawImage(image, new Rectangle(0, 0, (int)Math.Round(feedWidth * 100), (int)Math.Round(length * 100)));
                    e.HasMorePages = false;
                };
                document.Print();
            }

            // Reached only when Print did not throw; a printing exception skips this log and the
            // AMPV start and goes to the caller.
            App.MainLogger.RecordLog(LogLevel.TRACE, $"Printed {paper.CountPrint} copies on {PrinterManager.SelectedPrinterInfo.PrinterName}", null);

            try
            {
                Process.Start(CyrerioSettings.AmpvModule);
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to start the AMPV module", e);
            }
        }
    }
}
