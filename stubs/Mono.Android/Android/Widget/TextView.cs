// Stand-in for Mono.Android's Android.Widget.TextView: a view that shows text, placed within its bounds by
// its gravity.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }

        public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
    }
}
