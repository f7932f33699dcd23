using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;

namespace Galdetia.Mobile.Xamarin.Services.Data.Base
{
    /// <summary>
    /// Base of the REST services: builds the route under the stored server URL and gives the
    /// repository that sends it.
    /// </summary>
    public class BaseService
    {
        private readonly Lazy<IGenericRepository> _genericRepository =
            new Lazy<IGenericRepository>(() => AppContainer.Resolve<IGenericRepository>());
        private readonly Lazy<IAppSettings> _settingsService =
            new Lazy<IAppSettings>(() => AppContainer.Resolve<IAppSettings>());

        protected IGenericRepository GenericRepository => _genericRepository.Value;

        protected IAppSettings SettingsService => _settingsService.Value;

        /// <summary>
        /// server/controller
        /// </summary>
        protected string GetUri(string controller)
        {
            return BuildUri(controller);
        }

        /// <summary>
        /// server/controller/action
        /// </summary>
        protected string GetUri(string controller, string action)
        {
            return BuildUri(controller, action);
        }

        /// <summary>
        /// server/controller/action/value: a null action or value is left out, and each element of
        /// an object[] value is a segment of its own.
        /// </summary>
        protected string GetUri(string controller, string action, object value)
        {
            var segments = new List<string> { controller, Escape(action) };

            if (value is object[] values)
            {
                segments.AddRange(values.Select(Escape));
            }
            else
            {
                segments.Add(Escape(value));
            }

            return BuildUri(segments.ToArray());
        }

        /// <summary>
        /// server/controller/action?key=value&amp;...; a null value is sent empty.
        /// </summary>
        protected string GetUri(string controller, IDictionary<string, object> parameters, string action)
        {
            var uri = BuildUri(controller, action);

            if (parameters == null || parameters.Count == 0)
            {
                return uri;
            }

            return uri + "?" + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Escape(p.Value)));
        }

        private string BuildUri(params string[] segments)
        {
            var path = string.Join("/", segments.Where(s => !string.IsNullOrEmpty(s)).Select(s => s.Trim('/')));
            return (SettingsService.ServerUrlSetting ?? string.Empty).TrimEnd('/') + "/" + path;
        }

        private static string Escape(object value)
        {
            return value == null ? null : Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
