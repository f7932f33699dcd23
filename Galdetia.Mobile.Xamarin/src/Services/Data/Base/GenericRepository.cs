using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Exceptions;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Newtonsoft.Json;

namespace Galdetia.Mobile.Xamarin.Services.Data.Base
{
    public class GenericRepository : IGenericRepository
    {
        private const string JsonMediaType = "application/json";

        /// <summary>
        /// One client is shared by every instance for the whole app, so connections are reused.
        /// Anything that varies per call goes on the request, not on the client.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        private readonly IAppSettings _settingsService;

        public GenericRepository(IAppSettings settingsService)
        {
            _settingsService = settingsService;
        }

        public Task<T> GetAsync<T>(string uri)
        {
            return SendAsync<T>(HttpMethod.Get, uri, null);
        }

        /// <summary>
        /// Post may send one type and read back another. Put reads back the type it sent.
        /// </summary>
        public Task<TResult> PostAsync<T, TResult>(string uri, T data)
        {
            return SendAsync<TResult>(HttpMethod.Post, uri, data);
        }

        public Task<T> PutAsync<T>(string uri, T data)
        {
            return SendAsync<T>(HttpMethod.Put, uri, data);
        }

        /// <summary>
        /// Sends the stored token as a bearer token when there is one.
        /// </summary>
        private async Task<T> SendAsync<T>(HttpMethod method, string uri, object data)
        {
            using (var request = new HttpRequestMessage(method, uri))
            {
                // Headers are set per request, not on the shared client, so concurrent calls with
                // different tokens do not clash.
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(JsonMediaType));

                var token = _settingsService.AccessToken;
                // With no stored token, blank included, the request goes out with no Authorization
                // header.
                if (!string.IsNullOrWhiteSpace(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                // A GET passes null data, so it is sent with no body.
                if (data != null)
                {
                    request.Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, JsonMediaType);
                }

                using (var response = await _httpClient.SendAsync(request))
                {
                    // The body is read before the status check so that a failure can still parse
                    // the error body.
                    var content = await response.Content.ReadAsStringAsync();

                    if (!response.IsSuccessStatusCode)
                    {
                        var apiError = ReadApiError(content);

                        // A 401 gets its own exception type so callers can catch it apart from
                        // every other failure.
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new ApiAuthException(response.StatusCode, apiError);
                        }

                        throw new ApiRequestException(response.StatusCode, apiError);
                    }

                    // An empty success body gives default(T): null for reference types, 0 or false
                    // for value types.
                    if (string.IsNullOrEmpty(content))
                    {
                        return default(T);
                    }

                    // A string answer may come as plain text rather than a JSON string.
                    if (typeof(T) == typeof(string) && response.Content.Headers.ContentType?.MediaType != JsonMediaType)
                    {
                        return (T)(object)content;
                    }

                    // Any other body must be JSON matching T. A malformed body throws
                    // JsonException from here.
                    return JsonConvert.DeserializeObject<T>(content);
                }
            }
        }

        /// <summary>
        /// The server's error body, or null when it sent none or something else.
        /// </summary>
        private static ApiErrorDTO ReadApiError(string content)
        {
            // The exceptions receive this result as is, so apiError may be null.
            if (string.IsNullOrWhiteSpace(content))
            {
                return null;
            }

            // A body that is not JSON, such as an HTML error page, gives null, so a parse error
            // never hides the status code.
            try
            {
                return JsonConvert.DeserializeObject<ApiErrorDTO>(content);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
