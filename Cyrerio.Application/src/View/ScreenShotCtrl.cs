/*
 * Builds a fixed dark gray strip, 312 wide and as tall as the menu, filled with one centred white
 * label holding the screenshot tip. Its empty Menu_Leave override keeps the base class's leave
 * handling from running for this panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Application.View
{
    /// <summary>
    /// Shown while a screenshot is taken.
    /// </summary>
    public class ScreenShotCtrl : CommonCtrl
    {
        public ScreenShotCtrl()
        {
            BackColor = Color.DarkGray;
            Margin = new Padding(0);
            Size = new Size(312, MenuCtrl.MenuHeight);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = Properties.Messages.Tip_Screenshot,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White
            });
        }

        protected override void Menu_Leave(object sender, EventArgs e)
        {
        }
    }
}
