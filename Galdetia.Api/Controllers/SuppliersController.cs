using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/suppliers")]
    public class SuppliersController : ApiControllerBase
    {
        /// <summary>
        /// The name comes from the query string; what counts as a match is left to the service.
        /// </summary>
        [HttpGet("byName")]
        public Task<List<SupplierDTO>> GetByNameAsync(string accountName)
        {
            return new SupplierService(Services).GetSuppliersByNameAsync(accountName);
        }

        /// <summary>
        /// Items are found by the supplier's code, not by its id.
        /// </summary>
        [HttpGet("stockItems")]
        public Task<List<StockItemDTO>> GetStockItemsAsync(string supplierCode)
        {
            return new SupplierService(Services).GetStockItemsBySupplierCodeAsync(supplierCode);
        }
    }
}
