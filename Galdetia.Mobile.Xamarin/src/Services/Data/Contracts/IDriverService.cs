/*
 * Declares awaitable driver reads: a full list, and a single driver fetched by numeric identifier.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IDriverService
    {
        Task<List<DriverDTO>> GetAllAsync();
        Task<DriverDTO> GetDriverByIdAsync(long id);
    }
}
