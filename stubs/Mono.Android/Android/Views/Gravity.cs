// Stand-in for Mono.Android's Android.Views.Gravity, GravityFlags and TextAlignment: where a view of a
// given size goes within its container, and how a view aligns its text.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Start = 8388611,
        End = 8388613
    }

    public enum TextAlignment
    {
        Gravity = 1
    }

    [Register("android/view/Gravity", DoNotGenerateAcw = true)]
    public static class Gravity
    {
        // Per axis: bit 0 says the axis is given, bit 1 pulls to its start, bit 2 to its end.
        const int PullBefore = 2;
        const int PullAfter = 4;
        const int VerticalShift = 4;

        /// <summary>
        /// Places a w by h view in the container by the gravity, written to outRect (left to right, as the
        /// stand-in's layout direction): pulled to one side, to both (filling), or centered.
        /// </summary>
        public static void Apply(GravityFlags gravity, int w, int h, Rect container, Rect outRect)
        {
            int horizontal = (int)gravity & (PullBefore | PullAfter);
            int vertical = ((int)gravity >> VerticalShift) & (PullBefore | PullAfter);
            Place(horizontal, w, container.Left, container.Right, out int left, out int right);
            Place(vertical, h, container.Top, container.Bottom, out int top, out int bottom);
            outRect.Set(left, top, right, bottom);
        }

        static void Place(int pull, int size, int start, int end, out int outStart, out int outEnd)
        {
            switch (pull)
            {
                case PullBefore:
                    outStart = start;
                    outEnd = start + size;
                    break;
                case PullAfter:
                    outStart = end - size;
                    outEnd = end;
                    break;
                case PullBefore | PullAfter:
                    outStart = start;
                    outEnd = end;
                    break;
                default:
                    outStart = start + (end - start - size) / 2;
                    outEnd = outStart + size;
                    break;
            }
        }
    }
}
