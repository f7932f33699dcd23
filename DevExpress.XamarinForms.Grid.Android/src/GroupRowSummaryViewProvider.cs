/*
 * Supplies the grid's GroupSummaryTemplate to the shared group-row logic in
 * GroupRowValueViewProviderBase, which builds and refreshes the views.
 */
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class GroupRowSummaryViewProvider : GroupRowValueViewProviderBase {
        public GroupRowSummaryViewProvider(DataGridView dataGridView)
            : base(dataGridView) {
        }
        protected override DataTemplate GetDataTemplate() {
            return DataGridView.GroupSummaryTemplate;
        }
    }
}
