using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Base
{
    /// <summary>
    /// JSON over HTTP. A 401 answer throws ApiAuthException, any other failure status
    /// ApiRequestException.
    /// </summary>
    public interface IGenericRepository
    {
        Task<T> GetAsync<T>(string uri);
        Task<TResult> PostAsync<T, TResult>(string uri, T data);
        Task<T> PutAsync<T>(string uri, T data);
    }
}
