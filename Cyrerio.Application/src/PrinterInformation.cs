/*
 * Holds the selected printer's name and kind and derives a model name and a display string from
 * the kind. Instances created with the save flag persist each name or kind change to both the
 * configuration manager and application settings, and raise PrinterNameChanged after a name
 * change. Equality compares name and kind only.
 */
using Cyrerio.Application.Event;
using System;
using System.Text.RegularExpressions;

namespace Cyrerio.Application
{
    public class PrinterInformation : IEquatable<PrinterInformation>
    {
        /// <summary>
        /// Set only in the constructor; decides whether the setters persist values and raise the
        /// event.
        /// </summary>
        private bool isSavedPrinterName;
        private PrinterKinds printerKinds;

        public event EventHandler<PrinterNameChangedArgs> PrinterNameChanged;


        private string printerName = string.Empty;

        public PrinterInformation(bool isSavedPrinterName = false)
        {
            this.isSavedPrinterName = isSavedPrinterName;
        }

        public enum PrinterKinds
        {
            Unknown,
            Cyrerio,
            CyrerioMini,
            Mercury
        }

        public string PrinterName
        {
            get
            {
                return printerName;
            }
            set
            {
                printerName = value;
                // Without the save flag only the field changes and no event is raised; with it the
                // event fires on every assignment, even an unchanged value, carrying the kind set
                // at that moment.
                if (isSavedPrinterName)
                {
                    App.ConfigManager.SetValue("PrinterName", value);
                    Properties.Settings.Default.PrinterName = value;
                    Properties.Settings.Default.Save();
                    PrinterNameChanged?.Invoke(this, new PrinterNameChangedArgs(value, PrinterKind));
                }
            }
        }

        public string PrinterInfo
        {
            get
            {
                // The enum name is split before each capital letter and then lowercased; for
                // example CyrerioMini with model MIP-101 becomes "cyrerio mini (MIP-101)".
                return $"{Regex.Replace(PrinterKind.ToString(), "([A-Z])", " $1", RegexOptions.Compiled).ToLower().Trim()} ({ModelName})";
            }
        }

        public PrinterKinds PrinterKind
        {
            get
            {
                return printerKinds;
            }
            set
            {
                printerKinds = value;

                //각각의 프린터 모델로 이름을 등록해 준다.
                if (value == PrinterKinds.Cyrerio)
                {
                    ModelName = "MIP-001";
                }
                else if (value == PrinterKinds.CyrerioMini)
                {
                    ModelName = "MIP-101";
                }
                else if (value == PrinterKinds.Mercury)
                {
                    ModelName = "MIP-201";
                }
                else
                {
                    // Any other kind gets the text "Unknown" as its model name.
                    ModelName = PrinterKinds.Unknown.ToString();
                }

                if (isSavedPrinterName)
                {
                    App.ConfigManager.SetValue("PrinterKinds", value.ToString());
                    Properties.Settings.Default.PrinterKinds = value.ToString();
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Stays null until PrinterKind is assigned.
        /// </summary>
        public string ModelName { get; private set; }

        public bool Equals(PrinterInformation printerInformation)
        {
            // Null or a differing name or kind gives false; ModelName is not compared.
            if (printerInformation != null && this.PrinterName == printerInformation.PrinterName && this.PrinterKind == printerInformation.PrinterKind)
            {
                return true;
            }
            return false;
        }
    }
}
