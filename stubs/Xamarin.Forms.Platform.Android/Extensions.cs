// Stand-in for Xamarin.Forms.Platform.Android's ColorExtensions, ContextExtensions and FontExtensions:
// Forms colours, sizes and fonts as Android takes them. Sizes go from dp to pixels by the screen density.
using System;
using Android.Content;
using Android.Graphics;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Each component from 0 to 1 becomes a byte; the default colour, whose components are -1, becomes
        /// transparent.
        /// </summary>
        public static AColor ToAndroid(this Color self)
        {
            return new AColor(ToByte(self.R), ToByte(self.G), ToByte(self.B), ToByte(self.A));
        }

        static byte ToByte(double component)
        {
            return (byte)(255 * Math.Clamp(component, 0, 1));
        }
    }

    public static class ContextExtensions
    {
        public static float ToPixels(this Context self, double dp)
        {
            return (float)(dp * self.Resources.DisplayMetrics.Density);
        }

        public static double FromPixels(this Context self, double pixels)
        {
            return pixels / self.Resources.DisplayMetrics.Density;
        }
    }

    public static class FontExtensions
    {
        /// <summary>
        /// The font's family (the default family when it names none) in its bold and italic style.
        /// </summary>
        public static Typeface ToTypeface(this Font self)
        {
            TypefaceStyle style = TypefaceStyle.Normal;
            if (self.FontAttributes.HasFlag(FontAttributes.Bold))
                style |= TypefaceStyle.Bold;
            if (self.FontAttributes.HasFlag(FontAttributes.Italic))
                style |= TypefaceStyle.Italic;
            return Typeface.Create(self.FontFamily, style);
        }
    }
}
