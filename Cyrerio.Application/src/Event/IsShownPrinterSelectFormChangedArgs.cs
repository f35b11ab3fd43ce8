/*
 * Event data carrying whether the printer selection window is now shown, fixed when the object is
 * built.
 */
using System;

namespace Cyrerio.Application.Event
{
    public class IsShownPrinterSelectFormChangedArgs : EventArgs
    {
        /// <summary>
        /// プリンタの選択ウィンドウが表示されているか
        /// </summary>
        public bool IsShown { get; }

        public IsShownPrinterSelectFormChangedArgs(bool isShown)
        {
            IsShown = isShown;
        }
    }
}
