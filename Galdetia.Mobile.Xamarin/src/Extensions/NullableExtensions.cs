namespace Galdetia.Mobile.Xamarin.Extensions
{
    public static class NullableExtensions
    {
        /// <summary>
        /// True when there is no value or the value is 0 (an id that was never set).
        /// </summary>
        public static bool IsNullOrEmpty(this long? value)
        {
            return !value.HasValue || value.Value == 0;
        }
    }
}
