/*
 * Fetches drivers from api/drivers, either the whole list or a single driver by id, returning the
 * repository's GET task unawaited for the caller to await.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class DriverService : BaseService, IDriverService
    {
        public Task<List<DriverDTO>> GetAllAsync()
        {
            var url = GetUri("api/drivers");
            return GenericRepository.GetAsync<List<DriverDTO>>(url);
        }

        public Task<DriverDTO> GetDriverByIdAsync(long id)
        {
            // The null action means only the controller path and the id are given to GetUri.
            var url = GetUri("api/drivers", null, id);
            return GenericRepository.GetAsync<DriverDTO>(url);
        }
    }
}
