/*
 * Renders the total summary cell of a visible column from that column's TotalSummaryTemplate,
 * bound to the grid's summary model for the column. CanGet lets the native grid ask in advance
 * whether a template view exists for a column.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using Xamarin.Forms;
using View = Android.Views.View;

namespace DevExpress.XamarinForms.DataGrid.Android {
    class TotalSummaryViewProvider : ViewProviderBase, ITotalSummaryViewProvider {
        public TotalSummaryViewProvider(DataGridView dataGridView)
            : base(dataGridView) {
        }
        public View GetTotalSummaryView(Context context, int columnIndex) {
            // The index counts visible columns only, so hidden columns are skipped.
            var column = DataGridView.VisibleColumns[columnIndex];
            var dataTemplate = GetTemplate(DataGridView.GetTotalSummaryModel(columnIndex), column.TotalSummaryTemplate);
            if(dataTemplate == null)
                return null;
            return new RendererContainer(context, GetRenderer(context, dataTemplate, DataGridView.GetTotalSummaryModel(columnIndex)), dataTemplate);
        }
        /// <summary>
        /// True only when a template applies; the column, model and template are looked up again
        /// rather than reused from an earlier call.
        /// </summary>
        public bool CanGet(int columnIndex) {
            var column = DataGridView.VisibleColumns[columnIndex];
            return GetTemplate(DataGridView.GetTotalSummaryModel(columnIndex), column.TotalSummaryTemplate) != null;
        }
    }
}
