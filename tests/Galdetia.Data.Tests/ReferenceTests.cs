using System.Linq;
using System.Threading.Tasks;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Xunit;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// The reference lists of movements, customers and suppliers.
    /// </summary>
    public class ReferenceTests
    {
        [Fact]
        public async Task ReferenceListsLeaveDeletedRowsOut()
        {
            using var db = new TestDatabase();
            db.Seed(new BSMAnalysis { ID = 1, Description = "Damage", NLIssueID = 5 }, new BSMAnalysis { ID = 2, Deleted = true },
                new BSMAnalysis { ID = 3, Deleted = false }, new BSMNominalAnalysisUsers { AnalysisID = 3, UserID = 1 },
                new BSMWriteOffCategoryVw { ID = 7, Description = "Damaged" },
                new InternalArea { InternalAreaID = 1, InternalAreaName = "Zeta" }, new InternalArea { InternalAreaID = 2, InternalAreaName = "Alpha" },
                new BSMInternalArea { InternalAreaID = 5, InternalAreaName = "Office" }, new BSMInternalAreasUser { InternalAreaID = 5, UserID = 1 },
                new BSMDriver { ID = 1, Driver = "Dan" }, new BSMDriver { ID = 2, Driver = "Gone", Deleted = true });
            var analysis = new AnalysisService(db.Services);
            var areas = new InternalAreaService(db.Services);
            var drivers = new DriverService(db.Services);

            // Analysis 2 is marked deleted and is left out; 3 stays, since its Deleted is false.
            Assert.Equal(new long[] { 1, 3 }, (await analysis.GetAllAnalysisAsync()).Select(a => a.ID).OrderBy(i => i));
            // Lookup by id also skips the deleted row, unlike the collection bay lookup, which
            // still finds one.
            Assert.Null(await analysis.GetAnalysisByIdAsync(2));
            // User 1 is linked only to analysis 3, which was seeded without a description, yet the
            // one row returned reads "Default".
            Assert.Equal("Default", Assert.Single(await analysis.GetAnalysisByUserIdAsync(1)).Description);
            Assert.Equal("Damaged", Assert.Single(await analysis.GetAllWriteOffReasonsAsync()).Description);
            // Stock-in references come from the analyses that are not deleted: 1 gives issue 5,
            // and 3, seeded without one, gives 0.
            Assert.Equal(new long[] { 5, 0 }, (await new StockService(db.Services).GetStockInReferencesAsync()).Select(a => a.NLIssueID));
            // Areas come back sorted by name, so Alpha comes before Zeta even though Zeta has id
            // 1.
            Assert.Equal(new[] { "Alpha", "Zeta" }, (await areas.GetInternalAreasAsync()).Select(a => a.InternalAreaName));
            Assert.Equal("Zeta", (await areas.GetInternalAreaByIdAsync(1)).InternalAreaName);
            // A user's areas come from BSMInternalArea and its user links, not from InternalArea.
            Assert.Equal("Office", Assert.Single(await areas.GetInternalAreasByUserIdAsync(1)).InternalAreaName);
            Assert.Equal("Dan", Assert.Single(await drivers.GetAllDriversAsync()).DriverName);
            // A deleted driver cannot be found by id either.
            Assert.Null(await drivers.GetDriverByIdAsync(2));
        }

        [Fact]
        public async Task CustomersAreFoundByNumberOrNameWithAddressesAndHold()
        {
            using var db = new TestDatabase();
            db.Seed(new SLCustomerAccount { SLCustomerAccountID = 1, CustomerAccountNumber = "C001", CustomerAccountName = "Acme Ltd", CreditLimit = 100 },
                new SLCustomerAccount { SLCustomerAccountID = 2, CustomerAccountNumber = "C002", CustomerAccountName = "" },
                new SLCustomerAccount { SLCustomerAccountID = 3, CustomerAccountNumber = "C003", CustomerAccountName = "Acme Trading", AccountIsOnHold = true },
                new CustDeliveryAddress { CustDeliveryAddressID = 1, CustomerID = 1, Description = "Depot", PostCode = "AB1 2CD" },
                new CustDeliveryAddress { CustDeliveryAddressID = 2, CustomerID = 1, Description = "Shop", PostCode = "ZZ9" });
            var customers = new CustomerService(db.Services);

            // The customer C002, whose name is empty, is left out, and the rest are sorted by
            // name.
            Assert.Equal(new[] { "Acme Ltd", "Acme Trading" }, customers.GetCustomers().Select(c => c.CustomerAccountName).ToList());
            Assert.Equal(100, Assert.Single(await customers.GetCustomersByNumber("C001")).CreditLimit);
            // The name search matches on part of the name, so "Acme" finds both Acme accounts.
            Assert.Equal(2, (await customers.GetCustomersByName("Acme")).Count);
            // This list counts all three accounts, the one with the empty name included.
            Assert.Equal(3, (await customers.GetCustomersList()).Count);
            // The search text "AB1" matches only the address with postcode "AB1 2CD".
            Assert.Equal("Depot", Assert.Single(await customers.GetCustomerDeliveryAddresses(1, "AB1")).Description);
            Assert.True(await customers.CheckCustomerOnHold(3));
            Assert.False(await customers.CheckCustomerOnHold(1));
        }

        [Fact]
        public async Task SuppliersAndTheirItemsAreFound()
        {
            using var db = new TestDatabase();
            db.Seed(new PLSupplierAccount { PLSupplierAccountID = 1, SupplierAccountNumber = "S1", SupplierAccountName = "Acme Supplies" },
                new PLSupplierAccount { PLSupplierAccountID = 2, SupplierAccountNumber = "S2", SupplierAccountName = "Bolt Co" },
                new StockItemSupplier { ItemID = 100, Preferred = true, SupplierStockCode = "AC-100" },
                new StockItemSupplier { ItemID = 101, SupplierStockCode = "AC-101" },
                new BSMOutstandingPOsVw { POPOrderReturnID = 50, PLSupplierAccountID = 2, SupplierAccountName = "Bolt Co", SupplierAccountNumber = "S2" });
            var suppliers = new SupplierService(db.Services);
            var orders = new PurchaseOrderService(db.Services);

            // The name search ignores case: "acme" finds "Acme Supplies".
            Assert.Equal("Acme Supplies", Assert.Single(await suppliers.GetSuppliersByNameAsync("acme")).SupplierAccountName);
            Assert.Equal(new[] { "Acme Supplies", "Bolt Co" }, suppliers.GetSuppliers().Select(s => s.SupplierAccountName).ToList());
            Assert.Equal(2, (await suppliers.GetSuppliersList()).Count);
            // Item 100's supplier row is marked preferred, and its code is the one returned.
            Assert.Equal("AC-100", await suppliers.GetSupplierCodeByItemIdAsync(100));
            // Item 101's only supplier row is not preferred, and GoodsHoldingService answers null
            // for it.
            Assert.Null(await new GoodsHoldingService(db.Services).GetSupplierCodeByItemIdAsync(101));
            Assert.Equal("WIDGET", Assert.Single(await suppliers.GetStockItemsBySupplierCodeAsync("AC")).Code);
            // Purchase order suppliers come from the outstanding orders view, so only supplier 2,
            // which has an open order, is listed.
            Assert.Equal(2, Assert.Single(await orders.GetPurchaseOrderSuppliersAsync()).ID);
            Assert.Equal(2, (await orders.GetAllSuppliersAsync()).Count);
        }
    }
}
