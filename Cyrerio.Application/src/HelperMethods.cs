/*
 * Shared static helpers for the application's printing, layout, file-system and UI code, with no
 * dependencies between the helpers except the class-level fields. They cover paper-to-screen
 * ratios, an image aspect check against a paper, and composing a memo bitmap from template, image
 * layers and rich text. They also read directory ACLs for the current Windows user, map folder
 * names to localized labels, split a byte into bits and marshal calls to the UI thread. The only
 * mutable shared state is the directory-name cache, filled lazily on the first TranslateDirectory
 * call that gets past the calendar check.
 */
using Cyrerio.Application.Model;
using Cyrerio.Application.View;
using Cyrerio.Application.ViewModel;
using Cyrerio.Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cyrerio.Application
{
    public static class HelperMethods
    {
        /// <summary>
        /// Printer resolution in dots per inch; multiplied with the standard paper's dimensions to
        /// get the minimum pixel size an image must reach in IsPoperPaperSize.
        /// </summary>
        private static readonly float printerDPI = 203.0f;
        private static PaperModel standard = PaperModel.DefaultPaperModels[PaperModel.DefaultPaperType.P72x72mm];

        private const string _directoryNamesKey = "Folder";
        /// <summary>
        /// Lazily built map from "Folder_" plus a normalized property name to the localized folder
        /// label; filled once and then only read.
        /// </summary>
        private static readonly IDictionary<string, string> _directoryNames = new Dictionary<string, string>();

        /// <summary>
        /// 어플리케이션의 요소 중, 색상을 정할 요소에 대하여 일괄적으로 색상 값을 변환하여 줄 함수
        /// </summary>
        /// <param name="color">테마의 색상 데이터 (ThemeModel에서 호출)</param>
        /// <returns>시스템이 인지 할 수 있는 형태로 변환된 색상 값</returns>
        public static Color ThemeColorToColor(ThemeModel.Color color)
        {
            // The three-argument overload sets alpha to 255, so theme colors are always opaque;
            // each component must be within 0-255 or FromArgb throws.
            return Color.FromArgb(color.Red, color.Green, color.Blue);
        }

        /// <summary>
        /// DPI간의 변환 비율(%)을 구한다.
        /// </summary>
        /// <param name="printerPaperSize">변환할 DPI</param>
        /// <param name="controlMaxSize">변환 당하는 DPI</param>
        /// <returns>DPI간의 변환 비율</returns>
        [Obsolete("아직 문제가 있는 함수이므로 사용하지 마세요.")]
        public static (float, float) GetScreenToPaperRatio(Size printerPaperSize, Size controlMaxSize)
        {
            // Smaller side divided by larger side, so each ratio is at most 1 whichever size is
            // bigger; for example widths 400 and 800 give 0.5, and two zero sizes give NaN.
            float x = Convert.ToSingle(Math.Min(printerPaperSize.Width, controlMaxSize.Width)) / (Math.Max(printerPaperSize.Width, controlMaxSize.Width));
            float y = Convert.ToSingle(Math.Min(printerPaperSize.Height, controlMaxSize.Height)) / (Math.Max(printerPaperSize.Height, controlMaxSize.Height));

            return (x, y);
        }

        public static (float, float) GetScreenToPaperRatio(PaperModel paperType)
        {
            // When the model has no default paper entry, the default value of the key type is used
            // for the PaperDots lookup.
            var paperNumber = PaperModel.GetDefaultPaper(paperType) ?? default;

            // Half the paper's dot count divided by the model's pixel size; for example 576 dots
            // over 144 pixels gives 576 / 2 / 144 = 2.
            float x = PrinterManager.PaperDots[paperNumber].Width / 2.0f / paperType.PixelSize.X;
            float y = PrinterManager.PaperDots[paperNumber].Height / 2.0f / paperType.PixelSize.Y;

            return (x, y);
        }


        /// <summary>
        /// DPI간의 변환 비율에 따라 지정된 픽셀값을 변환해 줌.
        /// </summary>
        /// <param name="value">변환할 픽셀 값</param>
        /// <param name="screenPaperRatio">변환 비율(%)</param>
        /// <returns>변환 비율에 적용된 픽셀(px)</returns>
        public static float ChangePixelToUnit(float value, float screenPaperRatio)
        {
            // For example a 100 px value with a 0.5 ratio becomes 50.
            return value * screenPaperRatio;
        }

        /// <summary>
        /// 이미지가 프린터에서 지원가능한 이미지 파일인지 확인하는 함수
        /// </summary>
        /// <param name="paper">기준 페이지 정보</param>
        /// <param name="size">기준으로 되었던 이미지 정보</param>
        public static bool IsPoperPaperSize(PaperModel paper, Size size)
        {
            //이미지가 프린터에서 지원가능한 범위만 허용(이미지출력용지의 90%이상 채워질수 있는 이미지 파일이면)
            bool isLessThanStandard = (size.Width >= Math.Ceiling(standard.Width * printerDPI) && size.Height >= Math.Ceiling(standard.Height * printerDPI));

            // Images at least as large as the standard paper in both dimensions compare
            // height/width, smaller ones compare width/height, each against the paper's matching
            // ratio.
            var rate = 0.0;
            var paperRate = 0.0;
            if (isLessThanStandard)
            {
                rate = size.Height / (double)size.Width;
                paperRate = paper.Height / paper.Width;
            }
            else
            {
                rate = size.Width / (double)size.Height;
                paperRate = paper.Width / paper.Height;
            }

            // Accepts when the ratios differ by less than 0.1; for example an image whose
            // height/width is 1.5 matches a paper ratio of 1.45 (difference 0.05).
            if (Math.Abs(rate - paperRate) < 0.1f)
            {
                return true;
            }
            return false;
        }

        public static void Invoke(Control control, Action method)
        {
            // When called off the control's UI thread, Control.Invoke runs the action on that
            // thread and blocks until it finishes; otherwise it runs inline.
            if (control.InvokeRequired)
            {
                control.Invoke(method);
            }
            else
            {
                method();
            }
        }

        public static string TranslateDirectory(string directory)
        {
            var calendarName = "calendar_";
            // Only the last path segment is used, lowercased, so matching below ignores the parent
            // path.
            var lowerDirectory = new DirectoryInfo(directory).Name.ToLower();

            if (lowerDirectory.Contains(calendarName))
            {
                // For example a folder named "Calendar_2" becomes the localized calendar label
                // followed by " 2".
                return Properties.Messages.Folder_calendar + " " + lowerDirectory.Replace(calendarName, string.Empty);
            }

            if (_directoryNames.Count == 0)
            {
                // Reads the non-public static resource properties whose names contain "Folder";
                // runs only while the cache is empty.
                var directoryNameProperties = typeof(Properties.Messages)
                    .GetProperties(BindingFlags.NonPublic | BindingFlags.Static)
                    .Where(property => property.Name.Contains(_directoryNamesKey));

                foreach (var directoryNameProperty in directoryNameProperties)
                {
                    // Removes "Folder" and all underscores, then re-adds a single "Folder_"
                    // prefix, so two properties that normalize to the same name make Add throw.
                    var _directoryName = directoryNameProperty.Name
                        .Replace(_directoryNamesKey, string.Empty)
                        .Replace("_", string.Empty);

                    var key = _directoryNamesKey + "_" + _directoryName;

                    _directoryNames.Add(key, (string)directoryNameProperty.GetValue(null));
                }
            }

            // The lookup key is built the same way, so "my_photos" is looked up as
            // "Folder_myphotos"; the dictionary comparison is case-sensitive.
            var targetDirectory = lowerDirectory.Replace("_", string.Empty);

            if (_directoryNames.TryGetValue(_directoryNamesKey + "_" + targetDirectory, out var value))
            {
                return value;
            }

            // Unknown folder names yield an empty string rather than null.
            return string.Empty;
        }

        public static Bitmap CreateMemoImage(
            Color background,
            MemoViewModel memoViewModel,
            LayerViewModel layerViewModel,
            TextLayerView textLayerView,
            (float HorizontalDpi, float VerticalDpi) dpi
        )
        {
            // The caller owns the returned bitmap and must dispose it.
            Bitmap bit = new Bitmap(textLayerView.Size.Width, textLayerView.Size.Height);
            bit.SetResolution(dpi.HorizontalDpi, dpi.VerticalDpi);

            using (Graphics g = Graphics.FromImage(bit))
            {
                g.TextContrast = 0;
                var unit = GraphicsUnit.Pixel;
                g.Clear(background);

                // The template, when present, is stretched over the whole bitmap before any layer,
                // so layers always draw on top of it.
                if (layerViewModel.TemplateLayer.ImageByte != null && layerViewModel.TemplateLayer.ImageByte.Length != 0)
                {
                    using (Image template = ImageProcessor.ByteToImage(layerViewModel.TemplateLayer.ImageByte))
                        g.DrawImage(
                            template,
                            Rectangle.Round(bit.GetBounds(ref unit))
                        );
                }

                // Only image layers are drawn here, in list order, so later layers cover earlier
                // ones where they overlap.
                foreach (var layer in layerViewModel.Layers)
                {
                    if (layer is ImageLayerModel imageLayer)
                    {
                        RectangleF bound = new RectangleF(
                            new PointF(
                                imageLayer.Location.X,
                                imageLayer.Location.Y
                            ),
                            new SizeF(
                                imageLayer.Size.X,
                                imageLayer.Size.Y
                            )
                        );

                        using (Image image = ImageProcessor.ByteToImage(imageLayer.ImageByte))
                            g.DrawImage(
                                image,
                                bound
                            );
                    }
                }

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                using (TextLayerView clone = new TextLayerView())
                {
                    clone.Size = textLayerView.Size;
                    clone.Text = textLayerView.Text;
                    // Setting Rtf after Text replaces the content with the formatted text, which
                    // gives each character its own font for the loop below.
                    clone.Rtf = textLayerView.Rtf;

                    for (int i = 0; i < clone.TextLength; i++)
                    {
                        clone.Select(i, 1);
                        // Each character is drawn separately with its own selection font, always
                        // in black, at the position the original view reports for the same index.
                        g.DrawString(clone.SelectedText, clone.SelectionFont, Brushes.Black, textLayerView.GetPositionFromCharIndex(i));
                    }
                }
            }

            return bit;
        }

        public static bool IsReadable(this DirectoryInfo di)
        {
            AuthorizationRuleCollection acl;

            try
            {
                // Inherited and explicit rules are both read; only UnauthorizedAccessException is
                // caught, so other failures propagate.
                acl = di.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
            }
            catch (UnauthorizedAccessException ex) //접근 권한이 없을때 나는 오류
            {
                Console.WriteLine(ex.ToString());
                return false;
            }

            var isReadable = false;
            var currentUser = WindowsIdentity.GetCurrent();

            var currnetSID = currentUser.User.Value;

            foreach (FileSystemAccessRule rule in acl)
            {
                // A rule applies when it names the current user's SID or one of the user's groups.
                if (rule.IdentityReference.ToString() == currnetSID || currentUser.Groups.Contains(rule.IdentityReference))
                {
                    if (rule.FileSystemRights.HasFlag(FileSystemRights.Read) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.ReadAttributes) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.ReadData))
                    {
                        // A deny rule touching any read right returns false at once, even if an
                        // allow rule was seen earlier.
                        if (rule.AccessControlType == AccessControlType.Deny) { return false; }
                    }

                    // Readable only if some allow rule grants all three read rights together.
                    if (rule.FileSystemRights.HasFlag(FileSystemRights.Read) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.ReadAttributes) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.ReadData) &&
                        rule.AccessControlType == AccessControlType.Allow) { isReadable = true; }
                }
            }

            return isReadable;
        }

        public static bool IsWriteable(this DirectoryInfo me)
        {
            AuthorizationRuleCollection acl;

            // Same rule scan as IsReadable, applied to write and append rights.
            try { acl = me.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier)); }
            catch (UnauthorizedAccessException ex) { Console.WriteLine(ex.ToString()); return false; } //접근 권한이 없을때 나는 오류

            var isWriteable = false;
            var currentUser = WindowsIdentity.GetCurrent();

            var currnetSID = currentUser.User.Value;

            foreach (FileSystemAccessRule rule in acl)
            {
                if (rule.IdentityReference.ToString() == currnetSID || currentUser.Groups.Contains(rule.IdentityReference))
                {
                    if (rule.FileSystemRights.HasFlag(FileSystemRights.Write) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteAttributes) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteData) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.AppendData) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteData))
                    {
                        // Any applicable deny on a write-related right ends the check with false.
                        if (rule.AccessControlType == AccessControlType.Deny) { return false; }
                    }

                    // Writable only when one allow rule grants every listed write right.
                    if (rule.FileSystemRights.HasFlag(FileSystemRights.Write) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteAttributes) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteData) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.AppendData) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteData) &&
                        rule.AccessControlType == AccessControlType.Allow) { isWriteable = true; }
                }
            }

            return isWriteable;
        }


        public static bool[] GetBitOnOff(byte byteData, int digit)
        {
            // Index 0 holds the least significant bit; positions above the highest set bit stay
            // false.
            bool[] bits = new bool[digit];

            char[] chars = Convert.ToString(byteData, 2).ToCharArray();

            // For example 5 gives "101", reversed to 1,0,1, so with digit 4 the result is
            // true,false,true,false; a byte needing more than digit bits, such as 255 with digit
            // 4, throws IndexOutOfRangeException.
            Array.Reverse(chars);

            for (int i = 0; i < chars.Length; i++)
            {
                bits[i] = Convert.ToBoolean(Convert.ToInt32((chars[i].ToString())));
            }

            return bits;
        }

        public static void ShowAsyncMessageBox(string message = "", string caption = "", MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK )
        {
            // Returns at once; the box runs on a thread-pool thread with no owner window and its
            // result is discarded.
            System.Threading.Tasks.Task.Factory.StartNew(() => System.Windows.Forms.MessageBox.Show(message, caption, messageBoxButtons));
        }

        private static float Truncate2Digits(float value)
        {
            // Truncates toward zero: 1.239 gives 1.23 and -1.239 gives -1.23.
            return (((float)Math.Truncate(value * 100)) / 100);
        }
    }
}
