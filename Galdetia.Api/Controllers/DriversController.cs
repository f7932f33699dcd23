using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/drivers")]
    public class DriversController : ApiControllerBase
    {
        [HttpGet]
        public Task<List<DriverDTO>> GetAllAsync()
        {
            // A new service is built on each request from the base controller's Services; the
            // controller itself keeps no state.
            return new DriverService(Services).GetAllDriversAsync();
        }

        [HttpGet("{id:long}")]
        public Task<DriverDTO> GetByIdAsync(long id)
        {
            return new DriverService(Services).GetDriverByIdAsync(id);
        }
    }
}
