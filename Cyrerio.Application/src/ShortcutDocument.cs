/*
 * Prints a list of keyboard shortcuts, each paired with its menu caption from the Messages
 * resources, on the printer selected in PrinterManager. The constructor picks that printer, a
 * square paper size, zero margins and one copy. OnPrintPage then rotates the page a quarter turn
 * and draws the list one line per entry in an 8-point bold font. The list is static, so it is
 * built once and shared by every instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Cyrerio.Application
{
    /// <summary>
    /// ショートカットキー一覧を印刷するクラス
    /// </summary>
    public class ShortcutDocument : PrintDocument
    {
        /// <summary>
        /// 一覧に表示する印刷情報
        /// </summary>
        static private List<string> Shortcut = new List<string>
        {
            "CTRL + N : " + Cyrerio.Application.Properties.Messages.Menu_New,
            "CTRL + S : " + Cyrerio.Application.Properties.Messages.Menu_Save,
            "F12 : " + Cyrerio.Application.Properties.Messages.Title_SaveAs,
            "CTRL + O : " + Cyrerio.Application.Properties.Messages.Menu_Open,
            "CTRL + P : " + Cyrerio.Application.Properties.Messages.Menu_Print,
            "CTRL + SHIFT + > : " + Cyrerio.Application.Properties.Messages.Menu_FontIncrease,
            "CTRL + SHIFT + < : " + Cyrerio.Application.Properties.Messages.Menu_FontDecrease,
            "CTRL + B : " + Cyrerio.Application.Properties.Messages.Menu_Bold,
            "CTRL + I : " + Cyrerio.Application.Properties.Messages.Menu_Italic,
            "CTRL + U : " + Cyrerio.Application.Properties.Messages.Menu_Underline,
            "CTRL + T : " + Cyrerio.Application.Properties.Messages.Menu_Strikeout,
            "CTRL + L : " + Cyrerio.Application.Properties.Messages.Menu_Left,
            "CTRL + E : " + Cyrerio.Application.Properties.Messages.Menu_Center,
            "CTRL + R : " + Cyrerio.Application.Properties.Messages.Menu_Right,
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShortcutDocument() : base()
        {
            // StandardPrintController prints without the progress dialog that a PrintDocument
            // shows by default.
            this.PrintController = new StandardPrintController();
            this.PrinterSettings.PrinterName = PrinterManager.SelectedPrinterInfo.PrinterName;

            // メモ用紙に合わせてサイズ上書き
            foreach (PaperSize paperSize in this.PrinterSettings.PaperSizes)
            {
                // The loop never breaks, so the last square size in the printer's list wins; if
                // none is square, the printer's default paper stays.
                if (paperSize.Width == paperSize.Height)
                {
                    this.DefaultPageSettings.PaperSize = paperSize;
                }
            }

            // ページ設定
            this.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            this.DefaultPageSettings.Landscape = false;
            this.DefaultPageSettings.PrinterSettings.Copies = 1;
        }

        /// <summary>
        /// 1ページずつ呼ばれる印刷イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Raising the base event first lets PrintPage subscribers draw before the shortcut
            // list is added.
            base.OnPrintPage(e);

            // 表示座標を補正
            e.Graphics.TranslateTransform(this.DefaultPageSettings.PrintableArea.Height, 0);
            // The origin moves right by the printable height before turning 90 degrees, so text
            // runs down the page and each later line sits further left. On square paper that
            // height equals the width, which puts the origin at the top-right corner.
            e.Graphics.RotateTransform(90);

            Font drawFont = new Font(SystemFonts.DefaultFont.FontFamily, 8, FontStyle.Bold);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Point drawPoint = new Point(0, 0);
            foreach (string text in Shortcut)
            {
                // 文字を描く
                e.Graphics.DrawString(text, drawFont, drawBrush, drawPoint);
                // The 21-unit step is measured in the rotated space, so the 14 entries span 14 ×
                // 21 = 294 units across the page.
                drawPoint.Offset(0, 21);
            }
            // A new font and brush are made for each page and released here, once all lines are
            // drawn.
            drawFont.Dispose();
            drawBrush.Dispose();
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components;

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
            // The base cleanup runs whether or not components was ever created.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


        #endregion
    }
}
