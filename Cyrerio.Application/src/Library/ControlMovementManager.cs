/*
 * Init attaches MouseDown, MouseMove and MouseUp handlers to one control, and the three share a
 * drag state captured in the closure. MouseDown picks a drag mode from where the press lands and
 * records the screen pointer and the control's bounds. MouseMove applies the pointer's offset from
 * that start to the recorded bounds, or just sets the cursor when no drag is active. MouseUp ends
 * the drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Library
{
    /// <summary>
    /// Lets the user move a control by dragging it, and resize it by dragging its right or bottom
    /// edge or its bottom-right corner.
    /// </summary>
    public static class ControlMovementManager
    {
        /// <summary>
        /// Width in pixels of the edge that resizes.
        /// </summary>
        private const int Grip = 8;
        /// <summary>
        /// Resizing never makes the width or height smaller than this.
        /// </summary>
        private const int MinimumSize = 16;

        private enum Drag { None, Move, Right, Bottom, Corner }

        public static void Init(Control control)
        {
            // Locals rather than fields, so each control passed to Init keeps its own drag state.
            Drag drag = Drag.None;
            Point start = Point.Empty;
            Rectangle startBounds = Rectangle.Empty;

            control.MouseDown += (sender, e) =>
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                drag = HitTest(control, e.Location);
                // Screen coordinates are used because e.Location is relative to the control, which
                // itself moves during a Move drag.
                start = Control.MousePosition;
                startBounds = control.Bounds;
            };

            control.MouseMove += (sender, e) =>
            {
                if (drag == Drag.None)
                {
                    // While idle, the cursor shows what a press at this point would do.
                    control.Cursor = CursorOf(HitTest(control, e.Location));
                    return;
                }

                // Example: with a start of (100,100) and the pointer now at (130,95), dx is 30 and
                // dy is -5, so a Move puts the control 30 to the right of and 5 above its start.
                int dx = Control.MousePosition.X - start.X;
                int dy = Control.MousePosition.Y - start.Y;
                switch (drag)
                {
                    case Drag.Move:
                        control.Location = new Point(startBounds.X + dx, startBounds.Y + dy);
                        break;
                    case Drag.Right:
                        // Example: a width of 50 dragged by -40 gives 10, which is clamped to 16.
                        control.Width = System.Math.Max(MinimumSize, startBounds.Width + dx);
                        break;
                    case Drag.Bottom:
                        control.Height = System.Math.Max(MinimumSize, startBounds.Height + dy);
                        break;
                    case Drag.Corner:
                        control.Size = new Size(System.Math.Max(MinimumSize, startBounds.Width + dx), System.Math.Max(MinimumSize, startBounds.Height + dy));
                        break;
                }
                control.Parent?.Invalidate();
            };

            control.MouseUp += (sender, e) => drag = Drag.None;
        }

        private static Drag HitTest(Control control, Point point)
        {
            // Example: for a width of 100, x values from 92 to 99 fall on the right grip.
            bool right = point.X >= control.Width - Grip;
            bool bottom = point.Y >= control.Height - Grip;
            // Where both edges are hit, the corner wins and resizes in both directions.
            if (right && bottom) return Drag.Corner;
            if (right) return Drag.Right;
            if (bottom) return Drag.Bottom;
            return Drag.Move;
        }

        private static Cursor CursorOf(Drag drag)
        {
            switch (drag)
            {
                case Drag.Corner: return Cursors.SizeNWSE;
                case Drag.Right: return Cursors.SizeWE;
                case Drag.Bottom: return Cursors.SizeNS;
                default: return Cursors.SizeAll;
            }
        }
    }
}
