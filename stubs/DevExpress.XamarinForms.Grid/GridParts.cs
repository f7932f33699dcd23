// Stand-in for DevExpress.XamarinForms.DataGrid.AdvancedColumnLayout and GroupRowData: the rows and
// columns that a grid row's cells are laid out in (each column names its cell with Row, Column and their
// spans), and what a group row shows.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public class AdvancedColumnLayout
    {
        public ObservableCollection<ColumnDefinition> ColumnDefinitions { get; } = new ObservableCollection<ColumnDefinition>();

        public ObservableCollection<RowDefinition> RowDefinitions { get; } = new ObservableCollection<RowDefinition>();
    }

    public class GroupRowData
    {
        public GroupRowData(string groupText, string summary, bool isCollapsed)
        {
            GroupText = groupText;
            Summary = summary;
            IsCollapsed = isCollapsed;
        }

        public string GroupText { get; }

        public string Summary { get; }

        public bool IsCollapsed { get; }
    }
}
