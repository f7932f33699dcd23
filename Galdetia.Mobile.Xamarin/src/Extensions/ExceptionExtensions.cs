using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The text shown to the user: the server's own message for a failed request, a
        /// connection message when the server can't be reached, else the innermost message.
        /// </summary>
        public static string GetErrorMessage(this Exception ex)
        {
            switch (ex)
            {
                case HttpRequestException _:
                    return "Unable to reach the server. Check the server URL and the connection.";
                case TaskCanceledException _:
                    return "The server did not answer in time.";
            }

            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            return ex.Message;
        }
    }
}
