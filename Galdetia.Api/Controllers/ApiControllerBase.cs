using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    /// <summary>
    /// Base of the routes: the request's services (one data context per request), the signed-in
    /// user and the server settings, for building the data services.
    /// </summary>
    [ApiController]
    public abstract class ApiControllerBase : ControllerBase
    {
        protected IServiceProvider Services => HttpContext.RequestServices;

        /// <summary>
        /// The user of the request's token; null on a route that takes no token.
        /// </summary>
        protected BSMUser CurrentUser => HttpContext.Items[TokenFilter.UserKey] as BSMUser;

        protected Task<ServerSettingsDTO> GetSettingsAsync()
        {
            return new ServerSettingService(Services).GetAsync();
        }

        /// <summary>
        /// The item's bins with stock in the warehouse, as the bin pickers list them, each under the
        /// given warehouse item.
        /// </summary>
        protected async Task<List<BinItemDTO>> GetStockBinItemsAsync(long itemId, long warehouseId, long warehouseItemId)
        {
            var bins = await new BinService(Services).GetStockBinItemsByItemIDWarehouseIDAsync(itemId, warehouseId);
            return bins.Select(b => new BinItemDTO
            {
                BinItemID = b.BinItemId,
                BinName = b.BinName,
                ItemID = itemId,
                WarehouseItemID = warehouseItemId,
                WarehouseName = b.WarehouseName,
                Qty = b.BinQtyInStock,
                QuantityAllocatedSOP = b.Allocated
            }).ToList();
        }
    }
}
