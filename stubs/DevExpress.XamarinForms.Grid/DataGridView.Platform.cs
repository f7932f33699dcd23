// Stand-in for the members of DevExpress.XamarinForms.DataGrid.DataGridView that a platform's renderer
// uses: the grid's layout and look, its rows and cells as the platform view reads and edits them
// (IGridDataProvider, ICellDataProvider), the gestures the platform view reports, and the view the grid
// drives (SetGridView). The stand-in neither sorts nor groups nor sums: a row's handle is its visible
// index, its position in ItemsSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public partial class DataGridView : IGridDataProvider, ICellDataProvider
    {
        private readonly Dictionary<(int, string), string> _cellErrors = new Dictionary<(int, string), string>();
        private readonly ColumnHeaderStyle _defaultHeaderStyle = new ColumnHeaderStyle();
        private IGridView _gridView;

        /// <summary>
        /// A swipe item tapped on a swiped row raises its Tap with that row's item.
        /// </summary>
        public DataGridView()
        {
            StartSwipeItems.CollectionChanged += (sender, e) =>
            {
                foreach (SwipeItem item in StartSwipeItems)
                {
                    item.Handler = rowIndex => item.RaiseTap(GetRow(rowIndex));
                    SetInheritedBindingContext(item, BindingContext);
                }
            };
        }

        #region Layout and look

        public IList<GridColumn> VisibleColumns => Columns.Where(column => column.IsVisible).ToList();

        public IList<SwipeItem> SwipeItems => StartSwipeItems;

        public AdvancedColumnLayout AdvancedColumnLayout { get; set; }

        /// <summary>
        /// Heights of -1 fit the content.
        /// </summary>
        public double RowHeight { get; set; } = -1;

        public double GroupRowHeight { get; set; } = -1;

        public double ColumnHeaderHeight { get; set; } = -1;

        public double TotalSummaryHeight { get; set; } = -1;

        public bool IsColumnHeaderVisible { get; set; } = true;

        public bool IsTotalSummaryVisible { get; set; }

        public bool IsVerticalScrollBarVisible { get; set; } = true;

        public bool IsHorizontalScrollBarVisible { get; set; } = true;

        public bool IsPullToRefreshEnabled { get; set; }

        public bool IsLoadMoreEnabled { get; set; }

        public ICommand PullToRefreshCommand { get; set; }

        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(DataGridView));

        public ICommand LoadMoreCommand
        {
            get => (ICommand)GetValue(LoadMoreCommandProperty);
            set => SetValue(LoadMoreCommandProperty, value);
        }

        public bool AllowCascadeUpdate { get; set; }

        public bool AllowCascadeTreeCreation { get; set; }

        public bool AllowDragDropRows { get; set; }

        public FullSwipeMode FullSwipeMode { get; set; }

        public Color BorderColor { get; set; } = Color.Default;

        public Thickness BorderThickness { get; set; }

        public Color IndicatorColor { get; set; } = Color.Default;

        public Color RowDragPreviewShadowColor { get; set; } = Color.Default;

        public double FixedColumnSeparatorWidth { get; set; } = 1;

        public double VerticalLineThickness { get; set; }

        public DataTemplate ColumnHeaderContentTemplate { get; set; }

        public DataTemplate GroupRowTemplate { get; set; }

        public DataTemplate GroupSummaryTemplate { get; set; }

        public DataTemplate RowDragPreviewTemplate { get; set; }

        public CellStyle CellStyle { get; set; } = new CellStyle();

        public GroupRowStyle GroupRowStyle { get; set; } = new GroupRowStyle();

        public TotalSummaryStyle TotalSummaryStyle { get; set; } = new TotalSummaryStyle();

        public SwipeItemStyle SwipeItemStyle { get; set; } = new SwipeItemStyle();

        public CellStyle GetActualCellStyle(GridColumn column)
        {
            return CellStyle;
        }

        public CellStyle GetActualCellStyle(int columnIndex)
        {
            return GetActualCellStyle(VisibleColumns[columnIndex]);
        }

        public RowStyleBase GetActualHeaderStyle()
        {
            return ColumnHeaderStyle ?? _defaultHeaderStyle;
        }

        public RowStyleBase GetActualGroupRowStyle()
        {
            return GroupRowStyle;
        }

        public RowStyleBase GetActualTotalSummaryStyle()
        {
            return TotalSummaryStyle;
        }

        /// <summary>
        /// The grid's swipe item style, in the item's own background colour when it has one.
        /// </summary>
        public SwipeItemStyle GetActualSwipeItemStyle(SwipeItem item)
        {
            return new SwipeItemStyle
            {
                BackgroundColor = item.BackgroundColor.IsDefault ? SwipeItemStyle.BackgroundColor : item.BackgroundColor,
                FontColor = SwipeItemStyle.FontColor,
                FontSize = SwipeItemStyle.FontSize,
                FontFamily = SwipeItemStyle.FontFamily,
                FontAttributes = SwipeItemStyle.FontAttributes,
                TextDecorations = SwipeItemStyle.TextDecorations,
                Width = SwipeItemStyle.Width
            };
        }

        public bool ShouldRaiseCustomCellStyle => CustomCellStyle != null;

        #endregion

        #region Rows and cells

        public int SelectedRowHandle => FindRowByItem(SelectedItem);

        /// <summary>
        /// The row handle of the item, or -1 when it is not a row.
        /// </summary>
        public int FindRowByItem(object item)
        {
            return item == null ? -1 : Rows.IndexOf(item);
        }

        public int GetVisibleIndexByRowHandle(int rowHandle)
        {
            return rowHandle;
        }

        public int GetRowHandleByVisibleIndex(int visibleIndex)
        {
            return visibleIndex;
        }

        public object GetRow(int rowHandle)
        {
            IList<object> rows = Rows;
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        public object GetSwipeItemModel(int rowHandle, SwipeItem swipeItem)
        {
            return GetRow(rowHandle);
        }

        public object GetTotalSummaryModel(int columnIndex)
        {
            return ((IGridDataProvider)this).GetTotalSummary(columnIndex);
        }

        /// <summary>
        /// The binding context of a template cell: the one given, showing this cell now, or a new one.
        /// </summary>
        public CellData UpdateOrCreateCellData(int rowIndex, string fieldName, object bindingContext)
        {
            object item = GetRow(rowIndex);
            object value = GetFieldValue(item, fieldName);
            return bindingContext is CellData cellData ? cellData.Update(item, value) : new CellData(item, value);
        }

        /// <summary>
        /// Raises CustomCellStyle for one cell; null when nothing handles it, so the cell keeps the
        /// default look.
        /// </summary>
        public CustomCellStyleEventArgs RaiseCustomCellStyle(int rowIndex, int columnIndex)
        {
            GridColumn column = VisibleColumns[columnIndex];
            if (CustomCellStyle == null)
            {
                return null;
            }

            var args = new CustomCellStyleEventArgs(GetRow(rowIndex), column.FieldName) { FontSize = GetActualCellStyle(column).FontSize };
            CustomCellStyle(this, args);
            return args;
        }

        /// <summary>
        /// The stand-in opens no in-place editor, so there is none to close.
        /// </summary>
        public bool CloseEditor(bool applyChanges)
        {
            return false;
        }

        internal string Validate(object item, string fieldName, object value)
        {
            var args = new DataGridValidationEventArgs(item, fieldName, value);
            ValidateCell?.Invoke(this, args);
            return string.IsNullOrEmpty(args.ErrorContent) ? null : args.ErrorContent;
        }

        internal string GetDisplayText(string fieldName, object value)
        {
            GridColumn column = Columns.FirstOrDefault(c => c.FieldName == fieldName);
            return column == null ? Convert.ToString(value, CultureInfo.CurrentCulture) : FormatDisplayText(column, value);
        }

        int IGridDataProvider.VisibleRowCount => RowCount;

        object IGridDataProvider.GetCellValue(string fieldName, int rowIndex)
        {
            return GetFieldValue(GetRow(rowIndex), fieldName);
        }

        string IGridDataProvider.GetCellDisplayText(string fieldName, int rowIndex)
        {
            GridColumn column = Columns.FirstOrDefault(c => c.FieldName == fieldName);
            return column == null ? GetDisplayText(fieldName, GetFieldValue(GetRow(rowIndex), fieldName)) : GetCellDisplayText(rowIndex, column);
        }

        string IGridDataProvider.GetDisplayText(object value, string fieldName, int rowIndex)
        {
            return GetDisplayText(fieldName, value);
        }

        string IGridDataProvider.GetCellErrorText(string fieldName, int rowIndex)
        {
            return _cellErrors.TryGetValue((rowIndex, fieldName), out string error) ? error : null;
        }

        /// <summary>
        /// Enters a value into a cell as a user does: ValidateCell is raised first; when a handler sets
        /// ErrorContent, ValidationError is raised, the item is left as it is and the error is answered.
        /// Otherwise the value is written to the item's property when it converts to the property's type,
        /// and null is answered. A read-only grid or column takes no edit and answers the cell's error.
        /// </summary>
        string IGridDataProvider.SetCellValue(string fieldName, int rowIndex, object value)
        {
            GridColumn column = Columns.FirstOrDefault(c => c.FieldName == fieldName);
            if (IsReadOnly || (column != null && column.IsReadOnly))
            {
                return ((IGridDataProvider)this).GetCellErrorText(fieldName, rowIndex);
            }

            object item = GetRow(rowIndex);
            string error = Validate(item, fieldName, value);
            _cellErrors.Remove((rowIndex, fieldName));
            if (error != null)
            {
                _cellErrors[(rowIndex, fieldName)] = error;
                ValidationError?.Invoke(this, new ValidationErrorEventArgs(error));
                return error;
            }

            PropertyInfo property = item.GetType().GetProperty(fieldName);
            if (property != null && property.CanWrite && TryConvert(value, property.PropertyType, out object converted))
            {
                property.SetValue(item, converted);
            }
            return null;
        }

        /// <summary>
        /// The type of the rows' property, or object when no row has it.
        /// </summary>
        Type IGridDataProvider.GetColumnType(string fieldName)
        {
            return Rows.Select(row => row?.GetType().GetProperty(fieldName)?.PropertyType).FirstOrDefault(type => type != null) ?? typeof(object);
        }

        bool IGridDataProvider.IsGroupRow(int rowIndex)
        {
            return false;
        }

        GroupRowData IGridDataProvider.GetGroupRowData(int rowIndex, GroupRowData groupRowData)
        {
            return null;
        }

        string[] IGridDataProvider.GetTotalSummary(int columnIndex)
        {
            return new string[0];
        }

        object ICellDataProvider.GetValue(string fieldName, int rowIndex)
        {
            return ((IGridDataProvider)this).GetCellValue(fieldName, rowIndex);
        }

        string ICellDataProvider.SetValue(string fieldName, int rowIndex, object value)
        {
            return ((IGridDataProvider)this).SetCellValue(fieldName, rowIndex, value);
        }

        #endregion

        #region What the platform view reports

        /// <summary>
        /// The platform view that shows the grid, told of the grid's changes.
        /// </summary>
        public void SetGridView(GridViewEventsWrapper gridView)
        {
            _gridView = gridView;
        }

        /// <summary>
        /// Only rows answer gestures: the stand-in neither sorts by a header nor groups.
        /// </summary>
        public void ElementTap(int rowIndex, int columnIndex, DataGridElement element)
        {
            if (element == DataGridElement.Row)
            {
                TapRow(rowIndex);
            }
        }

        public void ElementDoubleTap(int rowIndex, int columnIndex, DataGridElement element)
        {
            if (element == DataGridElement.Row)
            {
                DoubleTapRow(rowIndex);
            }
        }

        /// <summary>
        /// No page listens for a confirmed tap or a long press.
        /// </summary>
        public void ElementTapConfirmed(int rowIndex, int columnIndex, DataGridElement element)
        {
        }

        public void ElementLongPress(int rowIndex, int columnIndex, DataGridElement element)
        {
        }

        public bool CanPullToRefreshExecute()
        {
            return IsPullToRefreshEnabled && PullToRefreshCommand != null && PullToRefreshCommand.CanExecute(null);
        }

        public void StartPullToRefresh()
        {
            PullToRefreshCommand?.Execute(null);
        }

        public bool CanLoadMoreExecute()
        {
            return IsLoadMoreEnabled && LoadMoreCommand != null && LoadMoreCommand.CanExecute(null);
        }

        public void StartLoadMore()
        {
            LoadMoreCommand?.Execute(null);
        }

        public bool CanDragRow(int rowIndex)
        {
            return AllowDragDropRows;
        }

        public bool CanDropRow(int sourceRowIndex, int targetRowIndex)
        {
            return AllowDragDropRows;
        }

        /// <summary>
        /// Moves the dragged row's item to the target's place in ItemsSource, when that is a list.
        /// </summary>
        public void Drop(int sourceRowIndex, int targetRowIndex)
        {
            if (ItemsSource is IList list && !list.IsReadOnly && !list.IsFixedSize)
            {
                object item = list[sourceRowIndex];
                list.RemoveAt(sourceRowIndex);
                list.Insert(targetRowIndex, item);
            }
        }

        /// <summary>
        /// Swipe items bind against the grid's binding context, as its children do.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (SwipeItem item in StartSwipeItems)
            {
                SetInheritedBindingContext(item, BindingContext);
            }
        }

        /// <summary>
        /// New rows, or a new selection, reach the platform view.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(ItemsSource))
            {
                _gridView?.UpdateRows();
            }
            else if (propertyName == nameof(SelectedItem))
            {
                _gridView?.SetFocusedRowIndex(GetVisibleIndexByRowHandle(SelectedRowHandle));
            }
        }

        #endregion
    }
}
