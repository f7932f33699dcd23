/*
 * Looks up customers through api/customer: one customer by account reference, a search list by
 * account name, and a customer's delivery addresses filtered by a search string.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class CustomerService : BaseService, ICustomerService
    {
        public async Task<CustomerDTO> GetByAccountAsync(string accountRef)
        {
            // The account reference goes in the id position after the "byaccount" action, while
            // the two searches below send their values as named dictionary entries.
            var url = GetUri("api/customer", "byaccount", accountRef);
            return await GenericRepository.GetAsync<CustomerDTO>(url);
        }

        public async Task<IEnumerable<CustomerSearchDTO>> GetCustomerByName(string accountName)
        {
            var url = GetUri("api/customer", new Dictionary<string, object> { { "accountName", accountName } }, "customerByName");
            return await GenericRepository.GetAsync<IEnumerable<CustomerSearchDTO>>(url);
        }

        public async Task<IEnumerable<DeliveryAddressSearchDTO>> GetCustomerDeliveryAddresses(long customerId, string search)
        {
            // Both customerId and search go into the dictionary as given; nothing here drops a
            // null or empty search.
            var url = GetUri("api/customer", new Dictionary<string, object> { { "customerId", customerId }, { "search", search } }, "customerDeliveryAddresses");
            return await GenericRepository.GetAsync<IEnumerable<DeliveryAddressSearchDTO>>(url);
        }
    }
}
