using Galdetia.Common.DTO;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IAuthenticationService
    {
        /// <summary>
        /// Signs in and stores the token the server issues.
        /// </summary>
        Task<AuthResult> AuthenticateAsync(string userName, string pin);
        Task LogoutAsync();
        bool IsUserAuthenticated { get; }
    }
}
