/*
 * Subclass of ApiRequestException that passes the HTTP status code and API error payload unchanged
 * to its base.
 */
using System.Net;
using Galdetia.Common.DTO;

namespace Galdetia.Mobile.Xamarin.Exceptions
{
    public class ApiAuthException : ApiRequestException
    {
        public ApiAuthException(HttpStatusCode code, ApiErrorDTO apiError) : base(code, apiError)
        {
        }
    }
}
