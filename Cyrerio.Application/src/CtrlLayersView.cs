using Cyrerio.Application.Event;
using Cyrerio.Application.Model;
using Cyrerio.Application.Module;
using Cyrerio.Application.View;
using Cyrerio.Application.ViewModel;
using Cyrerio.Library;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// The paper: its colour, sticky edge and template drawn inside the padding, an
    /// ImageLayerView for each image layer and one TextLayerView on top.
    /// </summary>
    public class CtrlLayersView : UserControl
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

        private Image templateImage;
        private Color paperColor = Color.White;
        private Color stickyColor = Color.LightGray;
        private StickyModel.StickyType stickyLocation;

        public LayerViewModel LayerViewModel { get; private set; }

        public TextLayerView TextLayerView { get; private set; }

        /// <summary>
        /// In image mode the image layers take the mouse; in text mode the text layer does.
        /// </summary>
        public bool IsImageMode { get; private set; }

        public CtrlLayersView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            Margin = new Padding(0);
            BackColor = CyrerioSettings.TransColor;
            AllowDrop = true;
        }

        private CyrerioForm Form => (CyrerioForm)Parent;

        /// <summary>
        /// Makes the views for the model's layers and follows its changes.
        /// </summary>
        public void Initialize(LayerViewModel layerViewModel)
        {
            LayerViewModel = layerViewModel;
            foreach (var layer in layerViewModel.Layers.ToList())
            {
                AddView(layer);
            }

            layerViewModel.LayerAdded += (sender, e) => AddView(e.LayerModel);
            layerViewModel.LayerRemoved += (sender, e) => RemoveView(e.LayerModel);
            layerViewModel.LayerChanged += (sender, e) => ArrangeLayers();
        }

        private ImageLayerView[] ImageViews => Controls.OfType<ImageLayerView>().ToArray();

        private void AddView(LayerModel layer)
        {
            if (layer is TemplateLayerModel template)
            {
                templateImage = ImageProcessor.ByteToImage(template.ImageByte);
                Invalidate();
            }
            else if (layer is ImageLayerModel image)
            {
                Controls.Add(new ImageLayerView(Form.SizeCalculator, image));
                ArrangeLayers();
            }
            else if (layer is TextLayerModel text && TextLayerView == null)
            {
                TextLayerView = new TextLayerView { Dock = DockStyle.Fill };
                Controls.Add(TextLayerView);
                TextLayerView.InitializeView(text);
                if (!string.IsNullOrEmpty(text.Rtf))
                    TextLayerView.Rtf = text.Rtf;
                else if (text.Text != null)
                    TextLayerView.Text = text.Text;
                ArrangeLayers();
            }
        }

        private void RemoveView(LayerModel layer)
        {
            if (layer is TemplateLayerModel)
            {
                templateImage = null;
                Invalidate();
            }
            foreach (var view in ImageViews.Where(view => view.LayerModel == layer))
            {
                Controls.Remove(view);
                view.Dispose();
            }
        }

        /// <summary>
        /// An image view removed by its Delete key takes its layer with it; the view, whose image
        /// the key disposed, goes too, and the text layer takes the keys again.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is ImageLayerView view && LayerViewModel.Layers.Contains(view.LayerModel))
            {
                view.LayerModel.Remove();
                view.Dispose();
                TextLayerView.Focus();
            }
            Invalidate();
        }

        /// <summary>
        /// Stacks the image views in layer order; the text view stays above them in text mode and
        /// below them in image mode. In text mode the paper draws the images under the text.
        /// </summary>
        private void ArrangeLayers()
        {
            foreach (var layer in LayerViewModel.Layers.OfType<ImageLayerModel>())
            {
                var view = ImageViews.FirstOrDefault(candidate => candidate.LayerModel == layer);
                if (view != null)
                {
                    view.Visible = IsImageMode;
                    view.BringToFront();
                }
            }
            if (!IsImageMode)
            {
                TextLayerView?.BringToFront();
            }
            Invalidate();
        }

        public void SetEditMode(bool isImageMode)
        {
            IsImageMode = isImageMode;
            ArrangeLayers();
            if (!isImageMode)
            {
                TextLayerView.Focus();
            }
        }

        public void ApplyPaper(Color paper, Color sticky)
        {
            paperColor = paper;
            stickyColor = sticky;
            Invalidate(true);
        }

        public void ApplySticky(StickyModel.StickyType sticky)
        {
            stickyLocation = sticky;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var paper = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            using (var brush = new SolidBrush(paperColor))
            {
                e.Graphics.FillRectangle(brush, paper);
            }
            using (var brush = new SolidBrush(stickyColor))
            {
                e.Graphics.FillRectangle(brush, StickyBounds(paper));
            }
            if (templateImage != null)
            {
                e.Graphics.DrawImage(templateImage, paper);
            }
            if (!IsImageMode)
            {
                foreach (var view in ImageViews.Reverse().Where(view => view.Image != null))
                {
                    e.Graphics.DrawImage(view.Image, view.Bounds);
                }
            }
        }

        /// <summary>
        /// The strip of padding beside the paper on the sticky edge.
        /// </summary>
        private Rectangle StickyBounds(Rectangle paper)
        {
            switch (stickyLocation)
            {
                case StickyModel.StickyType.Top:
                    return new Rectangle(paper.Left, 0, paper.Width, Padding.Top);
                case StickyModel.StickyType.Left:
                    return new Rectangle(0, paper.Top, Padding.Left, paper.Height);
                case StickyModel.StickyType.Bottom:
                    return new Rectangle(paper.Left, paper.Bottom, paper.Width, Padding.Bottom);
                default:
                    return new Rectangle(paper.Right, paper.Top, Padding.Right, paper.Height);
            }
        }

        /// <summary>
        /// The number of image layers on the paper.
        /// </summary>
        public int GetControlCount(Control control)
        {
            return ImageViews.Length;
        }

        public void ControlMouseEvent(Control control, MouseEventArgs e)
        {
            control.Focus();
        }

        public void ControlKeyDown(Control control, KeyEventArgs e)
        {
            Form.ControlKeyDown(control, e);
        }

        public void Image_DragEnter(DragEventArgs e)
        {
            e.Effect = DroppedImageFiles(e).Any() ? DragDropEffects.Copy : DragDropEffects.None;
        }

        public void Image_DragDrop(DragEventArgs e)
        {
            Point drop = PointToClient(new Point(e.X, e.Y));
            foreach (var file in DroppedImageFiles(e))
            {
                AddImageFile(file, new Point(drop.X - Padding.Left, drop.Y - Padding.Top));
            }
        }

        private static string[] DroppedImageFiles(DragEventArgs e)
        {
            var files = e.Data.GetData(DataFormats.FileDrop) as string[] ?? new string[0];
            return files.Where(file => ImageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant())).ToArray();
        }

        public void AddImageFile(string path, Point location)
        {
            using (var image = ImageProcessor.ByteToImage(File.ReadAllBytes(path)))
            {
                AddImage(image, location);
            }
        }

        /// <summary>
        /// Adds an image layer at a place on the paper, scaled down to fit the paper.
        /// </summary>
        public void AddImage(Image image, Point location)
        {
            var paper = Form.CurrentPaper.PixelSize;
            double scale = Math.Min(1.0, Math.Min((double)paper.X / image.Width, (double)paper.Y / image.Height));
            (int X, int Y) size = ((int)(image.Width * scale), (int)(image.Height * scale));
            var place = (Math.Max(0, Math.Min(location.X, paper.X - size.X)), Math.Max(0, Math.Min(location.Y, paper.Y - size.Y)));
            LayerViewModel.AddImageLayer(place, size, ImageProcessor.ImageToByte(image));
        }

        /// <summary>
        /// Makes the current memo the start of new memos: its paper, sticky edge and theme, and
        /// its layers drawn into the template image.
        /// </summary>
        public void SetCurrentMemoTemplate()
        {
            TextLayerView.UpdateModelTextData();
            var template = new LayerViewModel();
            using (Bitmap image = HelperMethods.CreateMemoImage(Color.Transparent, Form.MemoViewModel, LayerViewModel, TextLayerView, Form.CurrentPaper.MonitorDPI))
            {
                template.AddTemplateLayer((0, 0), ImageProcessor.ImageToByte(image));
            }
            MemoManager.Save(MemoManager.TemplatePath, Form.MemoViewModel, template);
        }
    }
}
