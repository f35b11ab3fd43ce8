/*
 * Holds the copy count as the text of a centred label, with up and down buttons docked in a panel
 * on its right. Button clicks, the Up and Down keys and the wheel over the label all go through
 * Step, which clamps into 1..MaxValue. The label's text is the only store of the number and is
 * parsed back on each read. Each real change calls ChangeCopies on the parent TitleCtrl when that
 * sits inside a MenuCtrl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Application.View
{
    /// <summary>
    /// The copies counter: a number from 1 to MaxValue, raised and lowered by its arrows, the
    /// arrow keys or the mouse wheel. Each change goes to its TitleCtrl.
    /// </summary>
    public class CustomCounter : UserControl
    {
        private const int MinValue = 1;
        private readonly Label number = new Label();
        private readonly Button up = new Button();
        private readonly Button down = new Button();
        private int maxValue = 99;

        public CustomCounter()
        {
            number.Dock = DockStyle.Fill;
            number.TextAlign = ContentAlignment.MiddleCenter;
            number.ForeColor = Color.White;
            number.BackColor = Color.Transparent;
            number.Font = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold);
            number.Text = MinValue.ToString();

            foreach (var button in new[] { up, down })
            {
                button.Dock = button == up ? DockStyle.Top : DockStyle.Bottom;
                button.Height = 15;
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.ForeColor = Color.White;
                button.Font = new Font(FontFamily.GenericSansSerif, 6f);
                button.TabStop = false;
            }
            up.Text = "▲";
            down.Text = "▼";
            up.Click += (sender, e) => Step(1);
            down.Click += (sender, e) => Step(-1);

            var arrows = new Panel { Dock = DockStyle.Right, Width = 18 };
            arrows.Controls.Add(up);
            arrows.Controls.Add(down);
            // The label, added first, sits at the front of the z-order and docks last, so it fills
            // only the space left of the arrow panel.
            Controls.Add(number);
            Controls.Add(arrows);
            // Math.Sign makes each wheel event one step whatever its Delta, so a delta of 240
            // still moves by 1.
            number.MouseWheel += (sender, e) => Step(Math.Sign(e.Delta));
        }

        public int MaxValue
        {
            get { return maxValue; }
            // Changing the limit leaves the shown number as it is; the new limit applies from the
            // next step.
            set { maxValue = value; }
        }

        public override string Text
        {
            get { return number.Text; }
            set
            {
                // At a limit a step yields the same text, e.g. 99 + 1 clamps back to "99", so no
                // event is raised and ChangeCopies is not called.
                if (number.Text != value)
                {
                    number.Text = value;
                    OnTextChanged(EventArgs.Empty);
                }
            }
        }

        private int Value
        {
            // Text that is not a number counts as 1, so one step up from it shows 2.
            get { return int.TryParse(Text, out int value) ? value : MinValue; }
            set { Text = Math.Max(MinValue, Math.Min(maxValue, value)).ToString(); }
        }

        private void Step(int delta)
        {
            Value += delta;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Parent is TitleCtrl title && title.Parent is MenuCtrl)
            {
                title.ChangeCopies();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Without this, Up and Down act as navigation keys and never reach OnKeyDown.
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                Step(1);
            else if (e.KeyCode == Keys.Down)
                Step(-1);
            base.OnKeyDown(e);
        }
    }
}
