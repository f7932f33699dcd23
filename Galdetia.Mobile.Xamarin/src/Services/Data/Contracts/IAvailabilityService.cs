using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IAvailabilityService
    {
        /// <summary>
        /// Answers the server's name.
        /// </summary>
        Task<string> PingAsync();
    }
}
