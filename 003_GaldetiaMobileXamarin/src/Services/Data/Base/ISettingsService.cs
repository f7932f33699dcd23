using Galdetia.Common.DTO;

namespace Galdetia.Mobile.Xamarin.Services.Data.Base
{
    /// <summary>
    /// The stored settings the REST services read: the server's address, the bearer token and
    /// the signed-in user.
    /// </summary>
    public interface ISettingsService
    {
        string ServerUrlSetting { get; set; }
        string AccessToken { get; set; }
        UserDTO DeviceUser { get; set; }
    }
}
