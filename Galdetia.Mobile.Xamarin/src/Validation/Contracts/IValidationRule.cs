/*
 * Defines a generic rule holding a predicate, a fixed and a computed invalid message, and a Check
 * method.
 */
using System;

namespace Galdetia.Mobile.Xamarin.Validation.Contracts
{
    public interface IValidationRule<T>
    {
        Func<T, bool> ValidityCondition { get; set; }
        Func<string> DynamicInvalidMessage { get; set; }
        string InvalidMessage { get; set; }
        bool Check(T value);
    }
}
