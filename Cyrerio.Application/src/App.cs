/*
 * Starts the desktop application: it registers itself to run at logon, creates its working
 * folders, and opens the logs. It exits early if another copy already holds the named mutex.
 * Otherwise it sets up the printer and config managers and resolves printer and font settings from
 * the config store, writing defaults back for any missing key. Finally it runs a WinForms message
 * loop around CyrerioForm. Main must fill the public static fields in this order, because later
 * steps and other code read them.
 */
using Cyrerio.Application.Properties;
using Cyrerio.Library;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using static Cyrerio.Application.Module.PrintingManager;

namespace Cyrerio.Application
{
    static class App
    {
        /// <summary>
        /// Font size in points used when the config store has no DefaultFontSize key; 12 is written
        /// back to the store as "12".
        /// </summary>
        private readonly static int DefaultFontSize = 12;

        #region Public variables

        /// <summary>
        /// Other code may open the same named mutex, so this name should stay fixed across runs.
        /// </summary>
        public static readonly string CyrerioMutexName = "cyrerio";
        /// <summary>
        /// Null until Main creates it, which happens after the startup registry and directory
        /// steps; code that runs earlier must not rely on it.
        /// </summary>
        public static FormatedLogger MainLogger;
        public static FormatedLogger AmpvLogger;
        public static AppContext ApplicationContext;
        public static PrinterManager PrinterManager;
        public static Module.ConfigManager ConfigManager;

        #endregion

        /// <summary>
        /// Held for the whole run: once collected, its handle closes and another copy may start.
        /// </summary>
        private static Mutex CyrerioMutex;

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Runs before the logger exists, so a failure here reaches the catch below with
                // MainLogger still null and nothing is logged.
                CheckStartupRegistry();

                // Must come before either logger is built, since both log files live under
                // TemporaryDirectory.
                CheckDefaultDirectory();

                MainLogger = new FormatedLogger(System.IO.Path.Combine(CyrerioSettings.TemporaryDirectory, "cyrerio.log"), true);

                // The logger is created first because CheckCyrerioProcess logs mutex errors
                // through App.MainLogger.
                if (CheckCyrerioProcess())
                {
                    return;
                }

                CheckDropbox();

                AmpvLogger = new FormatedLogger(System.IO.Path.Combine(CyrerioSettings.TemporaryDirectory, "AmpvGa.log"), true);

                PrinterManager = new PrinterManager();

                ConfigManager = new Module.ConfigManager();

                MainLogger.RecordLog(LogLevel.TRACE, "Application version " + AssemblyName.GetAssemblyName(Assembly.GetExecutingAssembly().Location).Version.ToString(3), null);
                MainLogger.RecordLog(LogLevel.TRACE, String.Format("Current Culture: {0}", System.Windows.Forms.Application.CurrentCulture), null);

                // This must be called before any window is created, so it has to stay ahead of
                // CyrerioForm below.
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(true);

                #region Load Settings

                // Each setting below follows one pattern: take the stored value if the key exists,
                // otherwise use a default and write it back with SetValue so the next start finds
                // it.
                if (ConfigManager.ConfigData.ContainsKey("PrinterName"))
                {
                    Cyrerio.Application.Properties.Settings.Default.PrinterName = ConfigManager.ConfigData["PrinterName"].ToString();
                }
                else
                {
                    Cyrerio.Application.Properties.Settings.Default.PrinterName = "cyrerio MIP-001";
                    ConfigManager.SetValue("PrinterName", Cyrerio.Application.Properties.Settings.Default.PrinterName);
                }

                PrinterManager.SelectedPrinterInfo.PrinterName = Cyrerio.Application.Properties.Settings.Default.PrinterName;

                if (ConfigManager.ConfigData.ContainsKey("PrinterKinds"))
                {
                    Cyrerio.Application.Properties.Settings.Default.PrinterKinds = ConfigManager.ConfigData["PrinterKinds"].ToString();
                }
                else
                {
                    Cyrerio.Application.Properties.Settings.Default.PrinterKinds = PrinterInformation.PrinterKinds.Cyrerio.ToString();
                    ConfigManager.SetValue("PrinterKinds", Cyrerio.Application.Properties.Settings.Default.PrinterKinds);
                }

                bool isDefinedPrinterKind = false;
                // The stored kind is checked against the enum names before Enum.Parse so an
                // unknown value is replaced rather than thrown. The match is case-sensitive, so a
                // stored "cyrerio" would not match "Cyrerio" and becomes Unknown.
                foreach (var printerkind in Enum.GetNames(typeof(PrinterInformation.PrinterKinds)))
                {
                    if (printerkind == Cyrerio.Application.Properties.Settings.Default.PrinterKinds)
                    {
                        isDefinedPrinterKind = true;
                        break;
                    }
                }

                if (!isDefinedPrinterKind)
                {
                    Cyrerio.Application.Properties.Settings.Default.PrinterKinds = PrinterInformation.PrinterKinds.Unknown.ToString();
                    ConfigManager.SetValue("PrinterKinds", Cyrerio.Application.Properties.Settings.Default.PrinterKinds);
                }

                PrinterManager.SelectedPrinterInfo.PrinterKind = (PrinterInformation.PrinterKinds)Enum.Parse(typeof(PrinterInformation.PrinterKinds), Cyrerio.Application.Properties.Settings.Default.PrinterKinds);

                if (ConfigManager.ConfigData.ContainsKey("EnableDefaultFont"))
                {
                    // bool.Parse throws on text other than true or false in any casing; the
                    // exception reaches the outer catch, which logs it and exits.
                    Cyrerio.Application.Properties.Settings.Default.EnableDefaultFont = bool.Parse(ConfigManager.ConfigData["EnableDefaultFont"]);
                }
                else
                {
                    Cyrerio.Application.Properties.Settings.Default.EnableDefaultFont = false;
                    ConfigManager.SetValue("EnableDefaultFont", false.ToString());
                }

