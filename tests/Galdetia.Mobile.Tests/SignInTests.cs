using Galdetia.Mobile.Tests.Harness;
using Galdetia.Mobile.Xamarin.Services.General;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// Signing in with user name and PIN.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void RightPinOpensTheMainMenuWithTheServerSettingsAndTheUsersWarehouses()
        {
            using var server = new GaldetiaServer();
            server.SeedUser();
            server.SeedSettings(settings => settings.UseGS1 = true);
            server.SeedWarehouse(1, "Main");
            using var device = new TestDevice(server, "ann");

            Assert.Contains("Logging in as ann.", device.Do());
            string screen = device.Do("type 1 1234");

            Assert.Contains("=== Main Menu ===", screen);
            Assert.Contains("(Issue Return)", screen);
            Assert.Contains("\"UseGS1\":true", device.Setting(AppSettings.ServerSettingsKey));
            Assert.Contains("\"Name\":\"Main\"", device.Setting(AppSettings.DeviceUserWarehousesKey));
        }

        [Fact]
        public void ShortOrWrongPinShowsItsMessageAndStaysOnLogIn()
        {
            using var server = new GaldetiaServer();
            server.SeedUser();
            using var device = new TestDevice(server, "ann");

            Assert.Contains("alert: Log in: PIN has to be at least 3 characters long.", device.Do("type 1 12"));
            string screen = device.Do("answer OK", "type 1 9999");

            Assert.Contains("alert: Log in: Incorrect username or PIN.", screen);
            Assert.Contains("[1] PIN: _", device.Do("answer OK"));
            Assert.Null(device.Setting(AppSettings.AccessTokenKey));
        }

        [Fact]
        public void WithoutSettingsOrWithTheServerDownNobodySignsIn()
        {
            using (var device = new TestDevice())
            {
                Assert.Contains("alert: Log in: Configure settings by double-tapping the logo.", device.Do("tap LOGIN"));
            }

            using var server = new GaldetiaServer();
            server.SeedUser();
            using (var device = new TestDevice(server, "ann"))
            {
                server.Dispose();

                Assert.Contains("alert: Log in: Unable to reach the server.", device.Do("type 1 1234"));
            }
        }
    }
}
