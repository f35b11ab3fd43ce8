/*
 * Shows a borderless dialog that lists the printers reported by App.PrinterManager, each row with
 * an icon chosen by printer kind. On confirm, it copies the chosen printer's kind and name into
 * PrinterManager.SelectedPrinterInfo. PrinterList and the ListView rows are built in the same
 * order, so a row index is also an index into PrinterList. IsSelected tells the caller whether
 * confirm applied a choice. Usage events go to GoogleTracker when the form loads and when a known
 * model is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Cyrerio.Application.Module;
using Cyrerio.Application.Properties;

namespace Cyrerio.Application
{
    /// <summary>
    /// 프린터 선택 Form
    /// </summary>
    public class SelectPrinterForm : Form
    {
        /// <summary>
        /// 선택 여부
        /// </summary>
        public bool IsSelected { get; private set; }

        /// <summary>
        /// 프린터 정보
        /// </summary>
        private IList<PrinterInformation> PrinterList;

        private IContainer components;
        private Panel TitlePanel;
        private Panel ContentsPanel;
        private Button CloseButton;
        private Label Title;
        private Button ConfirmButton;
        private ListView PrinterListView;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public SelectPrinterForm()
        {
            InitializeComponent();
            // Replaces the designer's fixed title text with the message from Messages.
            this.Title.Text = Messages.Msg_SelectPrinterFormTitle;

            // The image list has to exist before InitializeListBox adds images to it; rows refer
            // to these images by index.
            this.PrinterListView.SmallImageList = new ImageList();
            this.PrinterListView.SmallImageList.ImageSize = new Size(30, 30);

            this.InitializeListBox();
        }

        /// <summary>
        /// 닫기 버튼 Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // The caller reads false here as "nothing chosen", even if a row was highlighted.
            this.IsSelected = false;
            this.Close();
        }

        /// <summary>
        /// 프린터 선택 확인
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none selected, the form
            // closes and the stored printer is left unchanged.
            if (this.PrinterListView.SelectedItems.Count != 0)
            {
                this.IsSelected = true;

                // A row's position equals its PrinterList index because InitializeListBox adds
                // exactly one row per list entry, in list order.
                var newModelIndex = this.PrinterListView.Items.IndexOf(this.PrinterListView.SelectedItems[0]);
                PrinterManager.SelectedPrinterInfo.PrinterKind = this.PrinterList[newModelIndex].PrinterKind;
                PrinterManager.SelectedPrinterInfo.PrinterName = this.PrinterList[newModelIndex].PrinterName;

                // google tracker send
                if (PrinterManager.SelectedPrinterInfo.ModelName != PrinterInformation.PrinterKinds.Unknown.ToString())
                    GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.PrinterUsage, "ChangePrinter", PrinterManager.SelectedPrinterInfo.ModelName));
            }

            this.Close();
        }

        /// <summary>
        /// ListBox Initialize
        /// </summary>
        private void InitializeListBox()
        {
            bool isSelectedItem = false;
            // ToArray takes a fixed copy, so the indices used in ConfirmButton_Click match the
            // rows built here.
            this.PrinterList = App.PrinterManager.GetPrinterList().ToArray();
            var deviceCount = this.PrinterList.Count;

            // BeginUpdate and EndUpdate hold off redrawing while every image and row is cleared
            // and rebuilt.
            this.PrinterListView.BeginUpdate();
            this.PrinterListView.SmallImageList.Images.Clear();
            this.PrinterListView.Items.Clear();

            // Each pass adds one image and one row, so image i always belongs to row i; e.g. three
            // printers give images 0 to 2 and rows 0 to 2.
            for (int i = 0; i < deviceCount; i++)
            {
                if (this.PrinterList[i].PrinterKind == PrinterInformation.PrinterKinds.Cyrerio)
                {
                    this.PrinterListView.SmallImageList.Images.Add(Resources.icon_list_cyrerio);
                }
                else if (this.PrinterList[i].PrinterKind == PrinterInformation.PrinterKinds.CyrerioMini)
                {
                    this.PrinterListView.SmallImageList.Images.Add(Resources.icon_list_cyrerio_mini);
                }
                else
                {
                    // No icon of its own (the mercury): the cyrerio icon keeps the rows in step.
                    this.PrinterListView.SmallImageList.Images.Add(Resources.icon_list_cyrerio);
                }

                // The second argument is the image index, which is the image just added in this
                // pass.
                this.PrinterListView.Items.Add(this.PrinterList[i].PrinterName, i);

                // Preselects the row whose name matches the printer already stored as selected;
                // the comparison is ordinal and case-sensitive.
                if (string.Equals(PrinterManager.SelectedPrinterInfo.PrinterName, this.PrinterList[i].PrinterName))
                {
                    isSelectedItem = true;
                    this.PrinterListView.Items[i].Selected = true;
                }
            }

            // Falls back to the first row when no stored name matched; the count check prevents
            // Items[0] from throwing on an empty list.
            if (this.PrinterList.Count != 0 && isSelectedItem == false)
            {
                this.PrinterListView.Items[0].Selected = true;
            }

            this.PrinterListView.EndUpdate();
        }

        /// <summary>
        /// 프린터 선택 변경 이벤트 처리. 선택된 항목 Highlight 처리.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrinterListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resets every row to normal colours first, so a row that was selected earlier loses
            // its highlight before the current selection is painted.
            this.PrinterListView.Items.Cast<ListViewItem>().ToList().ForEach(item =>
            {
                item.BackColor = SystemColors.Window;
                item.ForeColor = SystemColors.WindowText;
            });

            // Highlights the selected rows in system highlight colours on top of the default
            // selection look, which HideSelection false keeps visible after focus leaves the list.
            this.PrinterListView.SelectedItems.Cast<ListViewItem>().ToList().ForEach(item =>
            {
                item.BackColor = SystemColors.Highlight;
                item.ForeColor = SystemColors.HighlightText;
            });
        }

        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectPrinterForm_Load(object sender, EventArgs e)
        {
            // google tracker send
            GoogleTracker.SendHitAsync(new GoogleEventHit(GoogleEventCategory.PrinterUsage, "ShowChangePrinter"));
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The constructor's image list belongs to no container, so it goes here.
            if (disposing)
            {
                this.PrinterListView.SmallImageList?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size layout: a 22-pixel title bar with the close button above a
        /// contents panel holding the title, list and confirm button.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectPrinterForm));
            this.TitlePanel = new Panel();
            this.CloseButton = new Button();
            this.ContentsPanel = new Panel();
            this.Title = new Label();
            this.PrinterListView = new ListView();
            this.ConfirmButton = new Button();
            this.TitlePanel.SuspendLayout();
            this.ContentsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitlePanel
            // 
            this.TitlePanel.BackColor = Color.FromArgb(230, 230, 230);
            this.TitlePanel.Controls.Add(this.CloseButton);
            this.TitlePanel.Dock = DockStyle.Top;
            this.TitlePanel.Location = new Point(1, 1);
            this.TitlePanel.Margin = new Padding(0);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new Size(266, 22);
            this.TitlePanel.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.CloseButton.BackColor = Color.Transparent;
            this.CloseButton.BackgroundImage = Resources.icon_close_dark;
            this.CloseButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.CloseButton.FlatAppearance.BorderSize = 0;
            this.CloseButton.FlatAppearance.MouseOverBackColor = Color.Gainsboro;
            this.CloseButton.FlatStyle = FlatStyle.Flat;
            this.CloseButton.Location = new Point(244, 0);
            this.CloseButton.Margin = new Padding(0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(22, 22);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.BackColor = Color.White;
            this.ContentsPanel.Controls.Add(this.Title);
            this.ContentsPanel.Controls.Add(this.PrinterListView);
            this.ContentsPanel.Controls.Add(this.ConfirmButton);
            this.ContentsPanel.Dock = DockStyle.Bottom;
            this.ContentsPanel.Location = new Point(1, 21);
            this.ContentsPanel.Margin = new Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Size = new Size(266, 218);
            this.ContentsPanel.TabIndex = 1;
            // 
            // Title
            // 
            this.Title.BackColor = Color.Transparent;
            this.Title.Dock = DockStyle.Top;
            this.Title.Font = new Font("맑은 고딕", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.Title.ForeColor = Color.FromArgb(102, 102, 102);
            this.Title.Location = new Point(0, 0);
            this.Title.Margin = new Padding(0);
            this.Title.Name = "Title";
            this.Title.Size = new Size(266, 35);
            this.Title.TabIndex = 0;
            this.Title.Text = "사용할 프린터를 선택하세요";
            this.Title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PrinterListView
            // 
            this.PrinterListView.BorderStyle = BorderStyle.None;
            this.PrinterListView.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.PrinterListView.HideSelection = false;
            this.PrinterListView.Location = new Point(5, 45);
            this.PrinterListView.Margin = new Padding(0);
            this.PrinterListView.MultiSelect = false;
            this.PrinterListView.Name = "PrinterListView";
            this.PrinterListView.Size = new Size(255, 100);
            this.PrinterListView.TabIndex = 3;
            this.PrinterListView.UseCompatibleStateImageBehavior = false;
            this.PrinterListView.View = System.Windows.Forms.View.List;
            this.PrinterListView.SelectedIndexChanged += new EventHandler(this.PrinterListView_SelectedIndexChanged);
            // 
            // ConfirmButton
            // 
            this.ConfirmButton.BackColor = Color.FromArgb(204, 204, 204);
            this.ConfirmButton.FlatAppearance.BorderSize = 0;
            this.ConfirmButton.FlatStyle = FlatStyle.Flat;
            this.ConfirmButton.Font = new Font("맑은 고딕", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ConfirmButton.ForeColor = Color.Black;
            this.ConfirmButton.Location = new Point(70, 170);
            this.ConfirmButton.Margin = new Padding(0);
            this.ConfirmButton.Name = "ConfirmButton";
            this.ConfirmButton.Size = new Size(135, 32);
            this.ConfirmButton.TabIndex = 2;
            this.ConfirmButton.Text = "확인";
            this.ConfirmButton.UseVisualStyleBackColor = false;
            this.ConfirmButton.Click += new EventHandler(this.ConfirmButton_Click);
            // 
            // SelectPrinterForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Gray;
            this.ClientSize = new Size(268, 240);
            this.Controls.Add(this.TitlePanel);
            this.Controls.Add(this.ContentsPanel);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelectPrinterForm";
            this.Padding = new Padding(1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.SelectPrinterForm_Load);
            this.TitlePanel.ResumeLayout(false);
            this.ContentsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
