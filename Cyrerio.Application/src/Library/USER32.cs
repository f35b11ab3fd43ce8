/*
 * Declares user32 message calls, plus the structure and constants a rich edit control takes to
 * change paragraph line spacing, and message and hit-test codes for non-client mouse handling.
 * PARAFORMAT uses sequential layout, so its field order and sizes have to match the native
 * structure.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyrerio.Library
{
    /// <summary>
    /// The Win32 calls of user32 as the views make them.
    /// </summary>
    public static class USER32
    {
        public const int EM_SETPARAFORMAT = 0x0447;
        public const uint PFM_LINESPACING = 0x00000100;
        public const int SCF_SELECTION = 0x0001;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// HandleRef keeps the owning object alive until the call returns, and the struct is passed
        /// by pointer for the control to read.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, ref PARAFORMAT lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Unlike SendMessage, PostMessage queues the message and returns without waiting for it to
        /// be handled.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
    }

    /// <summary>
    /// PARAFORMAT2 of the rich edit control.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PARAFORMAT
    {
        /// <summary>
        /// Must be set to the marshalled size of this struct, because the control reads it to tell
        /// which format version it was given.
        /// </summary>
        public int cbSize;
        /// <summary>
        /// The control applies only the fields named by these mask bits, for example
        /// PFM_LINESPACING for dyLineSpacing and bLineSpacingRule.
        /// </summary>
        public uint dwMask;
        public short wNumbering;
        public short wReserved;
        public int dxStartIndent;
        public int dxRightIndent;
        public int dxOffset;
        public short wAlignment;
        public short cTabCount;
        /// <summary>
        /// Marshalled inline as exactly 32 ints, so an array that is set must have that length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] rgxTabs;
        public int dySpaceBefore;
        public int dySpaceAfter;
        public int dyLineSpacing;
        public short sStyle;
        public byte bLineSpacingRule;
        public byte bOutlineLevel;
        public short wShadingWeight;
        public short wShadingStyle;
        public short wNumberingStart;
        public short wNumberingStyle;
        public short wNumberingTab;
        public short wBorderSpace;
        public short wBorderWidth;
        public short wBorders;
    }

    public enum WinMsg
    {
        HT_CAPTION = 0x02,
        WM_NCHITTEST = 0x84,
        WM_NCLBUTTONDOWN = 0xA1
    }
}
