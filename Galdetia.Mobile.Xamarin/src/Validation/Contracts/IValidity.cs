/*
 * Marks an object with a settable boolean validity flag.
 */
namespace Galdetia.Mobile.Xamarin.Validation.Contracts
{
    public interface IValidity
    {
        bool IsValid { get; set; }
    }
}
