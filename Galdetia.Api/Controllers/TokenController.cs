using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/token")]
    public class TokenController : ApiControllerBase
    {
        /// <summary>
        /// Signs in by PIN, as UserService matches users, and issues a new token for the calling
        /// device (known by its address, since the app sends no id). A wrong PIN, or a user name
        /// other than the PIN's user's (ignoring case), answers Success false.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<AuthResult> SignInAsync(UserDTO login)
        {
            var user = await new UserService(Services).GetUserAsync(login.PIN);
            if (user == null || !string.Equals(user.UserName, login.UserName, StringComparison.OrdinalIgnoreCase))
            {
                return new AuthResult { Success = false };
            }

            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            var saved = await new TokenService(Services).SaveAsync(user, token, null, HttpContext.Connection.RemoteIpAddress?.ToString());
            return new AuthResult { Success = saved, AccessToken = saved ? token : null, User = user };
        }

        [HttpPut("deactivate")]
        public Task<TokenDTO> DeactivateAsync(TokenDTO token)
        {
            return new TokenService(Services).DeactivateTokenAsync(token.Token);
        }
    }
}
