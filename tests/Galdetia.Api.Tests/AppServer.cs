using System;
using System.IO;
using Galdetia.Data.Models;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Xamarin.Essentials;
using Xunit;

namespace Galdetia.Api.Tests
{
    /// <summary>
    /// The seeded server of ApiServer, on 127.0.0.1, with a settings row (PickByDriver on), and the
    /// app's own REST services (its AppContainer) pointed at it and signed in as user 1.
    /// </summary>
    public sealed class AppServer : ApiServer
    {
        private readonly string _preferences = Path.Combine(Path.GetTempPath(), "galdetia-prefs-" + Guid.NewGuid().ToString("N") + ".json");

        public AppServer() : base(true)
        {
            Seed(new BSMSetting { ID = 1, PickByDriver = true });

            Preferences.FilePath = _preferences;
            AppContainer.RegisterDependencies();
            AppContainer.Resolve<IAppSettings>().ServerUrlSetting = Url;
            AppContainer.Resolve<IAuthenticationService>().AuthenticateAsync("ann", "1234").GetAwaiter().GetResult();
        }

        public T Resolve<T>()
        {
            return AppContainer.Resolve<T>();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            File.Delete(_preferences);
        }
    }

    /// <summary>
    /// The app's services share one static container, so their tests run one after another.
    /// </summary>
    [CollectionDefinition(Name)]
    public class AppServerCollection : ICollectionFixture<AppServer>
    {
        public const string Name = "App services";
    }
}
