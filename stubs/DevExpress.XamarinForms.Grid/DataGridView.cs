// Stand-in for DevExpress.XamarinForms.DataGrid.DataGridView: a Forms view that holds its rows
// (ItemsSource), the selected row, its columns and swipe items, and raises the grid's events.
// There is no native grid here: a device host acts as the user through the public methods below
// (tap or double-tap a row, tap a swipe item) and reads the rows through RowCount and
// GetCellDisplayText.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    [ContentProperty(nameof(Columns))]
    public partial class DataGridView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(DataGridView));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DataGridView), null, BindingMode.TwoWay);

        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(DataGridView), SelectionMode.Single);

        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(DataGridView), false);

        public static readonly BindableProperty ColumnHeaderStyleProperty =
            BindableProperty.Create(nameof(ColumnHeaderStyle), typeof(ColumnHeaderStyle), typeof(DataGridView));

        public event EventHandler<DataGridGestureEventArgs> Tap;

        public event EventHandler<DataGridGestureEventArgs> DoubleTap;

        public event EventHandler<DataGridValidationEventArgs> ValidateCell;

        public event EventHandler<ValidationErrorEventArgs> ValidationError;

        public event EventHandler<CustomizeCellDisplayTextEventArgs> CustomizeCellDisplayText;

        public event EventHandler<CustomCellStyleEventArgs> CustomCellStyle;

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public ColumnHeaderStyle ColumnHeaderStyle
        {
            get => (ColumnHeaderStyle)GetValue(ColumnHeaderStyleProperty);
            set => SetValue(ColumnHeaderStyleProperty, value);
        }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public ObservableCollection<SwipeItem> StartSwipeItems { get; } = new ObservableCollection<SwipeItem>();

        #region Rows, as a host shows them

        public int RowCount => Rows.Count;

        /// <summary>
        /// The text of one cell: a template column's labels joined, or the item's property value in
        /// the column's DisplayFormat, passed through CustomizeCellDisplayText.
        /// </summary>
        public string GetCellDisplayText(int rowIndex, GridColumn column)
        {
            object item = GetRow(rowIndex);
            object value = GetFieldValue(item, column.FieldName);

            if (column is TemplateColumn templateColumn && templateColumn.DisplayTemplate != null)
            {
                var content = (BindableObject)templateColumn.DisplayTemplate.CreateContent();
                content.BindingContext = new CellData(item, value);
                var texts = new List<string>();
                CollectLabelTexts((Element)content, texts);
                return string.Join(" ", texts);
            }

            return FormatDisplayText(column, value);
        }

        /// <summary>
        /// The value in the column's DisplayFormat, passed through CustomizeCellDisplayText.
        /// </summary>
        private string FormatDisplayText(GridColumn column, object value)
        {
            string text = value is IFormattable formattable && !string.IsNullOrEmpty(column.DisplayFormat)
                ? formattable.ToString(column.DisplayFormat, CultureInfo.CurrentCulture)
                : Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;

            var args = new CustomizeCellDisplayTextEventArgs(column.FieldName, value, text);
            CustomizeCellDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        #endregion

        #region What a user does

        /// <summary>
        /// Selects row N (unless selection is off) and raises Tap with its item.
        /// </summary>
        public void TapRow(int rowIndex)
        {
            object item = SelectRow(rowIndex);
            Tap?.Invoke(this, new DataGridGestureEventArgs(item));
        }

        /// <summary>
        /// Selects row N (unless selection is off) and raises DoubleTap with its item.
        /// </summary>
        public void DoubleTapRow(int rowIndex)
        {
            object item = SelectRow(rowIndex);
            DoubleTap?.Invoke(this, new DataGridGestureEventArgs(item));
        }

        /// <summary>
        /// Swipes row N and taps its start swipe item with the given caption; false when there is
        /// no such item.
        /// </summary>
        public bool TapSwipeItem(int rowIndex, string caption)
        {
            SwipeItem swipeItem = StartSwipeItems.FirstOrDefault(s => s.Caption == caption);
            if (swipeItem == null)
            {
                return false;
            }

            swipeItem.RaiseTap(GetRow(rowIndex));
            return true;
        }

        #endregion

        private IList<object> Rows => (ItemsSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();

        private object SelectRow(int rowIndex)
        {
            object item = GetRow(rowIndex);
            if (SelectionMode != SelectionMode.None)
            {
                SelectedItem = item;
            }
            return item;
        }

        private static object GetFieldValue(object item, string fieldName)
        {
            if (item == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            return item.GetType().GetProperty(fieldName)?.GetValue(item);
        }

        private static void CollectLabelTexts(Element element, List<string> texts)
        {
            if (element is Label label && !string.IsNullOrEmpty(label.Text))
            {
                texts.Add(label.Text);
            }
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                CollectLabelTexts(child, texts);
            }
        }

        private static bool TryConvert(object value, Type type, out object converted)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value))
            {
                converted = value;
                return value != null || !type.IsValueType || target != type;
            }
            try
            {
                converted = Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                converted = null;
                return false;
            }
        }
    }
}
