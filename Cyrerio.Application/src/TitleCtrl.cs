/*
 * A toolbar strip that sits inside a MenuCtrl. Its buttons and the "more" context menu forward
 * almost every action to that parent, or to the CyrerioForm that holds the parent. Every handler
 * casts Parent, so the control must be placed in a MenuCtrl before any button or menu item is
 * used. The print copy count lives in Count_Print and is clamped between countMinValue and
 * countMaxValue; the upper bound changes with the kind of the selected printer. ChangeShortMenu
 * and ChangeMinMenu re-centre the buttons for the width they are given. Button_More then swaps
 * between the editing buttons and the print buttons, tracked by Button_More_IsClick.
 */
using Cyrerio.Application.Event;
using Cyrerio.Application.Model;
using Cyrerio.Application.Properties;
using System;
using System.Windows.Forms;
using static Cyrerio.Application.PrinterInformation;

namespace Cyrerio.Application
{
    public partial class TitleCtrl : CommonCtrl
    {

        /// <summary>
        /// False while Utility, EditMode and ScreenShot are showing and More shows its right arrow;
        /// true while Print and the counter are showing instead. ChangeShortMenu resets it to false
        /// whenever it re-lays out the strip.
        /// </summary>
        private bool Button_More_IsClick = false;

        /// <summary>
        /// Bounds used by ValidaitonCopiesCount. The upper bound should be changed only through
        /// MaxCopies, so that Count_Print.MaxValue keeps the same limit.
        /// </summary>
        private int countMinValue = 1;
        private int countMaxValue = 99;

        /// <summary>
        /// Builds the localized tooltips, accessible names and menu texts, and attaches the context
        /// menu handlers as lambdas that call into the parent.
        /// </summary>
        public TitleCtrl()
        {
            // Must run first, because every control field used below is null until the designer
            // code creates it.
            InitializeComponent();


            //プリンタ情報読み込み完了時のイベント
            PrinterManager.SelectedPrinterInfo.PrinterNameChanged += SelectedPrinterInfo_PrinterNameChanged;

            // Texts come from the Messages resources. Both More buttons share ToolTip_More, so
            // they show the same tip.
            ToolTip_New.SetToolTip(Button_New, Messages.Tip_New);
            ToolTip_Utility.SetToolTip(Button_Utility, Messages.Tip_UtilityTab);
            ToolTip_EditMode.SetToolTip(Button_EditMode, Messages.Tip_ToggleEditMode);
            ToolTip_ScreenShot.SetToolTip(Button_ScreenShot, Messages.Tip_ScreenshotTab);
            ToolTip_Print.SetToolTip(Button_Print, Messages.Tip_Print);
            ToolTip_Close.SetToolTip(Button_Close, Messages.Tip_Close);
            ToolTip_More.SetToolTip(Button_More, Messages.Tip_More);
            ToolTip_More.SetToolTip(Button_MenuMore, Messages.Tip_More);

            //アクセシビリティ対応
            Button_New.AccessibleName = Messages.Tip_New;
            Button_Utility.AccessibleName = Messages.Tip_UtilityTab;
            // Starts with the text-mode description to match the designer's text-mode icon;
            // ChangeEditIcon rewrites this name on each mode change.
            Button_EditMode.AccessibleName = Messages.Desc_TextEditMode;
            Button_ScreenShot.AccessibleName = Messages.Tip_ScreenshotTab;
            Button_Print.AccessibleName = Messages.Tip_Print;
            Count_Print.AccessibleName = Messages.Tip_Copies;
            Button_Close.AccessibleName = Messages.Tip_Close;
            Button_More.AccessibleName = Messages.Tip_More;
            Button_MenuMore.AccessibleName = Messages.Tip_More;

            // ContextMenuの各コントロールのテキストを言語ファイルから設定
            StripMenuItem_ChangeEditMode.Text = Messages.Tip_ToggleEditMode;
            StripMenuItem_TextMode.Text = Messages.Desc_TextEditMode;
            StripMenuItem_ImageMode.Text = Messages.Desc_ImageEditMode;

            // These two items pass an explicit EditMode value, while the toolbar button passes
            // Toggle. Choosing the mode that is already active is therefore left to ToggleEditMode
            // to handle.
            StripMenuItem_TextMode.Click += (sender, e) =>
            {
                ((MenuCtrl)Parent).ToggleEditMode((uint)MenuCtrl.EditMode.Text);
            };

            StripMenuItem_ImageMode.Click += (sender, e) =>
            {
                ((MenuCtrl)Parent).ToggleEditMode((uint)MenuCtrl.EditMode.Image);
            };

            StripMenuItem_Screenshot.Text = Messages.Tip_ScreenshotTab;
            // The parent is switched to the screenshot panel before the capture is taken, the same
            // order as Button_ScreenShot_Click.
            StripMenuItem_Screenshot.Click += (sender, e) =>
            {
                ((MenuCtrl)Parent).ChangeSubCtrl(MenuCtrl.MenuList.ScreenShot);
                ((MenuCtrl)Parent).TakeScreenShot();

            };

            StripMenuItem_Print.Text = Messages.Tip_Print;
            // Uses MouseUp rather than Click so the button can be told apart. Left prints, right
            // opens the printer selection form on the grandparent form, and any other button does
            // nothing.
            StripMenuItem_Print.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    ((MenuCtrl)Parent).Print();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    ((CyrerioForm)((MenuCtrl)Parent).Parent).ShowSelectPrinterForm();
                }
            };

