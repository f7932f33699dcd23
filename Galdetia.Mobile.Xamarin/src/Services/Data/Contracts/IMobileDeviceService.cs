/*
 * Declares awaitable device operations: lookup by a string device identifier, a boolean count
 * check, and insert and update calls that each return a DTO.
 */
using Galdetia.Common.DTO;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IMobileDeviceService
    {
        Task<MobileDeviceDTO> GetByDeviceIdAsync(string deviceId);
        Task<bool> HasMobileDevicesCountBeenReachedAsync();
        Task<MobileDeviceDTO> InsertAsync(MobileDeviceDTO mobileDevice);
        Task<MobileDeviceDTO> UpdateAsync(MobileDeviceDTO mobileDevice);

    }
}
