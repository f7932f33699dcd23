/*
 * Passes only a non-blank string that Uri.TryCreate accepts as an absolute or relative URI.
 * Non-string values fail, and ValidityCondition is ignored.
 */
using System;

namespace Galdetia.Mobile.Xamarin.Validation
{
    public class UrlRule<T> : BaseValidationRule<T>
    {
        public override bool Check(T value)
        {
            var stringValue = value as string;

            if (string.IsNullOrWhiteSpace(stringValue))
                return false;

            var isUrl = Uri.TryCreate(stringValue, UriKind.RelativeOrAbsolute, out _);

            return isUrl;
        }
    }
}
