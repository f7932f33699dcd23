/*
 * Root view model that owns the side menu view model. On initialization it starts the menu's own
 * initialization and the navigation to the main menu together, and finishes only when both have
 * completed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Galdetia.Mobile.Xamarin.Validation;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels
{
    public class AppRootViewModel : ViewModelBase
    {
        #region Private members

        /// <summary>
        /// Set by the constructor and exposed through MenuViewModel for binding.
        /// </summary>
        private AppRootMenuViewModel _appRootMenuViewModel;
     
        #endregion

        #region Public properties

        public AppRootMenuViewModel MenuViewModel
        {
            get { return _appRootMenuViewModel; }
            set
            {
                SetProperty(ref _appRootMenuViewModel, value);
            }
        }

        #endregion

        #region Constructor

        public AppRootViewModel(
            AppRootMenuViewModel appRootMenuViewModel) : base(false)
        {
            _appRootMenuViewModel = appRootMenuViewModel;
        }

        #endregion

        #region Lifecycle

       /// <summary>
       /// Both tasks are started before anything is awaited, so menu loading and main-menu
       /// navigation run concurrently; awaiting Task.WhenAll rethrows if either one fails.
       /// </summary>
       public override async Task InitializeAsync(object data)
        {
            var tasks = new List<Task>()
            {             
                _appRootMenuViewModel.InitializeAsync(data),            
                NavigationService.NavigateToAsync<MainMenuViewModel>()
            };

            await Task.WhenAll(tasks);
        }

        #endregion
    }
}
