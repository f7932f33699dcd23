/*
 * Base validation rule whose Check runs a settable predicate, unless a subclass overrides Check.
 * With neither, Check throws NotImplementedException naming the concrete class.
 */
using System;
using Galdetia.Mobile.Xamarin.Validation.Contracts;

namespace Galdetia.Mobile.Xamarin.Validation
{
    public class BaseValidationRule<T> : IValidationRule<T>
    {
        public virtual Func<T, bool> ValidityCondition { get; set; }
        /// <summary>
        /// When this delegate is set, ValidatableObject.Validate uses it in place of
        /// InvalidMessage.
        /// </summary>
        public virtual Func<string> DynamicInvalidMessage { get; set; }
        public virtual string InvalidMessage { get; set; }

        public virtual bool Check(T value)
        {
            if (ValidityCondition != null)
                return ValidityCondition(value);

            throw new NotImplementedException("Check method not implemented on " + GetType().Name);
        }
    }
}
