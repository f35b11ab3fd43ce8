/*
 * Builds one memo's view models, fills them from the memo file or else from the template image,
 * and lays out the menu bar, the paper view and a hidden AsyncPanel. Paper, sticky edge and theme
 * are applied once from the loaded values, and again whenever the view models raise their change
 * events. Every layer, text or appearance change clears IsSaved, and CyrerioForm_FormClosing reads
 * that flag to decide whether to ask about saving. ControlKeyDown maps shortcut keys onto MenuCtrl
 * and this form's own methods.
 */
using Cyrerio.Application.Event;
using Cyrerio.Application.Model;
using Cyrerio.Application.Module;
using Cyrerio.Application.Properties;
using Cyrerio.Application.ViewModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// One memo: a borderless window with the menu bar above the paper.
    /// </summary>
    public class CyrerioForm : Form
    {
        /// <summary>
        /// Space around the paper in the paper view; the sticky strip is drawn in it.
        /// </summary>
        private const int PaperMargin = 12;

        public MemoViewModel MemoViewModel { get; }
        public LayerViewModel LayerViewModel { get; }
        public MenuCtrl MenuCtrl { get; }
        public CtrlLayersView ControlLayersView { get; }
        public SizeCalculator SizeCalculator { get; }
        public AsyncPanel AsyncPanel { get; }

        /// <summary>
        /// The memo's file; null until the memo is saved.
        /// </summary>
        public string MemoPath { get; set; }

        /// <summary>
        /// False once the memo changes after it was opened or saved.
        /// </summary>
        public bool IsSaved { get; set; }

        public PaperModel CurrentPaper
        {
            get { return MemoViewModel.CurrentPaper; }
            set { MemoViewModel.CurrentPaper = value; }
        }

        /// <summary>
        /// A new memo in the middle of the screen, started from the default template.
        /// </summary>
        public CyrerioForm() : this(NewMemoParameter())
        {
        }

        public CyrerioForm(CyrerioParameter parameter)
        {
            // A MemoViewModel handed in (for example the one loaded with the template) is kept;
            // otherwise a blank one is made.
            MemoViewModel = parameter.MemoViewModel ?? new MemoViewModel();
            LayerViewModel = new LayerViewModel();
            // A memo file wins over a template image, so the template layer is added only for a
            // memo that has no path.
            if (parameter.MemoPath != null)
            {
                MemoManager.Load(parameter.MemoPath, MemoViewModel, LayerViewModel);
                MemoPath = parameter.MemoPath;
            }
            else if (parameter.TemplateImage != null)
            {
                LayerViewModel.AddTemplateLayer((0, 0), parameter.TemplateImage);
            }

            SuspendLayout();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = parameter.Location;
            // The back colour matches TransparencyKey, so any part of the window left in this
            // colour is see-through; the paper view uses the same colour and paints only the paper
            // and its sticky strip.
            BackColor = CyrerioSettings.TransColor;
            TransparencyKey = CyrerioSettings.TransColor;
            Padding = new Padding(0);

            ControlLayersView = new CtrlLayersView { Dock = DockStyle.Fill, Padding = new Padding(PaperMargin) };
            MenuCtrl = new MenuCtrl(MemoViewModel) { Dock = DockStyle.Top };
            AsyncPanel = new AsyncPanel { Visible = false };
            // Docking is laid out from the last-added control back to the first, so MenuCtrl takes
            // the top and the Fill view, added first, gets what is left below it.
            Controls.Add(ControlLayersView);
            Controls.Add(MenuCtrl);
            Controls.Add(AsyncPanel);
            // The panel stays above the menu and paper, so it covers them while it is visible.
            AsyncPanel.BringToFront();
            // Image views made in Initialize read SizeCalculator through their parent form, and
            // ApplyPaper uses it, so it must exist before either of those calls.
            SizeCalculator = new SizeCalculator(this);
            ResumeLayout(false);

            // Initialize has to follow Controls.Add, because its image views reach this form
            // through Parent. It also creates TextLayerView, which ApplyPaper and the TextChanged
            // subscription below both use.
            ControlLayersView.Initialize(LayerViewModel);
            // false keeps the sticky edge that was loaded; only later paper changes reset it to
            // the default.
            ApplyPaper(false);
            ApplySticky(MemoViewModel.CurrentSticky);
            ApplyTheme(ThemeModel.Themes[MemoViewModel.ColorTheme]);
            MenuCtrl.TitleCtrl.ChangeEditIcon(true);

            // These handlers are attached after the first Apply calls, so building the memo does
            // not count as an edit.
            MemoViewModel.PaperChanged += (sender, e) => { ApplyPaper(true); IsSaved = false; };
            MemoViewModel.StickyChanged += (sender, e) => { ApplySticky(e.StickyType); IsSaved = false; };
            MemoViewModel.ThemeChanged += (sender, e) => { ApplyTheme(e.ThemeModel); IsSaved = false; };
            LayerViewModel.LayerAdded += (sender, e) => IsSaved = false;
            LayerViewModel.LayerRemoved += (sender, e) => IsSaved = false;
            LayerViewModel.LayerChanged += (sender, e) => IsSaved = false;
            ControlLayersView.TextLayerView.TextChanged += (sender, e) => IsSaved = false;
            FormClosing += CyrerioForm_FormClosing;

            // MemoPath is still null for a new memo, so the title comes from GetTitle(null).
            Text = MemoManager.GetTitle(MemoPath);
            // Set last, so anything that changed during construction is treated as saved.
            IsSaved = true;
            // The panel runs tasks through Invoke, which needs its handle.
            var handle = AsyncPanel.Handle;
        }

        private static CyrerioParameter NewMemoParameter()
        {
            var (memo, template) = MemoManager.LoadTemplate();
            return new CyrerioParameter(memo, template);
        }

        /// <summary>
        /// Sizes the window to the paper, then fits the menu and the text view's page to it.
        /// </summary>
        private void ApplyPaper(bool resetSticky)
        {
            // The menu height goes in as an offset. With a height of 500 and a menu of 40, the
            // async panel covers y 40 to 500, that is, 460 pixels.
            var (width, height) = SizeCalculator.GetViewSize((0, MenuCtrl.MenuHeight));
            ClientSize = new Size(width, height);
            AsyncPanel.Bounds = new Rectangle(0, MenuCtrl.MenuHeight, width, height - MenuCtrl.MenuHeight);
            MenuCtrl.TitleCtrl.ChangePaperIcon(CurrentPaper);
            if (resetSticky)
            {
                // Resetting happens before the page view is updated, so the sticky strip is
                // redrawn by the Invalidate below.
                MemoViewModel.SetDefaultStickyLocation();
            }
            ControlLayersView.TextLayerView.UpdatePageView(CurrentPaper.Width);
            ControlLayersView.Invalidate(true);
        }

        private void ApplySticky(StickyModel.StickyType sticky)
        {
            ControlLayersView.ApplySticky(sticky);
            MenuCtrl.TitleCtrl.ChangeStickyIcon(sticky);
        }

        private void ApplyTheme(ThemeModel themeModel)
        {
            MenuCtrl.ApplyTheme(themeModel);
            ControlLayersView.ApplyPaper(HelperMethods.ThemeColorToColor(themeModel.Paper), HelperMethods.ThemeColorToColor(themeModel.Hover));
        }

        /// <summary>
        /// A memo with unsaved changes asks whether to save before it closes.
        /// </summary>
        private void CyrerioForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsSaved)
            {
                return;
            }

            // A No answer matches no case, so the memo closes without saving.
            switch (MessageBox.Show(this, Messages.Msg_AskSavingOrNot, Text, MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    // null saves to the memo's current path. The close goes ahead only if IsSaved
                    // is true afterwards; otherwise it is cancelled and the memo stays open.
                    MenuCtrl.SaveJson(null);
                    e.Cancel = !IsSaved;
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        public void ShowSelectPrinterForm()
        {
            using (var selectPrinterForm = new SelectPrinterForm())
            {
                selectPrinterForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks for a file name; "" when the user cancels.
        /// </summary>
        public string PopupSaveAs()
        {
            using (var saveAsPopup = new SaveAsPopup())
            {
                saveAsPopup.FileName = Text;
                saveAsPopup.ShowDialog(this);
                // The ?? turns a null FileName into "", which is what callers such as
                // ControlKeyDown test for.
                return saveAsPopup.FileName ?? string.Empty;
            }
        }

        public void OpenMenuView()
        {
            MenuView.Open(this);
        }

        public void OpenSpacingMenu()
        {
            MenuCtrl.ChangeSubCtrl(MenuCtrl.MenuList.Spacing);
        }

        public void SettingSpacing(byte rule, int value)
        {
            LayerViewModel.SettingSpacing(rule, value);
        }

        /// <summary>
        /// The selection's text height and line spacing, which the spacing panel shows.
        /// </summary>
        public void SettingValue(int height, int spacing, bool canSpaced)
        {
            // These setters need LayerViewModel.TextLayer to exist.
            LayerViewModel.TextLayer.SelectionText_Height = height;
            LayerViewModel.TextLayer.SelectionText_Spacing = spacing;
            LayerViewModel.TextLayer.CanSpaced = canSpaced;
        }

        public void Setting_CanSpaced(bool canSpaced)
        {
            LayerViewModel.TextLayer.CanSpaced = canSpaced;
        }

        public void TextLayerView_KeyDown(KeyEventArgs e)
        {
            ControlLayersView.TextLayerView.OnKeyDownEvent(e);
        }

        /// <summary>
        /// The memo's shortcut keys.
        /// </summary>
        public void ControlKeyDown(object sender, KeyEventArgs e)
        {
            // F12 is checked before the Ctrl test, so it works with or without modifiers.
            if (e.KeyCode == Keys.F12)
            {
                // An empty result means the dialog was cancelled, and then nothing is saved.
                string savePath = PopupSaveAs();
                if (savePath.Length > 0)
                {
                    MenuCtrl.SaveJson(savePath);
                }
            }
            else if (!e.Control)
            {
                return;
            }
            else if (e.KeyCode == Keys.N)
            {
                MenuCtrl.OpenNew();
            }
            else if (e.KeyCode == Keys.S)
            {
                MenuCtrl.SaveJson(null);
            }
            else if (e.KeyCode == Keys.O)
            {
                OpenMenuView();
            }
            else if (e.KeyCode == Keys.P)
            {
                MenuCtrl.Print();
            }
            else if (e.KeyCode == Keys.W)
            {
                // Close raises FormClosing, so an unsaved memo still asks about saving first.
                Close();
            }
        }
    }
}
