/*
 * Drives a firmware update dialog for the connected printer through six pages, each built by
 * ShowNextPage from a stored status that Button_Click and FormClosing later read. A click on the
 * ready page either starts a download through the view model or starts flashing through
 * App.PrinterManager. The finish events from those two sources move the form to the next page, and
 * a finished download leads on to flashing. The handlers are attached in the constructor and
 * detached in FormClosing. The form has no border, so it is dragged by its title panel through
 * native window messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyrerio.Application.ViewModel;
using Cyrerio.Application.Properties;
using Cyrerio.Library;
using Cyrerio.Application.Event;

namespace Cyrerio.Application
{
    /// <summary>
    /// A borderless, draggable dialog that moves through the UpdateViewStatus pages: ready,
    /// downloading, download failed, updating, success and update failed. Every page change goes
    /// through ShowNextPage.
    /// </summary>
    public class FirmwareUpdateForm : Form
    {
        /// <summary>
        /// The current page, written only by ShowNextPage. It picks the branch in Button_Click and
        /// decides whether FormClosing returns to the settings menu.
        /// </summary>
        private FirmwareUpdateViewModel.UpdateViewStatus updateViewStatus;
        public bool IsLastDateSaved;

        /// <summary>
        /// Supplied by the caller. The form reads versions and flags from it, asks whether the
        /// firmware file exists, starts downloads through it and listens for its download finish
        /// event.
        /// </summary>
        private FirmwareUpdateViewModel firmwareUpdateViewModel;

        /// <summary>
        /// Target line heights in pixels for the labels and the button. ValidateFontHeight turns
        /// each one into a font size, so the rendered line height stays at this value whatever the
        /// font's metrics.
        /// </summary>
        private readonly int FixedTitleFontHeight = 28;
        private readonly int FixedUpdateStatusFontHeight = 23;
        private readonly int FixedWarningFontHeight = 22;
        private readonly int FixedFontHeight = 20;
        private readonly int FixedSmallFontHeight = 18;

        /// <summary>
        /// The action button gets this color on every page that shows it enabled.
        /// </summary>
        private readonly Color EnableBackColor = Color.FromArgb(72, 72, 72);
        private readonly Color DisableBackColor = Color.FromArgb(235, 235, 235);

        /// <summary>
        /// The optional status picks the first page, so a caller can open the dialog straight on a
        /// result or progress page. ReadyToUpdate is used when it is left out.
        /// </summary>
        public FirmwareUpdateForm(FirmwareUpdateViewModel firmwareUpdateViewModel, FirmwareUpdateViewModel.UpdateViewStatus updateViewStatus = FirmwareUpdateViewModel.UpdateViewStatus.ReadyToUpdate)
        {
            // Must run first, because it creates every label and button whose font is read and
            // replaced below.
            InitializeComponent();

            this.firmwareUpdateViewModel = firmwareUpdateViewModel;
            // Both handlers are detached only in FirmwareUpdateForm_FormClosing.
            App.PrinterManager.FirmwareUpdateFinish += PrinterManager_FirmwareUpdateFinish;
            firmwareUpdateViewModel.FirmwareFileDownloadFinish += FirmwareUpdateViewModel_FirmwareFileDownloadFinish;

            // 폰트의 Height를 고정시키기 위한 코드.
            Font font = new Font(this.LabelTitle.Font.FontFamily, this.LabelTitle.Font.Size, this.LabelTitle.Font.Style, GraphicsUnit.Pixel);
            // Each control gets a pixel-unit copy of its designer font, and ValidateFontHeight
            // then resizes that copy to the fixed line height, for example 28 px for LabelTitle.
            LabelTitle.Font = ValidateFontHeight(font, FixedTitleFontHeight);

            font = new Font(LabelSubTitle.Font.FontFamily, LabelSubTitle.Font.Size, LabelSubTitle.Font.Style, GraphicsUnit.Pixel);
            LabelSubTitle.Font = ValidateFontHeight(font, FixedFontHeight);

            font = new Font(LabelWarning.Font.FontFamily, LabelWarning.Font.Size, LabelWarning.Font.Style, GraphicsUnit.Pixel);
            LabelWarning.Font = ValidateFontHeight(font, FixedWarningFontHeight);

            font = new Font(LabelConnectedPrinter.Font.FontFamily, LabelConnectedPrinter.Font.Size, LabelConnectedPrinter.Font.Style, GraphicsUnit.Pixel);
            LabelConnectedPrinter.Font = ValidateFontHeight(font, FixedSmallFontHeight);

            font = new Font(LabelConnectedFirmware.Font.FontFamily, LabelConnectedFirmware.Font.Size, LabelConnectedFirmware.Font.Style, GraphicsUnit.Pixel);
            LabelConnectedFirmware.Font = ValidateFontHeight(font, FixedSmallFontHeight);

            font = new Font(LabelNewVersion.Font.FontFamily, LabelNewVersion.Font.Size, LabelNewVersion.Font.Style, GraphicsUnit.Pixel);
            LabelNewVersion.Font = ValidateFontHeight(font, FixedSmallFontHeight);

            font = new Font(LabelConnectedPrinterName.Font.FontFamily, LabelConnectedPrinterName.Font.Size, LabelConnectedPrinterName.Font.Style, GraphicsUnit.Pixel);
            LabelConnectedPrinterName.Font = ValidateFontHeight(font, FixedFontHeight);

            font = new Font(LabelFirmwareVersion.Font.FontFamily, LabelFirmwareVersion.Font.Size, LabelFirmwareVersion.Font.Style, GraphicsUnit.Pixel);
            LabelFirmwareVersion.Font = ValidateFontHeight(font, FixedFontHeight);

            font = new Font(LabelNewFirmwareVersion.Font.FontFamily, LabelNewFirmwareVersion.Font.Size, LabelNewFirmwareVersion.Font.Style, GraphicsUnit.Pixel);
            LabelNewFirmwareVersion.Font = ValidateFontHeight(font, FixedFontHeight);

            font = new Font(LabelUpdateStatus.Font.FontFamily, LabelUpdateStatus.Font.Size, LabelUpdateStatus.Font.Style, GraphicsUnit.Pixel);
            LabelUpdateStatus.Font = ValidateFontHeight(font, FixedUpdateStatusFontHeight);

            // The action button uses the same smallest fixed height as the three caption labels.
            font = new Font(Button.Font.FontFamily, Button.Font.Size, Button.Font.Style, GraphicsUnit.Pixel);
            this.Button.Font = ValidateFontHeight(font, FixedSmallFontHeight);

            // This must come after the fonts are set, because the ready page positions labels from
            // the Right edges of auto-sized labels, and those widths depend on the new fonts.
            ShowNextPage(updateViewStatus);
        }

        /// <summary>
        /// Runs for every close that goes through Close, including ButtonClose and the action
        /// button on the success and progress pages.
        /// </summary>
        private void FirmwareUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Control returns to the settings menu only after a successful update, and only when
            // MenuView.App is set.
            if (updateViewStatus == FirmwareUpdateViewModel.UpdateViewStatus.SuccessUpdate && MenuView.App != null)
            {
                MenuView.App.OpenMenuView();
                MenuView.UpdateChekced = false;
                MenuView.Instance.CurrentMenu = MenuView.MenuType.AppSettings;
            }

            // On success, PrinterManager_FirmwareUpdateFinish sets IsEnforce to false and saves
            // the date itself. This branch therefore serves closes while the view model still
            // reports IsEnforce together with IsLastDateSaved.
            if (firmwareUpdateViewModel.IsEnforce && firmwareUpdateViewModel.IsLastDateSaved)
            {
                // DateTime.Now is local time, and Save writes it to the user settings store so it
                // is still there after a restart.
                Settings.Default.LastFirmwareUpdate = DateTime.Now;
                Settings.Default.Save();
            }

            // App.PrinterManager is shared and outlives this form. Detaching here keeps a later
            // finish event from updating a closed form, so the form must be closed through Close
            // for this to run.
            App.PrinterManager.FirmwareUpdateFinish -= PrinterManager_FirmwareUpdateFinish;
            firmwareUpdateViewModel.FirmwareFileDownloadFinish -= FirmwareUpdateViewModel_FirmwareFileDownloadFinish;
        }

        // 고정시킬 Height를 감안한 새로운 Font의 크기를 계산.
        private Font ValidateFontHeight(Font fnt, float FixedHeight)
        {
            // 1) Retrieve the line spacing from the font. 
            //    It is the line spacing in FUnits (that is, no pixel values).
            float FUnitToPixel = fnt.FontFamily.GetEmHeight(fnt.Style);
            float lineSpace = fnt.FontFamily.GetLineSpacing(fnt.Style);

            // 2) Font.Size = IntendedHeight * lineSpace / FUnitToPixel
            float size = FixedHeight * FUnitToPixel / lineSpace;

            // 3) Return to font with the correct size.
            return new Font(fnt.FontFamily, size, fnt.Style, GraphicsUnit.Pixel);
        }

        // 닫기 버튼 클릭시, 폼을 닫음.
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which detaches the finish handlers and may reopen the
            // settings menu.
            this.Close();
        }

        // Button 클릭시 업데이트 상태에 따라 다른 이벤트 발생
        private void Button_Click(object sender, EventArgs e)
        {
            // Each branch switches the page before starting long work, and ShowNextPage refreshes
            // the form, so the progress page is painted first.
            switch (updateViewStatus)
            {
                // (1) 펌웨어 업데이트 대기 상태로, 로컬에 펌웨어 파일이 없다면 다운로드를 진행. 있다면 펌웨어 업데이트를 수행.
                case FirmwareUpdateViewModel.UpdateViewStatus.ReadyToUpdate:
                    // A local firmware file skips the download page and goes straight to flashing.
                    if (firmwareUpdateViewModel.IsFirmwareFileExist() == false)
                    {
                        // The page is switched before the download or update starts. If the finish
                        // event fired during the call, a page switch placed after it would
                        // overwrite the result page with the progress page.
                        ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.DownloadFirmwareFile);
                        // Completion comes back through FirmwareFileDownloadFinish, whose handler
                        // moves on to the updating page or the download-failed page.
                        firmwareUpdateViewModel.DownloadFirmwareFile();
                    }
                    else
                    {
                        ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.UpdatingFirmware);
                        // The result comes back through FirmwareUpdateFinish, whose handler moves
                        // on to the success page or the failed-update page.
                        App.PrinterManager.UpdateFirmware();
                    }
                    break;


                // (2) 펌웨어 파일 다운로드/업데이트 실패 상태로, 펌웨어 정보를 읽은 뒤 다시 진행.
                case FirmwareUpdateViewModel.UpdateViewStatus.FailedDownloadFirmwareFile:
                // Both failure pages share one retry path, which checks the printer again instead
                // of repeating the failed step directly.
                case FirmwareUpdateViewModel.UpdateViewStatus.FailedUpdate:
                    // On a retry the printer is queried again. An empty or null version means it
                    // can't be read, so the failed-update page is shown even after a failed
                    // download. A version equal to InstallerVersion means the printer already has
                    // the new firmware.
                    string version = App.PrinterManager.FirmwareVersion;
                    // For example, a reported "1.10" against an InstallerVersion of "1.10" opens
                    // the success page, and "1.06" returns to the ready page. string.Equals is
                    // ordinal and case-sensitive. The ready page then shows the view model's
                    // FirmwareVersion, not the value read here.
                    if (string.IsNullOrEmpty(version))
                        ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.FailedUpdate);

                    else if (string.Equals(version, firmwareUpdateViewModel.InstallerVersion))
                        ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.SuccessUpdate);

                    else
                        ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.ReadyToUpdate);

                    break;


                // (3) 성공/진행중 상태일 경우에는 폼을 닫음.
                case FirmwareUpdateViewModel.UpdateViewStatus.SuccessUpdate:
                    // On the success page, closing returns to the settings menu through
                    // FormClosing when MenuView.App is set.
                    this.Close();
                    break;
                // Closing from a progress page detaches the finish handlers, so a later result no
                // longer changes any page of this form.
                case FirmwareUpdateViewModel.UpdateViewStatus.DownloadFirmwareFile:
                    this.Close();
                    break;
                case FirmwareUpdateViewModel.UpdateViewStatus.UpdatingFirmware:
                    this.Close();
                    break;

                // Any status not listed leaves the form unchanged.
                default:
                    return;
            }
        }

        #region Event Handler

        // 프린터매니저에서 펌웨어 업데이트가 끝날 때 마다 발생하는 이벤트.
        private void PrinterManager_FirmwareUpdateFinish(object sender, FirmwareUpdateFinish e)
        {
            // The success page is shown first, so it is painted before the settings are written.
            if (e.Success)
            {
                ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.SuccessUpdate);

                // 수동 업데이트 실행시 Enforce를 false로 잓아줌.
                firmwareUpdateViewModel.IsEnforce = false;

                // 업데이트 성공하면 마지막 업데이트 일자 저장.
                Settings.Default.LastFirmwareUpdate = DateTime.Now;
                // The date is saved as soon as the update succeeds, so it does not depend on how
                // the form is later closed.
                Settings.Default.Save();
            }
            else
                ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.FailedUpdate);
        }

        // 펌웨어 다운로드가 끝날 때 마다 발생하는 이벤트.
        private void FirmwareUpdateViewModel_FirmwareFileDownloadFinish(object sender, FirmwareFileDownloadFinish e)
        {
            // On failure, the download-failed page offers a retry, and that click goes through the
            // version check in Button_Click.
            if (e.Success)
            {
                // A finished download leads straight into flashing without another click.
                ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.UpdatingFirmware);
                // The result of flashing arrives later through
                // PrinterManager_FirmwareUpdateFinish.
                App.PrinterManager.UpdateFirmware();
            }
            else
            {
                ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus.FailedDownloadFirmwareFile);
            }
        }

        #endregion

        #region Setting View

        // 주어진 status 값에 따라서 폼의 뷰를 셋팅해줌.
        private void ShowNextPage(FirmwareUpdateViewModel.UpdateViewStatus updateViewStatus)
        {
            // Button_Click and FormClosing both act on this value, so it is stored before the view
            // is built.
            this.updateViewStatus = updateViewStatus;

            // There is no default case. An unlisted status is still stored, but only Refresh runs,
            // so the previous page stays on screen.
            switch (updateViewStatus)
            {
                case FirmwareUpdateViewModel.UpdateViewStatus.ReadyToUpdate:
                    ShowReadyToUpdateView();
                    break;

                case FirmwareUpdateViewModel.UpdateViewStatus.DownloadFirmwareFile:
                    ShowDownloadFirmwareFileView();
                    break;

                // 펌웨어 파일 다운로드에 실패한 이후.
                case FirmwareUpdateViewModel.UpdateViewStatus.FailedDownloadFirmwareFile:
                    ShowFailedDownloadFirmwareFileView();
                    break;

                case FirmwareUpdateViewModel.UpdateViewStatus.UpdatingFirmware:
                    ShowUpdatingFirmwareView();
                    break;

                // 펌웨어 업데이트에 성공한 이후.
                case FirmwareUpdateViewModel.UpdateViewStatus.SuccessUpdate:
                    ShowSuccessUpdateView();
                    break;

                // 펌웨어 업데이트에 실패한 이후.
                case FirmwareUpdateViewModel.UpdateViewStatus.FailedUpdate:
                    ShowFailedUpdateView();
                    break;
            }

            // This paints the new page at once, before the caller goes on to start a download or
            // an update.
            this.Refresh();
        }

        // 펌웨어 업데이트 대기상태의 뷰
        private void ShowReadyToUpdateView()
        {
            // All pages reuse the same controls and nothing resets them between pages, so each
            // page view sets the visibility of every shared control itself.
            this.ButtonClose.Visible = true;
            this.LabelTitle.Visible = true;
            this.LabelSubTitle.Visible = true;
            this.LabelWarning.Visible = true;
            // The size is reset here because the updating page changes the height to 140.
            this.LabelWarning.Size = new Size(530, 66);
            this.PanelPrinterInfomation.Visible = true;
            this.LabelUpdateStatus.Visible = false;
            this.Button.Visible = true;
            // The enabled state and the back color are set again on each page that shows the
            // button.
            this.Button.Enabled = true;

            this.Button.BackColor = EnableBackColor;

            // 텍스트
            LabelTitle.Text = Messages.Option_FirmwareUpdate;
            LabelSubTitle.Text = Messages.Option_FirmwareUpdateExplanation;
            LabelWarning.Text = Messages.Msg_WarningReadyToUpdate;
            Button.Text = Messages.Option_StartFirmwareUpdate;

            LabelConnectedPrinter.Text = Messages.Option_ConnectedPrinter;
            // The printer name comes from PrinterManager's static SelectedPrinterInfo, while both
            // versions come from the view model.
            LabelConnectedPrinterName.Text = PrinterManager.SelectedPrinterInfo.PrinterName;
            LabelConnectedFirmware.Text = Messages.Option_ConnectedPrinterVersion;
            LabelFirmwareVersion.Text = string.Format("v {0}", firmwareUpdateViewModel.FirmwareVersion);
            LabelNewVersion.Text = Messages.Option_InstallableFirmwareVersion;
            LabelNewFirmwareVersion.Text = string.Format("v {0}", firmwareUpdateViewModel.InstallerVersion);
            // The name sits 14 px to the right of its auto-sized caption. Below, the installed
            // version sits 70 px to the right of its caption, and the new version is left-aligned
            // with the installed version.
            LabelConnectedPrinterName.Location = new Point(LabelConnectedPrinter.Right + 14, LabelConnectedPrinterName.Location.Y);
            // For example, a 179 px wide caption at x 0 has a Right of 179, so the installed
            // version goes to x 249, the same as its designer position.
            LabelFirmwareVersion.Location = new Point(LabelConnectedFirmware.Right + 70, LabelFirmwareVersion.Location.Y);
            LabelNewFirmwareVersion.Location = new Point(LabelFirmwareVersion.Left, LabelNewFirmwareVersion.Location.Y);
            // The info panel is placed 6 px below the warning so it follows the warning's reset
            // height.
            this.PanelPrinterInfomation.Location = new Point(this.PanelPrinterInfomation.Left, this.LabelWarning.Bottom + 6);
        }

        // 펌웨어 파일 다운로드 상태의 뷰
        private void ShowDownloadFirmwareFileView()
        {
            // With ButtonClose and the action button both hidden, the dialog has no close control
            // until the download finish event changes the page.
            this.ButtonClose.Visible = false;
            this.LabelTitle.Visible = true;
            this.LabelSubTitle.Visible = true;
            this.LabelWarning.Visible = false;
            this.PanelPrinterInfomation.Visible = false;
            this.LabelUpdateStatus.Text = Messages.Msg_DownloadingFirmware;
            // Location is computed after Text is set because the auto-sized width changes with the
            // text. For example, a panel width of 706 and a label width of 186 give x = 260.
            this.LabelUpdateStatus.Location = new Point((this.PanelContents.Width - this.LabelUpdateStatus.Width) / 2, 100);
            this.LabelUpdateStatus.Visible = true;
            this.Button.Text = Messages.Option_OK;
            this.Button.Visible = false;
        }

        // 펌웨어 파일 다운로드 실패 후의 뷰
        private void ShowFailedDownloadFirmwareFileView()
        {
            this.ButtonClose.Visible = true;
            this.LabelTitle.Visible = true;
            this.LabelSubTitle.Visible = true;
            this.LabelWarning.Visible = false;
            this.PanelPrinterInfomation.Visible = false;
            // The message resource takes {0} as the line break.
            this.LabelUpdateStatus.Text = string.Format(Messages.Msg_FaliedDownloadFirmwareFile, Environment.NewLine);
            // Centering uses the auto-sized width after the multi-line text is set, which is the
            // width of its longest line.
            this.LabelUpdateStatus.Location = new Point((this.PanelContents.Width - this.LabelUpdateStatus.Width) / 2, 100);
            this.LabelUpdateStatus.Visible = true;
            this.Button.Text = Messages.Option_TryAgain;
            // The enabled state and the back color are restored here in the same way as on the
            // ready page.
            this.Button.Enabled = true;
            this.Button.Visible = true;

            this.Button.BackColor = EnableBackColor;
        }

        // 펌웨어 업데이트가 진행중일 때의 뷰
        private void ShowUpdatingFirmwareView()
        {
            // The close button is hidden while flashing so the dialog can't be dismissed from the
            // title bar mid-update.
            this.ButtonClose.Visible = false;
            this.LabelTitle.Visible = true;
            this.LabelSubTitle.Visible = true;
            // The warning text gets its line break through {0}, and the label grows to fit the
            // longer text.
            this.LabelWarning.Text = string.Format(Messages.Msg_WarningFirmwareUpdating, Environment.NewLine);
            this.LabelWarning.Height = 140;
            this.LabelWarning.Visible = true;
            this.PanelPrinterInfomation.Visible = false;
            this.LabelUpdateStatus.Text = Messages.Msg_FirmwareUpdating;
            this.LabelUpdateStatus.Location = new Point((this.PanelContents.Width - this.LabelUpdateStatus.Width) / 2, 100);
            this.LabelUpdateStatus.Visible = true;
            this.Button.Text = Messages.Option_OK;
            this.Button.Visible = false;
        }

        // 펌웨어 업데이트에 성공한 이후의 뷰
        private void ShowSuccessUpdateView()
        {
            this.ButtonClose.Visible = true;
            this.LabelTitle.Visible = true;
            // The success and failure pages hide the subtitle and leave only the title in the
            // header.
            this.LabelSubTitle.Visible = false;
            this.LabelWarning.Visible = false;
            this.PanelPrinterInfomation.Visible = false;
            this.LabelUpdateStatus.Text = string.Format(Messages.Msg_SuccessFirmwareUpdate, Environment.NewLine);
            this.LabelUpdateStatus.Location = new Point((this.PanelContents.Width - this.LabelUpdateStatus.Width) / 2, 100);
            this.LabelUpdateStatus.Visible = true;
            this.Button.Text = Messages.Option_OK;
            this.Button.Enabled = true;
            this.Button.Visible = true;

            this.Button.BackColor = EnableBackColor;
        }

        // 펌웨어 업데이트에 실패한 이후의 뷰
        private void ShowFailedUpdateView()
        {
            this.ButtonClose.Visible = true;
            this.LabelTitle.Visible = true;
            this.LabelSubTitle.Visible = false;
            this.LabelWarning.Visible = false;
            this.PanelPrinterInfomation.Visible = false;
            // The failure text is two resources joined by a line break: the update failure and the
            // offline printer message.
            this.LabelUpdateStatus.Text = string.Format("{0}{1}{2}", Messages.Msg_FaliedFirmwareUpdate, Environment.NewLine, Messages.Msg_OfflineCyrerioPrinterError);
            // With two lines of text, the centering uses the wider of the two lines.
            this.LabelUpdateStatus.Location = new Point((this.PanelContents.Width - this.LabelUpdateStatus.Width) / 2, 100);
            this.LabelUpdateStatus.Visible = true;
            this.Button.Text = Messages.Option_TryAgain;
            this.Button.Enabled = true;
            this.Button.Visible = true;

            this.Button.BackColor = EnableBackColor;
        }
        #endregion

        #region Drag and move form
        /// <summary>
        /// Windows Forms reads CreateParams when the window handle is created, so a change here
        /// only takes effect for a new handle.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The flags are OR'ed onto the base values so the styles Windows Forms already
                // sets for a borderless form are kept, not replaced.
                cp.ExStyle = cp.ExStyle | 0x02000000 | 0x00080000;
                cp.ClassStyle = cp.ClassStyle | 0x00020000;
                return cp;
            }
        }

        /// <summary>
        /// Only WM_NCHITTEST is changed after default processing. Every other message gets the
        /// default handling alone.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Default processing must run first so that m.Result holds the normal hit-test result;
            // only a result of 0x01 is rewritten to HT_CAPTION, and every other result passes
            // through unchanged.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                // Returning here keeps whatever m.Result holds after the check, so the window sees
                // the rewritten hit-test value.
                case (int)WinMsg.WM_NCHITTEST:
                    if ((int)m.Result == 0x01)
                    {
                        m.Result = (IntPtr)WinMsg.HT_CAPTION;
                    }
                    return;
            }
        }

        /// <summary>
        /// This handler is wired to PanelTitle.MouseMove and acts only while the left button is
        /// held.
        /// </summary>
        public void MoveForm(object sender, MouseEventArgs e)
        {
            // Other mouse buttons and plain mouse moves do nothing.
            if (e.Button == MouseButtons.Left)
            {
                // Mouse capture is released before sending WM_NCLBUTTONDOWN with HT_CAPTION so the
                // window treats the press as a drag of its caption, which lets the borderless form
                // be moved by its title panel.
                USER32.ReleaseCapture();
                // The message targets the form's own Handle, so the whole form moves even though
                // the mouse event comes from PanelTitle.
                USER32.SendMessage(this.Handle, (int)WinMsg.WM_NCLBUTTONDOWN, (int)WinMsg.HT_CAPTION, 0);
            }
        }
        #endregion

        #region Window designer code

        /// <summary>
        /// Designer container. InitializeComponent never assigns it, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// base.Dispose also disposes the child controls in the Controls collections.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the drag handle for the borderless form, because its MouseMove is wired to
        /// MoveForm.
        /// </summary>
        private System.Windows.Forms.Panel PanelTitle;

        /// <summary>
        /// Sets the fonts in points, and the constructor then replaces them with fixed-height pixel
        /// fonts. AutoScaleMode None keeps the pixel positions that the page views compute from
        /// being scaled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdateForm));
            this.PanelTitle = new System.Windows.Forms.Panel();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.LabelSubTitle = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.LabelWarning = new System.Windows.Forms.Label();
            this.PanelPrinterInfomation = new System.Windows.Forms.Panel();
            this.LabelConnectedPrinter = new System.Windows.Forms.Label();
            this.LabelConnectedPrinterName = new System.Windows.Forms.Label();
            this.LabelConnectedFirmware = new System.Windows.Forms.Label();
            this.LabelFirmwareVersion = new System.Windows.Forms.Label();
            this.LabelNewVersion = new System.Windows.Forms.Label();
            this.LabelNewFirmwareVersion = new System.Windows.Forms.Label();
            this.Button = new System.Windows.Forms.Button();
            this.PanelContents = new System.Windows.Forms.Panel();
            this.LabelUpdateStatus = new System.Windows.Forms.Label();
            this.PanelTitle.SuspendLayout();
            this.PanelPrinterInfomation.SuspendLayout();
            this.PanelContents.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTitle
            // 
            this.PanelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.PanelTitle.Controls.Add(this.ButtonClose);
            this.PanelTitle.Controls.Add(this.LabelSubTitle);
            this.PanelTitle.Controls.Add(this.LabelTitle);
            this.PanelTitle.Location = new System.Drawing.Point(1, 1);
            this.PanelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.PanelTitle.Name = "PanelTitle";
            this.PanelTitle.Size = new System.Drawing.Size(706, 165);
            this.PanelTitle.TabIndex = 0;
            this.PanelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MoveForm);
            // 
            // ButtonClose
            // 
            this.ButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.ButtonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ButtonClose.FlatAppearance.BorderSize = 0;
            this.ButtonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ButtonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonClose.Image = global::Cyrerio.Application.Properties.Resources.icon_close;
            this.ButtonClose.Location = new System.Drawing.Point(676, 14);
            this.ButtonClose.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(19, 19);
            this.ButtonClose.TabIndex = 7;
            this.ButtonClose.UseVisualStyleBackColor = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // LabelSubTitle
            // 
            this.LabelSubTitle.AutoSize = true;
            this.LabelSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelSubTitle.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelSubTitle.ForeColor = System.Drawing.Color.White;
            this.LabelSubTitle.Location = new System.Drawing.Point(116, 85);
            this.LabelSubTitle.Margin = new System.Windows.Forms.Padding(0);
            this.LabelSubTitle.Name = "LabelSubTitle";
            this.LabelSubTitle.Size = new System.Drawing.Size(332, 20);
            this.LabelSubTitle.TabIndex = 1;
            this.LabelSubTitle.Text = "최신 펌웨어로 네모닉 프린터를 업데이트합니다.";
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelTitle.Font = new System.Drawing.Font("맑은 고딕", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelTitle.ForeColor = System.Drawing.Color.White;
            this.LabelTitle.Location = new System.Drawing.Point(116, 33);
            this.LabelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(182, 30);
            this.LabelTitle.TabIndex = 0;
            this.LabelTitle.Text = "Firmware update";
            // 
            // LabelWarning
            // 
            this.LabelWarning.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LabelWarning.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelWarning.ForeColor = System.Drawing.Color.Red;
            this.LabelWarning.Location = new System.Drawing.Point(117, 29);
            this.LabelWarning.Margin = new System.Windows.Forms.Padding(0);
            this.LabelWarning.Name = "LabelWarning";
            this.LabelWarning.Size = new System.Drawing.Size(530, 66);
            this.LabelWarning.TabIndex = 1;
            this.LabelWarning.Text = "펌웨어 업데이트가 진행되는 동안 프린터 전원을 끄거나 USB연결을 끊지 마세요. 기기가 손상될 수 있습니다.";
            // 
            // PanelPrinterInfomation
            // 
            this.PanelPrinterInfomation.BackColor = System.Drawing.Color.Transparent;
            this.PanelPrinterInfomation.Controls.Add(this.LabelConnectedPrinter);
            this.PanelPrinterInfomation.Controls.Add(this.LabelConnectedPrinterName);
            this.PanelPrinterInfomation.Controls.Add(this.LabelConnectedFirmware);
            this.PanelPrinterInfomation.Controls.Add(this.LabelFirmwareVersion);
            this.PanelPrinterInfomation.Controls.Add(this.LabelNewVersion);
            this.PanelPrinterInfomation.Controls.Add(this.LabelNewFirmwareVersion);
            this.PanelPrinterInfomation.Location = new System.Drawing.Point(117, 100);
            this.PanelPrinterInfomation.Margin = new System.Windows.Forms.Padding(0);
            this.PanelPrinterInfomation.Name = "PanelPrinterInfomation";
            this.PanelPrinterInfomation.Size = new System.Drawing.Size(526, 96);
            this.PanelPrinterInfomation.TabIndex = 2;
            // 
            // LabelConnectedPrinter
            // 
            this.LabelConnectedPrinter.AutoSize = true;
            this.LabelConnectedPrinter.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelConnectedPrinter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.LabelConnectedPrinter.Location = new System.Drawing.Point(0, 3);
            this.LabelConnectedPrinter.Margin = new System.Windows.Forms.Padding(0);
            this.LabelConnectedPrinter.Name = "LabelConnectedPrinter";
            this.LabelConnectedPrinter.Size = new System.Drawing.Size(99, 17);
            this.LabelConnectedPrinter.TabIndex = 0;
            this.LabelConnectedPrinter.Text = "연결된 프린터 :";
            // 
            // LabelConnectedPrinterName
            // 
            this.LabelConnectedPrinterName.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelConnectedPrinterName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.LabelConnectedPrinterName.Location = new System.Drawing.Point(130, 1);
            this.LabelConnectedPrinterName.Margin = new System.Windows.Forms.Padding(0);
            this.LabelConnectedPrinterName.Name = "LabelConnectedPrinterName";
            this.LabelConnectedPrinterName.Size = new System.Drawing.Size(240, 20);
            this.LabelConnectedPrinterName.TabIndex = 1;
            this.LabelConnectedPrinterName.Text = "cyrerio MIP-001";
            // 
            // LabelConnectedFirmware
            // 
            this.LabelConnectedFirmware.AutoSize = true;
            this.LabelConnectedFirmware.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelConnectedFirmware.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.LabelConnectedFirmware.Location = new System.Drawing.Point(0, 39);
            this.LabelConnectedFirmware.Margin = new System.Windows.Forms.Padding(0);
            this.LabelConnectedFirmware.Name = "LabelConnectedFirmware";
            this.LabelConnectedFirmware.Size = new System.Drawing.Size(179, 17);
            this.LabelConnectedFirmware.TabIndex = 2;
            this.LabelConnectedFirmware.Text = "연결된 프린터의 펌웨어 버전";
            // 
            // LabelFirmwareVersion
            // 
            this.LabelFirmwareVersion.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelFirmwareVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.LabelFirmwareVersion.Location = new System.Drawing.Point(249, 36);
            this.LabelFirmwareVersion.Margin = new System.Windows.Forms.Padding(0);
            this.LabelFirmwareVersion.Name = "LabelFirmwareVersion";
            this.LabelFirmwareVersion.Size = new System.Drawing.Size(111, 20);
            this.LabelFirmwareVersion.TabIndex = 3;
            this.LabelFirmwareVersion.Text = "v 1.06";
            // 
            // LabelNewVersion
            // 
            this.LabelNewVersion.AutoSize = true;
            this.LabelNewVersion.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelNewVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.LabelNewVersion.Location = new System.Drawing.Point(0, 73);
            this.LabelNewVersion.Margin = new System.Windows.Forms.Padding(0);
            this.LabelNewVersion.Name = "LabelNewVersion";
            this.LabelNewVersion.Size = new System.Drawing.Size(210, 17);
            this.LabelNewVersion.TabIndex = 4;
            this.LabelNewVersion.Text = "설치 가능한 프린터의 펌웨어 버전";
            // 
            // LabelNewFirmwareVersion
            // 
            this.LabelNewFirmwareVersion.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelNewFirmwareVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.LabelNewFirmwareVersion.Location = new System.Drawing.Point(249, 70);
            this.LabelNewFirmwareVersion.Margin = new System.Windows.Forms.Padding(0);
            this.LabelNewFirmwareVersion.Name = "LabelNewFirmwareVersion";
            this.LabelNewFirmwareVersion.Size = new System.Drawing.Size(111, 20);
            this.LabelNewFirmwareVersion.TabIndex = 5;
            this.LabelNewFirmwareVersion.Text = "v 1.10";
            // 
            // Button
            // 
            this.Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.Button.FlatAppearance.BorderSize = 0;
            this.Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Button.ForeColor = System.Drawing.Color.White;
            this.Button.Location = new System.Drawing.Point(443, 206);
            this.Button.Margin = new System.Windows.Forms.Padding(0);
            this.Button.Name = "Button";
            this.Button.Size = new System.Drawing.Size(180, 35);
            this.Button.TabIndex = 3;
            this.Button.Text = "Download & Update";
            this.Button.UseMnemonic = false;
            this.Button.UseVisualStyleBackColor = false;
            this.Button.Click += new System.EventHandler(this.Button_Click);
            // 
            // PanelContents
            // 
            this.PanelContents.BackColor = System.Drawing.Color.White;
            this.PanelContents.Controls.Add(this.LabelWarning);
            this.PanelContents.Controls.Add(this.PanelPrinterInfomation);
            this.PanelContents.Controls.Add(this.Button);
            this.PanelContents.Controls.Add(this.LabelUpdateStatus);
            this.PanelContents.Location = new System.Drawing.Point(1, 166);
            this.PanelContents.Margin = new System.Windows.Forms.Padding(0);
            this.PanelContents.Name = "PanelContents";
            this.PanelContents.Size = new System.Drawing.Size(706, 275);
            this.PanelContents.TabIndex = 4;
            // 
            // LabelUpdateStatus
            // 
            this.LabelUpdateStatus.AutoSize = true;
            this.LabelUpdateStatus.Font = new System.Drawing.Font("맑은 고딕", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LabelUpdateStatus.Location = new System.Drawing.Point(117, 209);
            this.LabelUpdateStatus.Name = "LabelUpdateStatus";
            this.LabelUpdateStatus.Size = new System.Drawing.Size(186, 23);
            this.LabelUpdateStatus.TabIndex = 4;
            this.LabelUpdateStatus.Text = "Firmware updating.....";
            this.LabelUpdateStatus.Visible = false;
            // 
            // FirmwareUpdateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(708, 442);
            this.Controls.Add(this.PanelTitle);
            this.Controls.Add(this.PanelContents);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FirmwareUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpdateForm_FormClosing);
            this.PanelTitle.ResumeLayout(false);
            this.PanelTitle.PerformLayout();
            this.PanelPrinterInfomation.ResumeLayout(false);
            this.PanelPrinterInfomation.PerformLayout();
            this.PanelContents.ResumeLayout(false);
            this.PanelContents.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// These controls are created in InitializeComponent and shared by every page. The page
        /// views change only their text, visibility, position, size and color.
        /// </summary>
        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.Label LabelSubTitle;
        private System.Windows.Forms.Label LabelWarning;
        private System.Windows.Forms.Panel PanelPrinterInfomation;
        private System.Windows.Forms.Label LabelConnectedPrinter;
        private System.Windows.Forms.Label LabelConnectedPrinterName;
        private System.Windows.Forms.Label LabelConnectedFirmware;
        private System.Windows.Forms.Label LabelFirmwareVersion;
        private System.Windows.Forms.Label LabelNewVersion;
        private System.Windows.Forms.Label LabelNewFirmwareVersion;
        private System.Windows.Forms.Button Button;
        private System.Windows.Forms.Panel PanelContents;
        private System.Windows.Forms.Button ButtonClose;
        private System.Windows.Forms.Label LabelUpdateStatus;

        #endregion
    }
}
