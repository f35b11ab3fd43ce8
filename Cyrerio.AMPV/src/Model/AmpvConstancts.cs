/*
 * Builds the app's folder and file paths under the current user's roaming application data folder;
 * every property except CyrerioDirectory is recomputed on each read.
 */
using System;
using System.IO;

namespace Cyrerio.AMPV.Model
{
    internal static class AmpvConstancts
    {
        public static readonly string CyrerioDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cyrerio");

        public static string TemporaryDirectoty => Path.Combine(CyrerioDirectory, "Temporary");

        public static string ConfigDirectoty => Path.Combine(CyrerioDirectory, "Config");

        public static string AmpvDirectoty => Path.Combine(ConfigDirectoty, "ampv");

        public static string LogFilePath => Path.Combine(TemporaryDirectoty, "ampv.log");

        /// <summary>
        /// Yields a new timestamped file name each second, with the culture's short day name
        /// between date and time.
        /// </summary>
        public static string JsonFileName => DateTime.Now.ToString("yyyy_MM_dd_ddd_HH_mm_ss") + ".json";
    }
}
