/*
 * Base for cell providers that serve both a display view and an editor for one field from Forms
 * DataTemplates. Display views come from subclasses through RequestView and GetContainer;
 * GetEditableView builds the editor from the edit template, and CloseEditableView writes the
 * edited value back through the cell data provider only when the bound CellData reports a change.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using View = Android.Views.View;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public abstract class ViewEditViewProvider : ViewProviderBase, IViewProvider, IEditViewProvider {
        /// <summary>
        /// The context given at construction, used by GetEditableView and by subclasses when they
        /// update views.
        /// </summary>
        readonly protected Context context;
        private readonly ICellDataProvider dataProvider;
        private readonly string fieldName;

        protected readonly DataTemplate viewTemplate;
        private readonly DataTemplate editTemplate;

        protected ViewEditViewProvider(Context context, DataGridView gridView, ICellDataProvider dataProvider, string fieldName, DataTemplate viewTemplate, DataTemplate editTemplate)
            : base(gridView) {
            this.context = context;
            this.fieldName = fieldName;
            this.viewTemplate = viewTemplate;
            this.editTemplate = editTemplate;
            this.dataProvider = dataProvider;
        }

        /// <summary>
        /// Subclasses build the container for the given template and row; GetEditableView casts the
        /// result to RendererContainer, so it must be one.
        /// </summary>
        protected abstract View GetContainer(Context context, DataTemplate dataTemplate, int viewIndex);

        public void CloseEditableView(View view, int rowIndex) {
            var rendererContainer = (RendererContainer)view;
            // The editor's binding context is the CellData it was bound to, and reading it
            // requires the renderer to still have an element.
            var viewData = (CellData)rendererContainer.Renderer.Element.BindingContext;
            // Unchanged values are not written back, so opening and closing an editor without
            // edits leaves the data alone.
            if(!viewData.IsValueChanged)
                return;
            dataProvider.SetValue(fieldName, rowIndex, viewData.Value);
        }

        public View GetEditableView(int rowIndex) {
            // The container is built and then refreshed through UpdateViewCore with the edit
            // template before it is returned.
            var rendererContainer = (RendererContainer)GetContainer(context, editTemplate, rowIndex);
            UpdateViewCore(context, rendererContainer, editTemplate, GetBindingContext(rowIndex, null), bindingContext => ((CellData)bindingContext).Value?.ToString(), rowIndex);
            return rendererContainer;
        }
        protected CellData GetBindingContext(int rowIndex, object bindingContext) {
            // The grid receives the row and this provider's field name and returns the CellData
            // used as the binding context.
            return DataGridView.UpdateOrCreateCellData(rowIndex, fieldName, bindingContext);
        }
        public abstract View RequestView(Context p0, int p1);
        public abstract void UpdateView(View p0, IDataProvider p1, string p2, int p3);
    }
}
