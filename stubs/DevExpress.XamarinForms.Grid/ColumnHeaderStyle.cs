// Stand-in for DevExpress.XamarinForms.DataGrid.ColumnHeaderStyle: the look of the grid's column
// headers as the pages set it in XAML.
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public class ColumnHeaderStyle : BindableObject
    {
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ColumnHeaderStyle), Color.Default);

        public static readonly BindableProperty FontColorProperty =
            BindableProperty.Create(nameof(FontColor), typeof(Color), typeof(ColumnHeaderStyle), Color.Default);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ColumnHeaderStyle), 14d);

        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(ColumnHeaderStyle), FontAttributes.None);

        public static readonly BindableProperty HorizontalLineThicknessProperty =
            BindableProperty.Create(nameof(HorizontalLineThickness), typeof(double), typeof(ColumnHeaderStyle), 1d);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ColumnHeaderStyle), default(Thickness));

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public Color FontColor
        {
            get => (Color)GetValue(FontColorProperty);
            set => SetValue(FontColorProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public double HorizontalLineThickness
        {
            get => (double)GetValue(HorizontalLineThicknessProperty);
            set => SetValue(HorizontalLineThicknessProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }
    }
}
