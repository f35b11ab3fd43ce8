/*
 * Hosts one text layer as a transparent rich-text editor. Assigning a model through LayerModel
 * positions the control and loads the model's text and RTF, and UpdateModelTextData copies the
 * edited text and RTF back. Formatting requests come from the context menu wired in the
 * constructor and from the Ctrl shortcuts in OnKeyDown; both lead into ApplyStyle, ApplyFontSize
 * or SelectionAlignment, and each action sends an event hit. Line spacing flows both ways.
 * Setting_SelectText_Spacing parses the selection's RTF and reports it to the parent form, while
 * SpacingChanged events from the parent's view model are applied through EM_SETPARAFORMAT.
 * InitializeView and most handlers reach the parent through casts, so the control must sit inside
 * a CtrlLayersView whose parent is a CyrerioForm.
 */
using Cyrerio.Application.Event;
using Cyrerio.Application.Model;
using Cyrerio.Application.Module;
using Cyrerio.Library;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static Cyrerio.Library.USER32;

namespace Cyrerio.Application.View
{
    /// <summary>
    /// A RichTextView that acts as an ILayerView; almost every user action ends in a call to the
    /// parent layer container or to the form above it.
    /// </summary>
    public class TextLayerView : RichTextView, ILayerView
    {
        /// <summary>
        /// The model behind this view, set by the LayerModel setter or by InitializeView; only
        /// UpdateModelTextData writes text back into it.
        /// </summary>
        private TextLayerModel layerModel;
        /// <summary>
        /// Scroll messages and commands posted by FixScroll. SB_TOP and SB_LEFT share the value 6
        /// because the same command code means top for a vertical bar and left for a horizontal
        /// one.
        /// </summary>
        private const uint SB_TOP = 6;
        private const uint WM_VSCROLL = 277;
        private const uint SB_LEFT = 6;
        private const uint WM_HSCROLL = 276;
        /// <summary>
        /// The setter accepts only a TextLayerModel; any other type, and null as well, fails the
        /// type test and throws. Location, Text and then Rtf are copied in that order, so the RTF,
        /// with its formatting, replaces the plain text that was loaded just before it.
        /// </summary>
        public LayerModel LayerModel
        {
            get => layerModel; 
            set
            {
                if (value is TextLayerModel)
                {
                    layerModel = value as TextLayerModel;

                    Location = new Point(layerModel.Location.X, layerModel.Location.Y);
                    Text = layerModel.Text;
                    Rtf = layerModel.Rtf;
                }
                else
                    throw new InvalidOperationException("only TextLayerModel accepted");
            }
        }

        /// <summary>
        /// Sets up each context-menu item with its localized caption and a Click handler. Each
        /// handler performs the edit and then sends an event hit that carries a category, an action
        /// name and "ButtonClick".
        /// </summary>
        public TextLayerView() : base()
        {
            InitializeComponent();

            LanguageOption = RichTextBoxLanguageOptions.DualFont;

            // The SupportsTransparentBackColor style must be on before Color.Transparent is
            // assigned, because WinForms rejects a transparent BackColor on a control without that
            // style.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            SetStyle(ControlStyles.Selectable, true);

            // Dropped data is not handled here; OnDragEnter and OnDragDrop hand it to the parent
            // container.
            AllowDrop = true;
            ContextMenuStrip = MenuStrip_Text;

            #region # 폰트 메뉴
            StripMenuItem_Font.Text = Properties.Messages.Menu_Font;
            StripMenuItem_Font.Click += (sender, e) =>
            {
                // SelectionFont is null when the selection mixes fonts, and then the dialog opens
                // with no preset font.
                if (SelectionFont != null)
                    Dialog_Font.Font = SelectionFont;
                else
                    Dialog_Font.Font = null;

                Dialog_Font.AllowVectorFonts = false;
                Dialog_Font.AllowVerticalFonts = false;
                Dialog_Font.ShowApply = false;

                // Only an OK result changes the selection's font. Cancelling leaves the fonts
                // untouched, but the event hit below is sent in both cases.
                if (Dialog_Font.ShowDialog() == DialogResult.OK)
                    SelectionFont = Dialog_Font.Font;
               

                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Font", "ButtonClick"));
            };
            #endregion

            #region # 스타일 메뉴
            StripMenuItem_Normal.Text = Properties.Messages.Menu_Normal;
            StripMenuItem_Normal.Click += (sender, e) =>
            {
                // Regular clears every style bit on the selection instead of toggling one; see
                // ApplyStyle.
                ApplyStyle(FontStyle.Regular);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "StyleNormal", "ButtonClick"));
            };

