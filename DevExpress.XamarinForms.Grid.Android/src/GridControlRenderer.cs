/*
 * Hosts the native Android GridControl for a Forms DataGridView. When there is no control yet,
 * OnElementChanged creates it, wraps a controller in an events wrapper that the Forms grid reaches
 * through SetGridView, and builds the native model from the grid's settings. When the element is
 * swapped, it disposes the old wrapper and attaches a new one to the existing control. The window
 * attach and detach callbacks keep the wrapper's IsAttached flag current, and Dispose releases the
 * wrapper.
 */
using System;
using Android.Content;
using DevExpress.XamarinAndroid.Grid;
using Java.Interop;
using Xamarin.Forms.Platform.Android;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;
using DevExpress.XamarinForms.DataGrid.Internal;

namespace DevExpress.XamarinForms.DataGrid.Android {

    public class GridControlRenderer : ViewRenderer<DataGridView, GridControl> {
        GridViewEventsWrapper eventsWrapper { get; set; }
        IGridView GridView => eventsWrapper;

        public GridControlRenderer(Context context) : base(context) {}

        protected override void OnElementChanged(ElementChangedEventArgs<DataGridView> e) {
            base.OnElementChanged(e);

            if (e.OldElement != null) {
                ((IDisposable)GridView)?.Dispose();
                if (Control != null && e.NewElement != null) {
                    eventsWrapper = new GridViewEventsWrapper(new GridViewController(Control));
                    // A reused control may already be in a window, so the flag is copied from the
                    // view's actual state rather than assumed.
                    eventsWrapper.IsAttached = IsAttachedToWindow;
                    e.NewElement.SetGridView(eventsWrapper);
                }
            }
            if (Control == null && e.NewElement != null) {
                GridControl native = new GridControl(Context);
                SetNativeControl(native);
                GridViewController gridView = new GridViewController(Control);
                eventsWrapper = new GridViewEventsWrapper(gridView);
                Element.SetGridView(eventsWrapper);

                // The focused row is set from the current selection before the model is supplied
                // to the control.
                Control.FocusedRowIndex = Element.GetVisibleIndexByRowHandle(Element.SelectedRowHandle);
                Control.SetGridControlModel(ModelFactory.GetModel(Element, Control, Context), new GridAction(Element, Context));
                native.SetUpdateShouldRequestCustomCellStyle(e.NewElement.ShouldRaiseCustomCellStyle);
            }
        }
        protected override void OnDetachedFromWindow() {
            base.OnDetachedFromWindow();
            eventsWrapper.IsAttached = false;
        }
        protected override void OnAttachedToWindow() {
            base.OnAttachedToWindow();
            eventsWrapper.IsAttached = true;
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                eventsWrapper?.Dispose();
                eventsWrapper = null;
            }
            base.Dispose(disposing);
        }
    }
}
