/*
 * AmpvInformation keeps application paths and per-device settings, which live in parallel string
 * collections in Settings.Default (MacAddress, LastDate, RetrySendFailed) and are all read at the
 * shared Index. Callers set Index, for example from GetIndex, before reading. Plain setters append
 * a new entry and save, while the Change* setters replace the entry at Index. AmpvPrinterModel
 * holds command byte arrays, response buffers and parsed strings, and serializes itself to a JSON
 * request body.
 */
using Cyrerio.AMPV.Utills;
using Cyrerio.AMPV.Properties;
using Newtonsoft.Json;
using System.IO;
using System.Net.Http;
using System.Text;
using System;

namespace Cyrerio.AMPV.Model
{
    public static class AmpvInformation
    {
        private static string jsonData;
        public static readonly string CyrerioDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cyrerio");

        public static string TemporaryDirectoty
        {
            get => Path.Combine(CyrerioDirectory, "Temporary");
        }
        public static string LogFilePath
        {
            get
            {
                return Path.Combine(TemporaryDirectoty, "AmpvLog.log");
            }
        }

        public static string JsonFileName
        {
            // Uses the current local time, so each read gives a new name that changes every
            // second.
            get => DateTime.Now.ToString("yyyy_MM_dd_ddd_HH_mm_ss") + ".json";
        }

        public static string JsonData { get => jsonData; set => jsonData = value; }

        //인덱스값을 MacAddress에서 찾는다.
        private static int index = 0;
        public static int Index { get => index; set => index = value; }

        /// <summary>
        /// Returns -1 when the value is absent; assigning that to Index makes the indexed getters
        /// below fail.
        /// </summary>
        public static int GetIndex(string value)
        {
            return Settings.Default.MacAddress.IndexOf(value);
        }

        public static string MacAddress
        {
            get
            {
                // Throws if Index is outside the collection, because there is no range check here.
                return Settings.Default.MacAddress[Index];
            }
            set
            {
                // Appends a new entry instead of replacing one, so the three collections stay
                // aligned only if each one gets an entry for every device, in the same order.
                Settings.Default.MacAddress.Add(value);
                Settings.Default.Save();
            }
        }

        public static long LastDate
        {
            get
            {
                try
                {
                    // A parse failure or an out-of-range Index is caught and logged, and the
                    // getter then returns 0.
                    return long.Parse(Settings.Default.LastDate[Index]);
                }
                catch (Exception ex)
                {
                    Program.AmpvLogger.WriteLog(AmpvLog.LogStatus.Exception, $"LastDate 의 값을 가져오지 못했습니다", ex);
                }
                return 0;
            }
            set
            {
                Settings.Default.LastDate.Add(value.ToString());
                Settings.Default.Save();
            }
        }


        public static long ChangeLastDate
        {
            set
            {
                // Inserting at Index shifts the old value to Index + 1, which is then removed, so
                // the net effect is a replacement. For example, with [a,b,c], Index 1 and value x,
                // the list becomes [a,x,b,c] and then [a,x,c].
                Settings.Default.LastDate.Insert(Index, value.ToString());
                Settings.Default.LastDate.RemoveAt(Index + 1);
                Settings.Default.Save();
            }
        }


        public static bool RetrySendFailed
        {
            get
            {
                // There is no try here, so a bad string or an out-of-range Index throws to the
                // caller.
                return bool.Parse(Settings.Default.RetrySendFailed[Index]);
            }
            set
            {
                Settings.Default.RetrySendFailed.Add(value.ToString());
                Settings.Default.Save();
            }
        }

        public static bool ChangeRetrySendFailed
        {

            set
            {

                Settings.Default.RetrySendFailed.Insert(Index, value.ToString());
                Settings.Default.RetrySendFailed.RemoveAt(Index + 1);
                Settings.Default.Save();
            }
        }





    }



    public class AmpvPrinterModel
    {

        public static string DevName { get; set; }


        //기종 분별 
        public PrinterKinds GetPrinterKinds(string devName)
        {
            // Uses an exact, case-sensitive match; any other name, including null, gives Unknown.
            PrinterKinds printerKinds = PrinterKinds.Unknown;
            if (devName == "IDEA_PRINTER")
            {
                printerKinds = PrinterKinds.Cyrerio;
            }
            else if (devName == "CYRERIO_MINI")
            {
                printerKinds = PrinterKinds.CyrerioMini;
            }

            return printerKinds;
        }






        public byte[] Reset = new byte[] { 0x1B, 0x40 };
        public byte[] Info = new byte[] { 0x1D, 0x49, 0x02 };
        public byte[] SerialNum = new byte[] { 0x1C, 0x73 };
        public byte[] MacAddress = new byte[] { 0x1C, 0x6D };
        /// <summary>
        /// Fixed 10000-byte buffers for replies; they are public fields, so they are also
        /// serialized.
        /// </summary>
        public byte[] responseByte = new byte[10000];
        public byte[] serialByte = new byte[10000];
        public byte[] macByte = new byte[10000];
        public string Response = string.Empty;
        public string Serial = string.Empty;
        public string Mac = string.Empty;

        #region Enums

        public enum ExtendedPrinterStatus
        {
            Other = 0,
            Unknown = 1,
            Idle = 2,
            Printing = 3,
            WarmingUp = 4,
            StoppedPrinting = 5,
            Offline = 6,
            Paused = 7,
            Error = 8,
            Busy = 9,
            NotAvailable = 10,
            Waiting = 11,
            Processing = 12,
            Initialization = 13,
            PowerSave = 14,
            PendingDeletion = 15,
            IO_Active = 16,
            ManualFeed = 17,
        }

        public enum InfoData
        {
            ModelName = 0,
            BootVersion = 1,
            PGMVersion = 2,
            BootChecksum = 3,
            PgmChecksum = 4,
            PrintCount = 5,
            CuttingCount = 6,
            CuttingErrCount = 7,
            BootMode = 8,
            SerialNumber = 9,
            MacAddress = 10,

        }
        public enum PrinterKinds
        {
            Unknown = 0,
            Cyrerio = 1,
            CyrerioMini = 2
        }
        #endregion



        public string[] Words;

        public string SerialNumber => Serial;

        public string ToJson()
        {
            // Serializes the public instance fields and properties, with byte arrays written as
            // Base64; the static DevName is not included.
            return JsonConvert.SerializeObject(this);
        }

        public StringContent ToRequestBody()
        {
            return new StringContent(ToJson(), Encoding.UTF8, "application/json");
        }
    }

}
