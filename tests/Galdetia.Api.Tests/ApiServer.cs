using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Galdetia.Tests;

namespace Galdetia.Api.Tests
{
    /// <summary>
    /// The server on a temporary database file, seeded through the data context: user 1 (PIN 1234),
    /// analysis 5, driver 7, customer 3 with delivery address 9, warehouse 1 with item 100 in
    /// warehouse item 10 and bin 1000 "A1" (7 in stock, 1 allocated, priority 1), barcode
    /// 5012345678900 packing 6. There is no settings row.
    /// </summary>
    public class ApiServer : GaldetiaServerBase
    {
        public ApiServer() : this(false)
        {
        }

        protected ApiServer(bool kestrel) : base(kestrel)
        {
            Seed(new BSMUser { ID = 1, UserName = "ann", PIN = "1234" },
                new BSMAnalysis { ID = 5, Deleted = false, Description = "Scrap" },
                new BSMDriver { ID = 7, Driver = "Dan" },
                new SLCustomerAccount { SLCustomerAccountID = 3, CustomerAccountNumber = "ACME01", CustomerAccountName = "Acme Ltd" },
                new CustDeliveryAddress { CustDeliveryAddressID = 9, CustomerID = 3, PostalName = "Acme Depot" },
                new Warehouse { WarehouseID = 1, Name = "Main" },
                new WarehouseItem { WarehouseItemID = 10, WarehouseID = 1, ItemID = 100 },
                new BinItem { BinItemID = 1000, ItemID = 100, WarehouseItemID = 10, BinName = "A1", ConfirmedQtyInStock = 7, QuantityAllocatedSOP = 1, AllocationPriority = 1 },
                new BSMBarcode { ItemID = 100, GTIN = "5012345678900", Multiplier = 6 });
            Execute($"INSERT INTO BSMStockVw (ItemID, SageBatchTracked, BinItemID, BinName, WarehouseID, WarehouseName, WarehouseItemID, BinQtyInStock, Allocated, AllocationPriority) VALUES (100, 0, 1000, 'A1', 1, 'Main', 10, 7, 1, 1)");
        }

        public Task<AuthResult> SignInAsync(string pin)
        {
            return PostAsync<AuthResult>(CreateClient(), "api/token", new UserDTO { UserName = "ann", PIN = pin });
        }

        /// <summary>
        /// A client that sends a fresh token of user 1.
        /// </summary>
        public async Task<HttpClient> SignedInClientAsync()
        {
            var client = CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (await SignInAsync("1234")).AccessToken);
            return client;
        }

        public static async Task<T> PostAsync<T>(HttpClient client, string uri, object body)
        {
            var response = await client.PostAsJsonAsync(uri, body);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }
    }
}
