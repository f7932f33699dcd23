/*
 * Converts Xamarin.Forms grid settings into the native Android grid's types: styles become native
 * appearance objects, Forms sizes in device-independent units become pixels through the context,
 * and enums map value by value with a fallback. The appearance builders are layered:
 * InitAppearanceBase sets font and color fields, InitRowAppearanceBase adds borders, line
 * thickness and padding, and InitCellAppearanceBase adds the grid-wide separator and vertical line
 * widths. The To... factory methods create a native object and run the matching initializer on it.
 */
using Android.Content;
using Android.Graphics;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Rect = Android.Graphics.Rect;
namespace DevExpress.XamarinForms.DataGrid.Android.Internal {
    static class FormsToNativeConverter {
        /// <summary>
        /// Start and Center map directly; every other value maps to End.
        /// </summary>
        public static DevExpress.XamarinAndroid.Grid.ContentAlignment ToContentAlignment(this TextAlignment contentAlignment) {
            if(contentAlignment == TextAlignment.Start)
                return DevExpress.XamarinAndroid.Grid.ContentAlignment.Start;
            if(contentAlignment == TextAlignment.Center)
                return DevExpress.XamarinAndroid.Grid.ContentAlignment.Center;
            return DevExpress.XamarinAndroid.Grid.ContentAlignment.End;
        }
        /// <summary>
        /// Creates a new CellAppearanceBase and fills it from the row style plus the grid's
        /// separator and vertical line widths.
        /// </summary>
        public static CellAppearanceBase ToNativeCellAppearanceBase(Context context, DataGridView formsGrid, RowStyleBase cellAppearance) {
            var cellAppearanceBaseNative = new CellAppearanceBase();
            InitCellAppearanceBase(context, formsGrid, cellAppearanceBaseNative, cellAppearance);
            return cellAppearanceBaseNative;
        }
        /// <summary>
        /// Each side is converted to pixels and truncated to int, so the Rect carries per-side
        /// padding amounts; for example a Left of 10.4 at density 1.5 gives 15.6, stored as 15.
        /// </summary>
        public static Rect ToRect(Context context, Thickness thickness) {
            return new Rect((int)context.ToPixels(thickness.Left), (int)context.ToPixels(thickness.Top), (int)context.ToPixels(thickness.Right), (int)context.ToPixels(thickness.Bottom));
        }
        /// <summary>
        /// Row-level fields are set first, then the two widths that come from the grid rather than
        /// from the style.
        /// </summary>
        public static void InitCellAppearanceBase(Context context, DataGridView formsGrid, CellAppearanceBase cellAppearanceBaseNative, RowStyleBase cellAppearance) {
            InitRowAppearanceBase(context, cellAppearanceBaseNative, cellAppearance);
            cellAppearanceBaseNative.SetFixedColumnSeparatorWidth((int)context.ToPixels(formsGrid.FixedColumnSeparatorWidth));
            cellAppearanceBaseNative.SetVerticalLineThickness((int)context.ToPixels(formsGrid.VerticalLineThickness));
        }
        public static void InitRowAppearanceBase(Context context, AppearanceBase appearanceBaseNative, RowStyleBase rowAppearanceBase) {
            InitAppearanceBase(context, appearanceBaseNative, rowAppearanceBase);
            appearanceBaseNative.BorderColor = rowAppearanceBase.BorderColor.ToNative();
            // A bottom border color set explicitly on the style wins; otherwise the bottom border
            // reuses BorderColor. IsSet tells an explicit value from the bindable property
            // default, so even assigning the default value counts as set.
            appearanceBaseNative.BottomBorderColor = rowAppearanceBase.IsSet(RowStyleBase.BottomBorderColorProperty) ? rowAppearanceBase.BottomBorderColor.ToNative() : rowAppearanceBase.BorderColor.ToNative();
            appearanceBaseNative.HorizontalLineThickness = (int)context.ToPixels(rowAppearanceBase.HorizontalLineThickness);
            appearanceBaseNative.Padding = ToRect(context, rowAppearanceBase.Padding);
        }
        /// <summary>
        /// Builds a row-level native appearance without the cell-only separator and vertical line
        /// widths.
        /// </summary>
        public static AppearanceBase ToNativeAppearanceBase(Context context, RowStyleBase appearanceBase) {
            var appearanceBaseNative = new AppearanceBase();
            InitRowAppearanceBase(context, appearanceBaseNative, appearanceBase);
            return appearanceBaseNative;
        }
        public static void InitAppearanceBase(Context context, AppearanceBase appearanceBaseNative, StyleBase appearanceBase) {
            // The typeface combines family, size and attributes; the size is also converted
            // separately to pixels for TextSize.
            Font font = Font.OfSize(appearanceBase.FontFamily, appearanceBase.FontSize).WithAttributes(appearanceBase.FontAttributes);
            var typeface = font.ToTypeface();
            appearanceBaseNative.Typeface = typeface;
            // TextSize is in pixels and truncated: a font size of 14 at density 2.625 gives 36.75,
            // stored as 36.
            appearanceBaseNative.TextSize = (int)context.ToPixels(appearanceBase.FontSize);
            appearanceBaseNative.TextColor = appearanceBase.FontColor.ToNative();
            appearanceBaseNative.BackgroundColor = appearanceBase.BackgroundColor.ToNative();
            // TextDecorations is a flags enum, so strikethrough and underline can both be on at
            // once.
            appearanceBaseNative.TextIsStrikethrough = appearanceBase.TextDecorations.HasFlag(TextDecorations.Strikethrough);
            appearanceBaseNative.TextIsUnderlined = appearanceBase.TextDecorations.HasFlag(TextDecorations.Underline);
        }
        /// <summary>
        /// Cell styles get the shared cell setup plus selection colors, the checkbox color and the
        /// padding around checkboxes and images.
        /// </summary>
        public static CellAppearance ToNativeCellAppearance(Context context, DataGridView formsGrid, CellStyle cellAppearance) {
            var cellAppearanceBaseNative = new CellAppearance();
            InitCellAppearanceBase(context, formsGrid, cellAppearanceBaseNative, cellAppearance);
            cellAppearanceBaseNative.SelectionColor = cellAppearance.SelectionColor.ToNative();
            // The checkbox color goes through ToAndroid and is stored as a packed ARGB int, unlike
            // the other colors, which use ToNative.
            cellAppearanceBaseNative.CheckboxActiveBackgroundColor = (int)cellAppearance.CheckBoxColor.ToAndroid();
            cellAppearanceBaseNative.SelectionTextColor = cellAppearance.SelectionFontColor.ToNative();
            // SwitchPadding takes the style's CheckBoxPadding.
            cellAppearanceBaseNative.SwitchPadding = ToRect(context, cellAppearance.CheckBoxPadding);
            cellAppearanceBaseNative.ImagePadding = ToRect(context, cellAppearance.ImagePadding);
            return cellAppearanceBaseNative;
        }
        /// <summary>
        /// Swipe items use only the base font and color settings plus a width converted to pixels.
        /// </summary>
        public static SwipeAppearance ToNativeSwipeAppearance(Context context, SwipeItemStyle swipeAppearance) {
            var swipeAppearanceNative = new SwipeAppearance();
            InitAppearanceBase(context, swipeAppearanceNative, swipeAppearance);
            swipeAppearanceNative.Width = (int)context.ToPixels(swipeAppearance.Width);
            return swipeAppearanceNative;
        }
        /// <summary>
        /// Takes the size first and the context second, unlike the ToPixels extension it wraps; the
        /// result is truncated, not rounded.
        /// </summary>
        public static int ToPixels(double formsSize, Context context) {
            return (int)context.ToPixels(formsSize);
        }
        public static DevExpress.XamarinAndroid.Grid.GridLength ToGridLength(this GridColumn gridColumn, global::Android.Content.Context context) {
            // Star widths keep their raw weight because they are proportions, not lengths, while
            // absolute widths become pixels: at density 3 a 2* column keeps 2, and a 100 unit
            // column becomes 300. MinWidth and MaxWidth are converted to pixels in both cases.
            double measure = gridColumn.Width.IsStar ? gridColumn.Width.Value : context.ToPixels(gridColumn.Width.Value);
            return new DevExpress.XamarinAndroid.Grid.GridLength(measure, (int)context.ToPixels(gridColumn.MinWidth), (int)context.ToPixels(gridColumn.MaxWidth), gridColumn.Width.IsStar);
        }

