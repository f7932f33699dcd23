using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;

namespace Galdetia.Api.Controllers
{
    [Route("api/ping")]
    [AllowAnonymous]
    public class PingController : ApiControllerBase
    {
        /// <summary>
        /// The server's name: the "ServerName" setting, else the machine's name.
        /// </summary>
        [HttpGet]
        public string Ping([FromServices] IConfiguration configuration)
        {
            return configuration["ServerName"] ?? Environment.MachineName;
        }
    }
}
