/*
 * Converts a Xamarin.Forms color, whose channels run from 0 to 1, into the packed 32-bit ARGB
 * integer that Android uses.
 */
using Android.Graphics;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public static class ColorExtensions {
        public static int ToNative(this Color color) {
            return ((ComponentToByte(color.A) & 0xff) << 0x18) |
                          ((ComponentToByte(color.R) & 0xff) << 0x10) |
                          ((ComponentToByte(color.G) & 0xff) << 8) |
                          (ComponentToByte(color.B) & 0xff);
        }

        private static int ComponentToByte(double component) {
            // Truncates rather than rounds, so 0.5 gives 127 and 1.0 gives 255.
            return ((int)(component * 255.0));
        }
    }
}
