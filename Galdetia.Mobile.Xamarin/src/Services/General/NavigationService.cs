using System;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Views;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Services.General
{
    /// <summary>
    /// Pages are pushed on the navigation page on top: the top modal's, else the root page's
    /// detail, else the main page. Modals are shown inside a navigation page of their own so
    /// their title and toolbar items show; popups go on the popup stack.
    /// </summary>
    public class NavigationService : INavigationService
    {
        public Task InitializeAsync()
        {
            return NavigateToAsync<LoginViewModel>();
        }

        public Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase
        {
            return NavigateToAsync<TViewModel>(null);
        }

        public async Task NavigateToAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase
        {
            // A view model instance may be passed as the parameter. It then becomes the page's
            // context, and InitializeAsync receives null.
            var viewModel = parameter as TViewModel;
            if (viewModel != null)
            {
                parameter = null;
            }
            else
            {
                viewModel = AppContainer.Resolve<TViewModel>();
            }

            var navigationPage = CurrentNavigationPage;

            // The root page's view model again (the menu's Home) goes back to that page, and the
            // menu closes.
            if (navigationPage?.RootPage?.BindingContext is TViewModel && !(viewModel is LoginViewModel))
            {
                await navigationPage.PopToRootAsync();
                if (Application.Current.MainPage is MasterDetailPage root)
                {
                    root.IsPresented = false;
                }
                return;
            }

            var page = CreatePage(viewModel, PageNavigationMode.Normal);

            // The root page becomes the main page as it is, with no navigation page around it.
            if (page is AppRootPage)
            {
                Application.Current.MainPage = page;
            }
            else if (viewModel is LoginViewModel || navigationPage == null)
            {
                // A new navigation page replaces the whole stack, so Back cannot return to pages
                // from before login.
                Application.Current.MainPage = new NavigationPage(page);
            }
            else
            {
                await navigationPage.PushAsync(page);

                // The side menu is closed after the push so the new page is not hidden behind it.
                if (Application.Current.MainPage is MasterDetailPage rootPage)
                {
                    rootPage.IsPresented = false;
                }
            }

            // Runs after the page is shown, so the page appears before its view model has loaded
            // its data.
            await viewModel.InitializeAsync(parameter);
        }

        public async Task NavigateToModalAsync<TViewModel>(TViewModel viewModel, object parameter = null, bool animated = true) where TViewModel : ViewModelBase
        {
            viewModel = viewModel ?? AppContainer.Resolve<TViewModel>();
            var page = CreatePage(viewModel, PageNavigationMode.Modal);
            // Pushed on the main page's navigation, so all modals share one stack whatever page is
            // on top.
            await Application.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(page), animated);
            await viewModel.InitializeAsync(parameter);
        }

        public Task NavigateToModalAsync<TViewModel>(object parameter, bool animated = true) where TViewModel : ViewModelBase
        {
            return NavigateToModalAsync(AppContainer.Resolve<TViewModel>(), parameter, animated);
        }

        public async Task NavigateToPopupAsync<TViewModel>(TViewModel viewModel, object parameter = null) where TViewModel : ViewModelBase
        {
            viewModel = viewModel ?? AppContainer.Resolve<TViewModel>();
            var page = CreatePage(viewModel, PageNavigationMode.Popup);
            // The page built for this view model must be a PopupPage, or the cast throws
            // InvalidCastException.
            await PopupNavigation.Instance.PushAsync((PopupPage)page);
            await viewModel.InitializeAsync(parameter);
        }

        public Task NavigateBackAsync()
        {
            // PopAsync returns Task<Page>; casting it to Task lets ?? fall back to a completed
            // task when there is no navigation page.
            return (Task)CurrentNavigationPage?.PopAsync() ?? Task.CompletedTask;
        }

        public Task NavigateBackModalAsync()
        {
            return Application.Current.MainPage.Navigation.PopModalAsync();
        }

        public Task NavigateBackPopupAsync()
        {
            return PopupNavigation.Instance.PopAsync();
        }

        public bool IsPageOnTop(Type viewModelType)
        {
            // Compares exact types, so a subclass of viewModelType does not count, and no page on
            // top gives false.
            return GetPageOnTop()?.BindingContext?.GetType() == viewModelType;
        }

        /// <summary>
        /// The page the user sees: the top popup, else the top modal's current page, else the
        /// current page of the main (or root detail) navigation.
        /// </summary>
        internal static Page GetPageOnTop()
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                return popup;
            }

            var page = TopModalOrMainPage;
            if (page is MasterDetailPage rootPage)
            {
                page = rootPage.Detail;
            }

            return page is NavigationPage navigationPage ? navigationPage.CurrentPage : page;
        }

        private static Page TopModalOrMainPage
        {
            get
            {
                var mainPage = Application.Current?.MainPage;
                return mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            }
        }

        private static NavigationPage CurrentNavigationPage
        {
            get
            {
                var page = TopModalOrMainPage;
                return (page is MasterDetailPage rootPage ? rootPage.Detail : page) as NavigationPage;
            }
        }

        private static Page CreatePage(ViewModelBase viewModel, PageNavigationMode navigationMode)
        {
            var viewModelType = viewModel.GetType();
            // For example Galdetia.Mobile.Xamarin.ViewModels.LoginViewModel becomes
            // Galdetia.Mobile.Xamarin.Views.LoginPage. Replace changes every ".ViewModels." in the
            // name, and the last nine characters are always cut, whatever they are.
            var pageTypeName = viewModelType.FullName.Replace(".ViewModels.", ".Views.");
            pageTypeName = pageTypeName.Substring(0, pageTypeName.Length - "ViewModel".Length) + "Page";

            // The page is looked up only in the view model's assembly.
            var pageType = viewModelType.Assembly.GetType(pageTypeName)
                ?? throw new InvalidOperationException($"There is no page for {viewModelType.Name}.");

            var page = (Page)Activator.CreateInstance(pageType);
            // The mode is set before the binding context, so bindings see it as soon as they
            // attach.
            viewModel.PageNavigationMode = navigationMode;
            page.BindingContext = viewModel;
            return page;
        }
    }
}