        public static DevExpress.XamarinAndroid.Grid.LineBreakMode ToNativeLineBreakMode(this Xamarin.Forms.LineBreakMode lineBreakMode) {
            // Five Forms modes map by name; WordWrap and any other value fall through to WordWrap.
            switch(lineBreakMode) {
                case Xamarin.Forms.LineBreakMode.CharacterWrap: return DevExpress.XamarinAndroid.Grid.LineBreakMode.CharacterWrap;
                case Xamarin.Forms.LineBreakMode.HeadTruncation: return DevExpress.XamarinAndroid.Grid.LineBreakMode.HeadTruncation;
                case Xamarin.Forms.LineBreakMode.MiddleTruncation: return DevExpress.XamarinAndroid.Grid.LineBreakMode.MiddleTruncation;
                case Xamarin.Forms.LineBreakMode.NoWrap: return DevExpress.XamarinAndroid.Grid.LineBreakMode.NoWrap;
                case Xamarin.Forms.LineBreakMode.TailTruncation: return DevExpress.XamarinAndroid.Grid.LineBreakMode.TailTruncation;
            }
            return DevExpress.XamarinAndroid.Grid.LineBreakMode.WordWrap;
        }
        public static DevExpress.XamarinAndroid.Grid.ColumnSortOrder ToColumnSortOrder(this DevExpress.Data.ColumnSortOrder columnSortOrder) {
            // Ascending and Descending map directly; every other value becomes None.
            switch(columnSortOrder) {
                case DevExpress.Data.ColumnSortOrder.Ascending: return DevExpress.XamarinAndroid.Grid.ColumnSortOrder.Ascending;
                case DevExpress.Data.ColumnSortOrder.Descending: return DevExpress.XamarinAndroid.Grid.ColumnSortOrder.Descending;
            }
            return DevExpress.XamarinAndroid.Grid.ColumnSortOrder.None;
        }
        public static DevExpress.XamarinAndroid.Grid.FixedStyle ToFixedStyle(this DevExpress.XamarinForms.DataGrid.FixedStyle fixedStyle) {
            // Start and End map directly; every other value gives None.
            switch(fixedStyle) {
                case DevExpress.XamarinForms.DataGrid.FixedStyle.Start: return DevExpress.XamarinAndroid.Grid.FixedStyle.Start;
                case DevExpress.XamarinForms.DataGrid.FixedStyle.End: return DevExpress.XamarinAndroid.Grid.FixedStyle.End;
            }
            return DevExpress.XamarinAndroid.Grid.FixedStyle.None;
        }
    }
}
