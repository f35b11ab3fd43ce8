/*
 * Defines the fixed set of color themes, each made of a menu, a hover and a paper color. Instances
 * are created only by the static Themes table because the constructor is private, so callers look
 * themes up by ThemeType. Color validates every component on assignment, including inside its own
 * constructor, so an out-of-range value aborts construction with an exception.
 */
using System;
using System.Collections.Generic;

namespace Cyrerio.Application.Model
{
    public class ThemeModel
    {
        // The color red, green, blue within range(0~255)
        public class Color
        {
            private int red;
            private int green;
            private int blue;

            public int Red
            {
                get
                {
                    return red;
                }
                set
                {
                    if (CheckColor(value))
                    {
                        red = value;
                    }
                }
            }

            public int Green
            {
                get
                {
                    return green;
                }
                set
                {
                    if (CheckColor(value))
                    {
                        green = value;
                    }
                }
            }

            public int Blue
            {
                get
                {
                    return blue;
                }
                set
                {
                    if (CheckColor(value))
                    {
                        blue = value;
                    }
                }
            }

            /// <summary>
            /// Returns true or throws; for example Red = 256 throws InvalidOperationException and
            /// red keeps its previous value.
            /// </summary>
            private bool CheckColor(int color)
            {
                if (color < 0 || color > 255)
                {
                    throw new InvalidOperationException("Color should be between 0 - 255");
                }
                else
                {
                    return true;
                }
            }

            /// <summary>
            /// Assigning through the properties rather than the fields routes each argument through
            /// CheckColor, so new Color(0, 0, 300) throws before Blue is stored.
            /// </summary>
            public Color(int red, int green, int blue)
            {
                Red = red;
                Green = green;
                Blue = blue;
            }
        }

        public enum ThemeType
        {
            White,
            Yellow,
            Pink,
            Blue,
            Green
        }

        /// <summary>
        /// One entry per ThemeType, each given menu, hover and paper color in that order;
        /// MemoViewModel indexes this dictionary directly, so every enum value needs an entry or
        /// the lookup throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<ThemeType, ThemeModel> Themes = new Dictionary<ThemeType, ThemeModel>
        {
            { ThemeType.White, new ThemeModel(ThemeType.White, new Color(138, 140, 142), new Color(120, 122, 123), new Color(248, 248, 248)) },
            { ThemeType.Yellow, new ThemeModel(ThemeType.Yellow, new Color(250, 149, 40), new Color(219, 122, 41), new Color(255, 242, 181)) },
            { ThemeType.Pink, new ThemeModel(ThemeType.Pink, new Color(242, 117, 174), new Color(223, 95, 147), new Color(255, 202, 210)) },
            { ThemeType.Blue, new ThemeModel(ThemeType.Blue, new Color(93, 151, 207), new Color(87, 126, 182), new Color(182, 222, 234)) },
            { ThemeType.Green, new ThemeModel(ThemeType.Green, new Color(115, 172, 80), new Color(99, 148, 61), new Color(219, 243, 174)) }
        };

        private ThemeModel(ThemeType type, Color menu, Color hover, Color paper)
        {
            Type = type;
            Menu = menu;
            Hover = hover;
            Paper = paper;
        }

        public ThemeType Type { get; }

        public Color Menu { get; }

        public Color Hover { get; }

        public Color Paper { get; }
    }
}
