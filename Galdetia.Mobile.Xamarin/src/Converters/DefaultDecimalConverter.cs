using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Converters
{
    /// <summary>
    /// A decimal as text; text that is not a number goes back as the default, 0.
    /// </summary>
    public class DefaultDecimalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToString(value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DecimalText.Parse(value, targetType, culture);
        }
    }
}
