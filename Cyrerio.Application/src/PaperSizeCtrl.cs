/*
 * Shows a row of seven image buttons that set the memo paper size and then move the parent menu on
 * to another sub-menu. Each click handler passes a size pair to PaperModel.PaperSizeType, calls
 * ChangePaperType on the parent MenuCtrl, sets isPreventLeave and switches the sub-control through
 * BackToMenu. The Menu_Leave override reads that flag, so one leave after a pick is ignored and
 * later leaves go to the title menu. The control works only inside a MenuCtrl: with any other
 * parent, the as casts give null and each handler throws a NullReferenceException.
 */
using Cyrerio.Application.Model;
using Cyrerio.Application.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// メモ紙・インデックス兼用紙のサイズメニューを表示するコントロール
    /// </summary>
    public class PaperSizeCtrl : CommonCtrl
    {
        /// <summary>Menu_Leaveでパレットを閉じないようにするフラグ</summary>
        private bool isPreventLeave;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PaperSizeCtrl()
        {
            // InitializeComponent must run first, because it creates the buttons and tooltips that
            // the lines below use; before it they are null.
            InitializeComponent();

            // Each tooltip and the matching AccessibleName below use the same message, so hover
            // text and screen reader text stay the same.
            ToolTip_3x3.SetToolTip(Button_3x3, Messages.Tip_3x3);
            ToolTip_4x3.SetToolTip(Button_4x3, Messages.Tip_4x3);
            ToolTip_2x3.SetToolTip(Button_2x3, Messages.Tip_2x3);
            ToolTip_1x3.SetToolTip(Button_1x3, Messages.Tip_1x3);
            ToolTip_3x4.SetToolTip(Button_3x4, Messages.Tip_3x4);
            ToolTip_3x2.SetToolTip(Button_3x2, Messages.Tip_3x2);
            ToolTip_3x1.SetToolTip(Button_3x1, Messages.Tip_3x1);

            // Without an AccessibleName, a screen reader gets no label for these buttons, because
            // they show only a background image and no text.
            Button_3x3.AccessibleName = Messages.Tip_3x3;
            Button_4x3.AccessibleName = Messages.Tip_4x3;
            Button_2x3.AccessibleName = Messages.Tip_2x3;
            Button_1x3.AccessibleName = Messages.Tip_1x3;
            Button_3x4.AccessibleName = Messages.Tip_3x4;
            Button_3x2.AccessibleName = Messages.Tip_3x2;
            Button_3x1.AccessibleName = Messages.Tip_3x1;
        }

        /// <summary>
        /// メモ紙 3×3ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_3x3_Click(object sender, EventArgs e)
        {
            // Width and height are passed in this order, so 104,80 here and 80,104 in the 3×4
            // handler give the same size turned the other way.
            PaperModel.PaperSizeType(80, 80);
            (Parent as MenuCtrl).ChangePaperType();
            // Set before switching menus so that the next Menu_Leave returns once without
            // switching to the title menu.
            this.isPreventLeave = true;
            // After a size is picked, the utility menu is shown rather than the title menu.
            BackToMenu(MenuCtrl.MenuList.Utility);
        }

        /// <summary>
        /// メモ紙 4×3ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_4x3_Click(object sender, EventArgs e)
        {
            // The pair follows the digits in the button name: 4 maps to 104 and 3 to 80, so 4×3
            // gives (104, 80).
            PaperModel.PaperSizeType(104, 80);
            (Parent as MenuCtrl).ChangePaperType();
            this.isPreventLeave = true;
            BackToMenu(MenuCtrl.MenuList.Utility);
        }

        /// <summary>
        /// メモ紙 2×3ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_2x3_Click(object sender, EventArgs e)
        {
            // A 2 maps to 56, so this gives (56, 80).
            PaperModel.PaperSizeType(56, 80);
            (Parent as MenuCtrl).ChangePaperType();
            this.isPreventLeave = true;
            BackToMenu(MenuCtrl.MenuList.Utility);
        }
        
        /// <summary>
        /// インデックス兼用紙 1×3ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_1x3_Click(object sender, EventArgs e)
        {
            // A 1 maps to 28, the smallest value of the four used here (28, 56, 80, 104).
            PaperModel.PaperSizeType(28, 80);
            (Parent as MenuCtrl).ChangePaperType();
            // Setting false also clears a flag left true by an earlier pick whose Menu_Leave has
            // not come yet, so the next leave goes to the title menu.
            this.isPreventLeave = false;
            // This handler sends the menu to the title menu instead of the utility menu, and
            // leaves the flag false.
            BackToMenu(MenuCtrl.MenuList.Title);
        }

        /// <summary>
        /// メモ紙 3×4ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_3x4_Click(object sender, EventArgs e)
        {
            // This is the 4×3 pair swapped, (80, 104).
            PaperModel.PaperSizeType(80, 104);
            (Parent as MenuCtrl).ChangePaperType();
            this.isPreventLeave = true;
            BackToMenu(MenuCtrl.MenuList.Utility);
        }

        /// <summary>
        /// メモ紙 3×2ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_3x2_Click(object sender, EventArgs e)
        {
            // This is the 2×3 pair swapped, (80, 56).
            PaperModel.PaperSizeType(80, 56);
            (Parent as MenuCtrl).ChangePaperType();
            this.isPreventLeave = true;
            BackToMenu(MenuCtrl.MenuList.Utility);
        }

        /// <summary>
        /// インデックス兼用紙 3×1ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_3x1_Click(object sender, EventArgs e)
        {
            // This is the 1×3 pair swapped, (80, 28), yet unlike 1×3 it sets the flag and goes to
            // the utility menu.
            PaperModel.PaperSizeType(80, 28);
            (Parent as MenuCtrl).ChangePaperType();
            this.isPreventLeave = true;
            BackToMenu(MenuCtrl.MenuList.Utility);
        }

        /// <summary>
        /// 指定したメニューに切り替える
        /// </summary>
        private void BackToMenu(MenuCtrl.MenuList menu)
        {
            (Parent as MenuCtrl).ChangeSubCtrl(menu);
        }

        /// <summary>
        /// Menu_Leaveを打ち消す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Menu_Leave(object sender, EventArgs e)
        {
            // The flag only works once: it is cleared here, so the Menu_Leave after that switches
            // back to the title menu as usual.
            if (this.isPreventLeave)
            {
                // The flag is cleared before returning, so only this one leave is ignored.
                this.isPreventLeave = false;
                // Returning skips the switch to the title menu below.
                return;
            }
            (Parent as MenuCtrl).ChangeSubCtrl(MenuCtrl.MenuList.Title);
        }

        /// <summary>
        /// デザイナーが使用するリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the seven tooltips, so disposing it here also frees them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is true. The buttons are in Controls,
            // not in components, so the base Control class releases them rather than the line
            // above.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ToolTip_3x3 = new System.Windows.Forms.ToolTip(components);
            this.ToolTip_4x3 = new System.Windows.Forms.ToolTip(components);
            this.ToolTip_2x3 = new System.Windows.Forms.ToolTip(components);
            this.ToolTip_3x4 = new System.Windows.Forms.ToolTip(components);
            this.ToolTip_3x2 = new System.Windows.Forms.ToolTip(components);
            this.ToolTip_1x3 = new System.Windows.Forms.ToolTip(components);
            this.ToolTip_3x1 = new System.Windows.Forms.ToolTip(components);
            this.Button_3x1 = new System.Windows.Forms.Button();
            this.Button_1x3 = new System.Windows.Forms.Button();
            this.Button_3x2 = new System.Windows.Forms.Button();
            this.Button_3x4 = new System.Windows.Forms.Button();
            this.Button_2x3 = new System.Windows.Forms.Button();
            this.Button_4x3 = new System.Windows.Forms.Button();
            this.Button_3x3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // ToolTip_3x3
            //
            this.ToolTip_3x3.Tag = "";
            //
            // ToolTip_4x3
            //
            this.ToolTip_4x3.Tag = "";
            //
            // ToolTip_2x3
            //
            this.ToolTip_2x3.Tag = "";
            //
            // ToolTip_3x4
            //
            this.ToolTip_3x4.Tag = "";
            //
            // ToolTip_3x2
            //
            this.ToolTip_3x2.Tag = "";
            //
            // ToolTip_1x3
            //
            this.ToolTip_1x3.Tag = "";
            //
            // ToolTip_3x1
            //
            this.ToolTip_3x1.Tag = "";
            //
            // Button_3x1
            //
            this.Button_3x1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_3x1.BackColor = System.Drawing.Color.Transparent;
            this.Button_3x1.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_w29_menu_paper_3x1;
            this.Button_3x1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_3x1.FlatAppearance.BorderSize = 0;
            this.Button_3x1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_3x1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_3x1.Location = new System.Drawing.Point(55, 0);
            this.Button_3x1.Margin = new System.Windows.Forms.Padding(0);
            this.Button_3x1.Name = "Button_3x1";
            this.Button_3x1.Size = new System.Drawing.Size(29, 31);
            this.Button_3x1.TabIndex = 7;
            this.Button_3x1.UseVisualStyleBackColor = false;
            this.Button_3x1.Click += new System.EventHandler(this.Button_3x1_Click);
            //
            // Button_1x3
            //
            this.Button_1x3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_1x3.BackColor = System.Drawing.Color.Transparent;
            this.Button_1x3.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_w29_menu_paper_1x3;
            this.Button_1x3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_1x3.FlatAppearance.BorderSize = 0;
            this.Button_1x3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_1x3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_1x3.Location = new System.Drawing.Point(84, 0);
            this.Button_1x3.Margin = new System.Windows.Forms.Padding(0);
            this.Button_1x3.Name = "Button_1x3";
            this.Button_1x3.Size = new System.Drawing.Size(29, 31);
            this.Button_1x3.TabIndex = 6;
            this.Button_1x3.UseVisualStyleBackColor = false;
            this.Button_1x3.Click += new System.EventHandler(this.Button_1x3_Click);
            //
            // Button_3x2
            //
            this.Button_3x2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_3x2.BackColor = System.Drawing.Color.Transparent;
            this.Button_3x2.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_w29_menu_paper_3x2;
            this.Button_3x2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_3x2.FlatAppearance.BorderSize = 0;
            this.Button_3x2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_3x2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_3x2.Location = new System.Drawing.Point(113, 0);
            this.Button_3x2.Margin = new System.Windows.Forms.Padding(0);
            this.Button_3x2.Name = "Button_3x2";
            this.Button_3x2.Size = new System.Drawing.Size(29, 31);
            this.Button_3x2.TabIndex = 5;
            this.Button_3x2.UseVisualStyleBackColor = false;
            this.Button_3x2.Click += new System.EventHandler(this.Button_3x2_Click);
            //
            // Button_3x4
            //
            this.Button_3x4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_3x4.BackColor = System.Drawing.Color.Transparent;
            this.Button_3x4.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_w29_menu_paper_3x4;
            this.Button_3x4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_3x4.FlatAppearance.BorderSize = 0;
            this.Button_3x4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_3x4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_3x4.Location = new System.Drawing.Point(200, 0);
            this.Button_3x4.Margin = new System.Windows.Forms.Padding(0);
            this.Button_3x4.Name = "Button_3x4";
            this.Button_3x4.Size = new System.Drawing.Size(29, 31);
            this.Button_3x4.TabIndex = 4;
            this.Button_3x4.UseVisualStyleBackColor = false;
            this.Button_3x4.Click += new System.EventHandler(this.Button_3x4_Click);
            //
            // Button_2x3
            //
            this.Button_2x3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_2x3.BackColor = System.Drawing.Color.Transparent;
            this.Button_2x3.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_w29_menu_paper_2x3;
            this.Button_2x3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_2x3.FlatAppearance.BorderSize = 0;
            this.Button_2x3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_2x3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_2x3.Location = new System.Drawing.Point(142, 0);
            this.Button_2x3.Margin = new System.Windows.Forms.Padding(0);
            this.Button_2x3.Name = "Button_2x3";
            this.Button_2x3.Size = new System.Drawing.Size(29, 31);
            this.Button_2x3.TabIndex = 3;
            this.Button_2x3.UseVisualStyleBackColor = false;
            this.Button_2x3.Click += new System.EventHandler(this.Button_2x3_Click);
            //
            // Button_4x3
            //
            this.Button_4x3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_4x3.BackColor = System.Drawing.Color.Transparent;
            this.Button_4x3.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_w29_menu_paper_4x3;
            this.Button_4x3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_4x3.FlatAppearance.BorderSize = 0;
            this.Button_4x3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_4x3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_4x3.Location = new System.Drawing.Point(229, 0);
            this.Button_4x3.Margin = new System.Windows.Forms.Padding(0);
            this.Button_4x3.Name = "Button_4x3";
            this.Button_4x3.Size = new System.Drawing.Size(29, 31);
            this.Button_4x3.TabIndex = 2;
            this.Button_4x3.UseVisualStyleBackColor = false;
            this.Button_4x3.Click += new System.EventHandler(this.Button_4x3_Click);
            //
            // Button_3x3
            //
            this.Button_3x3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Button_3x3.BackColor = System.Drawing.Color.Transparent;
            this.Button_3x3.BackgroundImage = global::Cyrerio.Application.Properties.Resources.icon_w29_menu_paper_3x3;
            this.Button_3x3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button_3x3.FlatAppearance.BorderSize = 0;
            this.Button_3x3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.Button_3x3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button_3x3.Location = new System.Drawing.Point(171, 0);
            this.Button_3x3.Margin = new System.Windows.Forms.Padding(0);
            this.Button_3x3.Name = "Button_3x3";
            this.Button_3x3.Size = new System.Drawing.Size(29, 31);
            this.Button_3x3.TabIndex = 1;
            this.Button_3x3.UseVisualStyleBackColor = false;
            this.Button_3x3.Click += new System.EventHandler(this.Button_3x3_Click);
            //
            // PaperSizeCtrl
            //
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.Button_3x1);
            this.Controls.Add(this.Button_1x3);
            this.Controls.Add(this.Button_3x2);
            this.Controls.Add(this.Button_3x4);
            this.Controls.Add(this.Button_2x3);
            this.Controls.Add(this.Button_4x3);
            this.Controls.Add(this.Button_3x3);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PaperSizeCtrl";
            this.Size = new System.Drawing.Size(312, 31);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent lays the seven 29×31 buttons in one row at X 55, 84, … 229, in steps
        /// of 29, inside a 312-wide control. Tab order runs from 3×3 (1) to 3×1 (7).
        /// </summary>
        private System.Windows.Forms.Button Button_1x3;
        private System.Windows.Forms.Button Button_3x1;
        private System.Windows.Forms.Button Button_3x3;
        private System.Windows.Forms.Button Button_4x3;
        private System.Windows.Forms.Button Button_2x3;
        private System.Windows.Forms.Button Button_3x4;
        private System.Windows.Forms.Button Button_3x2;
        /// <summary>
        /// InitializeComponent creates this container before the tooltips, so each tooltip can be
        /// added to it when it is built.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each tooltip serves one button; its text is set in the constructor, not in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ToolTip ToolTip_3x3;
        private System.Windows.Forms.ToolTip ToolTip_4x3;
        private System.Windows.Forms.ToolTip ToolTip_2x3;
        private System.Windows.Forms.ToolTip ToolTip_3x4;
        private System.Windows.Forms.ToolTip ToolTip_3x2;
        private System.Windows.Forms.ToolTip ToolTip_1x3;
        private System.Windows.Forms.ToolTip ToolTip_3x1;
        #endregion
    }
}
