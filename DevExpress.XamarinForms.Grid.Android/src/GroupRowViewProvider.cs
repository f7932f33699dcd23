/*
 * Provides native views for group rows from the grid's GroupRowTemplate, using the group row data
 * at each row index as the binding context. New views come from the base class's recycled or
 * freshly created renderers. UpdateView rebinds an existing container, and CanUpdate reports
 * whether any template resolves for the row.
 */
using Android.Content;
using Android.Views;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using View = Android.Views.View;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class GroupRowViewProvider : ViewProviderBase, IGroupRowViewProvider {
        public GroupRowViewProvider(DataGridView dataGridView) : base(dataGridView) { }
        public View GetView(Context context, int rowIndex) {
            object bindingContext = GetBindingContext(rowIndex);
            DataTemplate template = GetTemplate(bindingContext, DataGridView.GroupRowTemplate);
            return new RendererContainer(context, GetRenderer(context, template, bindingContext), template);
        }
        /// <summary>
        /// Used when no template resolves: the default label binds its text to the GroupText
        /// property of the group row data.
        /// </summary>
        protected override string DefaultTemplatePath => "GroupText";
        public void UpdateView(Context context, View view, int rowIndex) {
            var renderer = (RendererContainer)view;
            UpdateViewCore(context, renderer, DataGridView.GroupRowTemplate, GetBindingContext(rowIndex), bindingContext => ((GroupRowData)bindingContext).GroupText, rowIndex);
        }
        public bool CanUpdate(int rowIndex) {
            object bindingContext = GetBindingContext(rowIndex);
            return GetTemplate(bindingContext, DataGridView.GroupRowTemplate) != null;
        }

        object GetBindingContext(int rowIndex) {
            return ((IGridDataProvider)DataGridView).GetGroupRowData(rowIndex, null);
        }
    }
}
