using System;
using System.Globalization;
using Galdetia.Common.Extensions;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Converters
{
    /// <summary>
    /// A decimal with as many places as the value itself holds, as the grids show them.
    /// </summary>
    public class DecimalToPrecisionStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is decimal decimalValue
                ? decimalValue.ToString($"F{decimalValue.GetDecimalPlaces()}", culture)
                : System.Convert.ToString(value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DecimalText.Parse(value, targetType, culture);
        }
    }

    internal static class DecimalText
    {
        /// <summary>
        /// Typed text back to a number: text that is not a number gives null for a nullable
        /// target and 0 otherwise.
        /// </summary>
        public static object Parse(object value, Type targetType, CultureInfo culture)
        {
            var underlyingType = Nullable.GetUnderlyingType(targetType);

            if (!decimal.TryParse(value as string, NumberStyles.Number, culture, out var number))
            {
                return underlyingType != null ? null : System.Convert.ChangeType(0m, targetType, culture);
            }

            return System.Convert.ChangeType(number, underlyingType ?? targetType, culture);
        }
    }
}
