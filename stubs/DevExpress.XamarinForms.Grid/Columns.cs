// Stand-in for the column types of DevExpress.XamarinForms.DataGrid (GridColumn and the text,
// number, date, check box and template columns): each names the item property it shows, its
// caption, width and format.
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
    }
}
