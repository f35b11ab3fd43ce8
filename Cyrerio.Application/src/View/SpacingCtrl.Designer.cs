namespace Cyrerio.Application.View
{
    partial class SpacingCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SliderBar = new Cyrerio.Application.View.CustomTrackBar();
            this.ComboBox = new Cyrerio.Application.View.CustomComboBox();
            this.SuspendLayout();
            // 
            // SliderBar
            // 
            this.SliderBar.BackColor = System.Drawing.Color.Transparent;
            this.SliderBar.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SliderBar.ForeColor = System.Drawing.Color.Transparent;
            this.SliderBar.Location = new System.Drawing.Point(86, 6);
            this.SliderBar.Margin = new System.Windows.Forms.Padding(0);
            this.SliderBar.Name = "SliderBar";
            this.SliderBar.Size = new System.Drawing.Size(108, 19);
            this.SliderBar.SliderButtonX = 0;
            this.SliderBar.TabIndex = 0;
            this.SliderBar.TabStop = false;
            // 
            // ComboBox
            // 
            this.ComboBox.AccessibleName = "Line Spacing List";
            this.ComboBox.BackColor = System.Drawing.Color.Transparent;
            this.ComboBox.ForeColor = System.Drawing.Color.Transparent;
            this.ComboBox.Location = new System.Drawing.Point(7, 7);
            this.ComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.Size = new System.Drawing.Size(69, 19);
            this.ComboBox.TabIndex = 1;
            this.ComboBox.TabStop = false;
            this.ComboBox.Text_EditBox_Text = "Auto";
            // 
            // SpacingCtrl
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.SliderBar);
            this.Controls.Add(this.ComboBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SpacingCtrl";
            this.Size = new System.Drawing.Size(312, 31);
            this.VisibleChanged += new System.EventHandler(this.SpacingCtrl_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SpacingCtrl_KeyDown);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SpacingCtrl_PreviewKeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        public Cyrerio.Application.View.CustomTrackBar SliderBar;
        public Cyrerio.Application.View.CustomComboBox ComboBox;
    }
}
