/*
 * Holds at most one child view and sizes itself around it: the child is measured at the full width
 * exactly and reports its own height, which the container then adopts. A TextView child is placed
 * by its own gravity inside the container; any other child fills it.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class ViewContainer : ViewGroup {
        public ViewContainer(Context context) : 
            base(context) {
        }
        public View Child {
            get {
                // The first child, or null when the container is empty.
                if(ChildCount > 0)
                    return GetChildAt(0);
                return null;
            }
            set {
                // Setting the same single child again does nothing, so the view is not removed and
                // re-added.
                if(ChildCount == 1 && GetChildAt(0) == value)
                    return;
                RemoveAllViews();
                if(value != null)
                    AddView(value);
            }
        }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) {
            if(Child != null) {
                // The child gets the container's width exactly, whatever the incoming width mode,
                // while the height spec passes through unchanged.
                Child.Measure(MeasureSpec.MakeMeasureSpec(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpecMode.Exactly), heightMeasureSpec);
                // The container's height becomes exactly the child's measured height.
                base.OnMeasure(widthMeasureSpec, MeasureSpec.MakeMeasureSpec(Child.MeasuredHeight, MeasureSpecMode.Exactly));
                return;
            }
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }
        /// <summary>
        /// Kept as fields and reused on each layout pass.
        /// </summary>
        Rect containerRect = new Rect();
        Rect childRect = new Rect();
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom) {
            int width = right - left;
            int height = bottom - top;
            if(Child is TextView) {
                TextView textView = (TextView)Child;
                containerRect.Set(0, 0, width, height);
                // Gravity.Apply places the text's measured size inside the container bounds;
                // center gravity with a 100 pixel wide text in a 300 pixel container gives left
                // 100 and right 200.
                Gravity.Apply(textView.Gravity, textView.MeasuredWidth, textView.MeasuredHeight, containerRect, childRect);
                textView.Layout(childRect.Left, childRect.Top, childRect.Right, childRect.Bottom);
                return;
            }
            // Any other child gets the whole container; with no child nothing is laid out.
            Child?.Layout(0, 0, width, height);
        }
    }
}
