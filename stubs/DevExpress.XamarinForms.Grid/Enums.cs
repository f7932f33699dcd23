// Stand-in for the enumerations of DevExpress.XamarinForms.DataGrid (DataGridElement, FixedStyle,
// FullSwipeMode, SwipeButtonLocation), for DevExpress.Data.ColumnSortOrder (kept with the grid, its one
// user here) and for DevExpress.Utils.Guard, the argument check of the grid's Android renderer.
using System;

namespace DevExpress.XamarinForms.DataGrid
{
    public enum DataGridElement
    {
        Row,
        ColumnHeader,
        GroupRow,
        TotalSummaryPanel
    }

    public enum FixedStyle
    {
        None,
        Start,
        End
    }

    [Flags]
    public enum FullSwipeMode
    {
        None = 0,
        OnStart = 1,
        OnEnd = 2
    }

    public enum SwipeButtonLocation
    {
        Start,
        End
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}

namespace DevExpress.Utils
{
    internal static class Guard
    {
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
