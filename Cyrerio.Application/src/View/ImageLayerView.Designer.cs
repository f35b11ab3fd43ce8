namespace Cyrerio.Application.View
{
    partial class ImageLayerView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_BringToFront;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_SendToBack;
        private System.Windows.Forms.ToolStripMenuItem StripSubMenuItem_BringToFront;
        private System.Windows.Forms.ToolStripMenuItem StripSubMenuItem_SendToBack;
        private System.Windows.Forms.ToolStripMenuItem StripSubMenuItem_BringForward;
        private System.Windows.Forms.ToolStripMenuItem StripSubMenuItem_SendBackward;


        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.StripMenuItem_BringToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.StripSubMenuItem_BringToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_SendToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.StripSubMenuItem_SendToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.StripSubMenuItem_BringForward = new System.Windows.Forms.ToolStripMenuItem();
            this.StripSubMenuItem_SendBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItem_BringToFront,
            this.StripMenuItem_SendToBack});
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(150, 48);
            this.MenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStrip_Opening);
            // 
            // StripMenuItem_BringToFront
            // 
            this.StripMenuItem_BringToFront.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripSubMenuItem_BringToFront,
            this.StripSubMenuItem_BringForward});
            this.StripMenuItem_BringToFront.Name = "StripMenuItem_BringToFront";
            this.StripMenuItem_BringToFront.Size = new System.Drawing.Size(149, 22);
            this.StripMenuItem_BringToFront.Text = "Bring to Front";
            // 
            // StripSubMenuItem_BringToFront
            // 
            this.StripSubMenuItem_BringToFront.Name = "StripSubMenuItem_BringToFront";
            this.StripSubMenuItem_BringToFront.Size = new System.Drawing.Size(180, 22);
            this.StripSubMenuItem_BringToFront.Text = "Bring to Front";
            // 
            // StripMenuItem_SendToBack
            // 
            this.StripMenuItem_SendToBack.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripSubMenuItem_SendToBack,
            this.StripSubMenuItem_SendBackward});
            this.StripMenuItem_SendToBack.Name = "StripMenuItem_SendToBack";
            this.StripMenuItem_SendToBack.Size = new System.Drawing.Size(149, 22);
            this.StripMenuItem_SendToBack.Text = "Send To Back";
            // 
            // StripSubMenuItem_SendToBack
            // 
            this.StripSubMenuItem_SendToBack.Name = "StripSubMenuItem_SendToBack";
            this.StripSubMenuItem_SendToBack.Size = new System.Drawing.Size(180, 22);
            this.StripSubMenuItem_SendToBack.Text = "Send to Back";
            // 
            // StripSubMenuItem_BringForward
            // 
            this.StripSubMenuItem_BringForward.Name = "StripSubMenuItem_BringForward";
            this.StripSubMenuItem_BringForward.Size = new System.Drawing.Size(180, 22);
            this.StripSubMenuItem_BringForward.Text = "Bring Forward";
            // 
            // StripSubMenuItem_SendBackward
            // 
            this.StripSubMenuItem_SendBackward.Name = "StripSubMenuItem_SendBackward";
            this.StripSubMenuItem_SendBackward.Size = new System.Drawing.Size(180, 22);
            this.StripSubMenuItem_SendBackward.Text = "Send to Backward";
            // 
            // ImageLayerView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ImageLayerView";
            this.LocationChanged += new System.EventHandler(this.ImageLayerView_LocationChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ImageLayerView_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ImageLayerView_DragEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageLayerView_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImageLayerView_KeyDown);
            this.Resize += new System.EventHandler(this.ImageLayerView_Resize);
            this.MenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