            // PrintCopies parses Count_Print.Text, so the counter must already hold numeric text
            // at this point; short.Parse throws otherwise.
            StripMenuItem_Copies.Text = Messages.Tip_Copies + "(" + PrintCopies.ToString() + ")";
            StripMenuItem_CopiesTextBox.Text = PrintCopies.ToString();
            StripMenuItem_CopiesTextBox.KeyPress += new KeyPressEventHandler(CopiesTextBox_KeyPress);
            // An empty ContextMenu replaces the text box's default right-click edit menu, so no
            // cut or paste items appear there.
            StripMenuItem_CopiesTextBox.TextBox.ContextMenu = new ContextMenu();

            StripMenuItem_Save.Text = Messages.Tip_Save;
            // IsSaved is set before SaveJson is called with a null path. Save As passes the path
            // the user chose instead.
            StripMenuItem_Save.Click += (sender, e) =>
            {
                ((CyrerioForm)((MenuCtrl)Parent).Parent).IsSaved = true;
                ((MenuCtrl)Parent).SaveJson(null);
            };

            StripMenuItem_SaveAs.Text = Messages.Title_SaveAs;
            StripMenuItem_SaveAs.Click += (sender, e) =>
            {
                //「名前を付けて保存」
                string savePath = ((CyrerioForm)((MenuCtrl)Parent).Parent).PopupSaveAs();
                // An empty path from PopupSaveAs skips saving and leaves IsSaved unchanged.
                if (savePath.Length > 0)
                {
                    ((CyrerioForm)((MenuCtrl)Parent).Parent).IsSaved = true;
                    ((MenuCtrl)Parent).SaveJson(savePath);
                }
            };

            StripMenuItem_LoadMemo.Text = Messages.Tip_LoadMemo;
            StripMenuItem_LoadMemo.Click += (sender, e) =>
            {
                ((MenuCtrl)Parent).OpenMenuView();
            };

            StripMenuItem_LoadImage.Text = Messages.Tip_LoadImage;
            StripMenuItem_LoadImage.Click += (sender, e) =>
            {
                ((MenuCtrl)Parent).SpawnImage();
            };

            StripMenuItem_ChangeColor.Text = Messages.Tip_ColorTab;
            StripMenuItem_White.Text = Messages.Tip_White;
            StripMenuItem_White.Click += (sender, e) =>
            {
                // Each colour item only assigns a theme to memoViewModel. Unlike the size items,
                // it changes no menu icon.
                memoViewModel.ColorTheme = ThemeModel.ThemeType.White;
            };

            StripMenuItem_Yellow.Text = Messages.Tip_Yellow;
            StripMenuItem_Yellow.Click += (sender, e) =>
            {
                memoViewModel.ColorTheme = ThemeModel.ThemeType.Yellow;
            };

            StripMenuItem_Pink.Text = Messages.Tip_Pink;
            StripMenuItem_Pink.Click += (sender, e) =>
            {
                memoViewModel.ColorTheme = ThemeModel.ThemeType.Pink;
            };

            StripMenuItem_Blue.Text = Messages.Tip_Blue;
            StripMenuItem_Blue.Click += (sender, e) =>
            {
                memoViewModel.ColorTheme = ThemeModel.ThemeType.Blue;
            };

