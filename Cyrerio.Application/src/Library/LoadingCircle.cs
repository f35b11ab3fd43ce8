/*
 * Draws a ring of NumberSpoke line spokes around the control's centre and animates it with a
 * timer. Each tick moves progress on by one spoke and invalidates, and OnPaint shades every spoke
 * by how far it sits behind progress. Active only starts or stops the timer. While it is off,
 * every spoke is drawn at one faint alpha.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cyrerio.Library
{
    /// <summary>
    /// A ring of spokes that turns while Active, fading from the leading spoke backwards.
    /// </summary>
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            MacOSX,
            Custom
        }

        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread and can call Invalidate
        /// directly; Dispose releases it.
        /// </summary>
        private readonly Timer timer = new Timer();
        private int progress;
        private StylePresets stylePreset = StylePresets.Custom;

        public LoadingCircle()
        {
            // Double buffering keeps the redraw from flickering, and ResizeRedraw repaints on
            // resize so the centre is worked out again from the new size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            timer.Tick += (sender, e) =>
            {
                // This wraps at the spoke count, and Math.Max stops the modulo from dividing by
                // zero when NumberSpoke is 0. With 12 spokes, progress 11 steps to 0.
                progress = (progress + 1) % Math.Max(NumberSpoke, 1);
                Invalidate();
            };
        }

        public Color Color { get; set; } = Color.DarkGray;
        public int InnerCircleRadius { get; set; } = 5;
        public int OuterCircleRadius { get; set; } = 11;
        public int NumberSpoke { get; set; } = 12;
        public int SpokeThickness { get; set; } = 2;

        /// <summary>
        /// Milliseconds between two steps of the ring.
        /// </summary>
        public int RotationSpeed
        {
            get { return timer.Interval; }
            // The timer rejects intervals below 1, so 0 or a negative value becomes 1 ms.
            set { timer.Interval = Math.Max(value, 1); }
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set
            {
                timer.Enabled = value;
                Invalidate();
            }
        }

        public StylePresets StylePreset
        {
            get { return stylePreset; }
            set
            {
                stylePreset = value;
                // Only MacOSX overwrites the geometry, using the same values as the property
                // defaults; Custom keeps whatever was set before.
                if (value == StylePresets.MacOSX)
                {
                    InnerCircleRadius = 5;
                    OuterCircleRadius = 11;
                    NumberSpoke = 12;
                    SpokeThickness = 2;
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (NumberSpoke <= 0)
            {
                return;
            }

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            var center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < NumberSpoke; i++)
            {
                // The spoke at progress is the darkest; the ones behind it fade out.
                int age = (progress - i + NumberSpoke) % NumberSpoke;
                // This is integer maths: with 12 spokes, age 0 gives 255 and age 11 gives 255 -
                // 2200/12 = 72, so no spoke becomes fully clear.
                int alpha = Active ? 255 - age * 200 / NumberSpoke : 80;
                // Spoke 0 points along +X, and because screen Y grows downward, higher indexes
                // step clockwise.
                double angle = 2 * Math.PI * i / NumberSpoke;
                using (var pen = new Pen(Color.FromArgb(alpha, Color), SpokeThickness) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                {
                    e.Graphics.DrawLine(pen,
                        center.X + (float)(InnerCircleRadius * Math.Cos(angle)), center.Y + (float)(InnerCircleRadius * Math.Sin(angle)),
                        center.X + (float)(OuterCircleRadius * Math.Cos(angle)), center.Y + (float)(OuterCircleRadius * Math.Sin(angle)));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
