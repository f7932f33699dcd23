using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Tests.Harness;
using Galdetia.Mobile.Xamarin.Services.General;
using Xunit;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// An expired session (a 401) and the sounds page.
    /// </summary>
    public class SessionTests
    {
        [Fact]
        public async Task ActionRefusedForAnEndedSessionRunsAgainAfterSigningInOnThePageOverIt()
        {
            using var server = new GaldetiaServer();
            server.SeedUser();
            server.SeedSettings();
            using var device = TestDevice.SignedIn(server);
            device.Do("tap Menu", "row 2");
            string token = device.Setting(AppSettings.AccessTokenKey);
            var client = server.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            (await client.PutAsJsonAsync("api/token/deactivate", new TokenDTO { Token = token })).EnsureSuccessStatusCode();

            string screen = device.Do("tap Refresh");

            Assert.Contains("toast: You've been logged out. Please log in again.", screen);
            Assert.Contains("Logging in as ann.", screen);
            screen = device.Do("type 1 1234");
            Assert.Contains("=== Settings ===", screen);
            Assert.Contains("toast: Server settings refreshed.", screen);
            Assert.NotEqual(token, device.Setting(AppSettings.AccessTokenKey));
        }

        [Fact]
        public void SoundsPagePlaysEachSound()
        {
            using var server = new GaldetiaServer();
            server.SeedUser();
            using var device = TestDevice.SignedIn(server);

            Assert.Contains("=== Sounds ===", device.Do("tap Sounds"));
            Assert.Contains("tone: PropNack", device.Do("tap Alert"));
            Assert.Contains("tone: PropAck", device.Do("tap Confirmed"));
        }
    }
}
