using System;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/settings")]
    public class ServerSettingsController : ApiControllerBase
    {
        [HttpGet]
        public Task<ServerSettingsDTO> GetAsync()
        {
            // The same settings the base controller hands to services such as
            // PurchaseOrderService, returned as they stand.
            return GetSettingsAsync();
        }

        /// <summary>
        /// The database server's clock.
        /// </summary>
        [HttpGet("datetime")]
        public Task<DateTime> GetDateTimeAsync()
        {
            return new ServerSettingService(Services).GetDateTimeAsync();
        }
    }
}
