namespace Cyrerio.Application.Properties {
    /// <summary>
    /// The images the views show. Every image is a blank placeholder (Resources/blank.png).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    resourceMan = new global::System.Resources.ResourceManager("Cyrerio.Application.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Accept_check_off {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Accept_check_off", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Accept_check_on {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Accept_check_on", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap btn_menu_save_as_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_menu_save_as_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ic_line_spacing_drop_bt {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("ic_line_spacing_drop_bt", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ic_line_spacing_slider_bt_blue {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("ic_line_spacing_slider_bt_blue", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ic_line_spacing_slider_bt_gray {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("ic_line_spacing_slider_bt_gray", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ic_line_spacing_slider_bt_green {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("ic_line_spacing_slider_bt_green", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ic_line_spacing_slider_bt_pink {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("ic_line_spacing_slider_bt_pink", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ic_line_spacing_slider_bt_yellow {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("ic_line_spacing_slider_bt_yellow", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_capture_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_capture_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_close {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_close", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_close_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_close_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_color_01_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_color_01_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_color_02_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_color_02_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_color_03_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_color_03_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_color_04_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_color_04_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_color_05_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_color_05_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_color_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_color_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_list_cyrerio {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_list_cyrerio", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_list_cyrerio_mini {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_list_cyrerio_mini", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_editmode_i {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_editmode_i", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_editmode_i_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_editmode_i_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_editmode_t {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_editmode_t", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_editmode_t_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_editmode_t_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_image_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_image_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_open_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_open_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_paper_1x3_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_paper_1x3_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_paper_2x3_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_paper_2x3_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_paper_3x1_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_paper_3x1_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_paper_3x2_drk {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_paper_3x2_drk", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_paper_3x3_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_paper_3x3_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_paper_3x4_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_paper_3x4_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_paper_4x3_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_paper_4x3_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_save_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_save_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_sticky1_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_sticky1_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_sticky2_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_sticky2_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_sticky3_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_sticky3_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_menu_sticky4_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_menu_sticky4_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_more_left {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_more_left", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_more_right {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_more_right", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_print_copy_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_print_copy_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_print_dark {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_print_dark", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_w29_menu_paper_1x3 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_w29_menu_paper_1x3", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_w29_menu_paper_2x3 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_w29_menu_paper_2x3", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_w29_menu_paper_3x1 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_w29_menu_paper_3x1", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_w29_menu_paper_3x2 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_w29_menu_paper_3x2", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_w29_menu_paper_3x3 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_w29_menu_paper_3x3", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_w29_menu_paper_3x4 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_w29_menu_paper_3x4", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap icon_w29_menu_paper_4x3 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_w29_menu_paper_4x3", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap inputbox_focus {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("inputbox_focus", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap inputbox_normal {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("inputbox_normal", resourceCulture);
            }
        }
    }
}
