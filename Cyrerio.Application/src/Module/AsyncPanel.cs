/*
 * A semi-transparent overlay control that shows a spinning loading indicator while caller-supplied
 * work runs on a background task. Each RunAsyncTask overload starts a Task. That task uses Invoke
 * to run Enable on the UI thread, then runs the action off the UI thread and logs any exception.
 * In finally it uses Invoke again to run Disable, so the overlay hides whether the action succeeds
 * or throws. The Bitmap overload also owns and disposes the image it is given.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cyrerio.Application.Model;
using System.Drawing.Drawing2D;

namespace Cyrerio.Application.Module
{
    public class AsyncPanel : UserControl
    {

        public Bitmap Background;
        public AsyncPanel()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.Enabled = false;
        }
        /// <summary>
        /// Fills the whole client area with black at alpha 20 of 255 (about 8% opacity), dimming
        /// whatever shows through the transparent background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle gdiRect = new Rectangle(0, 0, Width, Height);
            using (var brush = new SolidBrush(Color.FromArgb(20, Color.Black)))
                e.Graphics.FillRectangle(brush, gdiRect);
        }
        /// <summary>
        /// Shows the overlay and starts the spinner; it touches controls, so it must run on the UI
        /// thread, which is why the tasks reach it through Invoke.
        /// </summary>
        private void Enable()
        {
            this.Enabled = true;
            this.Visible = true;
            this.LoadingCircle.Active = true;
        }
        private void Disable()
        {
            this.Enabled = false;
            this.Visible = false;
            this.LoadingCircle.Active = false;
        }
        /// <summary>
        /// Returns as soon as the task starts; the caller gets no completion or error signal, since
        /// failures only reach the log.
        /// </summary>
        public void RunAsyncTask(Action action)
        {
            Task task = new Task(() =>
            {
                try
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        Enable();
                    });

                    // Runs on a thread-pool thread, not the UI thread, so any control access
                    // inside the action needs its own Invoke.
                    action.Invoke();
                }
                catch (Exception e)
                {
                    App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to Run AsyncTask", e);
                }
                finally
                {
                    // Kept in finally so the overlay is hidden and the spinner stopped even when
                    // the action throws.
                    this.Invoke((MethodInvoker)delegate
                    {
                        Disable();
                    });
                }
            });
            task.Start();
        }
        /// <summary>
        /// Takes ownership of image: it is disposed once the action returns or throws, so the
        /// caller must not use it afterwards.
        /// </summary>
        public void RunAsyncTask(Action<Bitmap, PaperModel> action, Bitmap image, PaperModel paper)
        {
            Task task = new Task(() =>
            {
                try
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        Enable();
                    });

                    action.Invoke(image, paper);
                }
                catch (Exception e)
                {
                    App.MainLogger.RecordLog(LogLevel.ERROR, "Failed to Run AsyncTask", e);
                }
                finally
                {
                    image.Dispose();
                    this.Invoke((MethodInvoker)delegate
                    {
                        Disable();
                    });
                }
            });
            task.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.LoadingCircle = new Cyrerio.Library.LoadingCircle();
            this.SuspendLayout();
            // 
            // LoadingCircle
            // 
            this.LoadingCircle.Active = true;
            this.LoadingCircle.Color = System.Drawing.Color.Gray;
            this.LoadingCircle.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.LoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadingCircle.InnerCircleRadius = 5;
            this.LoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.LoadingCircle.Margin = new System.Windows.Forms.Padding(0);
            this.LoadingCircle.Name = "LoadingCircle";
            this.LoadingCircle.NumberSpoke = 12;
            this.LoadingCircle.OuterCircleRadius = 11;
            this.LoadingCircle.RotationSpeed = 30;
            this.LoadingCircle.Size = new System.Drawing.Size(264, 273);
            this.LoadingCircle.SpokeThickness = 2;
            this.LoadingCircle.StylePreset = Cyrerio.Library.LoadingCircle.StylePresets.MacOSX;
            this.LoadingCircle.TabIndex = 0;
            this.LoadingCircle.Text = "LoadingCircle";
            this.LoadingCircle.UseWaitCursor = true;
            // 
            // AsyncPanel
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.LoadingCircle);
            this.Enabled = false;
            this.Name = "AsyncPanel";
            this.Size = new System.Drawing.Size(264, 273);
            this.UseWaitCursor = true;
            this.ResumeLayout(false);

        }

        private Cyrerio.Library.LoadingCircle LoadingCircle;
        private System.ComponentModel.IContainer components;
    }
}
