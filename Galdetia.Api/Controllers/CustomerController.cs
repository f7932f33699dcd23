using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/customer")]
    public class CustomerController : ApiControllerBase
    {
        /// <summary>
        /// An empty name arrives as null and is searched as empty.
        /// </summary>
        [HttpGet("customerByName")]
        public async Task<IEnumerable<CustomerSearchDTO>> GetByNameAsync(string accountName)
        {
            var customers = await new CustomerService(Services).GetCustomersByName(accountName ?? string.Empty);
            return customers.Select(c => new CustomerSearchDTO { CustomerAccountNumber = c.CustomerAccountNumber, CustomerAccountName = c.CustomerAccountName });
        }

        /// <summary>
        /// An empty search arrives as null and matches every address of the customer.
        /// </summary>
        [HttpGet("customerDeliveryAddresses")]
        public async Task<IEnumerable<DeliveryAddressSearchDTO>> GetDeliveryAddressesAsync(long customerId, string search)
        {
            var addresses = await new CustomerService(Services).GetCustomerDeliveryAddresses(customerId, search ?? string.Empty);
            return addresses.Select(a => new DeliveryAddressSearchDTO { PostalName = a.PostalName });
        }
    }
}
