using System;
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
    }
}
