/*
 * Describes a printable label size in inches and converts it to pixels for the current monitor
 * DPI. Sizes come from a fixed table of seven defaults in which one side is always 72 mm, and the
 * two-argument constructor enforces that rule. A static paper index, set from a width/height pair
 * by PaperSizeType, selects which default GetNextDefaultPaperModel returns, and GetDefaultPaper
 * maps an existing paper back to its table key. The pixel size is computed lazily on first read
 * and then cached.
 */
using System;
using System.Collections.Generic;
using Cyrerio.Library;

namespace Cyrerio.Application.Model
{
    public class PaperModel
    {
        /// <summary>
        /// 처음 프린트할 라벨의 사이즈를(Default) 관리할 수 있는 Paper Dictionary
        /// <PaperType, PaperModel>로 구성되어 있다.
        /// </summary>
        public enum DefaultPaperType
        {
            P72x72mm,
            P96x72mm,
            P48x72mm,
            P20x72mm,
            P72x96mm,
            P72x48mm,
            P72x20mm,
        }
        public static IDictionary<DefaultPaperType, PaperModel> DefaultPaperModels = new Dictionary<DefaultPaperType, PaperModel>
        {
            { DefaultPaperType.P72x72mm, new PaperModel(Inch72mm, Inch72mm) },

            { DefaultPaperType.P96x72mm, new PaperModel(Inch96mm, Inch72mm) },

            { DefaultPaperType.P48x72mm, new PaperModel(Inch48mm, Inch72mm) },

            { DefaultPaperType.P20x72mm, new PaperModel(Inch20mm, Inch72mm) },

            { DefaultPaperType.P72x96mm, new PaperModel(Inch72mm, Inch96mm) },

            { DefaultPaperType.P72x48mm, new PaperModel(Inch72mm, Inch48mm) },

            { DefaultPaperType.P72x20mm, new PaperModel(Inch72mm, Inch20mm) },
        };

        /// <summary>
        /// Default로 PaperType을 선언한다.
        /// 72mm x 72mm으로 초기화 됨
        /// </summary>
        private static short paperType = 0;

        private int countPrint;
        private (int X, int Y) monitorDPI;

        protected double width;
        protected double height;
        protected (int X, int Y) pixelSize;

        /// <summary>
        /// Millimetre lengths expressed in inches (mm / 25.4), e.g. 72 / 25.4 = 2.83464566929134;
        /// the table and the equality checks below compare against these exact constants, so sizes
        /// must be built from them and not recomputed.
        /// </summary>
        public const double Inch20mm = 0.78740157480315;
        public const double Inch48mm = 1.88976377952756;
        public const double Inch72mm = 2.83464566929134;
        public const double Inch96mm = 3.77952755905512;

        /// <summary>
        /// Maps a width/height pair onto an index in DefaultPaperType declaration order (0 =
        /// P72x72mm up to 6 = P72x20mm); a pair not listed here leaves the previous index
        /// unchanged.
        /// </summary>
        public static void PaperSizeType(int Width, int Height)
        {
            if (Width == 80 && Height == 80)
            {
                paperType = 0;
            }
            else if (Width == 104 && Height == 80)
            {
                paperType = 1;
            }
            else if (Width == 56 && Height == 80)
            {
                paperType = 2;
            }
            else if (Width == 28 && Height == 80)
            {
                paperType = 3;
            }
            else if (Width == 80 && Height == 104)
            {
                paperType = 4;
            }
            else if (Width == 80 && Height == 56)
            {
                paperType = 5;
            }
            else if (Width == 80 && Height == 28)
            {
                paperType = 6;
            }
        }

        /// <summary>
        /// Returns the default paper at the index last stored by PaperSizeType, or P72x72mm if that
        /// method was never called; the cast relies on the index staying within the seven enum
        /// values.
        /// </summary>
        public static PaperModel GetNextDefaultPaperModel(PaperModel paperModel)
        {
            return DefaultPaperModels[(DefaultPaperType)paperType];
        }

        /// <summary>
        /// Exact floating-point comparison matches here because papers are built from the same
        /// constants; any width and height pair that is not in the table yields null.
        /// </summary>
        public static DefaultPaperType? GetDefaultPaper(PaperModel paperModel)
        {
            if (paperModel.Width == Inch72mm)
            {
                if (paperModel.height == Inch72mm)
                {
                    return DefaultPaperType.P72x72mm;
                }
                else if (paperModel.height == Inch48mm)
                {
                    return DefaultPaperType.P72x48mm;
                }
                else if (paperModel.height == Inch96mm)
                {
                    return DefaultPaperType.P72x96mm;
                }
                else if (paperModel.height == Inch20mm)
                {
                    return DefaultPaperType.P72x20mm;
                }
            }
            else if (paperModel.Width == Inch48mm)
            {
                if (paperModel.height == Inch72mm)
                {
                    return DefaultPaperType.P48x72mm;
                }
            }
            else if (paperModel.Width == Inch96mm)
            {
                if (paperModel.height == Inch72mm)
                {
                    return DefaultPaperType.P96x72mm;
                }
            }
            else if (paperModel.Width == Inch20mm)
            {
                if (paperModel.height == Inch72mm)
                {
                    return DefaultPaperType.P20x72mm;
                }
            }

            return null;
        }

        public int CountPrint { get => countPrint; set => countPrint = value; }
        public (int X, int Y) MonitorDPI => monitorDPI;
        public double Width => width;  // Unit: inch. 1inch = 2.54cm = 25.4mm = 72pt = 6pica.
        public double Height => height; // Unit: inch.
        public (int X, int Y) PixelSize //  Unit: pixel.
        {
            get
            {
                // Both components are zero only before the first calculation, so the DPI is
                // queried once and kept in monitorDPI; later reads return the stored size without
                // querying the monitor again.
                if (pixelSize.X == 0 && pixelSize.Y == 0)
                {
                    monitorDPI = PInvoke.GetMonitorDPI();

                    Calculate(MonitorDPI.X, MonitorDPI.Y);
                }
                return pixelSize;
            }
        }

        /// <summary>
        /// True whenever the width is not 72 mm, as for 96 x 72, 48 x 72 and 20 x 72 papers;
        /// StickyModel uses this to decide which sticky positions are allowed.
        /// </summary>
        public bool Rotated => width != Inch72mm;

        public PaperModel()
        {
            width = Inch72mm;
            height = Inch72mm;
            countPrint = 1;
        }

        /// <summary>
        /// Rejects any size whose sides both differ from 72 mm; unlike the parameterless
        /// constructor, this one leaves countPrint at zero.
        /// </summary>
        public PaperModel(double width, double height)
        {
            if (IsValidSize(width, height))
            {
                this.width = width;
                this.height = height;
            }
            else
            {
                throw new InvalidOperationException("Invalid paper size [" + width.ToString() + "," + height.ToString() + "]");
            }
        }

        /// <summary>
        /// Rounds each side up to whole pixels: at 96 DPI a 72 mm side gives ceil(96 x
        /// 2.83464566929134) = ceil(272.13) = 273 pixels. The result is also stored, so later
        /// PixelSize reads skip the DPI lookup.
        /// </summary>
        public virtual (int X, int Y) Calculate(int dpiX, int dpiY)
        {
            pixelSize = ((int)Math.Ceiling(dpiX * Width), (int)Math.Ceiling(dpiY * Height));
            return pixelSize;
        }

        private bool IsValidSize(double width, double height)
        {
            return width == Inch72mm || height == Inch72mm;
        }
    }
}
