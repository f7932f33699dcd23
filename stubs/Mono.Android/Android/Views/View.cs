// Stand-in for Mono.Android's Android.Views.View and ViewGroup: a view and a view that holds views. No
// screen is drawn; a view keeps the context it is made with, and measures and lays out as Android does:
// Measure asks OnMeasure for the size within the parent's measure specs, Layout places the view and
// calls OnLayout.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        readonly Context _context;
        int _left;
        int _top;
        int _right;
        int _bottom;

        public View(Context context)
        {
            _context = context;
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context Context => _context;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public virtual TextAlignment TextAlignment { get; set; }

        /// <summary>
        /// No window is shown, so a view counts as attached until it is detached.
        /// </summary>
        public bool IsAttachedToWindow { get; private set; } = true;

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != _left || t != _top || r != _right || b != _bottom;
            _left = l;
            _top = t;
            _right = r;
            _bottom = b;
            OnLayout(changed, l, t, r, b);
        }

        /// <summary>
        /// No content is drawn inside a view, so its padding is not kept.
        /// </summary>
        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// A view with nothing to show takes the size its parent gives, or none when the parent leaves it
        /// unspecified.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(DefaultSize(widthMeasureSpec), DefaultSize(heightMeasureSpec));
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
            IsAttachedToWindow = true;
        }

        protected virtual void OnDetachedFromWindow()
        {
            IsAttachedToWindow = false;
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        static int DefaultSize(int measureSpec)
        {
            return MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? 0 : MeasureSpec.GetSize(measureSpec);
        }

        /// <summary>
        /// A measure spec packs a mode into the top two bits of a size.
        /// </summary>
        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);

            public static MeasureSpecMode GetMode(int measureSpec)
            {
                return (MeasureSpecMode)(measureSpec & ModeMask);
            }

            public static int GetSize(int measureSpec)
            {
                return measureSpec & ~ModeMask;
            }

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & ~ModeMask) | ((int)mode & ModeMask);
            }
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824
    }

    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        public virtual void AddView(View child)
        {
            _children.Add(child);
        }

        public virtual void RemoveView(View view)
        {
            _children.Remove(view);
        }

        public virtual void RemoveAllViews()
        {
            _children.Clear();
        }

        public virtual View GetChildAt(int index)
        {
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        protected abstract override void OnLayout(bool changed, int l, int t, int r, int b);
    }
}
