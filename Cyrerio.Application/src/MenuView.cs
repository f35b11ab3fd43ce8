/*
 * Runs one shared menu window with two pages, which CurrentMenu swaps. Open records the memo form
 * that asked in the static App, switches to the memo list and brings the window forward. The memo
 * list reloads every memo file in the memo folder to show its thumbnail, and activating an item
 * opens that memo and hides the window. The settings page is a three-column table of rows built by
 * AddRow. Its buttons write settings, then call RefreshSettings so the labels show the stored
 * values.
 */
using Cyrerio.Application.Event;
using Cyrerio.Application.Module;
using Cyrerio.Application.Properties;
using Cyrerio.Application.ViewModel;
using Cyrerio.Library;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// The menu window: the memo list of the memo folder, and the settings page.
    /// </summary>
    public class MenuView : Form
    {
        public enum MenuType
        {
            MemoList,
            AppSettings
        }

        /// <summary>
        /// Backing field of Instance, kept across opens until the window is disposed.
        /// </summary>
        private static MenuView instance;

        /// <summary>
        /// The memo that opened the menu.
        /// </summary>
        public static CyrerioForm App;

        /// <summary>
        /// True once the firmware update check ran.
        /// </summary>
        public static bool UpdateChekced;

        private readonly ListView memoList = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.LargeIcon, MultiSelect = false };
        private readonly ImageList thumbnails = new ImageList { ImageSize = new Size(96, 96), ColorDepth = ColorDepth.Depth32Bit };
        private readonly TableLayoutPanel settingsPage = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoScroll = true, Padding = new Padding(8) };
        private readonly CheckBox useDefaultFont = new CheckBox { AutoSize = true };
        private readonly Label fontLabel = new Label { AutoSize = true };
        private readonly Label memoDirectoryLabel = new Label { AutoSize = true, MaximumSize = new Size(220, 0) };
        private readonly Label appVersionLabel = new Label { AutoSize = true };
        private readonly Label firmwareVersionLabel = new Label { AutoSize = true };
        private readonly Label printerLabel = new Label { AutoSize = true };
        private readonly TextBox dropboxToken = new TextBox { Width = 200 };
        private MenuType currentMenu;

        public static MenuView Instance
        {
            get
            {
                // Closing a modeless form disposes it, so after the window is closed the next
                // access builds a new one.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new MenuView();
                }
                return instance;
            }
        }

        public MenuType CurrentMenu
        {
            get { return currentMenu; }
            set
            {
                currentMenu = value;
                memoList.Visible = value == MenuType.MemoList;
                settingsPage.Visible = value == MenuType.AppSettings;
                // Every switch reloads its page, so showing the memo list reads each memo file in
                // the folder again.
                if (value == MenuType.MemoList)
                    RefreshMemoList();
                else
                    RefreshSettings();
            }
        }

        /// <summary>
        /// Shows the menu on the memo list, for the memo that asked.
        /// </summary>
        public static void Open(CyrerioForm app)
        {
            App = app;
            // Open always starts on the memo list, even if the window was last left on the
            // settings page.
            Instance.CurrentMenu = MenuType.MemoList;
            Instance.Show();
            // Activate brings an already visible window to the front.
            Instance.Activate();
        }

        private MenuView()
        {
            Text = Messages.Settings_Settings;
            ClientSize = new Size(520, 440);
            StartPosition = FormStartPosition.CenterScreen;

            var tabs = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            tabs.Controls.Add(NewButton(Messages.Settings_MyMemo, (sender, e) => CurrentMenu = MenuType.MemoList));
            tabs.Controls.Add(NewButton(Messages.Settings_Settings, (sender, e) => CurrentMenu = MenuType.AppSettings));

            memoList.LargeImageList = thumbnails;
            memoList.ItemActivate += (sender, e) => OpenSelectedMemo();

            // Passes the stored name and size, so only the flag changes. This also fires when
            // RefreshSettings sets Checked to a different value.
            useDefaultFont.CheckedChanged += (sender, e) => SaveDefaultFont(useDefaultFont.Checked, Settings.Default.DefaultFontName, Settings.Default.DefaultFontSize);
            AddRow(Messages.Option_UseDefaultFont, useDefaultFont);
            AddRow(Messages.Option_Font, fontLabel, NewButton(Messages.Option_FontSize, (sender, e) => ChooseDefaultFont()));
            AddRow(Messages.Option_DefaultStorage, memoDirectoryLabel, NewButton(Messages.Option_ChangeStorage, (sender, e) => ChooseMemoDirectory()));
            AddRow(Messages.Option_AppVersion, appVersionLabel, NewButton(Messages.Update_Application, (sender, e) => CyrerioUpdater.UpdateApplication()));
            AddRow(Messages.Option_CurrentFirmwareVersion, firmwareVersionLabel, NewButton(Messages.Option_FirmwareUpdate, (sender, e) => CheckFirmwareUpdate()));
            AddRow(Messages.Option_InstalledPrinter, printerLabel, NewButton(Messages.Msg_SelectPrinterFormTitle, (sender, e) =>
            {
                // App is the memo form last given to Open, so this button relies on Open having
                // run first.
                App.ShowSelectPrinterForm();
                RefreshSettings();
            }));
            AddRow(Messages.Option_LabelShortCutKeys, NewButton(Messages.Menu_PrintShortCut, (sender, e) => PrintShortcuts()));
            var dropbox = new FlowLayoutPanel { AutoSize = true };
            dropbox.Controls.Add(dropboxToken);
            // The token is stored only when OK is pressed; typing alone changes nothing.
            dropbox.Controls.Add(NewButton(Messages.Option_OK, (sender, e) => DropboxManager.DropboxAccessToken = dropboxToken.Text));
            dropbox.Controls.Add(NewButton("Logout", (sender, e) =>
            {
                DropboxManager.Logout();
                dropboxToken.Text = string.Empty;
            }));
            AddRow(Messages.Option_Dropbox, dropbox);

            // The tabs are added last so they dock first and take the top, and the Fill pages
            // share only the space below them.
            Controls.Add(memoList);
            Controls.Add(settingsPage);
            Controls.Add(tabs);

            // The event is static, so it is unhooked on close; otherwise it would keep the closed
            // window referenced and refresh its disposed controls.
            CyrerioSettings.MemoDirectoryChanged += MemoDirectoryChanged;
            FormClosed += (sender, e) => CyrerioSettings.MemoDirectoryChanged -= MemoDirectoryChanged;
        }

        private static Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private void AddRow(string label, params Control[] controls)
        {
            // The post-increment returns the old count as this row's index and grows the table by
            // one, so the first row is 0.
            int row = settingsPage.RowCount++;
            settingsPage.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            // The label fills column 0 and the controls fill columns 1 onwards, so with three
            // columns a row holds at most two controls. Each call here passes one or two.
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].Anchor = AnchorStyles.Left;
                settingsPage.Controls.Add(controls[i], i + 1, row);
            }
        }

        private void MemoDirectoryChanged(object sender, TextEventArgs e)
        {
            RefreshMemoList();
            RefreshSettings();
        }

        /// <summary>
        /// The memo files of the memo folder, newest first, with their thumbnails.
        /// </summary>
        private void RefreshMemoList()
        {
            // Items and images are cleared together so that each item's image index keeps pointing
            // at its own thumbnail.
            memoList.BeginUpdate();
            memoList.Items.Clear();
            thumbnails.Images.Clear();
            // Newest first by last write time, so a memo saved a moment ago heads the list.
            var files = new DirectoryInfo(CyrerioSettings.MemoDirectory).GetFiles("*" + CyrerioSettings.Extension).OrderByDescending(file => file.LastWriteTime);
            foreach (var file in files)
            {
                var memoViewModel = new MemoViewModel();
                try
                {
                    // The view models are throwaways, loaded only to read the thumbnail.
                    MemoManager.Load(file.FullName, memoViewModel, new LayerViewModel());
                }
                catch (Exception e)
                {
                    // Inside this class, App names the static memo-form field, so the application
                    // class has to be reached through its full global name.
                    global::Cyrerio.Application.App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to read " + file.FullName, e);
                    // An unreadable file is logged and skipped before any image is added, so image
                    // and item counts stay equal.
                    continue;
                }

                // A missing thumbnail gets a 1x1 blank, which keeps one image per item.
                thumbnails.Images.Add(ImageProcessor.ByteToImage(memoViewModel.Thumbnail) ?? new Bitmap(1, 1));
                // Count - 1 is the index of the image just added; for the third readable file it
                // is 2. Tag keeps the full path for OpenSelectedMemo.
                memoList.Items.Add(new ListViewItem(Path.GetFileNameWithoutExtension(file.Name), thumbnails.Images.Count - 1) { Tag = file.FullName });
            }
            memoList.EndUpdate();
        }

        private void OpenSelectedMemo()
        {
            // Activation with nothing selected does nothing.
            if (memoList.SelectedItems.Count == 0)
            {
                return;
            }
            global::Cyrerio.Application.App.ApplicationContext.OpenMemo((string)memoList.SelectedItems[0].Tag, App);
            // Hidden, not closed: the list is still handling the click that opened the memo.
            Hide();
        }

        private void RefreshSettings()
        {
            useDefaultFont.Checked = Settings.Default.EnableDefaultFont;
            fontLabel.Text = $"{Settings.Default.DefaultFontName}, {Settings.Default.DefaultFontSize}pt";
            memoDirectoryLabel.Text = CyrerioSettings.MemoDirectory;
            appVersionLabel.Text = CyrerioUpdater.AppVersion;
            // A null firmware version shows as a dash.
            firmwareVersionLabel.Text = global::Cyrerio.Application.App.PrinterManager.FirmwareVersion ?? "-";
            printerLabel.Text = PrinterManager.SelectedPrinterInfo.PrinterInfo;
            dropboxToken.Text = Settings.Default.DropboxAccessToken;
        }

        /// <summary>
        /// The default font of new text layers, kept in the settings and the config.
        /// </summary>
        private void SaveDefaultFont(bool enable, string name, int size)
        {
            // The values go both to the user settings, which Save writes out, and to the config
            // manager under matching string keys; bool.ToString stores "True" or "False".
            Settings.Default.EnableDefaultFont = enable;
            Settings.Default.DefaultFontName = name;
            Settings.Default.DefaultFontSize = size;
            Settings.Default.Save();
            var configManager = global::Cyrerio.Application.App.ConfigManager;
            configManager.SetValue("EnableDefaultFont", enable.ToString());
            configManager.SetValue("DefaultFontName", name);
            configManager.SetValue("DefaultFontSize", size.ToString());
            // The label is set here directly, without calling RefreshSettings.
            fontLabel.Text = $"{name}, {size}pt";
        }

        private void ChooseDefaultFont()
        {
            // The dialog opens on the current default font.
            using (var dialog = new FontDialog { Font = new Font(Settings.Default.DefaultFontName, Settings.Default.DefaultFontSize) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Math.Round rounds halves to even, so 10.5 pt is stored as 10 and 11.5 pt as
                    // 12.
                    SaveDefaultFont(useDefaultFont.Checked, dialog.Font.Name, (int)Math.Round(dialog.Font.SizeInPoints));
                }
            }
        }

        private void ChooseMemoDirectory()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = CyrerioSettings.MemoDirectory })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // If the setter throws for any reason, the user sees the permission
                        // message and the old folder stays.
                        CyrerioSettings.MemoDirectory = dialog.SelectedPath;
                    }
                    catch (Exception e)
                    {
                        global::Cyrerio.Application.App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to change the memo folder", e);
                        MessageBox.Show(Messages.Msg_PermissionDenided, "", MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the printer's firmware version and, when fwVersion.json offers a newer one,
        /// opens the firmware update.
        /// </summary>
        private void CheckFirmwareUpdate()
        {
            // The flag is set before any result is known, so it is true even when the printer does
            // not answer.
            UpdateChekced = true;
            string version = global::Cyrerio.Application.App.PrinterManager.FirmwareVersion;
            // An empty version is treated as an offline printer, and the method returns without
            // refreshing the settings page.
            if (string.IsNullOrEmpty(version))
            {
                MessageBox.Show(Messages.Msg_OfflineCyrerioPrinterError, "", MessageBoxButtons.OK);
                return;
            }

            var firmwareUpdateViewModel = new FirmwareUpdateViewModel { FirmwareVersion = version };
            // The version check runs only after a successful download, so a failed download also
            // ends in the no-update message.
            if (firmwareUpdateViewModel.DownloadFirmwareVersionFile() && firmwareUpdateViewModel.IsFirmwareUpdateExist(version))
            {
                using (var firmwareUpdateForm = new FirmwareUpdateForm(firmwareUpdateViewModel))
                {
                    // The dialog is modal and owned by this window.
                    firmwareUpdateForm.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(Messages.Update_Unnecessary, "", MessageBoxButtons.OK);
            }
            // Refreshes afterwards so the firmware label shows what the printer reports after any
            // update.
            RefreshSettings();
        }

        private void PrintShortcuts()
        {
            try
            {
                using (var document = new ShortcutDocument())
                {
                    document.Print();
                }
            }
            catch (Exception e)
            {
                // A failed print is only logged; no message is shown.
                global::Cyrerio.Application.App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to print the shortcut list", e);
            }
        }
    }
}
