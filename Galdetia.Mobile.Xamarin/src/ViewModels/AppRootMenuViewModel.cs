using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;

namespace Galdetia.Mobile.Xamarin.ViewModels
{
    /// <summary>
    /// The root page's side menu: Home (the main menu), Settings and Log out. Choosing an item
    /// opens it and clears the choice.
    /// </summary>
    public class AppRootMenuViewModel : ViewModelBase
    {
        #region Private members

        private readonly IAuthenticationService _authSvc;

        private AppRootMenuItem _selectedMenuItem;

        #endregion

        #region Public properties

        /// <summary>
        /// Filled by InitializeAsync; the list stays empty until then.
        /// </summary>
        public ObservableCollection<AppRootMenuItem> MenuItems { get; } = new ObservableCollection<AppRootMenuItem>();

        public AppRootMenuItem SelectedMenuItem
        {
            get => _selectedMenuItem;
            // Navigation starts from the setter and the setter does not wait for it to finish.
            set => SetProperty(ref _selectedMenuItem, value, onChanged: async () => await OnMenuItemSelectedAsync(value));
        }

        #endregion

        #region Constructor

        public AppRootMenuViewModel(IAuthenticationService authenticationService) : base(false)
        {
            Title = "Menu";
            _authSvc = authenticationService;
        }

        #endregion

        #region Actions

        public override Task InitializeAsync(object data)
        {
            // Clearing first means a repeated InitializeAsync does not add the items twice.
            MenuItems.Clear();
            MenuItems.Add(new AppRootMenuItem { MenuText = "Home", MenuItemType = MenuItemType.Home, HasSeparator = true });
            MenuItems.Add(new AppRootMenuItem { MenuText = "Settings", MenuItemType = MenuItemType.Settings, HasSeparator = true });
            MenuItems.Add(new AppRootMenuItem { MenuText = "Log out", MenuItemType = MenuItemType.Logout });

            return Task.CompletedTask;
        }

        private async Task OnMenuItemSelectedAsync(AppRootMenuItem menuItem)
        {
            // Also ends the re-entry caused by setting SelectedMenuItem to null below, which runs
            // this method again.
            if (menuItem == null)
            {
                return;
            }

            // Clearing the choice lets the same item be chosen again later.
            SelectedMenuItem = null;

            switch (menuItem.MenuItemType)
            {
                case MenuItemType.Home:
                    // When the main menu is already the root page's context, NavigationService
                    // pops back to it instead of pushing a new page.
                    await NavigationService.NavigateToAsync<MainMenuViewModel>();
                    break;
                case MenuItemType.Settings:
                    await NavigationService.NavigateToAsync<SettingsViewModel>();
                    break;
                case MenuItemType.Logout:
                    // Logout finishes before the login page replaces the main page.
                    await _authSvc.LogoutAsync();
                    await NavigationService.NavigateToAsync<LoginViewModel>();
                    break;
            }
        }

        #endregion
    }
}
