using System.Collections.Generic;
using Galdetia.Common.DTO;

namespace Galdetia.Mobile.Xamarin.Services.General.Contracts
{
    /// <summary>
    /// The device's settings, kept between starts.
    /// </summary>
    public interface IAppSettings
    {
        string ServerUrlSetting { get; set; }
        ServerSettingsDTO ServerSettings { get; set; }
        UserDTO DeviceUser { get; set; }
        string AccessToken { get; set; }
        List<WarehouseDTO> DeviceUserWarehouses { get; set; }
        bool DarkMode { get; set; }

        /// <summary>
        /// True once a server URL and a user name are stored.
        /// </summary>
        bool HasSettings { get; }
    }
}
