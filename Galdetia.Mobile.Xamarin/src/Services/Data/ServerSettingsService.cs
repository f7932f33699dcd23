using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class ServerSettingsService : BaseService, IServerSettingsService
    {
        /// <summary>
        /// Null when the server holds no settings row.
        /// </summary>
        public Task<ServerSettingsDTO> GetSettingsAsync()
        {
            // No action segment: the settings are read from the controller path itself.
            var url = GetUri("api/settings");
            return GenericRepository.GetAsync<ServerSettingsDTO>(url);
        }

        public Task<DateTime> GetServerDateTimeAsync()
        {
            // This is the server's clock, not the device's.
            var url = GetUri("api/settings", "datetime");
            return GenericRepository.GetAsync<DateTime>(url);
        }
    }
}
