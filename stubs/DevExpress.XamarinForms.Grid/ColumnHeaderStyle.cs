// Stand-in for DevExpress.XamarinForms.DataGrid.ColumnHeaderStyle: the look of the grid's column
// headers as the pages set it in XAML.
namespace DevExpress.XamarinForms.DataGrid
{
    public class ColumnHeaderStyle : RowStyleBase
    {
    }
}