                // The name is checked against installed families first, because constructing a
                // FontFamily for a missing font throws; a missing or unknown name falls back to
                // the system default font.
                if (ConfigManager.ConfigData.ContainsKey("DefaultFontName")
                    && CheckExistFontFamily(ConfigManager.ConfigData["DefaultFontName"]))
                {
                    var fontFamily = new FontFamily(ConfigManager.ConfigData["DefaultFontName"]);
                    Cyrerio.Application.Properties.Settings.Default.DefaultFontName = fontFamily.Name;
                }
                else
                {
                    Cyrerio.Application.Properties.Settings.Default.DefaultFontName = SystemFonts.DefaultFont.Name;
                    ConfigManager.SetValue("DefaultFontName", SystemFonts.DefaultFont.Name);
                }

                if (ConfigManager.ConfigData.ContainsKey("DefaultFontSize"))
                {
                    // int.Parse throws on a non-numeric value such as "12pt", which ends startup
                    // through the outer catch.
                    Cyrerio.Application.Properties.Settings.Default.DefaultFontSize = int.Parse(ConfigManager.ConfigData["DefaultFontSize"]);
                }
                else
                {
                    Cyrerio.Application.Properties.Settings.Default.DefaultFontSize = DefaultFontSize;
                    ConfigManager.SetValue("DefaultFontSize", DefaultFontSize.ToString());
                }

                // Saves the resolved values to the user settings, so Settings.Default matches the
                // config store before the form is created.
                Cyrerio.Application.Properties.Settings.Default.Save();

                #endregion

                System.Windows.Forms.Application.EnableVisualStyles();
                CyrerioForm form = new CyrerioForm();

                // The flag from ParseArguments tells AppContext whether this start came from the
                // logon Run entry.
                ApplicationContext = new AppContext(form, ParseArguments(args));

                System.Windows.Forms.Application.Run(ApplicationContext);
            }
            catch (Exception e)
            {
                // Null-conditional because the failure may happen before MainLogger is assigned.
                MainLogger?.RecordLog(LogLevel.ERROR, "Unexpected and Unhandled error", e);
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// Compares exact, case-sensitive family names while the thread's UI culture is set to
        /// en-US. The finally block restores the caller's culture even if font enumeration throws.
        /// </summary>
        static bool CheckExistFontFamily(string fontFamilyName)
        {
            var currentCultureInfo = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");
                using (InstalledFontCollection installedFontCollection = new InstalledFontCollection())
                    return installedFontCollection.Families.Any(fontFamily => fontFamily.Name == fontFamilyName);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = currentCultureInfo;
            }
        }

        #region App Initial Settings

        /// <summary>
        /// Only acts while StartAutoRun is false, so the Run value is written once and then skipped
        /// on later starts. The value carries an " init" argument, which ParseArguments detects
        /// when Windows launches the app at logon.
        /// </summary>
        static void CheckStartupRegistry()
        {
            if (Cyrerio.Application.Properties.Settings.Default.StartAutoRun == false)
            {
                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                regkey.SetValue("cyrerio", System.Windows.Forms.Application.ExecutablePath + " init");
                regkey.Close();
                Cyrerio.Application.Properties.Settings.Default.StartAutoRun = true;
                Cyrerio.Application.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Creates each of the memo, temporary and config folders only if it is absent; existing
        /// folders and their contents are left as they are.
        /// </summary>
        static void CheckDefaultDirectory()
        {
            if (!Directory.Exists(CyrerioSettings.MemoDirectory))
            {
                Directory.CreateDirectory(CyrerioSettings.MemoDirectory);
            }
            if (!Directory.Exists(CyrerioSettings.TemporaryDirectory))
            {
                Directory.CreateDirectory(CyrerioSettings.TemporaryDirectory);
            }
            if (!Directory.Exists(CyrerioSettings.ConfigDirectory))
            {
                Directory.CreateDirectory(CyrerioSettings.ConfigDirectory);
            }
        }

        /// <summary>
        /// Returns true only when the named mutex already existed, which Main treats as a second
        /// copy and stops. With initiallyOwned set, ownership is granted only to the creator, so
        /// ReleaseMutex is called only on that path. The handle stays open in the static field, so
        /// the name stays taken. If creating the mutex throws, the error is logged and false lets
        /// startup go on.
        /// </summary>
        static bool CheckCyrerioProcess()
        {
            try
            {
                CyrerioMutex = new Mutex(true, CyrerioMutexName, out bool createNew);

                if (!createNew)
                {
                    MessageBox.Show(Cyrerio.Application.Properties.Messages.Msg_AlreadyRunning, "", MessageBoxButtons.OK);
                    return true;
                }

                CyrerioMutex.ReleaseMutex();
            }
            catch (Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, "Exception for Creating Mutex", e);
            }

            return false;
        }

        static void CheckDropbox()
        {
            // An empty or null stored token leaves DropboxManager's token unchanged.
            if (!string.IsNullOrEmpty(Cyrerio.Application.Properties.Settings.Default.DropboxAccessToken))
            {
                Module.DropboxManager.DropboxAccessToken = Cyrerio.Application.Properties.Settings.Default.DropboxAccessToken;
            }
        }

        /// <summary>
        /// Any argument that contains "init" as a substring sets the flag. For example, both
        /// {"init"} and {"reinit"} give true, and an empty array gives false.
        /// </summary>
        static bool ParseArguments(string[] args)
        {
            bool withInit = false;
            foreach (string s in args)
            {
                if (s.Contains("init"))
                    withInit = true;
            }

            return withInit;
        }
        #endregion
    }
}
