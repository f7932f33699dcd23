using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/analysis")]
    public class AnalysisController : ApiControllerBase
    {
        /// <summary>
        /// The :long constraint keeps a non-numeric id from matching this route.
        /// </summary>
        [HttpGet("{id:long}")]
        public Task<AnalysisDTO> GetByIdAsync(long id)
        {
            // A new service is built for every request.
            return new AnalysisService(Services).GetAnalysisByIdAsync(id);
        }

        [HttpGet("user/{userId:long}")]
        public Task<List<AnalysisDTO>> GetByUserIdAsync(long userId)
        {
            return new AnalysisService(Services).GetAnalysisByUserIdAsync(userId);
        }
    }
}
