using System.Collections.Generic;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Xunit;

namespace Galdetia.Api.Tests
{
    /// <summary>
    /// The routes the app calls, over HTTP, with the URLs its GetUri builds.
    /// </summary>
    public class RouteTests : IClassFixture<ApiServer>
    {
        private readonly ApiServer _server;

        public RouteTests(ApiServer server)
        {
            _server = server;
        }

        [Fact]
        public async Task RightPinGivesATokenThatOpensRoutesUntilItIsDeactivated()
        {
            // PIN "1234" signs in user 1; the token it returns is then sent as a bearer token on
            // every call this client makes.
            var result = await _server.SignInAsync("1234");
            var client = _server.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result.AccessToken);

            Assert.True(result.Success);
            Assert.Equal(1, result.User.Id);
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("api/drivers")).StatusCode);
            // A token the server never issued answers 404, and the error message is the token text
            // itself.
            var unknown = await client.PutAsJsonAsync("api/token/deactivate", new TokenDTO { Token = "unknown" });
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
            Assert.Equal("unknown", (await unknown.Content.ReadFromJsonAsync<ApiErrorDTO>()).Message);
            // This deactivates the token the client is itself sending. The 401 that follows shows
            // the token is checked on each request, not only at sign-in.
            var deactivated = await client.PutAsJsonAsync("api/token/deactivate", new TokenDTO { UserId = 1, Token = result.AccessToken });
            Assert.False((await deactivated.Content.ReadFromJsonAsync<TokenDTO>()).IsActive);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/drivers")).StatusCode);
        }

        [Fact]
        public async Task WrongPinOrAnotherUsersNameSignsNobodyIn()
        {
            var result = await _server.SignInAsync("9999");
            // A PIN only signs in together with the user name it belongs to: "1234" under "carl"
            // fails, while under "ANN" it succeeds.
            var otherName = await ApiServer.PostAsync<AuthResult>(_server.CreateClient(), "api/token", new UserDTO { UserName = "carl", PIN = "1234" });

            Assert.False(result.Success);
            Assert.Null(result.AccessToken);
            Assert.False(otherName.Success);
            Assert.True((await ApiServer.PostAsync<AuthResult>(_server.CreateClient(), "api/token", new UserDTO { UserName = "ANN", PIN = "1234" })).Success);
        }

        [Fact]
        public async Task RequestWithoutAKnownTokenIsRefused()
        {
            var client = _server.CreateClient();
            // The request is refused with no Authorization header at all, and again below with a
            // bearer token that was never issued.
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/analysis/5")).StatusCode);

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "made-up");
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/analysis/5")).StatusCode);
        }

        [Fact]
        public async Task PingAnswersTheServerNameWithoutAToken()
        {
            // Ping is the one route here called without a token, and it answers a plain string
            // rather than JSON.
            Assert.Equal("Depot server", await _server.CreateClient().GetStringAsync("api/ping"));
        }

        [Fact]
        public async Task AnalysisIsReadById()
        {
            var client = await _server.SignedInClientAsync();

            Assert.Equal("Scrap", (await client.GetFromJsonAsync<AnalysisDTO>("api/analysis/5")).Description);
            // A missing analysis answers 204 No Content, not 404 as an unknown token does.
            Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync("api/analysis/6")).StatusCode);
        }

        [Fact]
        public async Task BarcodeMultiplierIsReadAndAFailingServiceAnswers500WithItsMessage()
        {
            var client = await _server.SignedInClientAsync();

            // The multiplier comes back as a bare JSON number; 6 is what the test data holds for
            // this GTIN.
            Assert.Equal(6m, await client.GetFromJsonAsync<decimal>("api/barcodes/multiplier/5012345678900"));
            // With no settings row the insert fails inside the data service.
            var failed = await client.PostAsJsonAsync("api/barcodes", new BarcodeDTO { ItemId = 100, GTIN = "123" });
            // An exception inside a data service reaches the client as 500, with its message in an
            // ApiErrorDTO.
            Assert.Equal(HttpStatusCode.InternalServerError, failed.StatusCode);
            Assert.NotEmpty((await failed.Content.ReadFromJsonAsync<ApiErrorDTO>()).Message);
        }

        [Fact]
        public async Task StockBinsOfAWarehouseItemAndPriorityCountAreAnswered()
        {
            var client = await _server.SignedInClientAsync();

            var bin = Assert.Single(await client.GetFromJsonAsync<List<BinItemDTO>>("api/bins/getStockBins?itemId=100&warehouseItemId=10"));
            Assert.Equal(("A1", 10L, 7m), (bin.BinName, bin.WarehouseItemID, bin.Qty));
            // An empty warehouseItemId answers an empty list, not an error.
            Assert.Empty(await client.GetFromJsonAsync<List<BinItemDTO>>("api/bins/getStockBins?itemId=100&warehouseItemId="));
            // This answers an int: 1 when allocation priority 1 is already taken for that
            // warehouse and item, and 0 for priority 2, which is free.
            Assert.Equal(1, await client.GetFromJsonAsync<int>("api/bins/binAllocationPriorityExists?allocationPriority=1&warehouseId=1&itemId=100"));
            Assert.Equal(0, await client.GetFromJsonAsync<int>("api/bins/binAllocationPriorityExists?allocationPriority=2&warehouseId=1&itemId=100"));
        }

        [Fact]
        public async Task CustomersAndTheirAddressesAreFoundAsSearchResults()
        {
            var client = await _server.SignedInClientAsync();

            var customer = Assert.Single(await client.GetFromJsonAsync<List<CustomerSearchDTO>>("api/customer/customerByName?accountName=Acme"));
            Assert.Equal("ACME01", customer.CustomerAccountNumber);
            // An empty search string matches every delivery address of customer 3.
            var address = Assert.Single(await client.GetFromJsonAsync<List<DeliveryAddressSearchDTO>>("api/customer/customerDeliveryAddresses?customerId=3&search="));
            Assert.Equal("Acme Depot", address.PostalName);
        }

        [Fact]
        public async Task DriversAreListedAndReadById()
        {
            var client = await _server.SignedInClientAsync();

            Assert.Equal("Dan", Assert.Single(await client.GetFromJsonAsync<List<DriverDTO>>("api/drivers")).DriverName);
            Assert.Equal(7, (await client.GetFromJsonAsync<DriverDTO>("api/drivers/7")).ID);
        }
    }
}
