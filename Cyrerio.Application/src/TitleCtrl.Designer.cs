namespace Cyrerio.Application
{
    partial class TitleCtrl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleCtrl));
            this.ToolTip_New = new System.Windows.Forms.ToolTip(this.components);
            this.ToolTip_Close = new System.Windows.Forms.ToolTip(this.components);
            this.ToolTip_Utility = new System.Windows.Forms.ToolTip(this.components);
            this.ToolTip_EditMode = new System.Windows.Forms.ToolTip(this.components);
            this.ToolTip_Print = new System.Windows.Forms.ToolTip(this.components);
            this.ToolTip_ScreenShot = new System.Windows.Forms.ToolTip(this.components);
            this.Count_Print = new Cyrerio.Application.View.CustomCounter();
            this.ToolTip_More = new System.Windows.Forms.ToolTip(this.components);
            this.MenuStrip_More = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.StripMenuItem_ChangeEditMode = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_TextMode = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_ImageMode = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Screenshot = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Copies = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_CopiesTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.StripMenuItem_Separator = new System.Windows.Forms.ToolStripSeparator();
            this.StripMenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_LoadMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_LoadImage = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_ChangeColor = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_White = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Yellow = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Pink = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Blue = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Green = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_ChangeSize = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Size3x1 = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Size1x3 = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Size3x2 = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Size2x3 = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Size3x3 = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Size3x4 = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_Size4x3 = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuItem_ChangeSticky = new System.Windows.Forms.ToolStripMenuItem();
            this.Button_MenuMore = new System.Windows.Forms.Button();
            this.Button_More = new System.Windows.Forms.Button();
            this.Button_Print = new System.Windows.Forms.Button();
            this.Button_ScreenShot = new System.Windows.Forms.Button();
            this.Button_EditMode = new System.Windows.Forms.Button();
            this.Button_Utility = new System.Windows.Forms.Button();
            this.Button_Close = new System.Windows.Forms.Button();
            this.Button_New = new System.Windows.Forms.Button();
            this.MenuStrip_More.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolTip_New
            // 
            this.ToolTip_New.Tag = "";
            // 
            // ToolTip_Close
            // 
            this.ToolTip_Close.Tag = "";
            // 
            // ToolTip_Utility
            // 
            this.ToolTip_Utility.Tag = "";
            // 
            // ToolTip_EditMode
            // 
            this.ToolTip_EditMode.Tag = "";
            // 
            // ToolTip_Print
            // 
            this.ToolTip_Print.Tag = "";
            // 
            // ToolTip_ScreenShot
            // 
            this.ToolTip_ScreenShot.Tag = "";
            // 
            // Count_Print
            // 
            this.Count_Print.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Count_Print.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Count_Print.BackColor = System.Drawing.Color.Transparent;
            this.Count_Print.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Count_Print.ForeColor = System.Drawing.Color.Transparent;
            this.Count_Print.Location = new System.Drawing.Point(187, 0);
            this.Count_Print.Margin = new System.Windows.Forms.Padding(0);
            this.Count_Print.Name = "Count_Print";
            this.Count_Print.Size = new System.Drawing.Size(62, 31);
            this.Count_Print.TabIndex = 10;
            this.Count_Print.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            // 
            // MenuStrip_More
            // 
            this.MenuStrip_More.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItem_ChangeEditMode,
            this.StripMenuItem_Screenshot,
            this.StripMenuItem_Print,
            this.StripMenuItem_Copies,
            this.StripMenuItem_Separator,
            this.StripMenuItem_Save,
            this.StripMenuItem_SaveAs,
            this.StripMenuItem_LoadMemo,
            this.StripMenuItem_LoadImage,
            this.StripMenuItem_ChangeColor,
            this.StripMenuItem_ChangeSize,
            this.StripMenuItem_ChangeSticky});
            this.MenuStrip_More.Name = "MenuStrip_More";
            this.MenuStrip_More.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MenuStrip_More.Size = new System.Drawing.Size(182, 428);
            this.MenuStrip_More.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStrip_More_Opening);
            // 
            // StripMenuItem_ChangeEditMode
            // 
            this.StripMenuItem_ChangeEditMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItem_TextMode,
            this.StripMenuItem_ImageMode});
            this.StripMenuItem_ChangeEditMode.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_editmode_t_dark;
            this.StripMenuItem_ChangeEditMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_ChangeEditMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_ChangeEditMode.Name = "StripMenuItem_ChangeEditMode";
            this.StripMenuItem_ChangeEditMode.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_ChangeEditMode.Text = "ChangeEditMode";
            // 
            // StripMenuItem_TextMode
            // 
            this.StripMenuItem_TextMode.Image = global::Cyrerio.Application.Properties.Resources.Accept_check_on;
            this.StripMenuItem_TextMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_TextMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_TextMode.Name = "StripMenuItem_TextMode";
            this.StripMenuItem_TextMode.Size = new System.Drawing.Size(142, 22);
            this.StripMenuItem_TextMode.Text = "Text Mode";
            // 
            // StripMenuItem_ImageMode
            // 
            this.StripMenuItem_ImageMode.Image = global::Cyrerio.Application.Properties.Resources.Accept_check_off;
            this.StripMenuItem_ImageMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_ImageMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_ImageMode.Name = "StripMenuItem_ImageMode";
            this.StripMenuItem_ImageMode.Size = new System.Drawing.Size(142, 22);
            this.StripMenuItem_ImageMode.Text = "Image Mode";
            // 
            // StripMenuItem_Screenshot
            // 
            this.StripMenuItem_Screenshot.Image = global::Cyrerio.Application.Properties.Resources.icon_capture_dark;
            this.StripMenuItem_Screenshot.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Screenshot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Screenshot.Name = "StripMenuItem_Screenshot";
            this.StripMenuItem_Screenshot.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_Screenshot.Text = "Screenshot";
            // 
            // StripMenuItem_Print
            // 
            this.StripMenuItem_Print.Image = global::Cyrerio.Application.Properties.Resources.icon_print_dark;
            this.StripMenuItem_Print.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Print.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Print.Name = "StripMenuItem_Print";
            this.StripMenuItem_Print.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_Print.Text = "Print";
            // 
            // StripMenuItem_Copies
            // 
            this.StripMenuItem_Copies.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItem_CopiesTextBox});
            this.StripMenuItem_Copies.Image = global::Cyrerio.Application.Properties.Resources.icon_print_copy_dark;
            this.StripMenuItem_Copies.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Copies.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Copies.Name = "StripMenuItem_Copies";
            this.StripMenuItem_Copies.ShowShortcutKeys = false;
            this.StripMenuItem_Copies.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_Copies.Text = "Copies";
            this.StripMenuItem_Copies.DropDownClosed += new System.EventHandler(this.StripMenuItem_Copies_DropDownClosed);
            this.StripMenuItem_Copies.DropDownOpening += new System.EventHandler(this.StripMenuItem_Copies_DropDownOpening);
            // 
            // StripMenuItem_CopiesTextBox
            // 
            this.StripMenuItem_CopiesTextBox.AutoSize = false;
            this.StripMenuItem_CopiesTextBox.MaxLength = 2;
            this.StripMenuItem_CopiesTextBox.Name = "StripMenuItem_CopiesTextBox";
            this.StripMenuItem_CopiesTextBox.Size = new System.Drawing.Size(62, 23);
            this.StripMenuItem_CopiesTextBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // StripMenuItem_Separator
            // 
            this.StripMenuItem_Separator.Name = "StripMenuItem_Separator";
            this.StripMenuItem_Separator.Size = new System.Drawing.Size(178, 6);
            // 
            // StripMenuItem_Save
            // 
            this.StripMenuItem_Save.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_save_dark;
            this.StripMenuItem_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Save.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Save.Name = "StripMenuItem_Save";
            this.StripMenuItem_Save.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_Save.Text = "Save";
            // 
            // StripMenuItem_SaveAs
            // 
            this.StripMenuItem_SaveAs.Image = global::Cyrerio.Application.Properties.Resources.btn_menu_save_as_dark;
            this.StripMenuItem_SaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_SaveAs.Name = "StripMenuItem_SaveAs";
            this.StripMenuItem_SaveAs.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_SaveAs.Text = "Save As";
            // 
            // StripMenuItem_LoadMemo
            // 
            this.StripMenuItem_LoadMemo.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_open_dark;
            this.StripMenuItem_LoadMemo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_LoadMemo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_LoadMemo.Name = "StripMenuItem_LoadMemo";
            this.StripMenuItem_LoadMemo.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_LoadMemo.Text = "Load Memo";
            // 
            // StripMenuItem_LoadImage
            // 
            this.StripMenuItem_LoadImage.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_image_dark;
            this.StripMenuItem_LoadImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_LoadImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_LoadImage.Name = "StripMenuItem_LoadImage";
            this.StripMenuItem_LoadImage.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_LoadImage.Text = "Load Image";
            // 
            // StripMenuItem_ChangeColor
            // 
            this.StripMenuItem_ChangeColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItem_White,
            this.StripMenuItem_Yellow,
            this.StripMenuItem_Pink,
            this.StripMenuItem_Blue,
            this.StripMenuItem_Green});
            this.StripMenuItem_ChangeColor.Image = global::Cyrerio.Application.Properties.Resources.icon_color_dark;
            this.StripMenuItem_ChangeColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_ChangeColor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_ChangeColor.Name = "StripMenuItem_ChangeColor";
            this.StripMenuItem_ChangeColor.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_ChangeColor.Text = "Change Color";
            // 
            // StripMenuItem_White
            // 
            this.StripMenuItem_White.Image = global::Cyrerio.Application.Properties.Resources.icon_color_01_dark;
            this.StripMenuItem_White.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_White.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_White.Name = "StripMenuItem_White";
            this.StripMenuItem_White.Size = new System.Drawing.Size(124, 38);
            this.StripMenuItem_White.Text = "White";
            // 
            // StripMenuItem_Yellow
            // 
            this.StripMenuItem_Yellow.Image = global::Cyrerio.Application.Properties.Resources.icon_color_02_dark;
            this.StripMenuItem_Yellow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Yellow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Yellow.Name = "StripMenuItem_Yellow";
            this.StripMenuItem_Yellow.Size = new System.Drawing.Size(124, 38);
            this.StripMenuItem_Yellow.Text = "Yellow";
            // 
            // StripMenuItem_Pink
            // 
            this.StripMenuItem_Pink.Image = global::Cyrerio.Application.Properties.Resources.icon_color_03_dark;
            this.StripMenuItem_Pink.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Pink.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Pink.Name = "StripMenuItem_Pink";
            this.StripMenuItem_Pink.Size = new System.Drawing.Size(124, 38);
            this.StripMenuItem_Pink.Text = "Pink";
            // 
            // StripMenuItem_Blue
            // 
            this.StripMenuItem_Blue.Image = global::Cyrerio.Application.Properties.Resources.icon_color_04_dark;
            this.StripMenuItem_Blue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Blue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Blue.Name = "StripMenuItem_Blue";
            this.StripMenuItem_Blue.Size = new System.Drawing.Size(124, 38);
            this.StripMenuItem_Blue.Text = "Blue";
            // 
            // StripMenuItem_Green
            // 
            this.StripMenuItem_Green.Image = global::Cyrerio.Application.Properties.Resources.icon_color_05_dark;
            this.StripMenuItem_Green.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Green.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Green.Name = "StripMenuItem_Green";
            this.StripMenuItem_Green.Size = new System.Drawing.Size(124, 38);
            this.StripMenuItem_Green.Text = "Green";
            // 
            // StripMenuItem_ChangeSize
            // 
            this.StripMenuItem_ChangeSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuItem_Size3x1,
            this.StripMenuItem_Size1x3,
            this.StripMenuItem_Size3x2,
            this.StripMenuItem_Size2x3,
            this.StripMenuItem_Size3x3,
            this.StripMenuItem_Size3x4,
            this.StripMenuItem_Size4x3});
            this.StripMenuItem_ChangeSize.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_3x3_dark;
            this.StripMenuItem_ChangeSize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_ChangeSize.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_ChangeSize.Name = "StripMenuItem_ChangeSize";
            this.StripMenuItem_ChangeSize.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_ChangeSize.Text = "Change Size";
            // 
            // StripMenuItem_Size3x1
            // 
            this.StripMenuItem_Size3x1.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_3x1_dark;
            this.StripMenuItem_Size3x1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Size3x1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Size3x1.Name = "StripMenuItem_Size3x1";
            this.StripMenuItem_Size3x1.Size = new System.Drawing.Size(110, 38);
            this.StripMenuItem_Size3x1.Text = "3x1";
            // 
            // StripMenuItem_Size1x3
            // 
            this.StripMenuItem_Size1x3.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_1x3_dark;
            this.StripMenuItem_Size1x3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Size1x3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Size1x3.Name = "StripMenuItem_Size1x3";
            this.StripMenuItem_Size1x3.Size = new System.Drawing.Size(110, 38);
            this.StripMenuItem_Size1x3.Text = "1x3";
            // 
            // StripMenuItem_Size3x2
            // 
            this.StripMenuItem_Size3x2.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_3x2_drk;
            this.StripMenuItem_Size3x2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Size3x2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Size3x2.Name = "StripMenuItem_Size3x2";
            this.StripMenuItem_Size3x2.Size = new System.Drawing.Size(110, 38);
            this.StripMenuItem_Size3x2.Text = "3x2";
            // 
            // StripMenuItem_Size2x3
            // 
            this.StripMenuItem_Size2x3.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_2x3_dark;
            this.StripMenuItem_Size2x3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Size2x3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Size2x3.Name = "StripMenuItem_Size2x3";
            this.StripMenuItem_Size2x3.Size = new System.Drawing.Size(110, 38);
            this.StripMenuItem_Size2x3.Text = "2x3";
            // 
            // StripMenuItem_Size3x3
            // 
            this.StripMenuItem_Size3x3.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_3x3_dark;
            this.StripMenuItem_Size3x3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Size3x3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Size3x3.Name = "StripMenuItem_Size3x3";
            this.StripMenuItem_Size3x3.Size = new System.Drawing.Size(110, 38);
            this.StripMenuItem_Size3x3.Text = "3x3";
            // 
            // StripMenuItem_Size3x4
            // 
            this.StripMenuItem_Size3x4.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_3x4_dark;
            this.StripMenuItem_Size3x4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Size3x4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Size3x4.Name = "StripMenuItem_Size3x4";
            this.StripMenuItem_Size3x4.Size = new System.Drawing.Size(110, 38);
            this.StripMenuItem_Size3x4.Text = "3x4";
            // 
            // StripMenuItem_Size4x3
            // 
            this.StripMenuItem_Size4x3.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_paper_4x3_dark;
            this.StripMenuItem_Size4x3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_Size4x3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_Size4x3.Name = "StripMenuItem_Size4x3";
            this.StripMenuItem_Size4x3.Size = new System.Drawing.Size(110, 38);
            this.StripMenuItem_Size4x3.Text = "4X3";
            // 
            // StripMenuItem_ChangeSticky
            // 
            this.StripMenuItem_ChangeSticky.Image = global::Cyrerio.Application.Properties.Resources.icon_menu_sticky1_dark;
            this.StripMenuItem_ChangeSticky.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StripMenuItem_ChangeSticky.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StripMenuItem_ChangeSticky.Name = "StripMenuItem_ChangeSticky";
            this.StripMenuItem_ChangeSticky.Size = new System.Drawing.Size(181, 38);
            this.StripMenuItem_ChangeSticky.Text = "Change Sticky";
            // 
            // Button_MenuMore
            // 
            this.Button_MenuMore.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_MenuMore.BackColor = System.Drawing.Color.Transparent;
            this.Button_MenuMore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button_MenuMore.BackgroundImage")));
            this.Button_MenuMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_MenuMore.FlatAppearance.BorderSize = 0;
            this.Button_MenuMore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_MenuMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_MenuMore.Location = new System.Drawing.Point(141, 0);
            this.Button_MenuMore.Margin = new System.Windows.Forms.Padding(0);
            this.Button_MenuMore.Name = "Button_MenuMore";
            this.Button_MenuMore.Size = new System.Drawing.Size(31, 31);
            this.Button_MenuMore.TabIndex = 11;
            this.Button_MenuMore.UseVisualStyleBackColor = false;
            this.Button_MenuMore.Visible = false;
            this.Button_MenuMore.Click += new System.EventHandler(this.Button_MenuMore_Click);
            // 
            // Button_More
            // 
            this.Button_More.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_More.BackColor = System.Drawing.Color.Transparent;
            this.Button_More.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button_More.BackgroundImage")));
            this.Button_More.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_More.FlatAppearance.BorderSize = 0;
            this.Button_More.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_More.Location = new System.Drawing.Point(156, 0);
            this.Button_More.Margin = new System.Windows.Forms.Padding(0);
            this.Button_More.Name = "Button_More";
            this.Button_More.Size = new System.Drawing.Size(11, 31);
            this.Button_More.TabIndex = 8;
            this.Button_More.UseVisualStyleBackColor = false;
            this.Button_More.Visible = false;
            this.Button_More.Click += new System.EventHandler(this.Button_More_Click);
            this.Button_More.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            // 
            // Button_Print
            // 
            this.Button_Print.AccessibleDescription = "";
            this.Button_Print.AccessibleName = "";
            this.Button_Print.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_Print.BackColor = System.Drawing.Color.Transparent;
            this.Button_Print.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button_Print.BackgroundImage")));
            this.Button_Print.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Print.FlatAppearance.BorderSize = 0;
            this.Button_Print.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_Print.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_Print.Location = new System.Drawing.Point(156, 0);
            this.Button_Print.Margin = new System.Windows.Forms.Padding(0);
            this.Button_Print.Name = "Button_Print";
            this.Button_Print.Size = new System.Drawing.Size(31, 31);
            this.Button_Print.TabIndex = 9;
            this.Button_Print.UseVisualStyleBackColor = false;
            this.Button_Print.Click += new System.EventHandler(this.Button_Print_Click);
            this.Button_Print.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            this.Button_Print.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_Print_MouseDown);
            // 
            // Button_ScreenShot
            // 
            this.Button_ScreenShot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_ScreenShot.BackColor = System.Drawing.Color.Transparent;
            this.Button_ScreenShot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button_ScreenShot.BackgroundImage")));
            this.Button_ScreenShot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_ScreenShot.FlatAppearance.BorderSize = 0;
            this.Button_ScreenShot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_ScreenShot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_ScreenShot.Location = new System.Drawing.Point(125, 0);
            this.Button_ScreenShot.Margin = new System.Windows.Forms.Padding(0);
            this.Button_ScreenShot.Name = "Button_ScreenShot";
            this.Button_ScreenShot.Size = new System.Drawing.Size(31, 31);
            this.Button_ScreenShot.TabIndex = 7;
            this.Button_ScreenShot.UseVisualStyleBackColor = false;
            this.Button_ScreenShot.Click += new System.EventHandler(this.Button_ScreenShot_Click);
            this.Button_ScreenShot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            this.Button_ScreenShot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.Button_ScreenShot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            this.Button_ScreenShot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);
            // 
            // Button_EditMode
            // 
            this.Button_EditMode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_EditMode.BackColor = System.Drawing.Color.Transparent;
            this.Button_EditMode.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_menu_editmode_t;
            this.Button_EditMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_EditMode.FlatAppearance.BorderSize = 0;
            this.Button_EditMode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_EditMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_EditMode.Location = new System.Drawing.Point(94, 0);
            this.Button_EditMode.Margin = new System.Windows.Forms.Padding(0);
            this.Button_EditMode.Name = "Button_EditMode";
            this.Button_EditMode.Size = new System.Drawing.Size(31, 31);
            this.Button_EditMode.TabIndex = 6;
            this.Button_EditMode.UseVisualStyleBackColor = false;
            this.Button_EditMode.Click += new System.EventHandler(this.Button_EditMode_Click);
            this.Button_EditMode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            this.Button_EditMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.Button_EditMode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            this.Button_EditMode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);
            // 
            // Button_Utility
            // 
            this.Button_Utility.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_Utility.BackColor = System.Drawing.Color.Transparent;
            this.Button_Utility.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button_Utility.BackgroundImage")));
            this.Button_Utility.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Utility.FlatAppearance.BorderSize = 0;
            this.Button_Utility.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_Utility.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_Utility.Location = new System.Drawing.Point(63, 0);
            this.Button_Utility.Margin = new System.Windows.Forms.Padding(0);
            this.Button_Utility.Name = "Button_Utility";
            this.Button_Utility.Size = new System.Drawing.Size(31, 31);
            this.Button_Utility.TabIndex = 2;
            this.Button_Utility.UseVisualStyleBackColor = false;
            this.Button_Utility.Click += new System.EventHandler(this.Button_Utility_Click);
            this.Button_Utility.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            this.Button_Utility.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
            this.Button_Utility.MouseLeave += new System.EventHandler(this.Button_Utility_MouseLeave);
            this.Button_Utility.MouseHover += new System.EventHandler(this.Button_Utility_MouseHover);
            this.Button_Utility.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);
            this.Button_Utility.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);
            // 
            // Button_Close
            // 
            this.Button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Close.BackColor = System.Drawing.Color.Transparent;
            this.Button_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button_Close.BackgroundImage")));
            this.Button_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_Close.FlatAppearance.BorderSize = 0;
            this.Button_Close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_Close.Location = new System.Drawing.Point(281, 0);
            this.Button_Close.Margin = new System.Windows.Forms.Padding(0);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(31, 31);
            this.Button_Close.TabIndex = 1;
            this.Button_Close.UseVisualStyleBackColor = false;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            this.Button_Close.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            // 
            // Button_New
            // 
            this.Button_New.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.Button_New.BackColor = System.Drawing.Color.Transparent;
            this.Button_New.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button_New.BackgroundImage")));
            this.Button_New.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_New.FlatAppearance.BorderSize = 0;
            this.Button_New.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_New.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_New.Location = new System.Drawing.Point(0, 0);
            this.Button_New.Margin = new System.Windows.Forms.Padding(0);
            this.Button_New.Name = "Button_New";
            this.Button_New.Size = new System.Drawing.Size(31, 31);
            this.Button_New.TabIndex = 0;
            this.Button_New.UseVisualStyleBackColor = false;
            this.Button_New.Click += new System.EventHandler(this.Button_New_Click);
            this.Button_New.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            // 
            // TitleCtrl
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.Button_MenuMore);
            this.Controls.Add(this.Button_More);
            this.Controls.Add(this.Count_Print);
            this.Controls.Add(this.Button_Print);
            this.Controls.Add(this.Button_ScreenShot);
            this.Controls.Add(this.Button_EditMode);
            this.Controls.Add(this.Button_Utility);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.Button_New);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TitleCtrl";
            this.Size = new System.Drawing.Size(312, 31);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TitleCtrl_KeyDown);
            this.MenuStrip_More.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Button_New;
        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.ToolTip ToolTip_New;
        private System.Windows.Forms.ToolTip ToolTip_Close;
        private System.Windows.Forms.Button Button_Utility;
        private System.Windows.Forms.Button Button_EditMode;
        private System.Windows.Forms.Button Button_ScreenShot;
        private System.Windows.Forms.Button Button_Print;
        private System.Windows.Forms.ToolTip ToolTip_Utility;
        private System.Windows.Forms.ToolTip ToolTip_EditMode;
        private System.Windows.Forms.ToolTip ToolTip_Print;
        private System.Windows.Forms.ToolTip ToolTip_ScreenShot;
        private Cyrerio.Application.View.CustomCounter Count_Print;
        private System.Windows.Forms.Button Button_More;
        private System.Windows.Forms.ToolTip ToolTip_More;
        private System.Windows.Forms.Button Button_MenuMore;
        private System.Windows.Forms.ContextMenuStrip MenuStrip_More;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_ChangeEditMode;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Screenshot;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Print;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Copies;
        private System.Windows.Forms.ToolStripTextBox StripMenuItem_CopiesTextBox;
        private System.Windows.Forms.ToolStripSeparator StripMenuItem_Separator;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Save;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_LoadMemo;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_ChangeColor;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_ChangeSize;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_ChangeSticky;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_LoadImage;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_TextMode;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_ImageMode;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Size3x3;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Size4x3;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Size2x3;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Size1x3;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Size3x4;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Size3x2;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Size3x1;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_White;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Yellow;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Pink;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Blue;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_Green;
        private System.Windows.Forms.ToolStripMenuItem StripMenuItem_SaveAs;
    }
}
