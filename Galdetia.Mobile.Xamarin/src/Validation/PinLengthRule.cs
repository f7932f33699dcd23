/*
 * Passes only a string that is not null or whitespace-only and has at least three characters. Any
 * non-string value fails, and ValidityCondition is ignored.
 */
namespace Galdetia.Mobile.Xamarin.Validation
{
    public class PinLengthRule<T> : BaseValidationRule<T>
    {
        public override bool Check(T value)
        {
            var stringValue = value as string;

            if (string.IsNullOrWhiteSpace(stringValue))
                return false;

            const int MIN_PIN_LENGTH = 3;
            return stringValue.Length >= MIN_PIN_LENGTH;
        }
    }
}
