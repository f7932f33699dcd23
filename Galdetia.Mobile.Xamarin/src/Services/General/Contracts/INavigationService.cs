using System;
using System.Threading.Tasks;
using Galdetia.Mobile.Xamarin.ViewModels.Base;

namespace Galdetia.Mobile.Xamarin.Services.General.Contracts
{
    /// <summary>
    /// Shows the page of a view model (by name: ViewModels.X.NameViewModel shows Views.X.NamePage)
    /// and hands the navigation data to the view model's InitializeAsync.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Shows the login page as the app's first page.
        /// </summary>
        Task InitializeAsync();

        Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase;

        /// <summary>
        /// A TViewModel instance given as the parameter is the view model shown.
        /// </summary>
        Task NavigateToAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase;

        Task NavigateToModalAsync<TViewModel>(TViewModel viewModel, object parameter = null, bool animated = true) where TViewModel : ViewModelBase;

        Task NavigateToModalAsync<TViewModel>(object parameter, bool animated = true) where TViewModel : ViewModelBase;

        Task NavigateToPopupAsync<TViewModel>(TViewModel viewModel, object parameter = null) where TViewModel : ViewModelBase;

        Task NavigateBackAsync();

        Task NavigateBackModalAsync();

        Task NavigateBackPopupAsync();

        /// <summary>
        /// True when the page on top (popup, modal or pushed page) is bound to a view model of
        /// this type.
        /// </summary>
        bool IsPageOnTop(Type viewModelType);
    }
}
