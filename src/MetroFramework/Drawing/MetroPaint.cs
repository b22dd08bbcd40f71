/*
 * The colours of each style and of the Dark and Light themes.
 */
using System.Drawing;

namespace MetroFramework.Drawing
{
    public static class MetroPaint
    {
        /// <summary>
        /// Orange and Red have their own colours; every other style, Blue included, falls to the
        /// default blue (30, 140, 220).
        /// </summary>
        public static Color GetStyleColor(MetroColorStyle style)
        {
            switch (style)
            {
                case MetroColorStyle.Orange:
                    return Color.FromArgb(240, 120, 20);
                case MetroColorStyle.Red:
                    return Color.FromArgb(200, 30, 40);
                default:
                    return Color.FromArgb(30, 140, 220);
            }
        }

        /// <summary>
        /// Every theme other than Dark gets the light back colour, white.
        /// </summary>
        public static Color BackColor(MetroThemeStyle theme)
        {
            return theme == MetroThemeStyle.Dark ? Color.FromArgb(20, 20, 20) : Color.White;
        }

        /// <summary>
        /// Dark text is light grey (200, 200, 200) so it reads on the near-black back; every other
        /// theme gets near-black (30, 30, 30).
        /// </summary>
        public static Color ForeColor(MetroThemeStyle theme)
        {
            return theme == MetroThemeStyle.Dark ? Color.FromArgb(200, 200, 200) : Color.FromArgb(30, 30, 30);
        }
    }
}