            StripMenuItem_Green.Text = Messages.Tip_Green;
            StripMenuItem_Green.Click += (sender, e) =>
            {
                memoViewModel.ColorTheme = ThemeModel.ThemeType.Green;
            };

            StripMenuItem_ChangeSize.Text = Messages.Tip_ChangePaper;

            StripMenuItem_Size3x3.Text = Messages.Tip_3x3;
            StripMenuItem_Size3x3.Click += (sender, e) =>
            {
                // The model is updated first, then the parent applies it, then the submenu icon is
                // changed. Each size adds 8 to both arguments: 3x3 passes 80 and 80, and 4x3
                // passes 104 and 80.
                PaperModel.PaperSizeType(72 + 8, 72 + 8);
                ((MenuCtrl)Parent).ChangePaperType();
                StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x3_dark;
            };

            StripMenuItem_Size4x3.Text = Messages.Tip_4x3;
            StripMenuItem_Size4x3.Click += (sender, e) =>
            {
                PaperModel.PaperSizeType(96 + 8, 72 + 8);
                ((MenuCtrl)Parent).ChangePaperType();
                StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_4x3_dark;
            };

            StripMenuItem_Size2x3.Text = Messages.Tip_2x3;
            StripMenuItem_Size2x3.Click += (sender, e) =>
            {
                PaperModel.PaperSizeType(48 + 8, 72 + 8);
                ((MenuCtrl)Parent).ChangePaperType();
                StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_2x3_dark;
            };

            StripMenuItem_Size1x3.Text = Messages.Tip_1x3;
            StripMenuItem_Size1x3.Click += (sender, e) =>
            {
                // The narrow side is 20, not 24, matching P20x72mm in ChangePaperIcon; this item
                // passes 28 and 80.
                PaperModel.PaperSizeType(20 + 8, 72 + 8);
                ((MenuCtrl)Parent).ChangePaperType();
                StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_1x3_dark;
            };

            StripMenuItem_Size3x4.Text = Messages.Tip_3x4;
            StripMenuItem_Size3x4.Click += (sender, e) =>
            {
                PaperModel.PaperSizeType(72 + 8, 96 + 8);
                ((MenuCtrl)Parent).ChangePaperType();
                StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x4_dark;
            };

            StripMenuItem_Size3x2.Text = Messages.Tip_3x2;
            StripMenuItem_Size3x2.Click += (sender, e) =>
            {
                PaperModel.PaperSizeType(72 + 8, 48 + 8);
                ((MenuCtrl)Parent).ChangePaperType();
                // The resource really is named with "drk" for 3x2, here, in the designer and in
                // ChangePaperIcon.
                StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x2_drk;
            };

            StripMenuItem_Size3x1.Text = Messages.Tip_3x1;
            StripMenuItem_Size3x1.Click += (sender, e) =>
            {
                PaperModel.PaperSizeType(72 + 8, 20 + 8);
                ((MenuCtrl)Parent).ChangePaperType();
                StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x1_dark;
            };

