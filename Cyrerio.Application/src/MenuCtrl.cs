using Cyrerio.Application.Model;
using Cyrerio.Application.Module;
using Cyrerio.Application.Properties;
using Cyrerio.Application.View;
using Cyrerio.Application.ViewModel;
using Cyrerio.Library;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// The menu bar above the paper. It shows one of its panels at a time and carries out their
    /// buttons on its memo window.
    /// </summary>
    public class MenuCtrl : UserControl
    {
        public enum MenuList
        {
            Title,
            Utility,
            ScreenShot,
            PaperSize,
            Spacing
        }

        public enum EditMode
        {
            Text,
            Image,
            Toggle
        }

        /// <summary>
        /// Narrower than this, the title bar shows print and copies only behind "More".
        /// </summary>
        private const int FullMenuWidth = 260;
        /// <summary>
        /// Narrower than this, the title bar keeps only New, the menu button and Close.
        /// </summary>
        private const int ShortMenuWidth = 180;
        /// <summary>
        /// Narrower than this, the spacing panel hides its slider.
        /// </summary>
        private const int SpacingSliderWidth = 200;

        public const int MenuHeight = 31;

        private readonly CommonCtrl[] panels;
        private Point dragStart;
        private bool isDragging;

        public TitleCtrl TitleCtrl { get; }
        public SpacingCtrl SpacingCtrl { get; }

        public MenuList CurrentMenu { get; private set; }

        /// <summary>
        /// True while a panel other than the title bar is shown.
        /// </summary>
        public bool IsSubEnabled => CurrentMenu != MenuList.Title;

        /// <summary>
        /// True while the pointer rests on the title bar's utility button: panels then stay open
        /// when the pointer leaves them.
        /// </summary>
        public bool LeaveCondition { get; private set; }

        public MenuCtrl(MemoViewModel memoViewModel)
        {
            TitleCtrl = new TitleCtrl();
            SpacingCtrl = new SpacingCtrl();
            panels = new CommonCtrl[] { TitleCtrl, new UtilityCtrl(), new ScreenShotCtrl(), new PaperSizeCtrl(), SpacingCtrl };

            foreach (var panel in panels)
            {
                panel.memoViewModel = memoViewModel;
                panel.Visible = panel == TitleCtrl;
                panel.Dock = DockStyle.Fill;
                Controls.Add(panel);
            }

            Margin = new Padding(0);
            Height = MenuHeight;
            TitleCtrl.MaxCopies = PrinterManager.SelectedPrinterInfo.PrinterKind == PrinterInformation.PrinterKinds.CyrerioMini ? 5 : 99;
        }

        private CyrerioForm Form => (CyrerioForm)Parent;

        public void ChangeSubCtrl(MenuList menu)
        {
            CurrentMenu = menu;
            CommonCtrl target = panels[(int)menu];
            // The new panel is shown before the old one hides, so the bar never stands empty.
            target.Visible = true;
            foreach (var panel in panels)
            {
                if (panel != target)
                {
                    panel.Visible = false;
                }
            }
            if (menu == MenuList.Spacing)
            {
                SpacingCtrl.Focus();
            }
        }

        public void ChangeLeaveCondition(bool condition)
        {
            LeaveCondition = condition;
        }

        /// <summary>
        /// Text mode lets the text layer take the mouse, image mode the image layers.
        /// </summary>
        public void ToggleEditMode(uint mode)
        {
            bool isImageMode = (EditMode)mode == EditMode.Toggle ? !Form.ControlLayersView.IsImageMode : (EditMode)mode == EditMode.Image;

            Form.ControlLayersView.SetEditMode(isImageMode);
            TitleCtrl.ChangeEditIcon(!isImageMode);
        }

        /// <summary>
        /// Takes the size chosen last with PaperModel.PaperSizeType.
        /// </summary>
        public void ChangePaperType()
        {
            Form.CurrentPaper = PaperModel.GetNextDefaultPaperModel(Form.CurrentPaper);
        }

        public void ChangeSticky()
        {
            Form.MemoViewModel.MoveStickyLocation();
        }

        public void ChangeCopies()
        {
            Form.MemoViewModel.PrintCopies = TitleCtrl.PrintCopies;
            Form.CurrentPaper.CountPrint = TitleCtrl.PrintCopies;
        }

        public void OpenNew()
        {
            App.ApplicationContext.OpenNew(Form);
        }

        public void Close()
        {
            Form.Close();
        }

        /// <summary>
        /// Saves the memo; null saves it under its own name, asking for one if it has none.
        /// </summary>
        public void SaveJson(string path)
        {
            if (path == null)
            {
                path = Form.MemoPath ?? Form.PopupSaveAs();
            }
            if (string.IsNullOrEmpty(path))
            {
                Form.IsSaved = false;
                return;
            }

            path = System.IO.Path.Combine(CyrerioSettings.MemoDirectory, path);
            try
            {
                var textLayerView = Form.ControlLayersView.TextLayerView;
                textLayerView.UpdateModelTextData();
                using (Bitmap image = HelperMethods.CreateMemoImage(HelperMethods.ThemeColorToColor(ThemeModel.Themes[Form.MemoViewModel.ColorTheme].Paper), Form.MemoViewModel, Form.LayerViewModel, textLayerView, Form.CurrentPaper.MonitorDPI))
                using (Bitmap thumbnail = new Bitmap(image, image.Width / 2, image.Height / 2))
                {
                    Form.MemoViewModel.Thumbnail = ImageProcessor.ImageToByte(thumbnail);
                }

                MemoManager.Save(path, Form.MemoViewModel, Form.LayerViewModel);
                Form.MemoPath = path;
                Form.Text = MemoManager.GetTitle(path);
                Form.IsSaved = true;
            }
            catch (Exception e)
            {
                Form.IsSaved = false;
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to save " + path, e);
                MessageBox.Show(Messages.Msg_UnexpectedError, "", MessageBoxButtons.OK);
            }
        }

        public void OpenMenuView()
        {
            Form.OpenMenuView();
        }

        /// <summary>
        /// Adds an image file chosen by the user as an image layer.
        /// </summary>
        public void SpawnImage()
        {
            using (var dialog = new OpenFileDialog { Filter = "Image|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                if (dialog.ShowDialog(Form) == DialogResult.OK)
                {
                    Form.ControlLayersView.AddImageFile(dialog.FileName, Point.Empty);
                }
            }
        }

        /// <summary>
        /// Renders the memo and prints it on the selected printer while the loading circle spins.
        /// </summary>
        public void Print()
        {
            var textLayerView = Form.ControlLayersView.TextLayerView;
            textLayerView.UpdateModelTextData();
            var paper = Form.CurrentPaper;
            paper.CountPrint = Form.MemoViewModel.PrintCopies;
            Bitmap image = HelperMethods.CreateMemoImage(Color.White, Form.MemoViewModel, Form.LayerViewModel, textLayerView, paper.MonitorDPI);
            Form.AsyncPanel.RunAsyncTask(PrintingManager.Print, image, paper);
        }

        /// <summary>
        /// Captures the screen behind this memo and adds it as an image layer that fits the paper.
        /// </summary>
        public void TakeScreenShot()
        {
            var form = Form;
            try
            {
                Rectangle bounds = Screen.FromControl(form).Bounds;
                form.Hide();
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(300);
                using (var screen = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(screen))
                    {
                        g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                    }
                    form.Show();
                    form.ControlLayersView.AddImage(screen, Point.Empty);
                }
            }
            catch (Exception e)
            {
                form.Show();
                App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to take a screenshot", e);
                MessageBox.Show(Messages.Msg_TakeScreenshotError, "", MessageBoxButtons.OK);
            }
            ChangeSubCtrl(MenuList.Title);
        }

        public void ControlKeyDown(object sender, KeyEventArgs e)
        {
            Form.ControlKeyDown(sender, e);
        }

        #region Dragging the bar moves the borderless memo window
        public void Menu_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDragging = true;
                dragStart = MousePosition;
            }
        }

        public void Menu_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point now = MousePosition;
                Form.Location = new Point(Form.Location.X + now.X - dragStart.X, Form.Location.Y + now.Y - dragStart.Y);
                dragStart = now;
            }
        }

        public void Menu_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.MouseDown += Menu_MouseDown;
            e.Control.MouseMove += Menu_MouseMove;
            e.Control.MouseUp += Menu_MouseUp;
        }
        #endregion

        public int SliderButtonX
        {
            get { return SpacingCtrl.SliderButton_X; }
            set { SpacingCtrl.SliderButton_X = value; }
        }

        public string Set_EditText
        {
            set { SpacingCtrl.SetEditBox_Text = value; }
        }

        /// <summary>
        /// The panels' buttons are placed after the panels took the bar's width.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            UpdateMenuLayout(Width);
        }

        /// <summary>
        /// Fits the panels to the memo's width, so every button stays reachable.
        /// </summary>
        private void UpdateMenuLayout(int width)
        {
            if (width < ShortMenuWidth)
                TitleCtrl.ChangeMinMenu(true, width);
            else if (width < FullMenuWidth)
                TitleCtrl.ChangeShortMenu(true, width);
            else
                TitleCtrl.ChangeMinMenu(false, width);
            SpacingCtrl.ChangeMenu(width < SpacingSliderWidth, width);
        }

        /// <summary>
        /// The theme's menu colour for the bar, and its hover colour for the buttons.
        /// </summary>
        public void ApplyTheme(ThemeModel themeModel)
        {
            Color menu = HelperMethods.ThemeColorToColor(themeModel.Menu);
            Color hover = HelperMethods.ThemeColorToColor(themeModel.Hover);
            BackColor = menu;
            foreach (var panel in panels)
            {
                panel.BackColor = menu;
                foreach (Control control in panel.Controls)
                {
                    if (control is Button button)
                    {
                        button.FlatAppearance.MouseOverBackColor = hover;
                    }
                }
            }
            SpacingCtrl.ChangeSliderButton_Image(themeModel.Type);
        }
    }
}
