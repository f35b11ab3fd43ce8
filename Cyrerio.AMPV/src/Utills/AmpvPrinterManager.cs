/*
 * Reports whether the Windows printer for a Cyrerio model is idle. It maps the model to a driver
 * name, asks WMI's Win32_Printer for printers whose names contain it, and reads PrinterStatus from
 * the first one whose driver name matches exactly. Unknown models, no match and any exception all
 * yield false; exceptions are also logged.
 */
using Cyrerio.AMPV.Model;
using Cyrerio.Usb.Dll.Structures;
using System;
using System.Management;

namespace Cyrerio.AMPV.Utills
{
    internal static class AmpvPrinterManager
    {
        private const string DriverName = "DriverName";
        private const string PrinterStatus = "PrinterStatus";

        public static bool CheckForPrinterStatusIsIdle(CyrerioType type)
        {
            var isPrinterIdle = false;

            try
            {
                var driverName = GetDriverName(type);
                if (!string.IsNullOrWhiteSpace(driverName))
                {
                    // The LIKE filter on Name only narrows candidates; the exact, case-insensitive
                    // DriverName check below picks the printer.
                    using (var wmiSearcher = new ManagementObjectSearcher($"SELECT * from Win32_Printer WHERE Name LIKE '%{driverName}%'"))
                    {
                        foreach (ManagementObject mobj in wmiSearcher.Get())
                        {
                            var value = mobj[DriverName].ToString();
                            if (driverName.Equals(value, StringComparison.OrdinalIgnoreCase))
                            {
                                var extendPrinterStatus = mobj.Properties[PrinterStatus].Value;
                                // Only the first matching printer decides: a raw status of 3 gives
                                // Idle and true, while 4 (Printing) gives false.
                                isPrinterIdle = GetPrinterStatus(extendPrinterStatus) == ExtendedPrinterStatus.Idle;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isPrinterIdle = false;
                Program.AmpvLogger.WriteLog(AmpvLog.LogStatus.Exception, "프린터의 상태를 체크하지 못했습니다.", ex);
            }
            return isPrinterIdle;
        }

        private static ExtendedPrinterStatus GetPrinterStatus(object value)
        {
            // Numbers outside the enum still cast without error and simply never equal Idle.
            return (ExtendedPrinterStatus)Convert.ToInt32(value);
        }

        private static string GetDriverName(CyrerioType type)
        {
            switch (type)
            {
                case CyrerioType.MIP_001:
                    return "cyrerio MIP-001";
                case CyrerioType.MIP_101:
                    return "cyrerio MIP-101";
                case CyrerioType.MIP_201:
                    return "cyrerio MIP-201";
                default:
                    // An empty name makes the caller skip the query and return false.
                    return string.Empty;
            }
        }
    }
}
