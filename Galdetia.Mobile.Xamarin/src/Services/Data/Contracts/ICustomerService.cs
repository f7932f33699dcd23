/*
 * Declares awaitable customer lookups: one by account reference returning a single DTO, and two
 * searches returning sequences of search DTOs.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface ICustomerService
    {
        Task<CustomerDTO> GetByAccountAsync(string accountRef);
        Task<IEnumerable<CustomerSearchDTO>> GetCustomerByName(string accountName);
        Task<IEnumerable<DeliveryAddressSearchDTO>> GetCustomerDeliveryAddresses(long customerId, string search);
    }
}