            StripMenuItem_ChangeSticky.Text = Messages.Tip_ChangeSticky;
            StripMenuItem_ChangeSticky.Click += (sender, e) =>
            {
                ((MenuCtrl)Parent).ChangeSticky();
            };
        }

        /// <summary>
        /// ツールバーとコンテキストメニューの編集モードアイコンの更新
        /// </summary>
        /// <param name="isText">trueならテキストモード、falseならイメージモード</param>
        public void ChangeEditIcon(bool isText)
        {
            // Updates the toolbar image, the accessible name and the submenu icon together. The
            // check images are swapped so that just one of the Text and Image items shows the "on"
            // check.
            if (isText)
            {
                Button_EditMode.BackgroundImage = Resources.icon_menu_editmode_t;
                Button_EditMode.AccessibleName = Messages.Desc_TextEditMode;
                StripMenuItem_ChangeEditMode.Image = Resources.icon_menu_editmode_t_dark;

                StripMenuItem_TextMode.Image = Resources.Accept_check_on;
                StripMenuItem_ImageMode.Image = Resources.Accept_check_off;
            }
            else
            {
                Button_EditMode.BackgroundImage = Resources.icon_menu_editmode_i;
                Button_EditMode.AccessibleName = Messages.Desc_ImageEditMode;
                StripMenuItem_ChangeEditMode.Image = Resources.icon_menu_editmode_i_dark;

                StripMenuItem_TextMode.Image = Resources.Accept_check_off;
                StripMenuItem_ImageMode.Image = Resources.Accept_check_on;
            }
        }

        /// <summary>
        /// 最大化時のメニュー表示
        /// </summary>
        /// <param name="IsVisible">新規作成以外のボタンの表示/非表示</param>
        /// <param name="Width">ユーザコントロールの大きさ</param>
        public void ChangeShortMenu(bool IsVisible, int Width)
        {
            //ボタンを表示する
            Button_Utility.Visible = IsVisible;
            // When IsVisible is true, Print and the counter are hidden and can only be reached
            // through the More toggle.
            Button_EditMode.Visible = IsVisible;
            Button_ScreenShot.Visible = IsVisible;

            //印刷ボタンとコピー部数表示欄を非表示にする
            Button_Print.Visible = !IsVisible;
            Count_Print.Visible = !IsVisible;

            //「その他」ボタンを表示・非表示
            Button_More.Visible = IsVisible;
            // The utility buttons show again, so More starts over from its first half.
            Button_More.BackgroundImage = Resources.icon_more_right;
            Button_More_IsClick = false;

            //縮小時のメニューボタンを非表示
            Button_MenuMore.Visible = false;

            // Centres the visible buttons across Width, starting from Button_New's X. With the
            // designer sizes (Width 312, buttons 31, More 11), the true branch gives (312 − 104) /
            // 2 = 104, so the buttons sit at 104, 135 and 166, with More at 197. The false branch
            // gives (312 − 186) / 2 = 63, placing the buttons at 63, 94, 125, then Print at 156
            // and the counter at 187, which are the designer positions. Integer division puts any
            // odd pixel on the right.
            if (IsVisible)
            {
                //各ボタンの位置
                Button_Utility.Location = new System.Drawing.Point(Button_New.Location.X + (Width - (Button_Utility.Width + Button_EditMode.Width + Button_ScreenShot.Width + Button_More.Width)) / 2, 0);
                Button_EditMode.Location = new System.Drawing.Point(Button_Utility.Location.X + Button_Utility.Width, 0);
                Button_ScreenShot.Location = new System.Drawing.Point(Button_EditMode.Location.X + Button_EditMode.Width, 0);
                Button_More.Location = new System.Drawing.Point(Button_ScreenShot.Location.X + Button_ScreenShot.Width, 0);
            }
            else
            {
                //各ボタンの位置
                Button_Utility.Location = new System.Drawing.Point(Button_New.Location.X + (Width - (Button_Utility.Width + Button_EditMode.Width + Button_ScreenShot.Width + Button_Print.Width + Count_Print.Width)) / 2, 0);
                Button_EditMode.Location = new System.Drawing.Point(Button_Utility.Location.X + Button_Utility.Width, 0);
                Button_ScreenShot.Location = new System.Drawing.Point(Button_EditMode.Location.X + Button_EditMode.Width, 0);
                Button_Print.Location = new System.Drawing.Point(Button_ScreenShot.Location.X + Button_ScreenShot.Width, 0);
                Count_Print.Location = new System.Drawing.Point(Button_Print.Location.X + Button_Print.Width, 0);
                
            }
            return;
        }

        /// <summary>
        /// 最小化時のメニュー表示
        /// </summary>
        /// <param name="IsVisible">縮小時のメニューボタンの表示/非表示</param>
        /// <param name="Width">ユーザコントロールの大きさ</param>
        public void ChangeMinMenu(bool IsVisible, int Width)
        {
            //ボタンを非表示にする
            Button_Utility.Visible = !IsVisible;
            // Hiding everything except New, Close and MenuMore leaves the collapsed strip with the
            // "〓" menu as the only way to reach the other actions.
            Button_EditMode.Visible = !IsVisible;
            Button_ScreenShot.Visible = !IsVisible;
            Button_Print.Visible = !IsVisible;
            Count_Print.Visible = !IsVisible;
            // More stays hidden in both states of this layout; ChangeShortMenu resets its toggle
            // when it shows More again.
            Button_More.Visible = false;

            //縮小時のメニューボタンを表示・非表示
            Button_MenuMore.Visible = IsVisible;

            // Positions are recomputed only when the buttons come back; while they are hidden,
            // their old locations are left as they were. The sums match the false branch of
            // ChangeShortMenu: with Width 312, Utility lands at 63 and the counter at 187.
            if (!IsVisible)
            {
                //各ボタンの位置
                Button_Utility.Location = new System.Drawing.Point(Button_New.Location.X + (Width - (Button_Utility.Width + Button_EditMode.Width + Button_ScreenShot.Width + Button_Print.Width + Count_Print.Width)) / 2, 0);
                Button_EditMode.Location = new System.Drawing.Point(Button_Utility.Location.X + Button_Utility.Width, 0);
                Button_ScreenShot.Location = new System.Drawing.Point(Button_EditMode.Location.X + Button_EditMode.Width, 0);
                Button_Print.Location = new System.Drawing.Point(Button_ScreenShot.Location.X + Button_ScreenShot.Width, 0);
                Count_Print.Location = new System.Drawing.Point(Button_Print.Location.X + Button_Print.Width, 0);
            }
            return;
        }


        /// <summary>
        /// Overriding with an empty body means leaving this strip runs none of the base class leave
        /// handling.
        /// </summary>
        protected override void Menu_Leave(object sender, EventArgs e)
        {
            //何もしない。サブメニュー(Ctrl_Title部分)にホバーしたままでは、サブメニューが閉じない問題を解消するため。
        }

        /// <summary>
        /// Public entry point that does the same as TitleCtrl_KeyDown, for callers outside the
        /// designer wiring.
        /// </summary>
        public void ControlKeyDown(Object sender, KeyEventArgs e)
        {
            ((MenuCtrl)Parent).ControlKeyDown(sender,e);
        }

        /// <summary>
        /// The designer attaches this to the control and to most buttons and the counter, so a key
        /// pressed while any of them has focus reaches the parent's key handling.
        /// </summary>
        private void TitleCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            ((MenuCtrl)Parent).ControlKeyDown(sender, e);
        }

        private void Button_New_Click(object sender, System.EventArgs e)
        {
            ((MenuCtrl)Parent).OpenNew();
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            ((MenuCtrl)Parent).Close();
        }

        // ユーティリティアイコンクリック処理
        private void Button_Utility_Click(object sender, System.EventArgs e)
        {
            // Acts as a toggle. When the parent's sub panel is enabled, it goes back to the Title
            // panel; otherwise it opens the Utility panel.
            if (((MenuCtrl)Parent).IsSubEnabled)
            {
                ((MenuCtrl)Parent).ChangeSubCtrl(MenuCtrl.MenuList.Title);
            }
            else
            {
                ((MenuCtrl)Parent).ChangeSubCtrl(MenuCtrl.MenuList.Utility);
            }

        }

        // 編集モードアイコンクリック処理
        private void Button_EditMode_Click(object sender, EventArgs e)
        {
            ((MenuCtrl)Parent).ToggleEditMode((uint)MenuCtrl.EditMode.Toggle);
        }

        // スクリーンショットアイコンクリック処理
        private void Button_ScreenShot_Click(object sender, EventArgs e)
        {
            ((MenuCtrl)Parent).ChangeSubCtrl(MenuCtrl.MenuList.ScreenShot);
            ((MenuCtrl)Parent).TakeScreenShot();
        }

        // 印刷アイコンクリック処理
        private void Button_Print_Click(object sender, EventArgs e)
        {
            ((MenuCtrl)Parent).Print();
        }

        /// <summary>
        /// プリンタ選択画面を表示
        /// </summary>
        private void Button_Print_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button is handled here; a left click reaches Print through the Click
            // event.
            if (e.Button == MouseButtons.Right)
            {
                ((CyrerioForm)((MenuCtrl)Parent).Parent).ShowSelectPrinterForm();
            }
        }

        /// <summary>
        /// その他アイコンクリック処理
        /// </summary>
        private void Button_More_Click(object sender, EventArgs e)
        {
            // The first press hides the editing buttons and centres More, Print and the counter
            // using this.Width. With Width 312 the group spans 11 + 31 + 62 = 104, so More sits at
            // 104, Print at 115 and the counter at 146. The second press restores the editing
            // buttons where ChangeShortMenu left them and moves only More back beside ScreenShot.
            if (Button_More_IsClick == false)
            {
                //表示変更(左移動)
                Button_Utility.Visible = false;
                Button_EditMode.Visible = false;
                Button_ScreenShot.Visible = false;
                Button_More.BackgroundImage = Resources.icon_more_left;
                Button_Print.Visible = true;
                Count_Print.Visible = true;

                //ボタン位置移動(左移動)
                Button_More.Location = new System.Drawing.Point(Button_New.Location.X + (this.Width - (Button_More.Width + Button_Print.Width + Count_Print.Width)) / 2, 0);
                Button_Print.Location = new System.Drawing.Point(Button_More.Location.X + Button_More.Width, 0);
                Count_Print.Location = new System.Drawing.Point(Button_Print.Location.X + Button_Print.Width, 0);

                Button_More_IsClick = true;
            }
            else
            {
                //表示変更(右移動)
                Button_Utility.Visible = true;
                Button_EditMode.Visible = true;
                Button_ScreenShot.Visible = true;
                Button_More.BackgroundImage = Resources.icon_more_right;
                Button_Print.Visible = false;
                Count_Print.Visible = false;

                //ボタン位置移動(右移動)
                Button_More.Location = new System.Drawing.Point(Button_ScreenShot.Location.X + Button_ScreenShot.Width, 0);

                Button_More_IsClick = false;
            }
        }

        /// <summary>
        /// プリンタ名の変更
        /// </summary>
        private void SelectedPrinterInfo_PrinterNameChanged(object sender, PrinterNameChangedArgs e)
        {
            // Cyrerio allows 99 copies and CyrerioMini allows 5. Only the smaller limit pulls the
            // counter down, so 12 becomes 5. Raising the limit leaves the count as it is, and any
            // other printer kind keeps the current limit.
            if (e.PrinterKinds == PrinterKinds.Cyrerio)
            {
                MaxCopies = 99;
            }
            else if (e.PrinterKinds == PrinterKinds.CyrerioMini)
            {
                MaxCopies = 5;

                if (Convert.ToInt32(Count_Print.Text) > MaxCopies)
                {
                    Count_Print.Text = MaxCopies.ToString();
                }
            }
        }

        /*
         * マウスホバー処理
         */
        private void Button_Utility_MouseHover(object sender, EventArgs e)
        {
            ((MenuCtrl)Parent).ChangeLeaveCondition(true);
        }

        /*
         * マウスホバー解除処理
         */
        private void Button_Utility_MouseLeave(object sender, EventArgs e)
        {
            ((MenuCtrl)Parent).ChangeLeaveCondition(false);
        }

        /// <summary>
        /// The setter writes both the local bound used by ValidaitonCopiesCount and the counter's
        /// own MaxValue. It does not clamp the current text itself.
        /// </summary>
        public int MaxCopies
        {
            get
            {
                return countMaxValue;
            }
            set
            {
                countMaxValue = value;
                Count_Print.MaxValue = value;
            }
        }

        /// <summary>
        /// Parses the counter text on every read, with no cached value. Validation keeps the text
        /// within 1 to 99, which fits in a short.
        /// </summary>
        public short PrintCopies
        {
            get
            {
                return short.Parse(Count_Print.Text);
            }
        }

        /// <summary>
        /// Forwards to the parent and takes no value, so the parent must read the count itself, for
        /// example through PrintCopies.
        /// </summary>
        public void ChangeCopies()
        {
            ((MenuCtrl)Parent).ChangeCopies();
        }



        /// <summary>
        /// Utility, EditMode and ScreenShot forward mouse down, move and up to the parent's menu
        /// mouse handlers. New, Close, Print and More do not.
        /// </summary>
        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            ((MenuCtrl)Parent).Menu_MouseDown(sender, e);
        }

        private void Button_MouseMove(object sender, MouseEventArgs e)
        {
            ((MenuCtrl)Parent).Menu_MouseMove(sender, e);
        }

        private void Button_MouseUp(object sender, MouseEventArgs e)
        {
            ((MenuCtrl)Parent).Menu_MouseUp(sender, e);
        }

        /// <summary>
        /// メニュー折り畳み時の「〓」クリック時の処理
        /// </summary>
        private void Button_MenuMore_Click(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, so the menu opens at the cursor rather than
            // aligned to the button.
            MenuStrip_More.Show(MousePosition);
        }

        /// <summary>
        /// コピー部数は毎回表示時に最新の値にしておく
        /// </summary>
        private void MenuStrip_More_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both the item label and the text box are refreshed from the counter, because the
            // count may have changed through Count_Print or the printer limit since the menu last
            // closed.
            string copiesString = PrintCopies.ToString();
            StripMenuItem_Copies.Text = Messages.Tip_Copies + "(" + copiesString + ")";
            StripMenuItem_CopiesTextBox.Text = copiesString;
        }

        /// <summary>
        /// コピー部数テキストボックスのキー入力チェック
        /// </summary>
        private void CopiesTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects every character except digits and Backspace. Enter is also rejected by this
            // check, and the next check then closes the whole context menu. Together with the
            // designer's MaxLength of 2, typed input is limited to 0 to 99 before validation.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.Handled = true;
            }
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                MenuStrip_More.Close();
            }
        }

        /// <summary>
        /// Reloads the box from the counter each time the submenu opens, so an edit left over from
        /// an earlier opening is discarded.
        /// </summary>
        private void StripMenuItem_Copies_DropDownOpening(object sender, EventArgs e)
        {
            StripMenuItem_CopiesTextBox.Text = PrintCopies.ToString();
        }

        private void StripMenuItem_Copies_DropDownClosed(object sender, EventArgs e)
        {
            // Every close commits the box, however the submenu was closed. The value is clamped
            // first, then written to the box, the item label and the counter. For example, ""
            // becomes "1", "07" becomes "7", and "12" becomes "5" when the limit is 5.
            string afterValidationString = ValidaitonCopiesCount(StripMenuItem_CopiesTextBox.Text);
            StripMenuItem_CopiesTextBox.Text = afterValidationString;
            StripMenuItem_Copies.Text = Messages.Tip_Copies + "(" + afterValidationString + ")";
            Count_Print.Text = afterValidationString;
        }

        /// <summary>
        /// ふせん向き変更アイコンの変更
        /// </summary>
        public void ChangeStickyIcon(StickyModel.StickyType sticky)
        {
            // Only these four StickyType values change the icon; any other value leaves the
            // current image.
            switch (sticky)
            {
                case StickyModel.StickyType.Top:
                    StripMenuItem_ChangeSticky.Image = Resources.icon_menu_sticky1_dark;
                    break;
                case StickyModel.StickyType.Left:
                    StripMenuItem_ChangeSticky.Image = Resources.icon_menu_sticky2_dark;
                    break;
                case StickyModel.StickyType.Bottom:
                    StripMenuItem_ChangeSticky.Image = Resources.icon_menu_sticky3_dark;
                    break;
                case StickyModel.StickyType.Right:
                    StripMenuItem_ChangeSticky.Image = Resources.icon_menu_sticky4_dark;
                    break;
            }
        }

        /// <summary>
        /// ふせんのサイズ変更用アイコンの変更
        /// </summary>
        public void ChangePaperIcon(PaperModel paperType)
        {
            // A null result means the paper is not one of the preset sizes; the method then
            // returns early and the last size icon stays.
            PaperModel.DefaultPaperType? defaultPaper = PaperModel.GetDefaultPaper(paperType);

            if (defaultPaper == null)
            {
                return;
            }

            switch (defaultPaper)
            {
                case PaperModel.DefaultPaperType.P72x72mm:
                    StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x3_dark;
                    break;

                case PaperModel.DefaultPaperType.P72x48mm:
                    StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x2_drk;
                    break;

                case PaperModel.DefaultPaperType.P48x72mm:
                    StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_2x3_dark;
                    break;

                case PaperModel.DefaultPaperType.P72x96mm:
                    StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x4_dark;
                    break;

                case PaperModel.DefaultPaperType.P96x72mm:
                    StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_4x3_dark;
                    break;

                case PaperModel.DefaultPaperType.P72x20mm:
                    StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_3x1_dark;
                    break;

                case PaperModel.DefaultPaperType.P20x72mm:
                    StripMenuItem_ChangeSize.Image = Resources.icon_menu_paper_1x3_dark;
                    break;
            }
        }

        /// <summary>
        /// コピー部数テキストボックスの値のバリデーション
        /// </summary>
        /// <param name="copiesText">入力された値</param>
        /// <returns>バリデーション後の値</returns>
        private string ValidaitonCopiesCount(string copiesText)
        {
            // When parsing fails, TryParse leaves copies at 0, which is then raised to the
            // minimum, so "" or "ab" gives "1". Returning copies.ToString() also normalizes the
            // text: "05" becomes "5".
            int copies;
            int.TryParse(copiesText, out copies);

            if (copies < countMinValue)
            {
                copies = countMinValue;
            }
            else if (copies > countMaxValue)
            {
                copies = countMaxValue;
            }

            return copies.ToString();
        }

    }
}
