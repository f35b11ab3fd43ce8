using Cyrerio.Application.Model;
using Cyrerio.Application.View;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Application.View
{
    public partial class SpacingCtrl : CommonCtrl
    {
        private bool isPreventLeave;
        public SpacingCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaving the menu returns to the title menu, unless isPreventLeave is set, in which case
        /// exactly one leave is swallowed and the flag is reset.
        /// </summary>
        protected override void Menu_Leave(object sender, EventArgs e)
        {
            if (isPreventLeave)
            {
                isPreventLeave = false;
                return;
            }
            (this.Parent as MenuCtrl).ChangeSubCtrl(MenuCtrl.MenuList.Title);
        }

        /// <summary>
        /// Spacing 페이지 Visible 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpacingCtrl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // A spacing of -1 stands for Auto, which places the slider at the current text
                // height rather than at a spacing value.
                if ((GetSpacingValue() == -1) && CanSpaced)//Auto (Fit)
                {
                    // Sliderbutton 위치 설정
                    SliderButton_X = GetHeightValue();

                    // Combobox Auto (Fit) 설정
                    ComboBox.ComboBox_Select_Auto();
                }
                else if (!CanSpaced)
                {
                    // Sliderbutton 위치 설정
                    SliderButton_X = GetSpacingValue();

                    // Combobox Auto (Normal) 설정
                    ComboBox_Label_Text = "";
                }
                else
                {
                    // Sliderbutton 위치 설정
                    SliderButton_X = GetSpacingValue();

                    // Combobox 크기 설정
                    ComboBox_Label_Text = GetSpacingValue().ToString();
                }
            }
        }

        /// <summary>
        /// 테마에 맞는 SliderButton 이미지 Setting
        /// </summary>
        /// <param name="themeType">ThemeType</param>
        public void ChangeSliderButton_Image(ThemeModel.ThemeType themeType)
        {
            switch (themeType)
            {
                case ThemeModel.ThemeType.White:
                    SliderBar.SliderButton_Image = Properties.Resources.ic_line_spacing_slider_bt_gray;
                    break;
                case ThemeModel.ThemeType.Yellow:
                    SliderBar.SliderButton_Image = Properties.Resources.ic_line_spacing_slider_bt_yellow;
                    break;
                case ThemeModel.ThemeType.Pink:
                    SliderBar.SliderButton_Image = Properties.Resources.ic_line_spacing_slider_bt_pink;
                    break;
                case ThemeModel.ThemeType.Blue:
                    SliderBar.SliderButton_Image = Properties.Resources.ic_line_spacing_slider_bt_blue;
                    break;
                case ThemeModel.ThemeType.Green:
                    SliderBar.SliderButton_Image = Properties.Resources.ic_line_spacing_slider_bt_green;
                    break;
                default:
                    break;
            }
        }

        #region Logic
        /// <summary>
        /// 자동일때 Height 초기 세팅 값 받아오기.
        /// </summary>
        /// <returns>Height 값</returns>
        public int GetHeightValue()
        {
            // The control must sit inside a MenuCtrl whose parent is a CyrerioForm; otherwise this
            // and the related accessors throw NullReferenceException.
            return ((this.Parent as MenuCtrl).Parent as CyrerioForm).ControlLayersView.LayerViewModel.TextLayer.SelectionText_Height;
        }

        /// <summary>
        /// 값이 있을 때 Spacing 초기 세팅 값 받아오기.
        /// </summary>
        public int GetSpacingValue()
        {
            return ((this.Parent as MenuCtrl).Parent as CyrerioForm).ControlLayersView.LayerViewModel.TextLayer.SelectionText_Spacing;
        }

        public bool CanSpaced
        {
            get
            {
                return ((this.Parent as MenuCtrl).Parent as CyrerioForm).ControlLayersView.LayerViewModel.TextLayer.CanSpaced;
            }
            set
            {
                ((this.Parent as MenuCtrl).Parent as CyrerioForm).ControlLayersView.LayerViewModel.TextLayer.CanSpaced = value;
            }
        }

        /// <summary>
        /// SpacingCtrl Combobox Text
        /// </summary>
        public string ComboBox_Label_Text
        {
            get
            {
                return ComboBox.Text_EditBox_Text;
            }
            set
            {
                // Auto and empty text are shown exactly as given, while any other value gets a
                // "pt" suffix; for example "12" is shown as "12pt".
                if (value.Equals(Properties.Messages.ComboBox_Auto) || string.IsNullOrEmpty(value))
                {
                    ComboBox.Text_EditBox_Text = value;
                }
                else
                {
                    ComboBox.Text_EditBox_Text = value + "pt";
                }
            }
        }

        /// <summary>
        /// Set SpacingCtrl Combobox(EditBox) Text
        /// </summary>
        public string SetEditBox_Text
        {
            set
            {
                ComboBox.SetEditBox_Text = value;
            }
        }

        /// <summary>
        /// Set or Get Control_SliderBar_Control_SliderButton_X
        /// </summary>
        public int SliderButton_X
        {
            get
            {
                return SliderBar.SliderButtonX;
            }
            set
            {
                SliderBar.SliderButtonX = value;
            }
        }

        /// <summary>
        /// Apply Spacing Point to Twips
        /// </summary>
        /// <param name="pt">Point</param>
        public void Apply_Spacing(int pt)
        {
            ((this.Parent as MenuCtrl).Parent as CyrerioForm).SettingSpacing(4, PointToTwips(pt));
        }

        /// <summary>
        /// Apply Single Spacing
        /// </summary>
        public void Apply_SingleSpacing()
        {
            ((this.Parent as MenuCtrl).Parent as CyrerioForm).SettingSpacing(0, 0);
        }

        /// <summary>
        /// Point 단위를 Twips 단위로 변경
        /// </summary>
        /// <param name="pt">Point 단위</param>
        /// <returns>Twips 단위</returns>
        private int PointToTwips(int pt)
        {
            return pt * 20;
        }
        #endregion

        #region Key Event

        /// <summary>
        /// SpacingCtrl PreviewKeyDown Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PreviewKeyDownEventArgs</param>
        public void SpacingCtrl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            SliderBar.SliderButton_PreviewKeyDown(sender, e);
        }

        /// <summary>
        /// SpacingCtrl KeyDown Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">KeyEventArgs</param>
        public void SpacingCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the panel and returns to the title menu without forwarding the key
            // anywhere.
            if (e.KeyCode == Keys.Escape)
            {
                (this.Parent as MenuCtrl).ChangeSubCtrl(MenuCtrl.MenuList.Title);
                return;
            }

            // Keys raised by child controls are first handed to the menu; every non-Escape key is
            // then passed on to the text layer view.
            if (sender != this)
            {
                (this.Parent as MenuCtrl).ControlKeyDown(sender, e);
            }
            ((this.Parent as MenuCtrl).Parent as CyrerioForm).TextLayerView_KeyDown(e);
        }
        #endregion

        /// <summary>
        /// Control 자식 메뉴인지 아닌지 구분하여 스타일 형식을 다르게 하기위한 함수
        /// </summary>
        /// <param name="bChange">자식 메뉴인지 판단하는 bool형 변수</param>
        /// <param name="nWidth">Menu nWidth</param>
        public void ChangeMenu(bool bChange, int nWidth)
        {
            if (bChange)
            {
                // As a child menu, the combo box is centred within the given width and the slider
                // is hidden.
                ComboBox.Location = new Point((nWidth - ComboBox.Width) / 2, 7);
                SliderBar.Visible = false;
            }
            else
            {
                ComboBox.Location = new Point(7, 7);
                SliderBar.Visible = true;
            }
        }
    }
}
