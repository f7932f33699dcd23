/*
 * Renders the custom view of one swipe item for a row: the grid supplies a per-row model for that
 * item, which becomes the binding context of the item's template inside a RendererContainer.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class SwipeItemViewProvider : ViewProviderBase, ISwipeButtonViewProvider {
        /// <summary>
        /// The swipe item whose Template this provider renders; set once at construction.
        /// </summary>
        readonly SwipeItem swipeItem;
        public SwipeItemViewProvider(DataGridView dataGridView, SwipeItem swipeItem) : base(dataGridView) {
            this.swipeItem = swipeItem;
        }
        public View GetView(Context context, int rowIndex) {
            var bindingContext = DataGridView.GetSwipeItemModel(rowIndex, swipeItem);
            var dataTemplate = GetTemplate(bindingContext, swipeItem.Template);
            // Returns null when no template applies for the row's model.
            if(dataTemplate == null)
                return null;
            return new RendererContainer(context, GetRenderer(context, dataTemplate, bindingContext), dataTemplate);
        }
    }
}
