using Cyrerio.Application.View;
using Cyrerio.Application.ViewModel;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// A panel of the menu bar. Menu_Leave runs when the pointer leaves the panel, not when it
    /// only moves onto one of the panel's buttons.
    /// </summary>
    [TypeDescriptionProvider(typeof(ViewDescProvider<CommonCtrl, UserControl>))]
    public abstract class CommonCtrl : UserControl
    {
        /// <summary>
        /// The memo this menu belongs to; MenuCtrl sets it.
        /// </summary>
        protected internal MemoViewModel memoViewModel;

        protected CommonCtrl()
        {
            MouseLeave += PointerLeave;
        }

        protected abstract void Menu_Leave(object sender, EventArgs e);

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.MouseLeave += PointerLeave;
        }

        private void PointerLeave(object sender, EventArgs e)
        {
            if (Visible && !ClientRectangle.Contains(PointToClient(MousePosition)))
            {
                Menu_Leave(sender, e);
            }
        }
    }
}
