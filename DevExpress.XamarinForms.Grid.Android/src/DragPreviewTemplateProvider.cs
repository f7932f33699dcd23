/*
 * Builds the drag preview for a dragged grid row from the grid's RowDragPreviewTemplate, wrapping
 * the rendered Forms content in a RendererContainer so the native grid can show it as an Android
 * view.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class DragPreviewTemplateProvider : ViewProviderBase, IDragPreviewTemplateProvider {
        public DragPreviewTemplateProvider(DataGridView dataGridView) : base(dataGridView) { }
        public View GetDragPreview(Context context, int rowIndex) {
            var dataTemplate = GetTemplate(DataGridView.GetRow(rowIndex), DataGridView.RowDragPreviewTemplate);
            // No template applies to this row's data, so null is returned and no preview view is
            // created.
            if(dataTemplate == null)
                return null;
            return new RendererContainer(context, GetRenderer(context, dataTemplate, DataGridView.GetRow(rowIndex)), dataTemplate);
        }
    }
}
