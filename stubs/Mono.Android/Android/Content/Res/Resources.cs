// Stand-in for Mono.Android's Android.Content.Res.Resources and Android.Util.DisplayMetrics: an app's
// resources and the screen they are for. The stand-in device has one screen: 720 x 1280 pixels at density
// 2 (xhdpi), as a warehouse handheld has.
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Device = new Resources();

        Resources()
        {
        }

        public virtual DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { Density = 2, WidthPixels = 720, HeightPixels = 1280 };
    }
}

namespace Android.Util
{
    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }
}
