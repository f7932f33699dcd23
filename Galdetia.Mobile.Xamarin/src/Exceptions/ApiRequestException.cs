using System;
using System.Net;
using Galdetia.Common.DTO;

namespace Galdetia.Mobile.Xamarin.Exceptions
{
    /// <summary>
    /// A request the server answered with a failure status; ApiError holds the server's error
    /// body when it sent one.
    /// </summary>
    public class ApiRequestException : Exception
    {
        public HttpStatusCode StatusCode { get; }
        public ApiErrorDTO ApiError { get; }

        public ApiRequestException(HttpStatusCode code, ApiErrorDTO apiError)
            : base(apiError?.Message ?? $"The server answered {(int)code} ({code}).")
        {
            StatusCode = code;
            ApiError = apiError;
        }
    }
}
