/*
 * View model for the home screen with no state or behavior beyond its base class.
 */
using Galdetia.Mobile.Xamarin.ViewModels.Base;

namespace Galdetia.Mobile.Xamarin.ViewModels
{
    public class HomeViewModel : ViewModelBase
    {
        #region Constructor

        public HomeViewModel() : base(false)
        {
        }

        #endregion
    }
}
