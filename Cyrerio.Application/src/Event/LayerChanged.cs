/*
 * Event data for a layer order change, carrying the handle of the selected layer's view plus the
 * Most and Forward flags, all taken unchanged from the constructor and not settable from outside.
 */
using System;

namespace Cyrerio.Application.Event
{
    /// <summary>
    /// レイヤーの並び順が変更されたことを伝える
    /// </summary>
    public class LayerChanged : EventArgs
    {
        /// <summary>
        /// 選択レイヤーのViewのhandle
        /// </summary>
        public IntPtr SelectViewHandle { get; private set; }

        public bool Most { get; private set; }

        public bool Forward { get; private set; }

        public LayerChanged(IntPtr thisHandle, bool most, bool forward)
        {
            SelectViewHandle = thisHandle;
            Most = most;
            Forward = forward;
        }
    }
}
