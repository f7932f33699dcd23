/*
 * Wraps a bindable value with a list of validation rules and raises change notifications for the
 * value, its errors and its validity. Callers add rules to Validations, set Value, then call
 * Validate. Validate runs every rule against the current value and publishes the messages of the
 * failing rules. IsValid is true until the first validation runs.
 */
using System.Collections.Generic;
using System.Linq;
using Galdetia.Mobile.Xamarin.Models.Base;
using Galdetia.Mobile.Xamarin.Validation.Contracts;

namespace Galdetia.Mobile.Xamarin.Validation
{
    public class ValidatableObject<T> : BindableBase, IValidity
    {
        private readonly List<IValidationRule<T>> _validations;
        private List<string> _errors;
        private T _value;
        private bool _isValid;

        public List<IValidationRule<T>> Validations => _validations;

        public List<string> Errors
        {
            get => _errors;
            set
            {
                _errors = value;
                OnPropertyChanged(nameof(Errors));
            }
        }

        public T Value
        {
            get => _value;
            set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                _isValid = value;
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public ValidatableObject()
        {
            _isValid = true;
            _errors = new List<string>();
            _validations = new List<IValidationRule<T>>();
        }

        public bool Validate()
        {
            // The current list is emptied in place before it is replaced, so a view still holding
            // the old list sees it empty.
            Errors.Clear();

            // This query is deferred, so each rule's Check runs once, when ToList materialises it
            // below. A failing rule contributes its dynamic message if it has one, and
            // InvalidMessage otherwise.
            var errors = _validations
                .Where(v => !v.Check(Value))
                .Select(v => v.DynamicInvalidMessage != null
                    ? v.DynamicInvalidMessage()
                    : v.InvalidMessage);

            Errors = errors.ToList();
            // For example, two rules with one failing give one error and IsValid false.
            IsValid = !Errors.Any();

            return IsValid;
        }
    }
}
