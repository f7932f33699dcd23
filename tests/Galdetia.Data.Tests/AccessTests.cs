using System;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Common.Exceptions;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// The server clock and settings, signing in, the external settings.
    /// </summary>
    public class AccessTests
    {
        [Fact]
        public async Task ServerClockAndSettingsAreRead()
        {
            // Every test builds its own TestDatabase and disposes it at the end, so the data
            // seeded in one test never reaches another.
            using var db = new TestDatabase();
            var settings = new BSMSettingService(db.Services);

            var now = await settings.GetServerDateAsync();

            // Read from the database's getdate(): the local-clock fallback would be of kind Local.
            Assert.Equal(DateTimeKind.Unspecified, now.Kind);
            // The database clock and the test machine clock are both read "now", so one minute
            // either way allows for the gap between them.
            Assert.InRange(now, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            Assert.Equal(1, (await settings.GetAsync()).ID);
            var dto = await new ServerSettingService(db.Services).GetAsync();
            // UseGS1 and ScanBinLabel are the values in the settings row that TestDatabase starts
            // with.
            Assert.True(dto.UseGS1);
            Assert.False(dto.ScanBinLabel);
        }

        [Fact]
        public async Task UserSignsInByPinAndHoldsATokenUntilItIsDeactivated()
        {
            using var db = new TestDatabase();
            var tokens = new TokenService(db.Services);

            var user = await new UserService(db.Services).GetUserAsync("1234");
            // The token is saved for user 1 on device "dev1" and runs out a day from now.
            Assert.True(await tokens.SaveAsync(user, "tok", DateTime.Now.AddDays(1), "dev1"));

            Assert.Equal(1, user.Id);
            Assert.True((await new UserService(db.Services).GetUserByIdAsync(2)).AllWarehouses);
            Assert.Equal(1, (await tokens.GetActiveTokenAsync("tok", useCache: true)).UserID);
            Assert.Equal("tok", (await tokens.GetActiveTokenByUserAndDeviceAsync(1, "dev1")).Token);
            Assert.NotNull(await tokens.DeactivateTokenAsync("tok"));
            // Even with useCache the lookup finds nothing after deactivation, so deactivating has
            // to reach past the cache as well.
            Assert.Null(await tokens.GetActiveTokenAsync("tok", useCache: true));
        }

        [Fact]
        public async Task UnknownOrDeletedPinSignsNobodyIn()
        {
            using var db = new TestDatabase();
            // User 3 has a PIN but is marked deleted; below, that PIN signs nobody in, the same as
            // a PIN nobody holds.
            db.Seed(new BSMUser { ID = 3, PIN = "5555", Deleted = true });
            var users = new UserService(db.Services);

            Assert.Null(await users.GetUserAsync("0000"));
            Assert.Null(await users.GetUserAsync("5555"));
        }

        [Fact]
        public async Task ExpiredTokenIsRefused()
        {
            using var db = new TestDatabase();
            // This row is seeded with only user, token and device set, and the test expects such a
            // token to be refused.
            db.Seed(new BSMUserToken { UserID = 1, Token = "old", DeviceID = "dev1" });
            // This token lives only in the memory cache and is refused even with useCache, so a
            // cache entry alone does not make a token active.
            db.Services.GetRequiredService<IMemoryCache>().Set("cached", new BSMUserToken { Token = "cached" });
            var tokens = new TokenService(db.Services);

            Assert.Null(await tokens.GetActiveTokenAsync("old"));
            Assert.Null(await tokens.GetActiveTokenAsync("cached", useCache: true));
            // Deactivating a token that is not active throws, while an unknown token merely reads
            // as null.
            await Assert.ThrowsAsync<EntityNotFoundException>(() => tokens.DeactivateTokenAsync("old"));
        }

        [Fact]
        public async Task ExternalSettingsAreWrittenAndRead()
        {
            using var db = new TestDatabase();
            var external = new ExternalService(db.Services);

            Assert.True(await external.UpsertExternalSettings(new ExternalDTO { EosId = "EOS1", Item = "A" }));
            // An upsert for an EosId that already exists updates its row instead of adding one.
            // After two upserts for EOS1 and one insert for EOS2 there are 2 rows, and EOS1 holds
            // the later values.
            Assert.True(await external.UpsertExternalSettings(new ExternalDTO { EosId = "EOS1", Item = "B", HoldPick = true }));
            Assert.True(await external.InsertExternalSettings(new ExternalDTO { EosId = "EOS2" }));

            Assert.Equal(2, (await external.GetExternalSettings()).Count);
            var first = Assert.Single(await external.GetExternalSettingsByEosId("EOS1"));
            Assert.Equal("B", first.Item);
            Assert.True(first.HoldPick);
            // Id 1 is the first row written, the EOS1 one.
            Assert.Equal("EOS1", (await external.GetExternalSettingsById(1)).EosId);
        }
    }
}
