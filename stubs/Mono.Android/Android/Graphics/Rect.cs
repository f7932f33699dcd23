// Stand-in for Mono.Android's Android.Graphics.Rect, Typeface, TypefaceStyle and Drawables.Drawable: a
// rectangle (used for paddings and bounds), a font of a family in a style, and something that can be drawn.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Rect", DoNotGenerateAcw = true)]
    public sealed class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    [Flags]
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2
    }

    [Register("android/graphics/Typeface", DoNotGenerateAcw = true)]
    public class Typeface : Java.Lang.Object
    {
        readonly string _familyName;
        readonly TypefaceStyle _style;

        Typeface(string familyName, TypefaceStyle style)
        {
            _familyName = familyName;
            _style = style;
        }

        protected Typeface(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual TypefaceStyle Style => _style;

        /// <summary>
        /// A null family name gives the default family ("sans-serif") in that style.
        /// </summary>
        public static Typeface Create(string familyName, TypefaceStyle style)
        {
            return new Typeface(familyName ?? "sans-serif", style);
        }

        public override string ToString()
        {
            return _familyName + " " + _style;
        }
    }
}

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object
    {
        protected Drawable()
        {
        }

        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
