/*
 * Hosts a Xamarin.Forms renderer's native view inside an Android ViewGroup so template-based
 * content can sit in the native grid. Measuring asks the Forms element for its size in
 * device-independent units and converts the result back to pixels; layout places the element over
 * the full bounds Android assigns and then lets the renderer update its native layout. The
 * DataTemplate that produced the renderer is kept alongside it.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DevExpress.XamarinForms.DataGrid.Android.Internal {
    public class RendererContainer : ViewGroup {
        /// <summary>
        /// A size of -1 by -1 marks the caches as empty.
        /// </summary>
        static readonly Size defaultSize = new Size(-1, -1);
        IVisualElementRenderer renderer;
        Size measureCache = defaultSize;
        Size sizeConstraintsCache = defaultSize;
        public RendererContainer(Context context, IVisualElementRenderer renderer, DataTemplate dataTemplate) :
            base(context) {
            Renderer = renderer;
            DataTemplate = dataTemplate;
        }
        /// <summary>
        /// Zero size when the renderer has no element; otherwise the element's requested size
        /// including its margins.
        /// </summary>
        Size Measure(Size size) {
            if(renderer.Element == null)
                return new Size(0, 0);
            return renderer.Element.Measure(size.Width, size.Height, MeasureFlags.IncludeMargins).Request;
        }
        public IVisualElementRenderer Renderer {
            get { return renderer; }
            set {
                renderer = value;
                // Every child is removed before the new renderer's view is added, so the container
                // holds at most one view.
                RemoveAllViews();
                if(renderer != null) {
                    AddView(renderer.View);
                }
            }
        }
        public DataTemplate DataTemplate { get; set; }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) {
            if(Renderer?.Element != null) {
                var widthMode = MeasureSpec.GetMode(widthMeasureSpec);
                var heightMode = MeasureSpec.GetMode(heightMeasureSpec);
                // An unspecified mode means no limit, so infinity is passed to Forms; otherwise
                // the pixel size is converted to device-independent units.
                var width = widthMode == MeasureSpecMode.Unspecified ? double.PositiveInfinity : Context.FromPixels(MeasureSpec.GetSize(widthMeasureSpec));
                var height = heightMode == MeasureSpecMode.Unspecified ? double.PositiveInfinity : Context.FromPixels(MeasureSpec.GetSize(heightMeasureSpec));
                sizeConstraintsCache = new Size(width, height);
                measureCache = Measure(sizeConstraintsCache);
                // The measured size is always exact: the element's request along an unspecified
                // axis, the given constraint otherwise. With an exact width of 1080 pixels at
                // density 3 and an unspecified height, the width stays 1080 and the height is the
                // element's requested height times 3.
                var measureWidth = MeasureSpec.MakeMeasureSpec((int)Context.ToPixels(widthMode == MeasureSpecMode.Unspecified ? measureCache.Width : width), MeasureSpecMode.Exactly);
                var measureHeight = MeasureSpec.MakeMeasureSpec((int)Context.ToPixels(heightMode == MeasureSpecMode.Unspecified ? measureCache.Height : height), MeasureSpecMode.Exactly);
                Renderer.View.Measure(widthMeasureSpec, heightMeasureSpec);
                SetMeasuredDimension(measureWidth, measureHeight);
                return;
            }
            // Without a renderer element the container takes no space.
            SetMeasuredDimension(0, 0);
        }
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom) {
            if(Renderer == null)
                return;
            if(Renderer.Element != null) {
                var width = Context.FromPixels(right - left);
                var height = Context.FromPixels(bottom - top);
                // An element that already has a width and height is first reset, together with its
                // visual descendants, to -1 by -1 bounds before it is laid out again.
                if(Renderer.Element.Width != -1 && Renderer.Element.Height != -1) {
                    InvalidateLayout(Renderer.Element);
                }
                // The element fills the container from its own origin, in device-independent
                // units.
                Xamarin.Forms.Layout.LayoutChildIntoBoundingRegion(Renderer.Element, new Rectangle(0, 0, width, height));
            }
            // UpdateLayout runs whenever a renderer exists, even if it has no element.
            Renderer.UpdateLayout();
        }
        /// <summary>
        /// Resets both caches to the -1 marker; OnMeasure fills them again on the next measure
        /// pass.
        /// </summary>
        public void ClearMeasureCache() {
            measureCache = defaultSize;
            sizeConstraintsCache = defaultSize;
        }

        void InvalidateLayout(VisualElement root) {
            // Recurses through LogicalChildren and skips any child that is not a VisualElement.
            root.Layout(new Rectangle(0, 0, -1, -1));
            foreach(Element child in root.LogicalChildren) {
                if(child is VisualElement)
                    InvalidateLayout((VisualElement)child);
            }
        }
    }
}
