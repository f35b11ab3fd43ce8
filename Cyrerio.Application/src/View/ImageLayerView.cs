/*
 * Shows one image layer as a transparent, focusable control that stretches its image to its own
 * size and keeps its ImageLayerModel in step with it. Resizing and moving write the control's size
 * and location back to the model, and setting Image writes encoded bytes back as well. The context
 * menu, mouse clicks, keys and drag-and-drop are all passed to the parent, which must be a
 * CtrlLayersView because most handlers cast Parent to it without a check. Menu items call
 * LayerViewModel.SwapImgLayer with this control's handle and model. The two booleans select front
 * or back and a full move or a single step.
 */
using Cyrerio.Library;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Cyrerio.Application.View
{
    public partial class ImageLayerView : UserControl, ILayerView
    {

        /// <summary>
        /// Modelも持っておく
        /// </summary>
        Model.ImageLayerModel layerModel;

        /// <summary>
        /// レイヤーモデル
        /// </summary>
        public Cyrerio.Application.Model.LayerModel LayerModel
        {
            // Hands out the stored ImageLayerModel typed as the base LayerModel.
            get { return this.layerModel; }
            set
            {
                // A null value is not an ImageLayerModel, so null throws here as well. Any other
                // LayerModel subtype also throws.
                if (value is Model.ImageLayerModel)
                {
                    this.layerModel = value as Model.ImageLayerModel;
                }
                else
                {
                    throw new InvalidOperationException("only ImageLayerModel accepted");
                }
                
            }
        }

        /// <summary>
        /// ビューの持つイメージ
        /// </summary>
        /// <remarks>初回取得時にのみbyte配列から復元。その後の参照ではnullチェックをしてnullのときのみ復元する。</remarks>
        Image image;

        /// <summary>
        /// ビューの持つイメージ
        /// </summary>
        public Image Image
        {
            get
            {
                // Decodes from the model's bytes only while the cached image is null, so later
                // reads reuse the same Image object.
                if (this.image == null) this.image = ImageProcessor.ByteToImage(this.layerModel.ImageByte);
                return this.image;
            }
            set
            {
                // The model bytes are updated before the cache, so a later decode gives back the
                // new picture. RecreateHandle then rebuilds the native window, which gives the
                // control a new Handle.
                this.layerModel.ImageByte = ImageProcessor.ImageToByte(value);
                this.image = value;
                RecreateHandle();
            }
        }

        /// <summary>
        /// コンストラクタ(生成時にレイヤーモデルから初期化する)
        /// </summary>
        /// <param name="layerModel"></param>
        public ImageLayerView(SizeCalculator sizeCalculator, Model.ImageLayerModel layerModel)
        {
            //レイヤーモデルを保存しておく
            this.layerModel = layerModel;

            //レイヤーモデルからUIの属性を復元
            this.Name = layerModel.Name;
            // The model stores paper coordinates and the control is offset by half the paper
            // margin. For example, a model Y of 50 with a margin height of 30 gives a control Y of
            // 65.
            this.Location = new Point(
                layerModel.Location.X + sizeCalculator.Margins.paperMargin.width / 2, 
                layerModel.Location.Y + sizeCalculator.Margins.paperMargin.height / 2);
            this.image = ImageProcessor.ByteToImage(layerModel.ImageByte);
            // Location and Size are set before InitializeComponent attaches the Resize and
            // LocationChanged handlers, so these assignments do not write back into the model.
            this.Size = new Size(layerModel.Size.X, layerModel.Size.Y);

            // Creates the menu and its items. Every use of the menu fields must come after this
            // call.
            InitializeComponent();

            this.ContextMenuStrip = MenuStrip;
            // 前面に表示 可能であれば背面のシートの背面に表示する
            StripMenuItem_BringToFront.Text = Properties.Messages.Menu_BringToFront;
            // SwapImgLayer is called with flags (true, true) for Bring to Front. The other items
            // use (false, true) for Bring Forward, (true, false) for Send to Back and (false,
            // false) for Send Backward.
            StripMenuItem_BringToFront.MouseDown += (sender, e) =>
            {
                // Acts only on the left button and reacts on MouseDown rather than Click.
                if (e.Button == MouseButtons.Left)
                {
                    ((CtrlLayersView)this.Parent).LayerViewModel.SwapImgLayer(this.Handle, this.layerModel, true, true);
                }
            };
            // Runs the same call as the top-level item, so either entry moves the layer fully to
            // the front.
            StripSubMenuItem_BringToFront.Text = Properties.Messages.Menu_BringToFront;
            StripSubMenuItem_BringToFront.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    ((CtrlLayersView)this.Parent).LayerViewModel.SwapImgLayer(this.Handle, this.layerModel, true, true);
                }
            };
            // 前面のレイヤーと入れ替える
            StripSubMenuItem_BringForward.Text = Properties.Messages.Menu_BringForward;
            // The first flag is false, so this item asks for a one-step move toward the front.
            StripSubMenuItem_BringForward.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    ((CtrlLayersView)this.Parent).LayerViewModel.SwapImgLayer(this.Handle, this.layerModel, false, true);
                }
            };
            // 背面に表示 可能であれば背面のシートの背面に表示する
            StripMenuItem_SendToBack.Text = Properties.Messages.Menu_SendToBack;
            // The second flag is false, which selects the back direction.
            StripMenuItem_SendToBack.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    ((CtrlLayersView)this.Parent).LayerViewModel.SwapImgLayer(this.Handle, this.layerModel, true, false);
                }
            };
            StripSubMenuItem_SendToBack.Text = Properties.Messages.Menu_SendToBack;
            // Runs the same call as the top-level Send to Back item.
            StripSubMenuItem_SendToBack.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    ((CtrlLayersView)this.Parent).LayerViewModel.SwapImgLayer(this.Handle, this.layerModel, true, false);
                }
            };
            // 背面のレイヤーと入れ替える
            StripSubMenuItem_SendBackward.Text = Properties.Messages.Menu_SendBackward;
            // Both flags are false, which asks for a one-step move toward the back.
            StripSubMenuItem_SendBackward.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    ((CtrlLayersView)this.Parent).LayerViewModel.SwapImgLayer(this.Handle, this.layerModel,false, false);
                }
            };
            // This style lets BackColor be Transparent, as the designer sets it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Selectable together with TabStop lets the control take focus. Focus is needed to
            // receive KeyDown, for example the Delete key.
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;

            // 移動コントローラーを配置する
            ControlMovementManager.Init(this);
        }


        /// <summary>
        /// 前面に表示前背面に表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When the parent reports a count of 1 for this control, both top-level items are
            // disabled. Their sub-items hang under them, so those cannot be reached either.
            int controlCount = ((CtrlLayersView)this.Parent).GetControlCount(this);
            if (controlCount == 1)
            {
                StripMenuItem_BringToFront.Enabled = false;
                StripMenuItem_SendToBack.Enabled = false;
            }
            else
            {
                StripMenuItem_BringToFront.Enabled = true;
                StripMenuItem_SendToBack.Enabled = true;
            }
        }

        /// <summary>
        /// サイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageLayerView_Resize(object sender, EventArgs e)
        {
            // The model keeps the size as a (width, height) tuple taken directly from the control.
            this.layerModel.Size = (this.Size.Width, this.Size.Height);
        }

        /// <summary>
        /// 位置設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageLayerView_LocationChanged(object sender, EventArgs e)
        {
            // This reverses the constructor's offset. A control x of 110 with a margin of 20
            // stores 100. The Parent must be a CtrlLayersView whose own Parent is a CyrerioForm.
            this.layerModel.Location = (this.Location.X - ((CyrerioForm)((CtrlLayersView)this.Parent).Parent).SizeCalculator.Margins.paperMargin.width / 2, this.Location.Y - ((CyrerioForm)((CtrlLayersView)this.Parent).Parent).SizeCalculator.Margins.paperMargin.height / 2);
        }
        /// <summary>
        /// TransparentBackground用。
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters so that only one extra bit is added.
                CreateParams cp = base.CreateParams;
                // ORs bit 0x20 into the extended window style, which the summary ties to the
                // transparent background. All other style bits are kept.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// TransparentBackground用。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// マウスダウン
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus on mouse down fires OnEnter, which repaints the focus rectangle, and
            // sends key presses to this control.
            this.Focus();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// マウスクリック
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            ((CtrlLayersView)Parent).ControlMouseEvent(this, e);
        }

        /// <summary>
        /// 「リモコン有効」状態になったら再描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            // Invalidate queues a Paint, which now draws the focus rectangle because Focused is
            // true.
            this.Invalidate();
            base.OnEnter(e);
        }

        /// <summary>
        /// 「リモコン無効」状態になったら再描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            // The repaint clears the focus rectangle, because Focused is false by then.
            this.Invalidate();
            base.OnLeave(e);
        }

        /// <summary>
        /// 画像ドラッグアンドドロップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageLayerView_DragDrop(object sender, DragEventArgs e)
        {
            ((CtrlLayersView)Parent).Image_DragDrop(e);
        }

        /// <summary>
        /// 画像ドラッグアンドドロップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageLayerView_DragEnter(object sender, DragEventArgs e)
        {
            ((CtrlLayersView)Parent).Image_DragEnter(e);
        }

        /// <summary>
        /// 画像を描画し、フォーカス時は枠を描画
        /// </summary>
        /// <param name="e"></param>
        private void ImageLayerView_Paint(object sender, PaintEventArgs e)
        {
            // Reads the cached field directly, not the property, so a null image draws nothing and
            // is not decoded here.
            if (this.image != null)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
                // The image is stretched to the full client size, whatever its own aspect ratio.
                e.Graphics.DrawImage(this.image, 0, 0, this.Width, this.Height);
            }
            if (this.Focused)
            {
                // Drawn after the image so that the rectangle stays on top.
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
            }
        }

        /// <summary>
        /// Delete removes this layer from its parent. Every other key goes to the parent's
        /// ControlKeyDown, and that path casts Parent without checking it.
        /// </summary>
        private void ImageLayerView_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                if (this.Parent != null && this.Parent is CtrlLayersView)
                {
                    // Goes through the Image property, so a null cache is decoded from the bytes
                    // before being disposed.
                    this.Image.Dispose();
                    ((CtrlLayersView)this.Parent).Controls.Remove(this);
                }
            }
            else
            {
                ((CtrlLayersView)this.Parent).ControlKeyDown(this, e);
            }
        }
    }
}