            StripMenuItem_Bold.Text = Properties.Messages.Menu_Bold;
            // Each style item draws its own caption in the style it applies, so the menu shows a
            // preview.
            StripMenuItem_Bold.Font = new Font(StripMenuItem_Bold.Font, FontStyle.Bold);
            StripMenuItem_Bold.Click += (sender, e) => 
            {
                ApplyStyle(FontStyle.Bold);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "StyleBold", "ButtonClick"));
            };

            StripMenuItem_Italic.Text = Properties.Messages.Menu_Italic;
            StripMenuItem_Italic.Font = new Font(StripMenuItem_Italic.Font, FontStyle.Italic);
            StripMenuItem_Italic.Click += (sender, e) =>
            {
                ApplyStyle(FontStyle.Italic);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "StyleItalic", "ButtonClick"));
            };

            StripMenuItem_Underline.Text = Properties.Messages.Menu_Underline;
            StripMenuItem_Underline.Font = new Font(StripMenuItem_Underline.Font, FontStyle.Underline);
            StripMenuItem_Underline.Click += (sender, e) =>
            {
                ApplyStyle(FontStyle.Underline);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Underline", "ButtonClick"));
            };

            StripMenuItem_Strikeout.Text = Properties.Messages.Menu_Strikeout;
            StripMenuItem_Strikeout.Font = new Font(StripMenuItem_Strikeout.Font, FontStyle.Strikeout);
            StripMenuItem_Strikeout.Click += (sender, e) =>
            {
                ApplyStyle(FontStyle.Strikeout);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Strikeout", "ButtonClick"));
            };
            #endregion

            #region # 줄맞춤 메뉴
            StripMenuItem_Left.Text = Properties.Messages.Menu_Left;
            StripMenuItem_Left.Click += (sender, e) => 
            {
                SelectionAlignment = HorizontalAlignment.Left;
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "AlignLeft", "ButtonClick"));

            };

            StripMenuItem_Center.Text = Properties.Messages.Menu_Center;
            StripMenuItem_Center.Click += (sender, e) =>
            {
                SelectionAlignment = HorizontalAlignment.Center;
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "AlignCenter", "ButtonClick"));
            };

            StripMenuItem_Right.Text = Properties.Messages.Menu_Right;
            StripMenuItem_Right.Click += (sender, e) =>
            {
                SelectionAlignment = HorizontalAlignment.Right;
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "AlignRight", "ButtonClick"));
            };
            #endregion

            #region # 명령 메뉴
            StripMenuItem_Cut.Text = Properties.Messages.Menu_Cut;
            StripMenuItem_Cut.Click += (sender, e) =>
            {
                Cut();
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Cut", "ButtonClick"));
            };

            StripMenuItem_Copy.Text = Properties.Messages.Menu_Copy;
            StripMenuItem_Copy.Click += (sender, e) =>
            {
                Copy();
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Copy", "ButtonClick"));
            };

            StripMenuItem_Paste.Text = Properties.Messages.Menu_Paste;
            StripMenuItem_Paste.Click += (sender, e) => 
            {
                // RTF is pasted first. If Text is unchanged afterwards, the clipboard gave nothing
                // through RTF, so the paste is repeated as plain Unicode text.
                string oldText = Text;
                Paste(DataFormats.GetFormat(DataFormats.Rtf));
                if (Text.Equals(oldText))
                    Paste(DataFormats.GetFormat(DataFormats.UnicodeText));

                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Paste", "ButtonClick"));
            };
            #endregion

            #region # 행간 메뉴
            StripMenuItem_Spacing.Text = Properties.Messages.Menu_Spacing;
            StripMenuItem_Spacing.Click += (sender, e) =>
            {
                // The selection's current spacing is loaded into the form before the spacing menu
                // opens, so the menu opens showing the current values.
                Setting_SelectText_Spacing(SelectedRtf);
                ((Parent as CtrlLayersView).Parent as CyrerioForm).OpenSpacingMenu();
                
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "LineSpacing", "ButtonClick"));
            };
            #endregion

            #region # 메모템플릿
            StripMenu_SaveTemplate.Text = Properties.Messages.Menu_Default;
            StripMenu_SaveTemplate.Click += (sender, e) => 
            {
                (Parent as CtrlLayersView).SetCurrentMemoTemplate();
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.PrinterUsage, "SetPrinterTemplate", "ButtonClick"));
            };
            #endregion

            #region # 환경설정
            StripMenuSettings.Text = Properties.Messages.Menu_SettingsShortcut;
            StripMenuSettings.Click += (sender, e) =>
            {
                ((Parent as CtrlLayersView).Parent as CyrerioForm).OpenMenuView();
                // The menu page is chosen only after the form has opened the menu view.
                MenuView.Instance.CurrentMenu = MenuView.MenuType.AppSettings;

                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.AppUsability, "OpenSettings", "ButtonClick"));
            };
            #endregion
        }

        /// <summary>
        /// Binds the model without reloading its text, swaps in the default font from settings when
        /// that is enabled, and subscribes to the parent's SpacingChanged. The control must already
        /// be parented by a CtrlLayersView when this runs, or the cast yields null and the
        /// subscription throws.
        /// </summary>
        public void InitializeView(TextLayerModel textLayerModel)
        {
            layerModel = textLayerModel;

            if (Properties.Settings.Default.EnableDefaultFont)
                Font = new Font(Properties.Settings.Default.DefaultFontName, Properties.Settings.Default.DefaultFontSize);

            (this.Parent as CtrlLayersView).LayerViewModel.SpacingChanged += TextLayerView_SpacingChanged;
        }

        #region # 텍스트 설정
        /// <summary>
        /// Edits are not mirrored into the model as the user types; within this class only this
        /// method copies the plain text and RTF back, and it copies both together.
        /// </summary>
        public void UpdateModelTextData()
        {
            layerModel.Text = Text;
            layerModel.Rtf = Rtf;
        }
        #endregion

        #region # 우클릭메뉴 활성화
        /// <summary>
        /// Runs each time the menu opens. Paste is enabled only when the clipboard reports text,
        /// and Cut and Copy only when at least one character is selected.
        /// </summary>
        private void MenuStrip_Text_Opening(object sender, CancelEventArgs e)
        {
            if (Clipboard.ContainsText())
                StripMenuItem_Paste.Enabled = true;
            else
                StripMenuItem_Paste.Enabled = false;

            if (SelectionLength > 0)
            {
                StripMenuItem_Cut.Enabled = true;
                StripMenuItem_Copy.Enabled = true;
            }
            else
            {
                StripMenuItem_Cut.Enabled = false;
                StripMenuItem_Copy.Enabled = false;
            }
        }
        #endregion

        #region # OnControlFocused() 시 선 표시
        /// <summary>
        /// While focused, draws a gray dashed frame 4 pixels wide over the clip rectangle. Dash
        /// lengths are multiples of the pen width, so the pattern {2, 2} gives 8-pixel dashes and
        /// 8-pixel gaps. base.OnPaint is not called.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if(Focused)
            {
                Color gray = Color.FromArgb(139, 139, 139);
                using (var pen = new Pen(gray, 4))
                {
                    pen.DashPattern = new float[] { 2, 2 };
                    e.Graphics.DrawRectangle(pen, e.ClipRectangle);
                }
            }
        }
        #endregion

        #region # 오버라이딩
        protected override void WndProc(ref Message m)
        {
            // The wheel message returns before base.WndProc, so the RichTextBox never sees it and
            // the text never scrolls by wheel.
            int WM_MOUSEWHEEL = 0x020A;
            if (m.Msg == WM_MOUSEWHEEL) return;

            // On each paint message OnPaint is called directly with the full client rectangle as
            // its clip, so the focus frame spans the whole control rather than only the
            // invalidated area; base processing of the message still follows.
            int WM_PAINT = 0x0F;
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = CreateGraphics())
                {
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
            }
            base.WndProc(ref m);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Adds extended style 0x20 (WS_EX_TRANSPARENT), under which windows beneath this
                // one are painted first; this goes with the transparent BackColor.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// Clicks go to the parent container, and base.OnMouseClick is not called, so MouseClick
        /// subscribers on this control are not raised.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            (Parent as CtrlLayersView).ControlMouseEvent(this, e);
        }

        #region # MY TEXT BOX KEY DOWN
        /// <summary>
        /// Point-size bounds that ApplyFontSize clamps to.
        /// </summary>
        int minFontSize = 8;
        int maxFontSize = 72;
        /// <summary>
        /// The checks run in order and the first match wins; most of them ignore Shift, so
        /// Ctrl+Shift+B still bolds. P, S, N, O, W and F12 are passed to the form's ControlKeyDown.
        /// base.OnKeyDown is never called, so KeyDown subscribers on this control get no events.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.B)
            {
                ApplyStyle(FontStyle.Bold);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "StyleBold", "Shortcut"));
            }
            else if (e.Control && e.KeyCode == Keys.I)
            {
                ApplyStyle(FontStyle.Italic);
                e.SuppressKeyPress = true;
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "StyleItalic", "Shortcut"));
            }
            else if (e.Control && e.KeyCode == Keys.U)
            {
                ApplyStyle(FontStyle.Underline);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Underline", "Shortcut"));
            }
            else if (e.Control && e.KeyCode == Keys.T)
            {
                ApplyStyle(FontStyle.Strikeout);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Strikeout", "Shortcut"));
            }
            else if (e.Control && e.KeyCode == Keys.R)
            {
                SelectionAlignment = HorizontalAlignment.Right;
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "AlignRight", "Shortcut"));

            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                SelectionAlignment = HorizontalAlignment.Center;
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "AlignCenter", "Shortcut"));
            }
            else if (e.Control && e.KeyCode == Keys.L)
            {
                SelectionAlignment = HorizontalAlignment.Left;
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "AlignLeft", "Shortcut"));
            }
            else if (!e.Shift && e.Control && e.KeyCode == Keys.Z)
            {
                // Handled keeps the control's own undo from running a second time.
                Undo();
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Undo", "Shortcut"));

                e.Handled = true;
            }
            else if ((e.Shift && e.Control && e.KeyCode == Keys.Z) ||
                (e.Control && e.KeyCode == Keys.Y))
            {
                Redo();
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Redo", "Shortcut"));

                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                ((Parent as CtrlLayersView).Parent as CyrerioForm).ControlKeyDown(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.S)
            {
                ((Parent as CtrlLayersView).Parent as CyrerioForm).ControlKeyDown(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.N)
            {
                ((Parent as CtrlLayersView).Parent as CyrerioForm).ControlKeyDown(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.O)
            {
                ((Parent as CtrlLayersView).Parent as CyrerioForm).ControlKeyDown(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.W)
            {
                ((Parent as CtrlLayersView).Parent as CyrerioForm).ControlKeyDown(this, e);
            }
            else if (e.KeyCode == Keys.F12)
            {
                ((Parent as CtrlLayersView).Parent as CyrerioForm).ControlKeyDown(this, e);
            }
            else if (e.Shift && e.Control && e.KeyCode == Keys.Oemcomma)
            {
                // Ctrl+Shift with comma or period changes the size by 2 points for each press,
                // within minFontSize and maxFontSize.
                ApplyFontSize(-2);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "FontSize", "Smaller"));
                e.Handled = true;
            }
            else if (e.Shift && e.Control && e.KeyCode == Keys.OemPeriod)
            {
                ApplyFontSize(+2);
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "FontSize", "Bigger"));
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // E_AT-608, E_AGM-1184 UI싱크 문제로 인한 Paste 수정
                string oldText = Text;
                // Uses the same RTF-then-Unicode fallback as the Paste menu item.
                Paste(DataFormats.GetFormat(DataFormats.Rtf));
                if (Text.Equals(oldText))
                    Paste(DataFormats.GetFormat(DataFormats.UnicodeText));

                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "Paste", "Shortcut"));
                e.Handled = true;
            }
            else if(e.Control && e.KeyCode == Keys.D)
            {
                // 행간 메뉴
                Setting_SelectText_Spacing(SelectedRtf);
                ((Parent as CtrlLayersView).Parent as CyrerioForm).OpenSpacingMenu();
                GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.FontEdit, "LineSpacing", "Shortcut"));
            }
        }

        /// <summary>
        /// A public path for undo and redo that, unlike OnKeyDown, checks CanUndo and CanRedo
        /// first. After each step it calls UndoRedo so the form's spacing controls show the
        /// restored text. Ctrl+Shift+Z goes to redo because the undo test requires Shift to be up.
        /// </summary>
        public void OnKeyDownEvent(KeyEventArgs e)
        {
            if (!e.Shift && e.Control && e.KeyCode == Keys.Z && CanUndo)
            {
                Undo();
                
                UndoRedo();
                return;
            }

            if ((e.Control && e.Shift && e.KeyCode == Keys.Z) ||
                (e.Control && e.KeyCode == Keys.Y))
            {
                if (CanRedo)
                {
                    Redo();
                    UndoRedo();
                }
            }
        }
        /// <summary>
        /// Sends the spacing of the selection, or of the caret's paragraph, to the form's MenuCtrl
        /// slider and edit text, after first calling Setting_CanSpaced(false) on the form. The
        /// caller's selection is saved first and restored at the end.
        /// </summary>
        private void UndoRedo()
        {
            int startMemo = SelectionStart;
            int lengthMemo = SelectionLength;
            string selectedRtf = SelectedRtf;
            #region # 줄 맨앞에서 undo 하면 다른 줄 행간 변경되는 현상 해결
            // An empty selection at a line start would read the spacing of a neighbouring
            // paragraph. The caret line, up to its paragraph's end, is selected first so its own
            // paragraph is read; the caret comes back at the end.
            if(SelectionLength == 0 && Lines.Length != 0)
            {
                // Example: in "ab\ncd" with the caret at 4, the line starts at 3. IndexOf('\n', 3)
                // returns -1, so TextLength 5 minus 3 selects the 2 characters "cd".
                int lineStart = GetFirstCharIndexFromLine(GetLineFromCharIndex(SelectionStart));
                int paragraphEnd = Text.IndexOf('\n', lineStart);
                Select(lineStart, (paragraphEnd < 0 ? TextLength : paragraphEnd) - lineStart);
                selectedRtf = SelectedRtf;
            }
            #endregion

            (((Parent as CtrlLayersView).Parent) as CyrerioForm).Setting_CanSpaced(false);
            // -1 means no "sl" value was read. In that case the font height of the selection is
            // used, and at this point that is the widened selection made above.
            if (Get_SpacingValue(selectedRtf) != -1)
                (((Parent as CtrlLayersView).Parent) as CyrerioForm).MenuCtrl.SliderButtonX = Get_SpacingValue(selectedRtf);
            else
                (((Parent as CtrlLayersView).Parent) as CyrerioForm).MenuCtrl.SliderButtonX = SelectionFont_GetHeight(SelectionStart, SelectionStart + SelectionLength);

            (((Parent as CtrlLayersView).Parent) as CyrerioForm).MenuCtrl.Set_EditText = (((Parent as CtrlLayersView).Parent) as CyrerioForm).MenuCtrl.SliderButtonX.ToString();
            // Puts back the selection as it was before the paragraph was widened for reading.
            Select(startMemo, lengthMemo);
        }
        #endregion

        #region # Apply Text Value
        /// <summary>
        /// With a selection, each character is selected in turn and its own size is shifted, so
        /// mixed sizes keep their differences. Example with delta +2: characters at 10 and 71
        /// points become 12 and 72, the second clamped to the maximum. WM_KILLFOCUS and WM_SETFOCUS
        /// are sent directly around the loop, and the range is selected again afterwards.
        /// </summary>
        private void ApplyFontSize(int delta)
        {
            if (SelectionLength > 0)
            {
                int WM_KILLFOCUS = 0x0008;
                SendMessage(
                    this.Handle, WM_KILLFOCUS,
                    IntPtr.Zero, IntPtr.Zero);

                int startMemo = SelectionStart;
                int lastMemo = SelectionStart + SelectionLength;

                for (int i = startMemo; i < lastMemo; i++)
                {
                    Select(i, 1);
                    // Clamping works after the shift: 9 minus 2 gives 7, which is raised to 8; 71
                    // plus 2 gives 73, which is lowered to 72.
                    float nextFontSize = SelectionFont.SizeInPoints + delta;
                    if (nextFontSize > maxFontSize) nextFontSize = maxFontSize;
                    if (nextFontSize < minFontSize) nextFontSize = minFontSize;
                    SelectionFont = new Font(SelectionFont.FontFamily, nextFontSize, SelectionFont.Style);
                }
                Select(startMemo, lastMemo - startMemo);
                int WM_SETFOCUS = 0x0007;
                SendMessage(Handle, WM_SETFOCUS,
                            IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                // With no selection, the new size goes to the insertion-point font, so only text
                // typed next uses it.
                Select(SelectionStart, 0);
                float nextFontSize = SelectionFont.SizeInPoints + delta;
                if (nextFontSize > maxFontSize) nextFontSize = maxFontSize;
                if (nextFontSize < minFontSize) nextFontSize = minFontSize;
                SelectionFont = new Font(SelectionFont.FontFamily, nextFontSize, SelectionFont.Style);
            }
        }

        /// <summary>
        /// Regular strips every style. Any other style toggles across the whole selection: if any
        /// character lacks it, all characters gain it, and only when every character already has it
        /// is it removed. Example: in "ab" with only "a" bold, Bold makes both bold, and a second
        /// Bold clears both.
        /// </summary>
        private void ApplyStyle(FontStyle fontStyle)
        {
            if (SelectionLength > 0)
            {
                int WM_KILLFOCUS = 0x0008;
                SendMessage(
                    this.Handle, WM_KILLFOCUS,
                    IntPtr.Zero, IntPtr.Zero);

                int startMemo = SelectionStart;
                int lastMemo = SelectionStart + SelectionLength;

                if (fontStyle == FontStyle.Regular)
                {
                    for (int i = startMemo; i < lastMemo; i++)
                    {
                        Select(i, 1);
                        SelectionFont = new Font(SelectionFont, FontStyle.Regular);
                    }
                }
                else
                {
                    // The scan stops at the first character that lacks the style, because one such
                    // character is enough to decide that the style is added.
                    bool ApplyStyle = false;
                    for (int i = startMemo; i < lastMemo; i++)
                    {
                        Select(i, 1);
                        if ((SelectionFont.Style & fontStyle) == 0)
                        {
                            ApplyStyle = true;
                            break;
                        }
                    }

                    for (int i = startMemo; i < lastMemo; i++)
                    {
                        Select(i, 1);
                        if (ApplyStyle)
                            SelectionFont = new Font(SelectionFont, SelectionFont.Style | fontStyle);
                        else
                            SelectionFont = new Font(SelectionFont, SelectionFont.Style & ~fontStyle);
                    }
                }
                Select(startMemo, lastMemo-startMemo);
                int WM_SETFOCUS = 0x0007;
                SendMessage(Handle, WM_SETFOCUS,
                            IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                // With an empty selection the same toggle rule is applied to the insertion-point
                // font only.
                Select(SelectionStart, 0);
                if (fontStyle == FontStyle.Regular)
                    SelectionFont = new Font(SelectionFont, FontStyle.Regular);
                else if ((SelectionFont.Style & fontStyle) == 0)
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style | fontStyle);
                else
                    SelectionFont = new Font(SelectionFont, SelectionFont.Style & ~fontStyle);
            }
        }
        #endregion

        #endregion

        #region # 드래그, 드롭 이벤트
        /// <summary>
        /// Drag events go to the parent's image handlers and base is not called.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            (Parent as CtrlLayersView).Image_DragEnter(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            (Parent as CtrlLayersView).Image_DragDrop(drgevent);
        }
        #endregion

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        #region # 스크롤바를 맨 위로 강제로 올리기
        /// <summary>
        /// PostMessage queues the scroll commands, so they run after the current message finishes
        /// and the view ends up at the top-left. It is called on gaining focus, on losing focus and
        /// after each spacing change.
        /// </summary>
        private void FixScroll()
        {
            PostMessage(Handle, WM_VSCROLL, (IntPtr)SB_TOP, IntPtr.Zero);
            PostMessage(Handle, WM_HSCROLL, (IntPtr)SB_LEFT, IntPtr.Zero);
        }

        protected override void OnVScroll(EventArgs e)
        {
            base.OnVScroll(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            FixScroll();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            FixScroll();
        }

        /// <summary>
        /// A click always gives this control keyboard focus, which also triggers FixScroll through
        /// OnGotFocus.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Focus();
        }
        #endregion

        #region # WYSIWYG
        /// <summary>
        /// Sets the RichEdit target device to the selected printer's measurement graphics, with a
        /// line width of 1440 twips per inch, so text wraps as it would on paper. Example: 2.5
        /// inches gives 3600 twips. Any exception is logged and the current layout is kept.
        /// </summary>
        public void UpdatePageView(double inch)
        {
            try
            {
                using (PrintDocument pd = new PrintDocument())
                {
                    pd.PrinterSettings.PrinterName = PrinterManager.SelectedPrinterInfo.PrinterName;
                    pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

                    Graphics g = pd.DefaultPageSettings.PrinterSettings.CreateMeasurementGraphics();
                    int EM_SETTARGETDEVICE = 0x0448;
                    // The cast to int truncates: 1.999 inches gives 2878 twips.
                    SendMessage(Handle, EM_SETTARGETDEVICE, g.GetHdc(), new IntPtr((int)(1440 * inch)));
                }
            }
            catch(Exception e)
            {
                App.MainLogger.RecordLog(LogLevel.ERROR, $"Failed to WYSIWYG", e);
            }
        }
        #endregion

        #region # 행간 설정 불러오기
        /// <summary>
        /// Works out the selection's spacing and calls the form's SettingValue with the font
        /// height, a spacing value and a flag that is true when the RTF has no multiple-spacing
        /// rule. When more than one line is involved, the first character of each line is sampled.
        /// If the samples differ, the largest is reported with the flag false; if they all match,
        /// the shared value is reported.
        /// </summary>
        public void Setting_SelectText_Spacing(string rtf)
        {
            int startMemo = SelectionStart;
            int lastMemo = SelectionStart + SelectionLength;

            int startLine = GetLineFromCharIndex(startMemo);
            // The line count comes from the RTF's qualifying breaks plus one. Example: 2 breaks
            // make lastLine equal startLine plus 3, so three lines are sampled and the multi-line
            // branch runs.
            int lastLine = startLine + GetSelectionLineCount(rtf) + 1;

            // With no selection, the first character of the caret's line is selected so that its
            // RTF can be read, and then the length is reset to 0. The original selection comes
            // back at the end.
            if(SelectionLength == 0)
            {
                Select(GetFirstCharIndexFromLine(GetLineFromCharIndex(startMemo)), 1);
                rtf = SelectedRtf;
                SelectionLength = 0;
            }

            if (lastLine - startLine > 1)
            {
                List<int> list = new List<int>();
                for (int i = startLine; i < lastLine; i++)
                {
                    Select(Math.Max(GetFirstCharIndexFromLine(i),0), 1);
                    list.Add(Get_SpacingValue(SelectedRtf));
                }
                // The heights below are read over the whole selection, not the last sample.
                Select(startMemo, lastMemo - startMemo);
                // The loop stops at the first sample that differs from the first one. The
                // all-equal branch can fire only on the last index, and it judges the rule from
                // rtf rather than from each sample.
                for (int i = 1; i < list.Count; i++)
                {
                    if (list[0] != list[i])
                    {
                        (((Parent as CtrlLayersView).Parent) as CyrerioForm).SettingValue(SelectionFont_GetHeight(startMemo, lastMemo), Max(list), false);
                        break;
                    }
                    else if (i == list.Count - 1 && list[0] == list[i])
                    {
                        if (Multiple_Spaced(rtf))
                        {
                            (((Parent as CtrlLayersView).Parent) as CyrerioForm).SettingValue(SelectionFont_GetHeight(startMemo, lastMemo), list[0], false);
                        }
                        else
                            (((Parent as CtrlLayersView).Parent) as CyrerioForm).SettingValue(SelectionFont_GetHeight(startMemo, lastMemo), list[0], true);
                    }
                    
                }
                
                list.Clear();
            }
            else
            {
                if(Multiple_Spaced(rtf))
                    (((Parent as CtrlLayersView).Parent) as CyrerioForm).SettingValue(SelectionFont_GetHeight(startMemo, lastMemo), Get_SpacingValue(rtf), false);
                else
                    (((Parent as CtrlLayersView).Parent) as CyrerioForm).SettingValue(SelectionFont_GetHeight(startMemo, lastMemo), Get_SpacingValue(rtf), true);
            }

            Select(startMemo, lastMemo - startMemo);
        }

        /// <summary>
        /// Returns SelectionFont.Height, in pixels, when the selection has a single font. When the
        /// fonts are mixed, each character's point size is rounded to int, and the first character
        /// with the largest size supplies the height; the range is then selected again. Example:
        /// sizes 10, 14, 14 use the character at the second index.
        /// </summary>
        private int SelectionFont_GetHeight(int startIndex, int lastIndex)
        {
            if(SelectionFont == null)
            {
                int size = 0;
                int largestIndex = 0;
                int height = 0;
                for (int i = startIndex; i < lastIndex; i++)
                {
                    Select(i, 1);
                    
                    if (size < Convert.ToInt32(SelectionFont.SizeInPoints))
                    {
                        size = Convert.ToInt32(SelectionFont.SizeInPoints);
                        largestIndex = i;
                    }
                }

                Select(largestIndex, 1);
                height = SelectionFont.Height;
                Select(startIndex, lastIndex - startIndex);
                return height;
            }
            else
                return SelectionFont.Height;
        }

        /// <summary>
        /// Counts "\r\n" pairs in the RTF that have a character after them, where that character is
        /// not '}' and neither is the one before. Example: "a\r\nb" counts 1, while "}\r\nb" and a
        /// trailing "\r\n" count 0.
        /// </summary>
        public int GetSelectionLineCount(string rtf)
        {
            string newLine = "\r\n";
            int nlCnt = 0;

            for (int i = 0; i < rtf.Length; i++)
            {
                if (rtf.Length >= i + newLine.Length && string.Equals(rtf.Substring(i, newLine.Length), newLine) &&
                    i + newLine.Length < rtf.Length && rtf[i + newLine.Length] != '}' && rtf[i - 1] != '}')
                {
                    nlCnt++;
                }
            }

            return nlCnt;
        }

        /// <summary>
        /// Returns -1 when the RTF has no "sl". Otherwise it reads the digits after the first "sl"
        /// found from index 1. For a multiple rule the value becomes the font height times sl/240
        /// in integer division, so "\sl480\slmult1" gives twice the height and 360 gives one
        /// height. Other values are converted from twips, so "\sl-360" gives 18.
        /// </summary>
        private int Get_SpacingValue(string rtf)
        {
            string controlWord = "sl";
            if (rtf.Contains(controlWord))
            {
                int result;
                int number_AfterWord = rtf.IndexOf(controlWord, 1) + controlWord.Length;
                int numberCount = 0;
                // An exact spacing is written negative, so its minus sign is skipped before the
                // digits are read. An "at least" or multiple spacing starts right after "sl".
                if (!Multiple_Spaced(rtf) && rtf[number_AfterWord] == '-') number_AfterWord++;
                int digitIndex = number_AfterWord;

                // The scan stops at the first non-digit. If no digit follows, the Substring is
                // empty, int.Parse throws, and the method logs the error and returns -1.
                while (Regex.IsMatch(rtf[digitIndex].ToString(),"[0-9]")) // 숫자 체크
                {
                    numberCount++;
                    digitIndex++;
                }
                
                try
                {
                    result = int.Parse(rtf.Substring(number_AfterWord, numberCount));
                }
                catch (Exception e)
                {
                    App.MainLogger.RecordLog(LogLevel.ERROR, $"Failed Convert to Integer.{Environment.NewLine}(rtf.SubString = {rtf.Substring(number_AfterWord, numberCount)})", e);
                    return -1;
                }
                    
                if (Multiple_Spaced(rtf)) // 배수 체크
                {
                    return SelectionFont_GetHeight(SelectionStart, SelectionStart + SelectionLength) * (result / 240);
                }
                else
                {
                    return TwipsToPoint(result);
                }
            }

            return -1;
        }

        /// <summary>
        /// True only when the character right after the first "slmult" found from index 1 is '1'.
        /// If the word is missing, or is followed by any other character, the result is false.
        /// </summary>
        public bool Multiple_Spaced(string rtf)
        {
            string controlWord = "slmult";
            if (rtf.Contains(controlWord))
            {
                if (rtf[rtf.IndexOf(controlWord, 1) + controlWord.Length] == '1') // 배수 설정이면 true
                    return true;
                else // 고정값이면 false
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Integer division by 20: 1440 twips gives 72 points, and 250 gives 12, the remainder
        /// being dropped.
        /// </summary>
        private int TwipsToPoint(int twips) //한 Inch가 1440 Twips, 
        {
            return twips / 20; //TextLayerView의 폰트 사이즈가 72Point 일때 1440Twips가 나오므로 20을 나눠주는 방식으로 Twips -> Point로 변환
        }

        /// <summary>
        /// Starts from 0, so an empty list, or one holding only -1 read failures, gives 0.
        /// </summary>
        private int Max(List<int> values)
        {
            int max = 0;
            for (int i = 0; i < values.Count; i++)
            {
                max = Math.Max(max, values[i]);
            }

            return max;
        }
        #endregion

        #region # 행간 적용
        /// <summary>
        /// Applies the model's spacing rule and value to the paragraphs in the current selection,
        /// then returns the view to the top-left.
        /// </summary>
        public void TextLayerView_SpacingChanged(object sender, SpacingEventArgs e)
        {
            SetLineSpacing(e.TextLayerModel.SpacingRules, e.TextLayerModel.SpacingValues);
            FixScroll();
        }

        /// <summary>
        /// Only PFM_LINESPACING is in the mask, so other paragraph attributes are left alone.
        /// SCF_SELECTION limits the change to paragraphs touched by the selection. cbSize must hold
        /// the structure's marshalled size for the message to accept it.
        /// </summary>
        private void SetLineSpacing(byte rule, int space)
        {
            PARAFORMAT paraFormat = new PARAFORMAT();
            paraFormat.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PARAFORMAT));
            paraFormat.dwMask = PFM_LINESPACING;
            paraFormat.dyLineSpacing = space; //20 * point(space); // rule == {0,1} ? space : 20* point(space)    20 = 1point(Font Size)
            paraFormat.bLineSpacingRule = rule; // Rule - { 0, 1, 2, 3, 4, 5 };

            SendMessage(new HandleRef(this, Handle),
                EM_SETPARAFORMAT, SCF_SELECTION, ref paraFormat);
        }
        #endregion

        #region # 디자이너
        /// <summary>
        /// The container that owns the context menu; Dispose releases it together with the control.
        /// </summary>
        private IContainer components;
        private ContextMenuStrip MenuStrip_Text;
        private ToolStripMenuItem StripMenuItem_Font;
        private ToolStripMenuItem StripMenuItem_Spacing;
        private ToolStripSeparator Separator1;
        private ToolStripMenuItem StripMenuItem_Bold;
        private ToolStripMenuItem StripMenuItem_Italic;
        private ToolStripMenuItem StripMenuItem_Normal;
        private ToolStripMenuItem StripMenuItem_Underline;
        private FontDialog Dialog_Font;
        private ToolStripMenuItem StripMenuItem_Strikeout;
        private ToolStripSeparator Separator2;
        private ToolStripMenuItem StripMenuItem_Left;
        private ToolStripMenuItem StripMenuItem_Center;
        private ToolStripMenuItem StripMenuItem_Right;
        private ToolStripSeparator Separator3;
        private ToolStripMenuItem StripMenuItem_Paste;
        private ToolStripMenuItem StripMenuItem_Cut;
        private ToolStripMenuItem StripMenuItem_Copy;
        private ToolStripMenuItem StripMenuSettings;
        private ToolStripSeparator Separator4;
        private ToolStripMenuItem StripMenu_SaveTemplate;

        /// <summary>
        /// The components container is disposed only on explicit disposal; the base class then
        /// releases the window.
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
        /// Builds the context menu in its display order and hooks Opening. The placeholder captions
        /// are replaced with localized text in the constructor. The control defaults to a 16-point
        /// font, which InitializeView may replace. HideSelection is off, so the selection stays
        /// highlighted while another control has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.MenuStrip_Text = new ContextMenuStrip(this.components);
            this.StripMenuItem_Font = new ToolStripMenuItem();
            this.StripMenuItem_Spacing = new ToolStripMenuItem();
            this.Separator1 = new ToolStripSeparator();
            this.StripMenuItem_Normal = new ToolStripMenuItem();
            this.StripMenuItem_Bold = new ToolStripMenuItem();
            this.StripMenuItem_Italic = new ToolStripMenuItem();
            this.StripMenuItem_Underline = new ToolStripMenuItem();
            this.StripMenuItem_Strikeout = new ToolStripMenuItem();
            this.Separator2 = new ToolStripSeparator();
            this.StripMenuItem_Left = new ToolStripMenuItem();
            this.StripMenuItem_Center = new ToolStripMenuItem();
            this.StripMenuItem_Right = new ToolStripMenuItem();
            this.Separator3 = new ToolStripSeparator();
            this.StripMenuItem_Cut = new ToolStripMenuItem();
            this.StripMenuItem_Copy = new ToolStripMenuItem();
            this.StripMenuItem_Paste = new ToolStripMenuItem();
            this.Separator4 = new ToolStripSeparator();
            this.StripMenu_SaveTemplate = new ToolStripMenuItem();
            this.StripMenuSettings = new ToolStripMenuItem();
            this.Dialog_Font = new FontDialog();
            this.MenuStrip_Text.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStrip_Text
            // 
            this.MenuStrip_Text.Items.AddRange(new ToolStripItem[] {
                this.StripMenuItem_Font,
                this.StripMenuItem_Spacing,
                this.Separator1,
                this.StripMenuItem_Normal,
                this.StripMenuItem_Bold,
                this.StripMenuItem_Italic,
                this.StripMenuItem_Underline,
                this.StripMenuItem_Strikeout,
                this.Separator2,
                this.StripMenuItem_Left,
                this.StripMenuItem_Center,
                this.StripMenuItem_Right,
                this.Separator3,
                this.StripMenuItem_Cut,
                this.StripMenuItem_Copy,
                this.StripMenuItem_Paste,
                this.Separator4,
                this.StripMenu_SaveTemplate,
                this.StripMenuSettings});
            this.MenuStrip_Text.Name = "MenuStrip_Text";
            this.MenuStrip_Text.Size = new Size(183, 358);
            this.MenuStrip_Text.Opening += new CancelEventHandler(this.MenuStrip_Text_Opening);
            // 
            // StripMenuItem_Font
            // 
            this.StripMenuItem_Font.Name = "StripMenuItem_Font";
            this.StripMenuItem_Font.Size = new Size(182, 22);
            this.StripMenuItem_Font.Text = "toolStripMenuItem1";
            // 
            // StripMenuItem_Spacing
            // 
            this.StripMenuItem_Spacing.Name = "StripMenuItem_Spacing";
            this.StripMenuItem_Spacing.Size = new Size(182, 22);
            this.StripMenuItem_Spacing.Text = "toolStripMenuItem1";
            // 
            // Separator1
            // 
            this.Separator1.Name = "Separator1";
            this.Separator1.Size = new Size(179, 6);
            // 
            // StripMenuItem_Normal
            // 
            this.StripMenuItem_Normal.Name = "StripMenuItem_Normal";
            this.StripMenuItem_Normal.Size = new Size(182, 22);
            this.StripMenuItem_Normal.Text = "toolStripMenuItem4";
            // 
            // StripMenuItem_Bold
            // 
            this.StripMenuItem_Bold.Name = "StripMenuItem_Bold";
            this.StripMenuItem_Bold.Size = new Size(182, 22);
            this.StripMenuItem_Bold.Text = "toolStripMenuItem2";
            // 
            // StripMenuItem_Italic
            // 
            this.StripMenuItem_Italic.Name = "StripMenuItem_Italic";
            this.StripMenuItem_Italic.Size = new Size(182, 22);
            this.StripMenuItem_Italic.Text = "toolStripMenuItem3";
            // 
            // StripMenuItem_Underline
            // 
            this.StripMenuItem_Underline.Name = "StripMenuItem_Underline";
            this.StripMenuItem_Underline.Size = new Size(182, 22);
            this.StripMenuItem_Underline.Text = "toolStripMenuItem1";
            // 
            // StripMenuItem_Strikeout
            // 
            this.StripMenuItem_Strikeout.Name = "StripMenuItem_Strikeout";
            this.StripMenuItem_Strikeout.Size = new Size(182, 22);
            this.StripMenuItem_Strikeout.Text = "toolStripMenuItem1";
            // 
            // Separator2
            // 
            this.Separator2.Name = "Separator2";
            this.Separator2.Size = new Size(179, 6);
            // 
            // StripMenuItem_Left
            // 
            this.StripMenuItem_Left.Name = "StripMenuItem_Left";
            this.StripMenuItem_Left.Size = new Size(182, 22);
            this.StripMenuItem_Left.Text = "toolStripMenuItem1";
            // 
            // StripMenuItem_Center
            // 
            this.StripMenuItem_Center.Name = "StripMenuItem_Center";
            this.StripMenuItem_Center.Size = new Size(182, 22);
            this.StripMenuItem_Center.Text = "toolStripMenuItem2";
            // 
            // StripMenuItem_Right
            // 
            this.StripMenuItem_Right.Name = "StripMenuItem_Right";
            this.StripMenuItem_Right.Size = new Size(182, 22);
            this.StripMenuItem_Right.Text = "toolStripMenuItem3";
            // 
            // Separator3
            // 
            this.Separator3.Name = "Separator3";
            this.Separator3.Size = new Size(179, 6);
            // 
            // StripMenuItem_Cut
            // 
            this.StripMenuItem_Cut.Name = "StripMenuItem_Cut";
            this.StripMenuItem_Cut.Size = new Size(182, 22);
            this.StripMenuItem_Cut.Text = "StripMenuItem_Cut";
            // 
            // StripMenuItem_Copy
            // 
            this.StripMenuItem_Copy.Name = "StripMenuItem_Copy";
            this.StripMenuItem_Copy.Size = new Size(182, 22);
            this.StripMenuItem_Copy.Text = "toolStripMenuItem1";
            // 
            // StripMenuItem_Paste
            // 
            this.StripMenuItem_Paste.Name = "StripMenuItem_Paste";
            this.StripMenuItem_Paste.Size = new Size(182, 22);
            this.StripMenuItem_Paste.Text = "toolStripMenuItem1";
            // 
            // Separator4
            // 
            this.Separator4.Name = "Separator4";
            this.Separator4.Size = new Size(179, 6);
            // 
            // StripMenu_SaveTemplate
            // 
            this.StripMenu_SaveTemplate.Name = "StripMenu_SaveTemplate";
            this.StripMenu_SaveTemplate.Size = new Size(182, 22);
            this.StripMenu_SaveTemplate.Text = "toolStripMenuItem1";
            // 
            // StripMenuSettings
            // 
            this.StripMenuSettings.Name = "StripMenuSettings";
            this.StripMenuSettings.Size = new Size(182, 22);
            this.StripMenuSettings.Text = "toolStripMenuItem1";
            // 
            // TextLayerView
            // 
            this.BorderStyle = BorderStyle.None;
            this.Font = new Font("굴림", 16F);
            this.HideSelection = false;
            this.ImeMode = ImeMode.On;
            this.Margin = new Padding(0);
            this.MenuStrip_Text.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
