/*
 * Holds shared theme colors as mutable static fields and picks a readable text color for a
 * background. It sorts the background by its HSL lightness from Color.GetBrightness into dark,
 * medium dark, medium bright and bright bands.
 */
using System.Drawing;

namespace de.ixvivia.Charis.Tools
{
    public static class ColorExtension
    {
        public static Color HighlighColor1 = Color.FromArgb(0, 159, 224);
        public static Color HighlighColor2 = Color.FromArgb(131, 219, 255);
        public static Color ForeColor = Color.Black;
        public static Color ForeColorSelected = Color.Black;
        public static Color ForeColorSelectedVeryDark = Color.Black;
        public static Color ForeColorSelectedDark = Color.FromArgb(80, 80, 80);
        public static Color ForeColorSelectedLight = Color.FromArgb(230, 230, 230);
        public static Color ForeColorSelectedVeryLight = Color.White;
        public static Color BackColor = Color.White;

        /// <summary>
        /// Mixes each channel linearly: amount 1 gives color and 0 gives otherColor, e.g. red 200
        /// and 100 with amount 0.25 give 50 + 75 = 125. Alpha is not carried over, so the result is
        /// opaque.
        /// </summary>
        public static Color Blend(this Color color, Color otherColor, double amount)
        {
            var r = (byte)(color.R * amount + otherColor.R * (1 - amount));
            var g = (byte)(color.G * amount + otherColor.G * (1 - amount));
            var b = (byte)(color.B * amount + otherColor.B * (1 - amount));

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Bands are tested in the order dark, medium dark, bright, medium bright. A brightness
        /// that falls into none of them reaches the ForeColorSelected fallback.
        /// </summary>
        public static Color GetSuitableForeColor(this Color backColor)
        {
            if (backColor.IsDark())
            {
                return ForeColorSelectedLight;
            }

            if (backColor.IsMediumDark())
            {
                return ForeColorSelectedVeryLight;
            }

            if (backColor.IsBright())
            {
                return ForeColorSelectedDark;
            }

            if (backColor.IsMediumBright())
            {
                return ForeColorSelectedVeryDark;
            }

            return ForeColorSelected;
        }

        public static bool IsMediumBright(this Color color)
        {
            var brightness = color.GetBrightness();

            return brightness > 0.5 && brightness < 0.66;
        }

        public static bool IsBright(this Color color)
        {
            return color.GetBrightness() > 0.66;
        }

        public static bool IsMediumDark(this Color color)
        {
            var brightness = color.GetBrightness();

            // Both bounds are inclusive, so a brightness of exactly 0.5 counts as medium dark and
            // not as medium bright.
            return brightness >= 0.33 && brightness <= 0.5;
        }

        public static bool IsDark(this Color color)
        {
            return color.GetBrightness() < 0.33;
        }
    }
}
