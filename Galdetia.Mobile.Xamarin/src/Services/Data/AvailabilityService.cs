/*
 * Checks that the server answers by sending a GET to api/ping and returning the string it replies
 * with; the method catches nothing itself.
 */
using System;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class AvailabilityService : BaseService, IAvailabilityService
    {
        public async Task<string> PingAsync()
        {
            var url = GetUri("api/ping");
            return await GenericRepository.GetAsync<string>(url);
        }
    }
}
