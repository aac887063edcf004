/*
 * Holds shared UI colors as public static mutable fields, plus extensions that mix two colors and
 * pick readable text for a background. GetSuitableForeColor sorts the background into bands with
 * the four brightness checks, which use Color.GetBrightness (HSL lightness, 0 to 1), and maps each
 * band to one of the ForeColorSelected fields. Assigning a field changes the result for every
 * caller.
 */
namespace de.ixvivia.Charis.Tools;

using System.Drawing;

public static class ColorExtension
{
   public static Color HighlighColor1 = Color.FromArgb(0, 159, 224);

   public static Color HighlighColor2 = Color.FromArgb(131, 219, 255);

   public static Color ForeColor = Color.Black;

   public static Color ForeColorSelected = Color.Black; // normal

   public static Color ForeColorSelectedVeryDark = Color.Black;

   public static Color ForeColorSelectedDark = Color.FromArgb(80, 80, 80); // not quite black, for bright background

   public static Color ForeColorSelectedLight = Color.FromArgb(230, 230, 230); // not quite white, for dark background

   public static Color ForeColorSelectedVeryLight = Color.White;

   public static Color BackColor = Color.White;

   public static Color Blend(this Color color, Color otherColor, double amount)
   {
      // amount weighs this color and 1 - amount weighs the other. For example, amount 0.25 with
      // red 200 and 40 gives 50 + 30 = 80. The cast drops the fraction, and FromArgb with three
      // values makes the result fully opaque.
      byte red = (byte)((color.R * amount) + (otherColor.R * (1 - amount)));
      byte green = (byte)((color.G * amount) + (otherColor.G * (1 - amount)));
      byte blue = (byte)((color.B * amount) + (otherColor.B * (1 - amount)));

      return Color.FromArgb(red, green, blue);
   }

   public static Color GetSuitableForeColor(this Color backColor)
   {
      // The test order picks the band. Below 0.33 gives near-white, 0.33 to 0.5 gives pure white,
      // above 0.66 gives dark grey, and between 0.5 and 0.66 gives black. A value at the 0.66 edge
      // matches no test and falls through to ForeColorSelected.
      return
         backColor.IsDark() ? ForeColorSelectedLight :
         backColor.IsMediumDark() ? ForeColorSelectedVeryLight :
         backColor.IsBright() ? ForeColorSelectedDark :
         backColor.IsMediumBright() ? ForeColorSelectedVeryDark : ForeColorSelected;
   }

   public static bool IsMediumBright(this Color color)
   {
      float brightness = color.GetBrightness(); // 0.0 ... 1.0

      return brightness > 0.5 && brightness < 0.66;
   }

   public static bool IsBright(this Color color)
   {
      return color.GetBrightness() > 0.66;
   }

   public static bool IsMediumDark(this Color color)
   {
      float brightness = color.GetBrightness(); // 0.0 ... 1.0

      return brightness >= 0.33 && brightness <= 0.5;
   }

   public static bool IsDark(this Color color)
   {
      return color.GetBrightness() < 0.33;
   }
}
