/*
 * Signs the device user in and out against api/token and keeps the access token in
 * SettingsService, which IsUserAuthenticated reads to decide whether anyone is signed in.
 */
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Xamarin.Essentials;
using Acr.UserDialogs.Infrastructure;
using Galdetia.Mobile.Xamarin.CrossPlatform;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class AuthenticationService : BaseService, IAuthenticationService
    {
        public async Task<AuthResult> AuthenticateAsync(string userName, string pin)
        {
            var url = GetUri("api/token");
            var user = new UserDTO() { UserName = userName, PIN = pin };
            var result = await GenericRepository.PostAsync<UserDTO, AuthResult>(url, user);
            // The token is stored before returning, so IsUserAuthenticated is true once this call
            // completes with a non-blank token.
            SettingsService.AccessToken = result.AccessToken;
            return result;
        }

        public async Task LogoutAsync()
        {
            var controller = "token";
            var url = GetUri("api/" + controller, "deactivate");
            try
            {
                // The deactivate request names the signed-in user, this device and its current
                // token; the local token is cleared only when the server reports it inactive.
                var result = await GenericRepository.PutAsync<TokenDTO>(url, new TokenDTO()
                {
                    UserId = SettingsService.DeviceUser.Id,
                    DeviceId = AppRuntime.DEVICE_ID.Value,
                    Token = SettingsService.AccessToken
                });
                if (result.IsActive == false)
                {
                    SettingsService.AccessToken = null;
                }
            }
            catch (System.Exception e)
            {
                // Any failure, in the request or in reading the user or device id, still clears
                // the local token, so a failed logout leaves the app signed out; the error is
                // logged, not rethrown.
                if (SettingsService?.AccessToken != null)
                {
                    SettingsService.AccessToken = null;
                }
                Log.Error(AppInfo.PackageName, e.Message);
            }
        }


        public bool IsUserAuthenticated => !string.IsNullOrWhiteSpace(SettingsService.AccessToken);
    }
}
