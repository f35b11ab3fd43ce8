/*
 * Two user controls edit a spacing value in points: a slider whose thumb X position is the value,
 * and a combo-style box that shows the value as a label, swaps to a text box for typing and offers
 * a preset list. Both assume their parent is a SpacingCtrl and reach it through `as` casts,
 * forwarding keys and pushing changes to it. The slider reports every thumb move to the parent's
 * ComboBox_Label_Text. The combo box sets the parent's SliderButton_X and calls Apply_Spacing or
 * Apply_SingleSpacing when its label text changes, clamping typed values to the slider's
 * MinValue..MaxValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cyrerio.Application.View
{
    /// <summary>
    /// The thumb is a Button moved horizontally over a 1-px-tall disabled Label that draws the
    /// track, so the thumb's X coordinate is itself the value.
    /// </summary>
    public class CustomTrackBar : UserControl
    {
        /// <summary>
        /// True only between MouseDown and MouseUp on the thumb; MouseMove ignores motion
        /// otherwise.
        /// </summary>
        bool MouseMoved = false;
        /// <summary>
        /// mouseStartPoint holds the screen position of the last handled mouse event and is
        /// refreshed after each move, so each move applies only the delta since the previous event.
        /// </summary>
        Point mouseLocation, mouseStartPoint;
        /// <summary>
        /// Candidate thumb position for a drag step, applied only when it fits inside the track.
        /// </summary>
        Point SliderButton_Point;

        private IContainer components = null;
        private ToolTip ToolTip_Spacing;
        private Label SliderValue;
        private Button SliderButton;

        public CustomTrackBar()
        {
            InitializeComponent();
            this.ToolTip_Spacing.SetToolTip(this, Properties.Messages.Menu_Spacing);
        }

        public Image SliderButton_Image
        {
            set
            {
                SliderButton.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Largest X that keeps the thumb inside the track: with the designer sizes, 108 - 8 = 100.
        /// It follows any resize of either child.
        /// </summary>
        public int MaxValue
        {
            get
            {
                return SliderValue.Width - SliderButton.Width;
            }
        }
        public int MinValue
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The setter does no range check; the resulting LocationChanged still updates the parent's
        /// label.
        /// </summary>
        public int SliderButtonX
        {
            get
            {
                return SliderButton.Location.X;
            }
            set
            {
                SliderButton.Location = new Point(value, SliderButton.Location.Y);
            }
        }
        private void SliderButton_MouseUp(object sender, MouseEventArgs e)
        {
            MouseMoved = false;
        }
        /// <summary>
        /// Screen coordinates are used because the thumb moves under the cursor, so coordinates
        /// relative to the button would shift with it.
        /// </summary>
        private void SliderButton_MouseDown(object sender, MouseEventArgs e)
        {
            MouseMoved = true;
            mouseStartPoint = (sender as Control).PointToScreen(new Point(e.X, e.Y));
        }
        private void SliderButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMoved)
            {
                mouseLocation = (sender as Control).PointToScreen(new Point(e.X, e.Y));
                // Example: thumb at X 40 and the cursor 5 px right of the last event gives a
                // candidate X of 45.
                SliderButton_Point = new Point(SliderButton.Location.X + (mouseLocation.X - mouseStartPoint.X), SliderButton.Location.Y);
                mouseStartPoint = (sender as Control).PointToScreen(new Point(e.X, e.Y));

                // An out-of-range step is dropped whole rather than clamped, so the thumb stays
                // where it was for that event.
                if (SliderButton_Point.X >= MinValue && SliderButton_Point.X + SliderButton.Width <= SliderValue.Width)
                {
                    SliderButton.Location = SliderButton_Point;
                }
            }
        }

        /// <summary>
        /// Public so CustomComboBox can forward arrow keys to it; Left/Down move the thumb 1 px
        /// left and Right/Up 1 px right, within MinValue..MaxValue.
        /// </summary>
        public void SliderButton_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Down:
                    if (SliderButton.Location.X - 1 >= MinValue)
                        SliderButton.Location = new Point(SliderButton.Location.X - 1, SliderButton.Location.Y);
                    break;
                case Keys.Right:
                case Keys.Up:
                    if (SliderButton.Location.X + 1 <= MaxValue)
                        SliderButton.Location = new Point(SliderButton.Location.X + 1, SliderButton.Location.Y);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A click on the track jumps the thumb: within one thumb width of the left edge it goes to
        /// 0, within one thumb width of the right end it goes to MaxValue, otherwise it is centred
        /// on the click, so a click at X 50 puts the thumb at 46.
        /// </summary>
        private void CustomTrackBar_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Location.X <= SliderButton.Width)
                SliderButton.Location = new Point(0, SliderButton.Location.Y);
            else if (e.Location.X >= SliderValue.Width - SliderButton.Width)
                SliderButton.Location = new Point(SliderValue.Width - SliderButton.Width, SliderButton.Location.Y);
            else
                SliderButton.Location = new Point(e.Location.X - SliderButton.Width / 2, SliderButton.Location.Y);
        }
        /// <summary>
        /// Runs on every move, whether by drag, key, click or SliderButtonX, and sends the X
        /// coordinate as text to the parent.
        /// </summary>
        private void SliderButton_LocationChanged(object sender, EventArgs e)
        {
            (this.Parent as SpacingCtrl).ComboBox_Label_Text = SliderButton.Location.X.ToString();
        }
        /// <summary>
        /// Escape sends the grandparent MenuCtrl back to its Title sub-control; any other key is
        /// passed to the SpacingCtrl.
        /// </summary>
        private void Slider_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                ((this.Parent as SpacingCtrl).Parent as MenuCtrl).ChangeSubCtrl(MenuCtrl.MenuList.Title);
            else
                (this.Parent as SpacingCtrl).SpacingCtrl_KeyDown(sender, e);
        }
        private void CustomTrackBar_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            (this.Parent as SpacingCtrl).SpacingCtrl_PreviewKeyDown(sender, e);
        }

        /// <summary>
        /// The components container owns the tooltip, so disposing it releases the tooltip too.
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
        /// The thumb has TabStop off, so key handling comes through the handlers attached to both
        /// the thumb and the whole control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SliderButton = new Button();
            this.SliderValue = new Label();
            this.ToolTip_Spacing = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // SliderButton
            // 
            this.SliderButton.BackgroundImage = Properties.Resources.ic_line_spacing_slider_bt_gray;
            this.SliderButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.SliderButton.FlatAppearance.BorderSize = 0;
            this.SliderButton.FlatStyle = FlatStyle.Flat;
            this.SliderButton.Location = new Point(0, 0);
            this.SliderButton.Margin = new Padding(0);
            this.SliderButton.Name = "SliderButton";
            this.SliderButton.Size = new Size(8, 19);
            this.SliderButton.TabIndex = 0;
            this.SliderButton.TabStop = false;
            this.SliderButton.UseVisualStyleBackColor = true;
            this.SliderButton.LocationChanged += new EventHandler(this.SliderButton_LocationChanged);
            this.SliderButton.KeyDown += new KeyEventHandler(this.Slider_KeyDown);
            this.SliderButton.MouseDown += new MouseEventHandler(this.SliderButton_MouseDown);
            this.SliderButton.MouseMove += new MouseEventHandler(this.SliderButton_MouseMove);
            this.SliderButton.MouseUp += new MouseEventHandler(this.SliderButton_MouseUp);
            this.SliderButton.PreviewKeyDown += new PreviewKeyDownEventHandler(this.SliderButton_PreviewKeyDown);
            // 
            // SliderValue
            // 
            this.SliderValue.BackColor = SystemColors.Control;
            this.SliderValue.Enabled = false;
            this.SliderValue.Location = new Point(0, 9);
            this.SliderValue.Margin = new Padding(0);
            this.SliderValue.Name = "SliderValue";
            this.SliderValue.Size = new Size(108, 1);
            this.SliderValue.TabIndex = 1;
            // 
            // CustomTrackBar
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.SliderButton);
            this.Controls.Add(this.SliderValue);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = Color.Transparent;
            this.Margin = new Padding(0);
            this.Name = "CustomTrackBar";
            this.Size = new Size(108, 19);
            this.KeyDown += new KeyEventHandler(this.Slider_KeyDown);
            this.MouseClick += new MouseEventHandler(this.CustomTrackBar_MouseClick);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.CustomTrackBar_PreviewKeyDown);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Four overlapping children act as one box: a label showing the value, a hidden TextBox in the
    /// same spot for typing, a disabled ComboBox holding the presets and a button that opens its
    /// list.
    /// </summary>
    public class CustomComboBox:UserControl
    {
        private IContainer components = null;
        private ComboBox ComboBox;
        private ToolTip ToolTip_ComboBox;
        private TextBox EditBox;
        private Button Button_ComboBox;
        private Label Text_EditBox;

        /// <summary>
        /// Target line height in pixels for every child font.
        /// </summary>
        readonly int FixedFontHeight = 14; //px

        public CustomComboBox()
        {
            InitializeComponent();
            // Every item is shown without scrolling: 12 items at ItemHeight 20 give a drop-down
            // height of 20 * 2 * 12 = 480. Item 0 is then replaced with the localized Auto text.
            // Setting the label here happens before the control has a parent, so TextChanged
            // applies nothing.
            ComboBox.MaxDropDownItems = ComboBox.Items.Count;
            ComboBox.DropDownHeight = ComboBox.ItemHeight * 2 * ComboBox.MaxDropDownItems;
            ComboBox.Items[0] = Properties.Messages.ComboBox_Auto;
            Text_EditBox.Text = ComboBox.Items[0].ToString();

            // With the designer's Transparent back colour (alpha 0) the hover colour is the same
            // colour at alpha 20.
            Color hoverColor = Color.FromArgb(BackColor.A + 20, BackColor.R, BackColor.G, BackColor.B);
            Button_ComboBox.FlatAppearance.MouseOverBackColor = hoverColor;
            Button_ComboBox.FlatAppearance.MouseDownBackColor = hoverColor;

            // Each font is rebuilt in pixel units and then resized so its line spacing is
            // FixedFontHeight.
            Font labelFont = new Font(Text_EditBox.Font.FontFamily, Text_EditBox.Font.Size, Text_EditBox.Font.Style, GraphicsUnit.Pixel);
            Text_EditBox.Font = ValidateFontHeight(labelFont, FixedFontHeight);   //FixedFontHeight = 일정한 폰트 세로길이
            Font editBoxFont = new Font(EditBox.Font.FontFamily, EditBox.Font.Size, EditBox.Font.Style, GraphicsUnit.Pixel);
            EditBox.Font = ValidateFontHeight(editBoxFont, FixedFontHeight);
            Font comboBoxFont = new Font(ComboBox.Font.FontFamily, ComboBox.Font.Size, ComboBox.Font.Style, GraphicsUnit.Pixel);
            ComboBox.Font = ValidateFontHeight(comboBoxFont, FixedFontHeight);

            ToolTip_ComboBox.SetToolTip(Button_ComboBox, Properties.Messages.Tip_ComboBox);
            Button_ComboBox.AccessibleName = Properties.Messages.Tip_ComboBox;
        }
        /// <summary>
        /// Only the family and style of fnt are used. The size is the em size whose line spacing
        /// equals FixedHeight: for a family with em height 2048 and line spacing 2384, 14 * 2048 /
        /// 2384 ≈ 12.03 px.
        /// </summary>
        private Font ValidateFontHeight(Font fnt, float FixedHeight)
        {
            float emHeight = fnt.FontFamily.GetEmHeight(fnt.Style);
            float lineSpacing = fnt.FontFamily.GetLineSpacing(fnt.Style);
            float size = (FixedHeight * emHeight) / lineSpacing;
            return new Font(fnt.FontFamily, size, fnt.Style, GraphicsUnit.Pixel);
        }
        /// <summary>
        /// The button never keeps focus; it hands focus to the SpacingCtrl so keys keep reaching
        /// the parent's handlers.
        /// </summary>
        private void Button_ComboBox_GotFocus(object sender, EventArgs e)
        {
            (this.Parent as SpacingCtrl).Focus();
        }

        /// <summary>
        /// Setting this raises the label's TextChanged, which can apply spacing on the parent.
        /// </summary>
        public String Text_EditBox_Text
        {
            get
            {
                return Text_EditBox.Text;
            }
            set
            {
                Text_EditBox.Text = value;
            }
        }
        public String SetEditBox_Text
        {
            set
            {
                EditBox.Text = value;
            }
        }
        /// <summary>
        /// Each item's text is drawn centred; when e.Index is -1 only the background is painted.
        /// </summary>
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e) 
        {
            e.DrawBackground();

            if (e.Index >= 0)
            {
                using (StringFormat sf = new StringFormat{ LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center })
                using (Brush brush = new SolidBrush(ComboBox.ForeColor))
                    e.Graphics.DrawString(ComboBox.Items[e.Index].ToString(), ComboBox.Font, brush, e.Bounds, sf);
            }
        }
        private void Text_EditBox_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.Text_EditBox.DisplayRectangle, Color.White, ButtonBorderStyle.Solid);
        }
        #region EditBox
        private void EditBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace are typed. With MaxLength 3 the value stays within 0 to
            // 999; pasted text may hold anything, so it is parsed only once TryParse accepts it.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back))
                e.Handled = true;
        }
        /// <summary>
        /// Enter and Escape commit just as losing focus does. Up and Down step the typed value by 1
        /// within the slider range and copy it to the label without "pt", which TextChanged can
        /// still parse.
        /// </summary>
        private void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Escape:
                    EditBox_LostFocus();
                    break;
                case Keys.Up:
                    // TryParse guards the int.Parse calls, so non-numeric text makes Up do
                    // nothing.
                    if (int.TryParse(EditBox.Text, out _) && int.Parse(EditBox.Text) < (this.Parent as SpacingCtrl).SliderBar.MaxValue)
                    {
                        EditBox.Text = (int.Parse(EditBox.Text) + 1).ToString();
                        Text_EditBox.Text = EditBox.Text;
                    }
                    break;
                case Keys.Down:
                    if(int.TryParse(EditBox.Text, out _) && int.Parse(EditBox.Text) > (this.Parent as SpacingCtrl).SliderBar.MinValue)
                    {
                        EditBox.Text = (int.Parse(EditBox.Text) - 1).ToString();
                        Text_EditBox.Text = EditBox.Text;
                    }
                    break;
                // Every other key goes to the SpacingCtrl's own handler.
                default:
                    (this.Parent as SpacingCtrl).SpacingCtrl_KeyDown(sender, e);
                    break;
            }
        }
        private void EditBox_LostFocus(object sender, EventArgs e)
        {
            EditBox_LostFocus();
        }
        /// <summary>
        /// Empty or non-numeric input blanks the label. Otherwise the value is clamped to the
        /// slider range and given "pt": 150 becomes "100pt". CanSpaced is set first so the label
        /// change applies the spacing.
        /// </summary>
        private void EditBox_LostFocus()
        {
            if (!int.TryParse(EditBox.Text, out _))
                Text_EditBox.Text = "";
            else
            {
                (this.Parent as SpacingCtrl).CanSpaced = true;

                if (EditBox.TextLength != 0 && int.Parse(EditBox.Text) < (this.Parent as SpacingCtrl).SliderBar.MinValue)
                    Text_EditBox.Text = (this.Parent as SpacingCtrl).SliderBar.MinValue.ToString() + "pt";
                else if (EditBox.TextLength != 0 && int.Parse(EditBox.Text) > (this.Parent as SpacingCtrl).SliderBar.MaxValue)
                    Text_EditBox.Text = (this.Parent as SpacingCtrl).SliderBar.MaxValue.ToString() + "pt";
                else
                    Text_EditBox.Text = int.Parse(EditBox.Text).ToString() + "pt";
            }

            // Swaps back from editor to label, then moves focus to the parent so keys return to
            // it.
            EditBox.Visible = false;
            EditBox.Enabled = false;
            Text_EditBox.Visible = true;
            Text_EditBox.Enabled = true;

            (this.Parent as SpacingCtrl).Focus();
        }
        #endregion

        /// <summary>
        /// Clicking the label opens the editor pre-filled: Auto becomes the parent's
        /// GetHeightValue(), an empty label stays empty, and "12pt" becomes "12".
        /// </summary>
        private void Text_EditBox_Click(object sender, EventArgs e)
        {
            if (Text_EditBox.Text.Equals(Properties.Messages.ComboBox_Auto))
            {
                EditBox.Text = (this.Parent as SpacingCtrl).GetHeightValue().ToString();
            }
            else if (String.IsNullOrEmpty(Text_EditBox.Text))
                EditBox.Text = "";
            else
                EditBox.Text = Text_EditBox.Text.Replace("pt", "");

            Text_EditBox.Visible = false;
            Text_EditBox.Enabled = false;
            EditBox.Enabled = true;
            EditBox.Visible = true;

            EditBox.Focus();
        }
        /// <summary>
        /// Auto moves the slider to GetHeightValue() and applies single spacing. Any other
        /// non-empty text is applied only while CanSpaced is true, after stripping "pt". CanSpaced
        /// is set back to true afterwards, so clearing it before changing the label skips just that
        /// one application.
        /// </summary>
        private void Text_EditBox_TextChanged(object sender, EventArgs e)
        {
            if (this.Parent is SpacingCtrl)
            {
                SpacingCtrl spacingCtrl = this.Parent as SpacingCtrl;

                if (Text_EditBox.Text.Equals(Properties.Messages.ComboBox_Auto))
                {
                    spacingCtrl.SliderButton_X = spacingCtrl.GetHeightValue();
                    spacingCtrl.Apply_SingleSpacing();
                }
                else if (spacingCtrl.CanSpaced && !String.IsNullOrEmpty(Text_EditBox.Text))
                {
                    spacingCtrl.SliderButton_X = int.Parse(this.Text_EditBox_Text.Replace("pt", ""));
                    spacingCtrl.Apply_Spacing(int.Parse(this.Text_EditBox_Text.Replace("pt", "")));
                }
                spacingCtrl.CanSpaced = true;
            }
        }
        /// <summary>
        /// CanSpaced is set first so the label change below applies the chosen preset; for Auto the
        /// slider is moved to GetHeightValue() before the label changes.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {          
            (this.Parent as SpacingCtrl).CanSpaced = true;

            if (ComboBox.SelectedItem != null && ComboBox.SelectedItem.Equals(Properties.Messages.ComboBox_Auto))
            {
                (this.Parent as SpacingCtrl).SliderButton_X = (this.Parent as SpacingCtrl).GetHeightValue();
                Text_EditBox.Text = ComboBox.SelectedItem.ToString();
            }
            else
                Text_EditBox.Text = ComboBox.SelectedItem.ToString();
        }
        /// <summary>
        /// Index 0 is the localized Auto entry set in the constructor.
        /// </summary>
        public void ComboBox_Select_Auto()
        {
            ComboBox.SelectedIndex = 0;
            Text_EditBox.Text = ComboBox.SelectedItem.ToString();
        }
        /// <summary>
        /// The ComboBox itself stays disabled and hidden behind the other children; only its list
        /// is opened here.
        /// </summary>
        private void Button_ComboBox_Click(object sender, EventArgs e)
        {
            ComboBox.DroppedDown = true;
        }

        private void CustomComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            (this.Parent as SpacingCtrl).SpacingCtrl_KeyDown(sender, e);
        }
        /// <summary>
        /// Arrow keys reach both the slider and the SpacingCtrl, so they move the thumb even while
        /// this control has focus.
        /// </summary>
        private void CustomComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            (this.Parent as SpacingCtrl).SliderBar.SliderButton_PreviewKeyDown(sender, e);
            (this.Parent as SpacingCtrl).SpacingCtrl_PreviewKeyDown(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Earlier-added controls sit in front, so the button is on top, then the label, then the
        /// text box, then the combo box at Y -7. The text box takes at most three characters with
        /// the IME disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ComboBox = new ComboBox();
            this.ToolTip_ComboBox = new ToolTip(this.components);
            this.EditBox = new TextBox();
            this.Text_EditBox = new Label();
            this.Button_ComboBox = new Button();
            this.SuspendLayout();
            // 
            // ComboBox
            // 
            this.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.ComboBox.DropDownHeight = 220;
            this.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBox.Enabled = false;
            this.ComboBox.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ComboBox.FormattingEnabled = true;
            this.ComboBox.IntegralHeight = false;
            this.ComboBox.ItemHeight = 20;
            this.ComboBox.Items.AddRange(new object[] {
            "Auto",
            "8pt",
            "9pt",
            "10pt",
            "11pt",
            "12pt",
            "14pt",
            "16pt",
            "18pt",
            "24pt",
            "30pt",
            "36pt"});
            this.ComboBox.Location = new Point(0, -7);
            this.ComboBox.Margin = new Padding(0);
            this.ComboBox.MaxDropDownItems = 1;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.Size = new Size(69, 26);
            this.ComboBox.TabIndex = 3;
            this.ComboBox.TabStop = false;
            this.ComboBox.DrawItem += new DrawItemEventHandler(this.ComboBox_DrawItem);
            this.ComboBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // EditBox
            // 
            this.EditBox.Anchor = AnchorStyles.None;
            this.EditBox.Enabled = false;
            this.EditBox.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.EditBox.ImeMode = ImeMode.Disable;
            this.EditBox.Location = new Point(0, 0);
            this.EditBox.Margin = new Padding(0);
            this.EditBox.MaxLength = 3;
            this.EditBox.Multiline = true;
            this.EditBox.Name = "EditBox";
            this.EditBox.Size = new Size(53, 19);
            this.EditBox.TabIndex = 2;
            this.EditBox.TabStop = false;
            this.EditBox.TextAlign = HorizontalAlignment.Center;
            this.EditBox.KeyDown += new KeyEventHandler(this.EditBox_KeyDown);
            this.EditBox.KeyPress += new KeyPressEventHandler(this.EditBox_KeyPress);
            this.EditBox.LostFocus += new EventHandler(this.EditBox_LostFocus);
            // 
            // Text_EditBox
            // 
            this.Text_EditBox.BackColor = Color.Transparent;
            this.Text_EditBox.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Text_EditBox.ForeColor = Color.White;
            this.Text_EditBox.Location = new Point(0, 0);
            this.Text_EditBox.Margin = new Padding(0);
            this.Text_EditBox.Name = "Text_EditBox";
            this.Text_EditBox.Size = new Size(53, 19);
            this.Text_EditBox.TabIndex = 0;
            this.Text_EditBox.TextAlign = ContentAlignment.MiddleCenter;
            this.Text_EditBox.TextChanged += new EventHandler(this.Text_EditBox_TextChanged);
            this.Text_EditBox.Click += new EventHandler(this.Text_EditBox_Click);
            this.Text_EditBox.Paint += new PaintEventHandler(this.Text_EditBox_Paint);
            // 
            // Button_ComboBox
            // 
            this.Button_ComboBox.Anchor = AnchorStyles.None;
            this.Button_ComboBox.BackColor = Color.Transparent;
            this.Button_ComboBox.BackgroundImage = Properties.Resources.ic_line_spacing_drop_bt;
            this.Button_ComboBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button_ComboBox.FlatAppearance.BorderSize = 0;
            this.Button_ComboBox.FlatStyle = FlatStyle.Flat;
            this.Button_ComboBox.Location = new Point(52, 0);
            this.Button_ComboBox.Margin = new Padding(0);
            this.Button_ComboBox.Name = "Button_ComboBox";
            this.Button_ComboBox.Size = new Size(17, 19);
            this.Button_ComboBox.TabIndex = 1;
            this.Button_ComboBox.TabStop = false;
            this.Button_ComboBox.UseVisualStyleBackColor = false;
            this.Button_ComboBox.Click += new EventHandler(this.Button_ComboBox_Click);
            this.Button_ComboBox.GotFocus += new EventHandler(this.Button_ComboBox_GotFocus);
            // 
            // CustomComboBox
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.Button_ComboBox);
            this.Controls.Add(this.Text_EditBox);
            this.Controls.Add(this.EditBox);
            this.Controls.Add(this.ComboBox);
            this.ForeColor = Color.Transparent;
            this.Margin = new Padding(0);
            this.Name = "CustomComboBox";
            this.Size = new Size(69, 19);
            this.KeyDown += new KeyEventHandler(this.CustomComboBox_KeyDown);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.CustomComboBox_PreviewKeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
