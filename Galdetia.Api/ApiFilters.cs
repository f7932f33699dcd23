using System;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Common.Exceptions;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Galdetia.Api
{
    /// <summary>
    /// Every route needs "Authorization: Bearer token" with a token that is active, unless it is
    /// marked [AllowAnonymous]. The token's user is kept in HttpContext.Items for the request.
    /// </summary>
    public class TokenFilter : IAsyncAuthorizationFilter
    {
        public const string UserKey = "Galdetia.User";

        private const string BearerPrefix = "Bearer ";

        public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
        {
            if (context.ActionDescriptor.EndpointMetadata.OfType<IAllowAnonymous>().Any())
            {
                return;
            }

            var services = context.HttpContext.RequestServices;
            string header = context.HttpContext.Request.Headers.Authorization;
            var token = header != null && header.StartsWith(BearerPrefix, StringComparison.OrdinalIgnoreCase)
                ? await new TokenService(services).GetActiveTokenAsync(header.Substring(BearerPrefix.Length).Trim(), useCache: true)
                : null;

            if (token == null)
            {
                context.Result = new ObjectResult(new ApiErrorDTO { Message = "Sign in again." }) { StatusCode = StatusCodes.Status401Unauthorized };
                return;
            }

            context.HttpContext.Items[UserKey] = await new UserService(services).GetUserByIdAsync(token.UserID);
        }
    }

    /// <summary>
    /// A record the data services cannot find answers 404, any other failure 500, each with the
    /// message in the ApiErrorDTO the app reads.
    /// </summary>
    public class ApiErrorFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            var status = context.Exception is EntityNotFoundException ? StatusCodes.Status404NotFound : StatusCodes.Status500InternalServerError;
            context.Result = new ObjectResult(new ApiErrorDTO { Message = context.Exception.Message }) { StatusCode = status };
        }
    }
}
