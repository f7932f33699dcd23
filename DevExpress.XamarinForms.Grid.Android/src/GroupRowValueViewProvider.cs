/*
 * Picks the group caption template for group rows from the grid's columns and hands it to
 * GroupRowValueViewProviderBase to render.
 */
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid.Android {
    public class GroupRowValueViewProvider : GroupRowValueViewProviderBase {
        public GroupRowValueViewProvider(DataGridView dataGridView)
            : base(dataGridView) {
        }
        protected override DataTemplate GetDataTemplate() {
            // The first grouped column with a caption template wins, in column order; later
            // grouped columns are not consulted.
            foreach(var column in DataGridView.Columns) {
                if(column.IsGrouped && column.GroupCaptionTemplate != null)
                    return column.GroupCaptionTemplate;
            }
            // Null when no grouped column has a caption template, so CanUpdate reports false and
            // GetView returns null.
            return null;
        }
    }
}
