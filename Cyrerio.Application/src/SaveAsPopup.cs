/*
 * Collects a memo file name and returns it through FileName. Typing feeds strFileName through
 * TextChanged, and both the OK click and Enter go through ValidationAndClose. That method rejects
 * reserved characters, appends the extension and refuses a name already in the memo directory, and
 * after each refusal the dialog stays open. Cancel empties the name before closing. The
 * constructor resizes the fonts of four controls, so it depends on InitializeComponent having
 * built them first.
 */
using Cyrerio.Application.Properties;
using Cyrerio.Library;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace Cyrerio.Application {
	/// <summary>
	/// Borderless Save As dialog. On close, FileName holds the chosen name ending in ".nemo", or ""
	/// after Cancel.
	/// </summary>
	public class SaveAsPopup : Form {
        #region Fixed Values
        /// <summary>
        /// These are target line heights in pixels for ValidateFontHeight: 20 for the title and
        /// both buttons, and 16 for the name box.
        /// </summary>
        private const int nFixedTitleFontHeight = 20;
        private const int nFixedFontHeight = 16;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private Label Label_Title;
        private TextBox TextBox_FileName;
        private Button Button_OK;
        private Button Button_Cancel;
        private Button Button_Remove;
        private Label Label_Inputbox;
        private Panel Panel;

        /// <summary>
        /// ValidationAndClose reads this field rather than the box text, so TextChanged must have
        /// updated it before OK or Enter is handled.
        /// </summary>
        private string strFileName;
        public string FileName {
			get { return strFileName; }
			set {
				// Setting the text box raises TextChanged, which copies the text back into
				// strFileName when it is non-empty.
				strFileName = value;
                TextBox_FileName.Text = strFileName;
			}
		}

		readonly string extension = ".nemo";

		public SaveAsPopup () {
			// This must run first, because the lines below set the text and read the fonts of
			// controls that are null until it returns.
			this.InitializeComponent();

            Label_Title.Text = Cyrerio.Application.Properties.Messages.Title_SaveAs;
            Button_OK.Text = Cyrerio.Application.Properties.Messages.Option_OK;
            Button_Cancel.Text = Cyrerio.Application.Properties.Messages.Tip_Cancel;

            // Only the family and style of this temporary font matter, because ValidateFontHeight
            // replaces its size.
            Font OldFontObject = new Font(this.Label_Title.Font.FontFamily, this.Label_Title.Font.Size, this.Label_Title.Font.Style, GraphicsUnit.Pixel);
            Label_Title.Font = ValidateFontHeight(OldFontObject, nFixedTitleFontHeight);
            // ValidateFontHeight returns a separate Font object, so the temporary font can be
            // disposed once the new one is assigned.
            OldFontObject.Dispose();

            OldFontObject = new Font(this.TextBox_FileName.Font.FontFamily, this.TextBox_FileName.Font.Size, this.TextBox_FileName.Font.Style, GraphicsUnit.Pixel);
            TextBox_FileName.Font = ValidateFontHeight(OldFontObject, nFixedFontHeight);
            OldFontObject.Dispose();

            OldFontObject = new Font(this.Button_OK.Font.FontFamily, this.Button_OK.Font.Size, this.Button_OK.Font.Style, GraphicsUnit.Pixel);
            Button_OK.Font = ValidateFontHeight(OldFontObject, nFixedTitleFontHeight);
            OldFontObject.Dispose();

            OldFontObject = new Font(this.Button_Cancel.Font.FontFamily, this.Button_Cancel.Font.Size, this.Button_Cancel.Font.Style, GraphicsUnit.Pixel);
            Button_Cancel.Font = ValidateFontHeight(OldFontObject, nFixedTitleFontHeight);
            OldFontObject.Dispose();
        }

        /// <summary>
        /// Sizes the font so its line spacing is FixedHeight pixels. For example, with FixedHeight
        /// 20, em height 2048 and line spacing 2560, the result is 20 * 2048 / 2560 = 16 px.
        /// </summary>
        private Font ValidateFontHeight(Font fnt, float FixedHeight)
        {
            //Gather necessary information
            float emHeight = fnt.FontFamily.GetEmHeight(fnt.Style);
            // Both values are in design units, so their ratio turns a pixel line height into an em
            // size whatever the starting size was.
            float lineSpac = fnt.FontFamily.GetLineSpacing(fnt.Style);

            // Calculate new size
            float newFontSize = FixedHeight * emHeight / lineSpac;

            //Return the new font object
            return new Font(fnt.FontFamily, newFontSize, fnt.Style, GraphicsUnit.Pixel);
        }

        private void Button_OK_Click(object sender, EventArgs e) {
			ValidationAndClose();
		}

		private void Button_Cancel_Click(object sender, EventArgs e) {
			// An empty name is how the caller tells Cancel apart from a save.
			strFileName = "";
			this.Close();
		}
        /// <summary>
        /// Every text change passes through here, including programmatic ones from the FileName
        /// setter and Button_Remove.
        /// </summary>
        private void TextBox_FileName_TextChanged(object sender, EventArgs e) {
            // Clearing the box disables OK but keeps the last non-empty name in strFileName.
            if (TextBox_FileName.Text.Length > 0) {
				Button_OK.Enabled = true;
				strFileName = TextBox_FileName.Text;
			} else {
				// A disabled OK does not stop Enter, and the empty-text check in
				// ValidationAndClose covers that path.
				Button_OK.Enabled = false;
			}
		}

		private void SaveAsPopup_Shown(object sender, EventArgs e) {
			TextBox_FileName.Focus();
		}

		/// <summary>
		/// Enter runs the same checks as OK, whether or not OK is enabled.
		/// </summary>
		private void TextBox_FileName_KeyDown (object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				ValidationAndClose();
			}
		}

		/// <summary>
		/// After any warning the dialog stays open with the box unchanged, so the user can edit the
		/// name and try again.
		/// </summary>
		private void ValidationAndClose () {
			// An empty box saves nothing: strFileName may still hold a cleared name, or none.
			if (TextBox_FileName.Text.Length == 0) {
				return;
			}

			//파일 이름 생성제약 예외로직 체크.
			var containsSpecialChar = new Regex(@"[\\/:*?<>""|]");
			// Here strFileName equals the non-empty box text, so for example "a/b" is rejected and
			// nothing else runs.
			if (containsSpecialChar.IsMatch(strFileName)) {
				// The message lists the same characters the pattern rejects.
				MessageBox.Show(Cyrerio.Application.Properties.Messages.Msg_FileNameWarning + " \\ / : * ? < > \" | ", "", MessageBoxButtons.OK);
				return;
			}

			// Appends ".nemo" unless the name already ends with it. The comparison is ordinal and
			// case-sensitive, so "memo" becomes "memo.nemo" and "memo.NEMO" becomes
			// "memo.NEMO.nemo". The length test keeps Substring from receiving a negative index.
			if (strFileName.Length < extension.Length || !string.Equals(strFileName.Substring(strFileName.Length - extension.Length), extension)) { //extension 추가
				strFileName = strFileName + extension;
			}

			// The duplicate check uses the name with its extension. The extended name is kept
			// after the warning, so pressing OK again does not add a second ".nemo".
			if (File.Exists(Path.Combine(CyrerioSettings.MemoDirectory, strFileName))) {
				// For example, typing "notes" checks for "notes.nemo" in MemoDirectory.
				MessageBox.Show(Cyrerio.Application.Properties.Messages.Msg_DuplicateName, "", MessageBoxButtons.OK);
				return;
			}
			// strFileName keeps the accepted name with its extension, which is what FileName
			// returns to the caller.
			this.Close();
		}

		private void Button_Remove_Click(object sender, EventArgs e) {
			// The change goes through TextChanged, which disables OK and leaves the previous name
			// in strFileName.
			TextBox_FileName.Text = "";
		}

		private void TextBox_FileName_Enter (object sender, EventArgs e) {
			// The image behind the borderless text box switches between its focused and normal
			// look on Enter and Leave.
			Label_Inputbox.Image = Cyrerio.Application.Properties.Resources.inputbox_focus;
		}

		private void TextBox_FileName_Leave (object sender, EventArgs e) {
			Label_Inputbox.Image = Cyrerio.Application.Properties.Resources.inputbox_normal;
		}

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls sit at fixed pixel positions, and AutoScaleMode.None leaves these sizes
        /// unscaled. The form's one-pixel padding around the white Panel shows as a black border.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAsPopup));
            this.Label_Title = new Label();
            this.Button_Cancel = new Button();
            this.Button_OK = new Button();
            this.TextBox_FileName = new TextBox();
            this.Label_Inputbox = new Label();
            this.Button_Remove = new Button();
            this.Panel = new Panel();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label_Title
            // 
            this.Label_Title.AutoSize = true;
            this.Label_Title.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Label_Title.ForeColor = Color.Black;
            this.Label_Title.Location = new Point(15, 22);
            this.Label_Title.Margin = new Padding(0);
            this.Label_Title.Name = "Label_Title";
            this.Label_Title.Size = new Size(150, 21);
            this.Label_Title.TabIndex = 0;
            this.Label_Title.Text = "다른 이름으로 저장";
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.BackColor = Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Button_Cancel.FlatAppearance.BorderSize = 0;
            this.Button_Cancel.FlatStyle = FlatStyle.Flat;
            this.Button_Cancel.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Button_Cancel.ForeColor = Color.Black;
            this.Button_Cancel.Location = new Point(25, 105);
            this.Button_Cancel.Margin = new Padding(0);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new Size(134, 32);
            this.Button_Cancel.TabIndex = 2;
            this.Button_Cancel.Text = "취소";
            this.Button_Cancel.UseVisualStyleBackColor = false;
            this.Button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
            // 
            // Button_OK
            // 
            this.Button_OK.BackColor = Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Button_OK.FlatAppearance.BorderSize = 0;
            this.Button_OK.FlatStyle = FlatStyle.Flat;
            this.Button_OK.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Button_OK.ForeColor = Color.Black;
            this.Button_OK.Location = new Point(163, 105);
            this.Button_OK.Margin = new Padding(0);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new Size(134, 32);
            this.Button_OK.TabIndex = 1;
            this.Button_OK.Text = "확인";
            this.Button_OK.UseVisualStyleBackColor = false;
            this.Button_OK.Click += new EventHandler(this.Button_OK_Click);
            // 
            // TextBox_FileName
            // 
            this.TextBox_FileName.BorderStyle = BorderStyle.None;
            this.TextBox_FileName.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.TextBox_FileName.Location = new Point(27, 58);
            this.TextBox_FileName.Margin = new Padding(0);
            this.TextBox_FileName.MaxLength = 100;
            this.TextBox_FileName.Name = "TextBox_FileName";
            this.TextBox_FileName.Size = new Size(252, 16);
            this.TextBox_FileName.TabIndex = 0;
            this.TextBox_FileName.TextChanged += new EventHandler(this.TextBox_FileName_TextChanged);
            this.TextBox_FileName.Enter += new EventHandler(this.TextBox_FileName_Enter);
            this.TextBox_FileName.KeyDown += new KeyEventHandler(this.TextBox_FileName_KeyDown);
            this.TextBox_FileName.Leave += new EventHandler(this.TextBox_FileName_Leave);
            // 
            // Label_Inputbox
            // 
            this.Label_Inputbox.BackColor = Color.Transparent;
            this.Label_Inputbox.Image = Cyrerio.Application.Properties.Resources.inputbox_normal;
            this.Label_Inputbox.Location = new Point(15, 50);
            this.Label_Inputbox.Name = "Label_Inputbox";
            this.Label_Inputbox.Size = new Size(296, 32);
            this.Label_Inputbox.TabIndex = 4;
            // 
            // Button_Remove
            // 
            this.Button_Remove.BackColor = Color.Transparent;
            this.Button_Remove.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button_Remove.FlatAppearance.BorderSize = 0;
            this.Button_Remove.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.Button_Remove.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.Button_Remove.FlatStyle = FlatStyle.Flat;
            this.Button_Remove.Image = Cyrerio.Application.Properties.Resources.icon_close_dark;
            this.Button_Remove.Location = new Point(289, 60);
            this.Button_Remove.Margin = new Padding(0);
            this.Button_Remove.Name = "Button_Remove";
            this.Button_Remove.Size = new Size(12, 12);
            this.Button_Remove.TabIndex = 3;
            this.Button_Remove.UseVisualStyleBackColor = false;
            this.Button_Remove.Click += new EventHandler(this.Button_Remove_Click);
            // 
            // Panel
            // 
            this.Panel.BackColor = Color.White;
            this.Panel.Controls.Add(this.Button_Remove);
            this.Panel.Controls.Add(this.Label_Title);
            this.Panel.Controls.Add(this.TextBox_FileName);
            this.Panel.Controls.Add(this.Label_Inputbox);
            this.Panel.Controls.Add(this.Button_OK);
            this.Panel.Controls.Add(this.Button_Cancel);
            this.Panel.Location = new Point(1, 1);
            this.Panel.Margin = new Padding(0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new Size(318, 158);
            this.Panel.TabIndex = 5;
            // 
            // SaveAsPopup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(320, 160);
            this.Controls.Add(this.Panel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SaveAsPopup";
            this.Padding = new Padding(1);
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save As";
            this.Shown += new EventHandler(this.SaveAsPopup_Shown);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
