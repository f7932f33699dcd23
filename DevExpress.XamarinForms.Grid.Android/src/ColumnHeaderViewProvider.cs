/*
 * Supplies the native grid with a view for each column header. The view is built from a Forms data
 * template and wrapped in a container that remembers both its renderer and its template.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using Xamarin.Forms.Platform.Android;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class ColumnHeaderViewProvider : ViewProviderBase, IColumnHeaderViewProvider {
        public ColumnHeaderViewProvider(DataGridView dataGridView) : base(dataGridView) { }

        public View GetColumnHeaderView(Context context, int columnIndex) {
            var column = DataGridView.VisibleColumns[columnIndex];
            var template = column.HeaderContentTemplate ?? DataGridView.ColumnHeaderContentTemplate;
            var resolvedTemplate = GetTemplate(column, template);
            // When no template resolves, null is returned instead of the default label that
            // GetRenderer would otherwise build.
            if(resolvedTemplate == null)
                return null;
            var renderer = GetRenderer(context, resolvedTemplate, column);
            return new RendererContainer(context, renderer, resolvedTemplate);
        }
    }
}
