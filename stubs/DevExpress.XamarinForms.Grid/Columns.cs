// Stand-in for the column types of DevExpress.XamarinForms.DataGrid (GridColumn and the text,
// number, date, check box, picker, image and template columns): each names the item property it
// shows, its caption, width and format, and where it goes in the grid's layout.
using System.Collections;
using System.Globalization;
using DevExpress.Data;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public abstract class GridColumn : BindableObject
    {
        public static readonly BindableProperty FieldNameProperty =
            BindableProperty.Create(nameof(FieldName), typeof(string), typeof(GridColumn));

        public static readonly BindableProperty CaptionProperty =
            BindableProperty.Create(nameof(Caption), typeof(string), typeof(GridColumn));

        public static readonly BindableProperty WidthProperty =
            BindableProperty.Create(nameof(Width), typeof(GridLength), typeof(GridColumn), GridLength.Star);

        public static readonly BindableProperty DisplayFormatProperty =
            BindableProperty.Create(nameof(DisplayFormat), typeof(string), typeof(GridColumn));

        public static readonly BindableProperty HorizontalContentAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalContentAlignment), typeof(TextAlignment), typeof(GridColumn), TextAlignment.Start);

        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(GridColumn), true);

        public static readonly BindableProperty IsReadOnlyProperty =
            BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(GridColumn), false);

        public string FieldName
        {
            get => (string)GetValue(FieldNameProperty);
            set => SetValue(FieldNameProperty, value);
        }

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public GridLength Width
        {
            get => (GridLength)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }

        /// <summary>
        /// A .NET format string applied to the cell value, e.g. "n0".
        /// </summary>
        public string DisplayFormat
        {
            get => (string)GetValue(DisplayFormatProperty);
            set => SetValue(DisplayFormatProperty, value);
        }

        public TextAlignment HorizontalContentAlignment
        {
            get => (TextAlignment)GetValue(HorizontalContentAlignmentProperty);
            set => SetValue(HorizontalContentAlignmentProperty, value);
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public static readonly BindableProperty LineBreakModeProperty =
            BindableProperty.Create(nameof(LineBreakMode), typeof(LineBreakMode), typeof(GridColumn), LineBreakMode.TailTruncation);

        public LineBreakMode LineBreakMode
        {
            get => (LineBreakMode)GetValue(LineBreakModeProperty);
            set => SetValue(LineBreakModeProperty, value);
        }

        /// <summary>
        /// The caption, or the field name when no caption is set.
        /// </summary>
        public string ActualCaption => string.IsNullOrEmpty(Caption) ? FieldName : Caption;

        public bool ActualIsReadOnly => IsReadOnly;

        /// <summary>
        /// The caption of the field in an edit form; unset, the form shows ActualCaption.
        /// </summary>
        public string EditFormCaption { get; set; }

        public TextAlignment VerticalContentAlignment { get; set; } = TextAlignment.Center;

        public LineBreakMode HeaderCaptionLineBreakMode { get; set; } = LineBreakMode.TailTruncation;

        public double MinWidth { get; set; }

        public double MaxWidth { get; set; } = 10000;

        public FixedStyle FixedStyle { get; set; }

        public ColumnSortOrder SortOrder { get; set; }

        public bool IsGrouped { get; set; }

        /// <summary>
        /// The cell of the column in the grid's advanced layout: its row and column, and how many of
        /// each it spans.
        /// </summary>
        public int Row { get; set; }

        public int Column { get; set; }

        public int RowSpan { get; set; } = 1;

        public int ColumnSpan { get; set; } = 1;

        public DataTemplate HeaderContentTemplate { get; set; }

        public DataTemplate TotalSummaryTemplate { get; set; }

        public DataTemplate GroupCaptionTemplate { get; set; }
    }

    public class TextColumn : GridColumn
    {
    }

    public class NumberColumn : GridColumn
    {
    }

    public class DateColumn : GridColumn
    {
    }

    public class CheckBoxColumn : GridColumn
    {
    }

    public class ImageColumn : GridColumn
    {
    }

    /// <summary>
    /// A column whose cell is edited by picking one of ItemsSource's values.
    /// </summary>
    public class PickerColumn : GridColumn
    {
        public IEnumerable ItemsSource { get; set; }

        public IEnumerable ActualValues => ItemsSource ?? new object[0];

        /// <summary>
        /// The value a picked item puts in the cell: the item itself.
        /// </summary>
        public object GetActualValue(object item)
        {
            return item;
        }

        public string GetActualDisplayText(object value)
        {
            return System.Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class TemplateColumn : GridColumn
    {
        public static readonly BindableProperty DisplayTemplateProperty =
            BindableProperty.Create(nameof(DisplayTemplate), typeof(DataTemplate), typeof(TemplateColumn));

        /// <summary>
        /// Made for each cell with a <see cref="CellData"/> as its binding context.
        /// </summary>
        public DataTemplate DisplayTemplate
        {
            get => (DataTemplate)GetValue(DisplayTemplateProperty);
            set => SetValue(DisplayTemplateProperty, value);
        }

        /// <summary>
        /// Made for a cell being edited; unset, the cell is not edited in place.
        /// </summary>
        public DataTemplate EditTemplate { get; set; }
    }
}
