using System;
using System.Drawing;

namespace Cyrerio.Library
{
    public static class PInvoke
    {
        /// <summary>
        /// DPI of the primary screen, read from a screen Graphics.
        /// </summary>
        public static (int X, int Y) GetMonitorDPI()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return ((int)g.DpiX, (int)g.DpiY);
            }
        }
    }
}
