using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Converters
{
    /// <summary>
    /// A count above zero as text; zero, a negative number or none gives an empty text.
    /// </summary>
    public class PositiveIntToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && System.Convert.ToDecimal(value, culture) > 0
                ? System.Convert.ToString(value, culture)
                : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DecimalText.Parse(value, targetType, culture);
        }
    }
}
