/*
 * Renders group rows from a Forms DataTemplate. Each call fetches the grid's group row data for
 * the row index, asks the subclass for its template through GetDataTemplate, and builds or
 * refreshes a RendererContainer bound to that data. CanUpdate lets the native grid check first
 * whether a template applies, since GetView returns null when none does.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using View = Android.Views.View;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public abstract class GroupRowValueViewProviderBase : ViewProviderBase, IGroupRowValueViewProvider {
        public GroupRowValueViewProviderBase(DataGridView dataGridView)
            : base(dataGridView) {
        }
        /// <summary>
        /// True only when a template is available for this row's group data; the data and template
        /// are fetched again here rather than cached.
        /// </summary>
        public bool CanUpdate(int rowIndex) {
            var bindingContext = GetBindingContext(rowIndex);
            return GetTemplate(bindingContext, GetDataTemplate()) != null;
        }
        /// <summary>
        /// The group row data the grid returns for the index is the binding context of the rendered
        /// template.
        /// </summary>
        object GetBindingContext(int rowIndex) {
            return ((IGridDataProvider)DataGridView).GetGroupRowData(rowIndex, (GroupRowData)null);
        }
        public View GetView(Context context, int rowIndex) {
            object bindingContext = GetBindingContext(rowIndex);
            DataTemplate dataTemplate = GetTemplate(bindingContext, GetDataTemplate());
            if(dataTemplate == null)
                return null;
            return new RendererContainer(context, GetRenderer(context, dataTemplate, bindingContext), dataTemplate);
        }
        public void UpdateView(Context context, View view, int rowIndex) {
            // The view must be a RendererContainer such as GetView creates, or the cast throws;
            // the selector passed to UpdateViewCore reads GroupText from the group row data.
            var rendererContainer = (RendererContainer)view;
            UpdateViewCore(context, rendererContainer, GetDataTemplate(), GetBindingContext(rowIndex), bindingContext => ((GroupRowData)bindingContext).GroupText, rowIndex);
        }
        /// <summary>
        /// Subclasses return the template to render, or null when none is configured.
        /// </summary>
        protected abstract DataTemplate GetDataTemplate();
    }
}
