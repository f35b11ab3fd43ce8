/*
 * Holds the application's fixed names and folder paths, most of them under a cyrerio folder in the
 * user's roaming application data. The memo folder starts from the saved setting if that folder
 * exists, and from the default Memo folder otherwise. Changes go through MemoDirectory, which
 * checks access, saves the setting and raises MemoDirectoryChanged. AmpvModule hands out one
 * shared start info, and its arguments are refreshed from the selected printer on each read.
 */
using Cyrerio.Application.Event;
using Cyrerio.Application.Properties;
using Cyrerio.Application.View;
using Cyrerio.Usb;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;

namespace Cyrerio.Application {
    public static class CyrerioSettings {
        public static readonly string Untitled = "Untitled";
        public static readonly string Extension = ".nemo";
        /// <summary>
        /// Static fields initialize in textual order, so CyrerioDirectory must stay above the paths
        /// built from it; moved below, Path.Combine would receive null and throw.
        /// </summary>
        public static readonly string CyrerioDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cyrerio");
        public static readonly string Default_Directory = Path.Combine(CyrerioDirectory, "Memo");
        /// <summary>
        /// Read once when the type initializes. A saved path whose folder no longer exists falls
        /// back to Default_Directory, so that field must be declared above this one.
        /// </summary>
        private static string memoDirectory = Directory.Exists(Settings.Default.MemoDirectory) ? Settings.Default.MemoDirectory : Default_Directory;
        private static ProcessStartInfo ampvModule;

        public static ProcessStartInfo AmpvModule {
            get {
                if (ampvModule == null) {
                    ampvModule = new ProcessStartInfo("Cyrerio.AMPV.exe");
                }

                // Rebuilt on every read, so the shared instance carries the printer kind selected
                // at that moment. With a single element the join adds no comma.
                ampvModule.Arguments = String.Join(",", new string[] { PrinterManager.SelectedPrinterInfo.PrinterKind.ToString() });
                return ampvModule;
            }
        }

        public static EventHandler<TextEventArgs> MemoDirectoryChanged;

        public static string MemoDirectory {
            get { return memoDirectory; }
            set {
                // A folder that doesn't exist is ignored with no message, and the current value
                // stays.
                if (Directory.Exists(value)) {
                    if (HelperMethods.IsReadable(new DirectoryInfo(value)) && HelperMethods.IsWriteable(new DirectoryInfo(value))) {
                        // 권한을 가지고 있다.
                        DirectorySecurity directorySecurity = Directory.GetAccessControl(value);

                        memoDirectory = value;
                        // Saved before the event fires, so handlers that read Settings see the new
                        // path. The sender is null because the class is static.
                        Settings.Default.MemoDirectory = memoDirectory;
                        Settings.Default.Save();
                        MemoDirectoryChanged?.Invoke(null, new TextEventArgs(memoDirectory));
                    }
                    else
                        MessageBox.Show(Messages.Msg_PermissionDenided, "", MessageBoxButtons.OK);
                }
            }
        }


        public static readonly string TemporaryDirectory = Path.Combine(CyrerioDirectory, "Temporary");
        /// <summary>
        /// Unlike the other folders, this one sits next to the running assembly, not under
        /// application data.
        /// </summary>
        public static readonly string TemplateDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Template");
        public static readonly string ConfigDirectory = Path.Combine(CyrerioDirectory, "Config");

        public static readonly System.Drawing.Color TransColor = System.Drawing.Color.Lime;
    }
}
