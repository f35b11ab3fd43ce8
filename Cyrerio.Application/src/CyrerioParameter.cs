using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// 新規メモ用紙ウィンドウを開くために必要な情報
    /// </summary>
    public class CyrerioParameter
    {
        /// <summary>
        /// Cascade step in pixels. Each new memo moves this far right and down from the previous
        /// one.
        /// </summary>
        private const int delta = 30;
        public Point Location;
        public MemoViewModel MemoViewModel;
        public byte[] TemplateImage;
        public string MemoPath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="memoViewModel">記録モデル</param>
        /// <param name="templateLayer">模様</param>
        public CyrerioParameter(MemoViewModel memoViewModel, byte[] templateLayer)
        {
            this.Location = GetMiddleLocation();
            this.MemoViewModel = memoViewModel;
            this.TemplateImage = templateLayer;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="location">メモ表示座標</param>
        /// <param name="memoViewModel">記録モデル</param>
        /// <param name="templateLayer">模様</param>
        public CyrerioParameter(Point location, MemoViewModel memoViewModel, byte[] templateLayer)
        {
            Location = location;
            MemoViewModel = memoViewModel;
            TemplateImage = templateLayer;
        }

        /// <summary>
        /// ファイル指定時に使用するコンストラクタ
        /// </summary>
        /// <param name="memoPath">ファイル名</param>
        public CyrerioParameter(string memoPath)
        {
            this.Location = GetMiddleLocation();
            this.MemoPath = memoPath;
        }

        /// <summary>
        /// ファイル指定時に使用するコンストラクタ
        /// </summary>
        /// <param name="location"></param>
        /// <param name="memoPath"></param>
        public CyrerioParameter(Point location, string memoPath)
        {
            this.Location = location;
            this.MemoPath = memoPath;
        }

        /// <summary>
        /// プライマリーモニタの中央座標を取得
        /// </summary>
        /// <returns></returns>
        private static Point GetMiddleLocation()
        {
            // This is half the primary working area's size, for example (960, 520) for 1920×1040.
            // The working area's origin is not added.
            return new Point(Screen.PrimaryScreen.WorkingArea.Width / 2,
                             Screen.PrimaryScreen.WorkingArea.Height / 2);
        }

        /// <summary>
        /// 指定したモニタの表示範囲を超えないような
        /// メモ表示座標を取得
        /// </summary>
        /// <returns></returns>
        public static Point GetNextLocation(Screen screen, PaperModel paperType, Point oldLocation)
        {
            // PixelSize is read as (width, height) of the memo image.
            Size imageSize = new Size(paperType.PixelSize.X, paperType.PixelSize.Y);
            Point newLocation = new Point(oldLocation.X + delta, oldLocation.Y + delta);

            // 右に移動しすぎ？
            if ((newLocation.X + imageSize.Width) > screen.Bounds.Right)
            {
                // Only the axis that overflows is reset, to the screen's own edge. For example,
                // with bounds from 0 to 1920, an old X of 1800 and a width of 100, 1830+100 > 1920,
                // so X becomes 0 while Y keeps its step.
                newLocation.X = screen.Bounds.Left;
            }

            // 下に移動しすぎ？
            if ((newLocation.Y + imageSize.Height) > screen.Bounds.Bottom)
            {
                // This is screen.Bounds.Bottom, not the working area, so the taskbar is not
                // subtracted from the limit.
                newLocation.Y = screen.Bounds.Top;
            }

            return newLocation;
        }
    }
}
