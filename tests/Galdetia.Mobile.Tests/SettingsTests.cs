using Galdetia.Mobile.Tests.Harness;
using Galdetia.Mobile.Xamarin.Services.General;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// Setting the device up for the server and its user.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void SavedServerAndUserPassTheConnectionTestAndTheLogInPageTakesTheUser()
        {
            using var server = new GaldetiaServer();
            using var device = new TestDevice();

            Assert.Contains("=== Settings ===", device.Do("tap logo.png"));
            device.Do("type 1 " + server.Url, "type 2 ann");
            string screen = device.Do("tap Test");

            Assert.Contains("toast: Connection OK", screen);
            Assert.Equal(server.Url, device.Setting(AppSettings.ServerUrlKey));
            Assert.Contains("Logging in as ann.", device.Do("back"));
        }

        [Fact]
        public void ScannedSettingsBarcodeReachesTheSettingsPageAndIsSaved()
        {
            using var server = new GaldetiaServer();
            using var device = new TestDevice();

            Assert.Contains("scan not delivered: the scanner is suspended", device.Do("scan x;y;z"));
            device.Do("tap logo.png");
            string screen = device.Do("scan " + server.Url + ";bob;x");

            Assert.Contains("[2] Username: bob", screen);
            Assert.Contains("toast: Saved successfully.", screen);
            Assert.Equal(server.Url, device.Setting(AppSettings.ServerUrlKey));
            Assert.Contains("Data wasn't in a recognized format.", device.Do("scan nonsense"));
        }

        [Fact]
        public void RefreshNeedsASignInAndThenReadsTheServerSettings()
        {
            using var server = new GaldetiaServer();
            server.SeedUser();
            using var device = new TestDevice(server, "ann");

            Assert.Contains("toast: Log in to use this action.", device.Do("tap logo.png", "tap Refresh"));
            device.Do("back", "type 1 1234", "tap Menu", "row 2");
            server.SeedSettings(settings => settings.UseGS1 = true);

            Assert.Contains("toast: Server settings refreshed.", device.Do("tap Refresh"));
            Assert.Contains("\"UseGS1\":true", device.Setting(AppSettings.ServerSettingsKey));
        }
    }
}
