/*
 * Drives the login screen. It keeps a user name and PIN with validation rules, checks that
 * settings exist, that the input is valid and that the device is online, then authenticates and
 * loads server settings and the user's warehouses into AppSettings. After a successful login it
 * either navigates to the app root or, when shown as a popup, completes a task that callers await
 * through GetValue. It listens for the settings screen's save message so the prefilled user name
 * follows saved settings, and a logo tap or the PIN 999 opens the settings screen.
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Galdetia.Common;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Galdetia.Mobile.Xamarin.Utils;
using Galdetia.Mobile.Xamarin.Validation;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Essentials;
using Xamarin.Forms;

#endregion

namespace Galdetia.Mobile.Xamarin.ViewModels
{
    public class LoginViewModel : ViewModelBase
    { 
        #region Private members

        /// <summary>
        /// Services are injected once; OnLogin calls authentication, server settings and warehouse
        /// lookup in that order.
        /// </summary>
        private readonly IAuthenticationService _authSvc;
        private readonly IServerSettingsService _serverSettingsSvc;
        private readonly IWarehouseService _warehouseSvc;

        private ValidatableObject<string> _userName;
        private ValidatableObject<string> _pin;

        #endregion

        #region Public properties

        public ValidatableObject<string> UserName
        {
            get { return _userName; }
            // The setter also raises IsUsernameSet because that flag is computed from
            // UserName.Value and has no backing field of its own.
            set
            {
                SetProperty(ref _userName, value);
                OnPropertyChanged(nameof(IsUsernameSet));
            }

        }

        public ValidatableObject<string> PIN
        {
            get { return _pin; }
            set
            {
                SetProperty(ref _pin, value);
            }
        }

        /// <summary>
        /// True when the user name holds non-whitespace text; since it is computed, every place
        /// that changes UserName.Value raises its change notification by hand.
        /// </summary>
        public bool IsUsernameSet => !string.IsNullOrWhiteSpace(UserName.Value);
        public string DeviceId => AppRuntime.DEVICE_ID.Value;
        public string AppVersion => $"v{AppRuntime.APP_VERSION.Value}";

        #endregion

        #region DiagMode (for picking users from the popup)

        // A bit wasteful to have this in every view model that needs a value, but we just need to make sure that info from
        // one popup (Modal) window doesn't overlap with any other.
        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        #endregion

        #region Constructor

        public LoginViewModel(
            IAuthenticationService authenticationService,
            IServerSettingsService serverSettingsService,
            IWarehouseService warehouseService) : base(false)
        {                     
            Title = "Log in";

            _authSvc = authenticationService;
            _serverSettingsSvc = serverSettingsService;
            _warehouseSvc = warehouseService;

            _userName = new ValidatableObject<string>();
            // Prefills the user name from the stored device user; it stays null when no user has
            // been saved.
            UserName.Value = AppSettings.DeviceUser?.UserName;

            _pin = new ValidatableObject<string>();

            AddValidations();
            SubscribeToMessages();
        }
        
       private void SubscribeToMessages()
        {
            // Reloads the prefilled user name whenever SettingsViewModel announces a save, keyed
            // on the exact message string it sends.
            MessagingCenter.Subscribe<SettingsViewModel>(this, "New settings saved", (sender) =>
            {
                UserName.Value = AppSettings.DeviceUser?.UserName;
                OnPropertyChanged(nameof(IsUsernameSet));
            });
        }

        #endregion

        #region Bindings

        /// <summary>
        /// Each getter returns a new Command instance on every read.
        /// </summary>
        public ICommand LogoTappedCommand => new Command(OnLogoTapped);
        public ICommand ChangeUserCommand => new Command(OnChangeUser);
        public ICommand ExitCommand => new Command(OnExit);
        public ICommand LoginCommand => new Command(async () => await OnLogin());
        #endregion

        #region Actions

        private async void OnLogoTapped()
        {
            await NavigationService.NavigateToAsync<SettingsViewModel>();
        }

        private void OnChangeUser()
        {
            // Clearing the value turns IsUsernameSet false and notifies the binding.
            UserName.Value = null;
            OnPropertyChanged(nameof(IsUsernameSet));
        }

        /// <summary>
        /// Steps run in a fixed order: skip if a login is already running, stop if settings are
        /// missing, show all validation messages, require a connection, then authenticate.
        /// </summary>
        private async Task OnLogin()
        {
            if (IsBusy)
                return;

            if (!(await CheckSettings()))
                return;

            if (!Validate())
            {
                // Union merges both rule message lists and drops duplicates, giving one message
                // per line.
                await DialogService.ShowDialog(
                    String.Join(Environment.NewLine, UserName.Errors.Union(PIN.Errors)), Title, "OK");
                return;
            }

            if (ConnectionService.IsConnected)
            {
                // Enable the loading indicator.
                IsBusy = true;

                try
                {
                    // A PIN of 999 opens the settings screen instead of authenticating;
                    // OnLogoTapped is not awaited, and the finally block still clears the PIN and
                    // IsBusy.
                    if (PIN.Value == "999")
                    {
                        OnLogoTapped();
                        return;
                    }

                    var authResult = await _authSvc.AuthenticateAsync(UserName.Value, PIN.Value);

                    if (authResult.Success)
                    {
                        // Server settings are saved before the user, and warehouses are fetched
                        // with the stored user's Id and AllWarehouses flag, so
                        // AppSettings.DeviceUser must be set first.
                        AppSettings.ServerSettings = await _serverSettingsSvc.GetSettingsAsync();
                        AppSettings.DeviceUser = authResult.User;

                        var warehouses = await _warehouseSvc.GetWarehousesByUserIdAsync(AppSettings.DeviceUser.Id, AppSettings.DeviceUser.AllWarehouses);
                        AppSettings.DeviceUserWarehouses = warehouses.ToList();

                        // In popup mode the caller awaiting GetValue receives true and no
                        // navigation happens; TrySetResult ignores any later completion of the
                        // same source.
                        if (PageNavigationMode == PageNavigationMode.Popup)
                        {
                            _diagResult.TrySetResult(true);
                            return;
                        }

                        await NavigationService.NavigateToAsync<AppRootViewModel>();
                    }
                    else
                    {
                        await DialogService.ShowDialog("Incorrect username or PIN.", Title, "OK");
                    }

                }
                catch (Exception ex)
                {
                    // Any exception from the services ends in a dialog with its message instead of
                    // propagating out of the command.
                    var msg = ex.GetErrorMessage();
                    await DialogService.ShowDialog(msg, Title, "OK");
                }
                finally
                {
                    // Runs on every path after IsBusy was set, including success, rejection, the
                    // 999 shortcut and exceptions, so the PIN never stays filled.
                    PIN.Value = String.Empty;

                    // Disable the loading indicator.
                    IsBusy = false;
                }
            }
            else
            {
                await DialogService.ShowDialog("Confirm Device is Connected to the Wifi.", "Connection Error", "OK");
            }
        }

        private void OnExit()
        {
            DependencyService.Get<ICloseAppService>()?.Close();
        }

        /// <summary>
        /// Outside popup mode the normal back navigation applies; as a popup, back completes
        /// GetValue's task with false and does not call the base navigation.
        /// </summary>
        protected override Task OnBack()
        {
            if (PageNavigationMode != PageNavigationMode.Popup)
            {
                return base.OnBack();
            }

            _diagResult.TrySetResult(false);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the same task on every call; it completes once, with true after a popup login or
        /// false after back, and stays completed afterwards because the source is never replaced.
        /// </summary>
        public Task<bool> GetValue()
        {
            return _diagResult.Task;
        }

        #endregion
      
        /// <summary>
        /// Fails when AppSettings.HasSettings is false, showing how to reach settings and clearing
        /// the PIN so nothing typed remains.
        /// </summary>
        private async Task<bool> CheckSettings()
        {
            // Verify settings are saved.
            if (!AppSettings.HasSettings)
            {
                await DialogService.ShowDialog("Configure settings by double-tapping the logo.", Title, "OK");
                PIN.Value = String.Empty;
                return false;
            }
            return true;
        }

        [Obsolete("This method is no longer used. Google Play logic should be completed and moved to OnStart/OnResume once the App gets published on the market.")]
        private async Task<bool> CheckScannerConfig()
        {
            try
            {
                // Verify culture info is set correctly.
                if (!GlobalizationHelper.IsCurrentCulture(AppSettings.ServerSettings.HandHeldCulture))
                {
                    var server = AppSettings.ServerSettings.HandHeldCulture;

                    await DialogService.ShowDialog(
                        $"Invalid Region. Please set device {server}", "Region Error",
                        "OK");

                    return false;
                }

                // Verify handheld version matches server version.
                if (!ScannerHelper.IsVersionValid(AppSettings.ServerSettings.ScannerVersion))
                {
                    bool res = await DialogService.ShowConfirmDialog("Newer version of Galdetia Mobile is available. Update?", "Version Check", "YES", "NO");
                    if (res)
                    {
                        // Open the Google Play Store for an update to this application
                        await OpenGooglePlayAsync();
                        PIN.Value = String.Empty;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Sounds.Error();
                await DialogService.ShowDialog(ex.GetErrorMessage(), "Error", "OK");
                return false;
            }
        }

        private async Task OpenGooglePlayAsync()
        {
            if (await Launcher.CanOpenAsync("market://"))
            {
                await Launcher.TryOpenAsync(new Uri("market://details?id=" + AppInfo.PackageName));
            }
            else
            {
                await Launcher.TryOpenAsync(new Uri("http://play.google.com/store/apps/details?id=" + AppInfo.PackageName));
            }
        }

        #region Validation

        private void AddValidations()
        {
            _userName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                InvalidMessage = "Please specify a Username."
            });

            _pin.Validations.Add(new PinLengthRule<string>()
            {
                InvalidMessage = $"PIN has to be at least {3} characters long."
            });
        }

        /// <summary>
        /// Both rules run before the results are combined, so each object's Errors list is filled
        /// even when the first one fails; using &amp;&amp; directly would skip the PIN check.
        /// </summary>
        private bool Validate()
        {
            bool isValidUserName = UserName.Validate();
            bool isValidPin = PIN.Validate();

            return isValidUserName && isValidPin;
        }

        #endregion
    }
}
