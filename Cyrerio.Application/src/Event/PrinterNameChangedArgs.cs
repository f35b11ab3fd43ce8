/*
 * Event data for a printer name change, pairing the new name with its
 * PrinterInformation.PrinterKinds value; both are stored as given, with no check for a null or
 * empty name.
 */
using System;

namespace Cyrerio.Application.Event
{
    public class PrinterNameChangedArgs : EventArgs
    {
        /// <summary>
        /// プリンタ名
        /// </summary>
        public string PrinterName { get; }
        /// <summary>
        /// プリンタ種類
        /// </summary>
        public PrinterInformation.PrinterKinds PrinterKinds { get; }

        public PrinterNameChangedArgs(string printerName,PrinterInformation.PrinterKinds  printerKinds)
        {
            PrinterName = printerName;
            PrinterKinds = printerKinds;
        }
    }
}
