// Stand-in for the styles of DevExpress.XamarinForms.DataGrid (StyleBase, RowStyleBase, CellStyle,
// SwipeItemStyle and the styles of the group rows and the total summary panel): the look of the grid's
// parts, read by its Android renderer. Each property keeps its default until set.
using Xamarin.Forms;

namespace DevExpress.XamarinForms.DataGrid
{
    public abstract class StyleBase : BindableObject
    {
        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(StyleBase), Color.Default);

        public static readonly BindableProperty FontColorProperty =
            BindableProperty.Create(nameof(FontColor), typeof(Color), typeof(StyleBase), Color.Default);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(StyleBase), 14d);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(StyleBase));

        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(StyleBase), FontAttributes.None);

        public static readonly BindableProperty TextDecorationsProperty =
            BindableProperty.Create(nameof(TextDecorations), typeof(TextDecorations), typeof(StyleBase), TextDecorations.None);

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

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public TextDecorations TextDecorations
        {
            get => (TextDecorations)GetValue(TextDecorationsProperty);
            set => SetValue(TextDecorationsProperty, value);
        }
    }

    public abstract class RowStyleBase : StyleBase
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RowStyleBase), Color.Default);

        /// <summary>
        /// Unset, the bottom border takes BorderColor.
        /// </summary>
        public static readonly BindableProperty BottomBorderColorProperty =
            BindableProperty.Create(nameof(BottomBorderColor), typeof(Color), typeof(RowStyleBase), Color.Default);

        public static readonly BindableProperty HorizontalLineThicknessProperty =
            BindableProperty.Create(nameof(HorizontalLineThickness), typeof(double), typeof(RowStyleBase), 1d);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(RowStyleBase), default(Thickness));

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color BottomBorderColor
        {
            get => (Color)GetValue(BottomBorderColorProperty);
            set => SetValue(BottomBorderColorProperty, value);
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

    public class CellStyle : RowStyleBase
    {
        public static readonly BindableProperty SelectionColorProperty =
            BindableProperty.Create(nameof(SelectionColor), typeof(Color), typeof(CellStyle), Color.Default);

        public static readonly BindableProperty SelectionFontColorProperty =
            BindableProperty.Create(nameof(SelectionFontColor), typeof(Color), typeof(CellStyle), Color.Default);

        public static readonly BindableProperty CheckBoxColorProperty =
            BindableProperty.Create(nameof(CheckBoxColor), typeof(Color), typeof(CellStyle), Color.Default);

        public static readonly BindableProperty CheckBoxPaddingProperty =
            BindableProperty.Create(nameof(CheckBoxPadding), typeof(Thickness), typeof(CellStyle), default(Thickness));

        public static readonly BindableProperty ImagePaddingProperty =
            BindableProperty.Create(nameof(ImagePadding), typeof(Thickness), typeof(CellStyle), default(Thickness));

        public Color SelectionColor
        {
            get => (Color)GetValue(SelectionColorProperty);
            set => SetValue(SelectionColorProperty, value);
        }

        public Color SelectionFontColor
        {
            get => (Color)GetValue(SelectionFontColorProperty);
            set => SetValue(SelectionFontColorProperty, value);
        }

        public Color CheckBoxColor
        {
            get => (Color)GetValue(CheckBoxColorProperty);
            set => SetValue(CheckBoxColorProperty, value);
        }

        public Thickness CheckBoxPadding
        {
            get => (Thickness)GetValue(CheckBoxPaddingProperty);
            set => SetValue(CheckBoxPaddingProperty, value);
        }

        public Thickness ImagePadding
        {
            get => (Thickness)GetValue(ImagePaddingProperty);
            set => SetValue(ImagePaddingProperty, value);
        }
    }

    public class GroupRowStyle : RowStyleBase
    {
    }

    public class TotalSummaryStyle : RowStyleBase
    {
    }

    public class SwipeItemStyle : StyleBase
    {
        public static readonly BindableProperty WidthProperty =
            BindableProperty.Create(nameof(Width), typeof(double), typeof(SwipeItemStyle), 100d);

        public double Width
        {
            get => (double)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }
    }
}
