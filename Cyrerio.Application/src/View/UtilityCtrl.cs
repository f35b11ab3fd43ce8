/*
 * Builds a dark gray strip of seven flat icon buttons that call into the parent MenuCtrl and that
 * menu's parent CyrerioForm: save, open the memo list, load an image, pick a colour, change paper,
 * change sticky, and open the spacing menu. The colour button drops down a context menu, and each
 * of its five entries sets the memo view model's colour theme. The control must sit in a MenuCtrl
 * inside a CyrerioForm before any click or leave, because Menu and Form cast those parents. When
 * the pointer leaves, the strip returns the menu to its title panel unless the colour menu is open
 * or the menu's LeaveCondition holds.
 */
using Cyrerio.Application.Model;
using Cyrerio.Application.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Application.View
{
    /// <summary>
    /// The utility panel: the actions of the title bar's "More" menu that the title bar lacks.
    /// </summary>
    public class UtilityCtrl : CommonCtrl
    {
        /// <summary>
        /// One tooltip object serves every button that AddButton creates.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// AddColor fills this menu and the colour button shows it. Menu_Leave checks whether it is
        /// visible so that using the dropdown does not close the strip.
        /// </summary>
        private readonly ContextMenuStrip colorMenu = new ContextMenuStrip();

        public UtilityCtrl()
        {
            BackColor = Color.DarkGray;
            Margin = new Padding(0);
            Size = new Size(312, MenuCtrl.MenuHeight);

            AddButton(Messages.Tip_Save, Resources.icon_menu_save_dark, (sender, e) =>
            {
                // The form is flagged as saved ahead of the SaveJson call, which gets no file name
                // here.
                Form.IsSaved = true;
                Menu.SaveJson(null);
            });
            AddButton(Messages.Tip_LoadMemo, Resources.icon_menu_open_dark, (sender, e) => Menu.OpenMenuView());
            AddButton(Messages.Tip_LoadImage, Resources.icon_menu_image_dark, (sender, e) => Menu.SpawnImage());
            // The handler is attached after creation because it needs the button itself to place
            // the menu, and the button does not exist until AddButton returns.
            Button color = AddButton(Messages.Tip_ColorTab, Resources.icon_color_dark, null);
            // The point is relative to the button, so the menu opens at its bottom-left corner.
            color.Click += (sender, e) => colorMenu.Show(color, new Point(0, color.Height));
            AddButton(Messages.Tip_ChangePaper, Resources.icon_menu_paper_3x3_dark, (sender, e) => Menu.ChangeSubCtrl(MenuCtrl.MenuList.PaperSize));
            AddButton(Messages.Tip_ChangeSticky, Resources.icon_menu_sticky1_dark, (sender, e) => Menu.ChangeSticky());
            AddButton(Messages.Menu_Spacing, Resources.ic_line_spacing_drop_bt, (sender, e) =>
            {
                // The text layer's spacing setup runs on its selected RTF before the spacing menu
                // opens.
                Form.ControlLayersView.TextLayerView.Setting_SelectText_Spacing(Form.ControlLayersView.TextLayerView.SelectedRtf);
                Form.OpenSpacingMenu();
            });

            // Items appear in the dropdown in the order of these calls.
            AddColor(Messages.Tip_White, Resources.icon_color_01_dark, ThemeModel.ThemeType.White);
            AddColor(Messages.Tip_Yellow, Resources.icon_color_02_dark, ThemeModel.ThemeType.Yellow);
            AddColor(Messages.Tip_Pink, Resources.icon_color_03_dark, ThemeModel.ThemeType.Pink);
            AddColor(Messages.Tip_Blue, Resources.icon_color_04_dark, ThemeModel.ThemeType.Blue);
            AddColor(Messages.Tip_Green, Resources.icon_color_05_dark, ThemeModel.ThemeType.Green);
        }

        /// <summary>
        /// Throws InvalidCastException when the parent is not a MenuCtrl; Form then fails as well.
        /// </summary>
        private MenuCtrl Menu => (MenuCtrl)Parent;

        private CyrerioForm Form => (CyrerioForm)Menu.Parent;

        /// <summary>
        /// Buttons stand in a row centred on the designed width; Anchor None keeps them centred.
        /// </summary>
        private Button AddButton(string tip, Image image, EventHandler click)
        {
            // Width is already 312 when the constructor calls this, so the row starts at (312 -
            // 29*7)/2 = 54. The first button sits at x 54 and the seventh at 54 + 6*29 = 228,
            // ending at 257. Both values rely on Controls holding only earlier buttons and on
            // count matching the number of AddButton calls.
            const int width = 29, count = 7;
            var button = new Button
            {
                Anchor = AnchorStyles.None,
                BackColor = Color.Transparent,
                BackgroundImage = image,
                BackgroundImageLayout = ImageLayout.Stretch,
                FlatStyle = FlatStyle.Flat,
                Location = new Point((Width - width * count) / 2 + Controls.Count * width, 0),
                Margin = new Padding(0),
                Size = new Size(width, MenuCtrl.MenuHeight),
                AccessibleName = tip,
                UseVisualStyleBackColor = false
            };
            // Removes the flat border and gives a gray hover, so only the icon shows.
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = Color.Gray;
            toolTip.SetToolTip(button, tip);
            // A null handler is allowed for buttons that wire their own Click afterwards, as the
            // colour button does.
            if (click != null)
            {
                button.Click += click;
            }
            Controls.Add(button);
            return button;
        }

        private void AddColor(string text, Image image, ThemeModel.ThemeType theme)
        {
            // The lambda captures this call's theme, so each item sets its own value on
            // memoViewModel.
            colorMenu.Items.Add(text, image, (sender, e) => memoViewModel.ColorTheme = theme);
        }

        protected override void Menu_Leave(object sender, EventArgs e)
        {
            if (!colorMenu.Visible && !Menu.LeaveCondition)
            {
                Menu.ChangeSubCtrl(MenuCtrl.MenuList.Title);
            }
        }
    }
}
