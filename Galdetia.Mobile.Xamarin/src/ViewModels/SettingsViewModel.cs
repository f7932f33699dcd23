/*
 * Lets the user edit and save the server URL, the device user name and a dark-mode flag, either
 * typed in or read from a scanned code. Values are loaded from AppSettings in the constructor,
 * validated on save and written back, after which a message tells listeners such as the login
 * screen to reload. The user name is only written while nobody is authenticated, and the
 * connection test and server-settings refresh run through the base class's busy helper.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Galdetia.Common;
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Galdetia.Mobile.Xamarin.Validation;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

#endregion

namespace Galdetia.Mobile.Xamarin.ViewModels
{
    public class SettingsViewModel : ViewModelScanBase
    {
        #region Private members

        private readonly IAvailabilityService _availabilitySvc;
        private readonly IAuthenticationService _authSvc;
        private readonly IServerSettingsService _serverSettingsSvc;

        private ValidatableObject<string> _serverUrl;
        private ValidatableObject<string> _userName;

        private bool _darkMode;

        #endregion

        #region Constructor

        public SettingsViewModel(
            IAvailabilityService availabilityService,
            IAuthenticationService authenticationService,
            IServerSettingsService serverSettingsService)
        {
            Title = "Settings";
            _availabilitySvc = availabilityService;
            _authSvc = authenticationService;
            _serverSettingsSvc = serverSettingsService;

            // The stored URL passes through ToRelativeUrl for editing and is turned back with
            // ToAbsoluteUrl on save.
            _serverUrl = new ValidatableObject<string>
            {
                Value = AppSettings.ServerUrlSetting.ToRelativeUrl()
            };

            _userName = new ValidatableObject<string>
            {
                Value = AppSettings.DeviceUser?.UserName
            };

            _darkMode = AppSettings.DarkMode;

            AddValidations();
        }

        #endregion

        #region Properties

        public ValidatableObject<string> ServerUrl
        {
            get { return _serverUrl; }
            set
            {
                SetProperty(ref _serverUrl, value);
            }
        }

        public ValidatableObject<string> UserName
        {
            get { return _userName; }
            set
            {
                SetProperty(ref _userName, value);
            }
        }

        /// <summary>
        /// Editing the user is allowed only while no one is logged in, and this also decides
        /// whether OnSaveAsync overwrites DeviceUser.
        /// </summary>
        public bool CanEditUser => !_authSvc.IsUserAuthenticated;

        public bool DarkMode
        {
            get { return _darkMode; }
            set
            {
                SetProperty(ref _darkMode, value);
                OnUIModeChanged(_darkMode);
            }
        }

        #endregion

        #region Bindings

        public ICommand TestCommand => new Command(async () => await OnTest());
        public ICommand SaveCommand => new Command(async () => await OnSaveAsync());
        public ICommand RefreshSettingsCommand => new Command(async () => await OnRefreshSettings());

        #endregion

        #region Actions

        private void OnUIModeChanged(bool darkMode)
        {
        }

        /// <summary>
        /// Pings the server; a confirmation sound and toast appear only when the returned server
        /// name is non-blank, and otherwise nothing is shown here.
        /// </summary>
        private Task OnTest()
        {
            return RunAsBusyAsync(async () =>
            {
                string serverName = await _availabilitySvc.PingAsync();

                if (!string.IsNullOrWhiteSpace(serverName))
                {
                    Sounds.Confirmed();
                    DialogService.ShowToast("Connection OK");
                }
            });
        }

        private async Task OnSaveAsync()
        {
            if (!Validate())
            {
                // Combines both rule message lists into one dialog, one message per line, and
                // stops before anything is saved.
                var errors = ServerUrl.Errors;
                errors.AddRange(UserName.Errors);

                await DialogService.ShowDialog(string.Join(Environment.NewLine, errors), "Error", "OK");
                return;
            }

            AppSettings.ServerUrlSetting = ServerUrl.Value.ToAbsoluteUrl();
            AppSettings.DarkMode = DarkMode;

            if (CanEditUser)
            {
                // The new UserDTO carries only the user name; any other user data previously in
                // DeviceUser is replaced.
                AppSettings.DeviceUser = new UserDTO { UserName = UserName.Value };
            }
            
            // LoginViewModel subscribes to this exact string and reloads its user name from
            // AppSettings.
            MessagingCenter.Send(this, "New settings saved");

            Sounds.Confirmed();
            DialogService.ShowToast("Saved successfully.");
           }

       
        private Task OnRefreshSettings()
        {
            // Without an authenticated user a toast explains the requirement, and a completed task
            // is returned without calling the server.
            if (!_authSvc.IsUserAuthenticated)
            {
                DialogService.ShowToast("Log in to use this action.");

                return Task.CompletedTask;
            }

             return RunAsBusyAsync(async () =>
             {
                AppSettings.ServerSettings = await _serverSettingsSvc.GetSettingsAsync();

                Sounds.Confirmed();
                DialogService.ShowToast("Server settings refreshed.");
             }, "Error getting server settings.");
        }

        #endregion
        #region Validation

        private void AddValidations()
        {
            _serverUrl.Validations.Add(new UrlRule<string>
            {
                InvalidMessage = "Provided URL is not valid."
            });

            _userName.Validations.Add(new IsNotNullOrEmptyRule<string>()
            {
                InvalidMessage = "Username is required."
            });
        }

        private bool Validate()
        {
            // Both validations run so both Errors lists are filled; the result is read from
            // IsValid afterwards.
            ServerUrl.Validate();
            UserName.Validate();

            return IsValid;
        }

        public bool IsValid => (ServerUrl.IsValid && UserName.IsValid);

        #endregion

        #region ViewModelScanBase overrides

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            return RunAsBusyAsync(async () =>
            {
                if (!string.IsNullOrWhiteSpace(result?.Data))
                {
                    // Expects at least three semicolon-separated parts, of which only the first
                    // two are used: for example "srv;user1;x" sets ServerUrl to srv and UserName
                    // to user1, while "srv;user1" throws with the unrecognized-format message.
                    var settings = result.Data.Split(';');

                    if (settings.Length < 3)
                    {
                        throw new InvalidOperationException("Data wasn't in a recognized format.");
                    }

                    ServerUrl.Value = settings[0];
                    UserName.Value = settings[1];
                }

                // Saving runs even when the scan had no data, in which case the current field
                // values are validated and saved unchanged.
                await OnSaveAsync();

            }, "Error parsing settings.");
        }

        #endregion
    }
}
