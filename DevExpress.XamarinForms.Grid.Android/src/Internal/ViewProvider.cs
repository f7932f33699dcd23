/*
 * Renders a cell from a Forms DataTemplate: it builds a RendererContainer bound to the cell data
 * of a row and later refreshes it through UpdateViewCore.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using Xamarin.Forms;
using DevExpress.XamarinForms.DataGrid.Internal;
using View = Android.Views.View;

namespace DevExpress.XamarinForms.DataGrid.Android.Internal {
    public class ViewProvider : ViewEditViewProvider {
        public ViewProvider(Context context, DataGridView gridView, ICellDataProvider dataProvider, string fieldName, DataTemplate viewTemplate, DataTemplate editTemplate)
            : base(context, gridView, dataProvider, fieldName, viewTemplate, editTemplate) {
        }
        public override View RequestView(Context context, int viewIndex) {
            // Display views always use the view template; the editor is built by GetEditableView
            // in the base class from the edit template.
            return GetContainer(context, viewTemplate, viewIndex);
        }
        protected override View GetContainer(Context context, DataTemplate dataTemplate, int viewIndex) {
            // The row's CellData comes from the grid through GetBindingContext, with no existing
            // object passed in.
            object bindingContext = GetBindingContext(viewIndex, null);
            DataTemplate template = GetTemplate(bindingContext, dataTemplate);
            // The resolved template, not the one passed in, is stored on the container.
            return new RendererContainer(context, GetRenderer(context, template, bindingContext), template);
        }
        public override void UpdateView(View view, IDataProvider dataProvider, string fieldName, int rowIndex) {
            // The view must be a RendererContainer; the selector turns the cell value into a
            // string, or null when the value is null.
            var rendererContainer = (RendererContainer)view;
            UpdateViewCore(context, rendererContainer, viewTemplate, GetBindingContext(rowIndex, null), bindingContext => ((CellData)bindingContext).Value?.ToString(), rowIndex);
        }
    }
}
