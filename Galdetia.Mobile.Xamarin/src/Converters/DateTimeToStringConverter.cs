using System;
using System.Globalization;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Converters
{
    /// <summary>
    /// A date as the culture's short date; no date gives an empty text.
    /// </summary>
    public class DateTimeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("d", culture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DateTime.TryParse(value as string, culture, DateTimeStyles.None, out var date) ? date : (object)null;
        }
    }
}
