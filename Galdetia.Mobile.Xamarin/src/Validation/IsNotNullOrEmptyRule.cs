namespace Galdetia.Mobile.Xamarin.Validation
{
    public class IsNotNullOrEmptyRule<T> : BaseValidationRule<T>
    {
        /// <summary>
        /// Null fails; for text, blank or whitespace-only also fails.
        /// </summary>
        public override bool Check(T value)
        {
            if (value == null)
                return false;

            return !(value is string stringValue) || !string.IsNullOrWhiteSpace(stringValue);
        }
    }
}
