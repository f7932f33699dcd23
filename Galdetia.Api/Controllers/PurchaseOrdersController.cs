using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/purchaseorders")]
    public class PurchaseOrdersController : ApiControllerBase
    {
        /// <summary>
        /// The barcode is read from the query string rather than a route segment, so it may carry
        /// characters a path could not.
        /// </summary>
        [HttpGet("byBarcode")]
        public Task<PurchaseOrderDTO> GetFromBarcodeAsync(string barcode)
        {
            return new PurchaseOrderService(Services).GetPurchaseOrderFromBarcodeAsync(barcode);
        }

        [HttpGet("supplier/{supplierId:long}")]
        public Task<List<PurchaseOrderDTO>> GetBySupplierAsync(long supplierId)
        {
            return new PurchaseOrderService(Services).GetPurchaseOrdersBySupplierIdAsync(supplierId);
        }

        /// <summary>
        /// The lines the settings and the user's warehouses let the user receive.
        /// </summary>
        [HttpGet("lines/{orderId:long}")]
        public async Task<List<POLineDTO>> GetLinesAsync(long orderId)
        {
            // Settings are awaited before the service is built, as its constructor takes them
            // together with the current user.
            return await new PurchaseOrderService(Services, await GetSettingsAsync(), CurrentUser).GetPurchaseOrderLinesForIdAsync(orderId);
        }
    }
}
