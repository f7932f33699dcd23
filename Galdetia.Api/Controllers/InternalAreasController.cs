using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/internalareas")]
    public class InternalAreasController : ApiControllerBase
    {
        /// <summary>
        /// The route only matches an id that parses as a long; any other segment finds no action
        /// here.
        /// </summary>
        [HttpGet("{internalAreaId:long}")]
        public Task<InternalAreaDTO> GetByIdAsync(long internalAreaId)
        {
            return new InternalAreaService(Services).GetInternalAreaByIdAsync(internalAreaId);
        }

        /// <summary>
        /// The user is taken from the route, not from CurrentUser.
        /// </summary>
        [HttpGet("user/{userId:long}")]
        public Task<List<InternalAreaDTO>> GetByUserAsync(long userId)
        {
            return new InternalAreaService(Services).GetInternalAreasByUserIdAsync(userId);
        }
    }
}
