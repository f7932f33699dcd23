using System;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Xunit;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// Receiving a purchase order.
    /// </summary>
    public class PurchaseOrderTests
    {
        [Fact]
        public async Task OrderIsFoundItsLinesListedAndReceiptRecorded()
        {
            using var db = new TestDatabase();
            // The order has lines in two warehouses: 10 ordered with 4 received in warehouse 1,
            // and 5 ordered in warehouse 2.
            db.Seed(new PLSupplierAccount { PLSupplierAccountID = 1, SupplierAccountName = "Acme Supplies" },
                new POPOrderReturn { POPOrderReturnID = 50, SupplierID = 1, DocumentNo = "0000001234", DocumentDate = new DateTime(2024, 3, 1), WarehouseID = 1 },
                new BSMOutstandingPOsVw { POPOrderReturnID = 50, PLSupplierAccountID = 1, NoOfItems = 2, DocumentNo = "0000001234" },
                new BSMOutstandingPODetailsVw { POPOrderReturnID = 50, ItemID = 100, WarehouseID = 1, LineQuantity = 10, ReceiptReturnQuantity = 4 },
                new BSMOutstandingPODetailsVw { POPOrderReturnID = 50, ItemID = 100, WarehouseID = 2, LineQuantity = 5 },
                new BSMPOPExpectedStockItems { POPOrderReturnLineID = 501, POPOrderReturnID = 50, ItemID = 100, WarehouseID = 1, LineQuantity = 10 },
                new BSMPOPExpectedStockItems { POPOrderReturnLineID = 502, POPOrderReturnID = 50, ItemID = 100, WarehouseID = 2, LineQuantity = 5 });
            var settings = await new ServerSettingService(db.Services).GetAsync();
            var orders = new PurchaseOrderService(db.Services, settings, db.User);
            var transactions = new TransactionService(db.Services);
            var stock = new StockService(db.Services);

            // The barcode "1234" finds the order whose document number is "0000001234".
            var order = await orders.GetPurchaseOrderFromBarcodeAsync("1234");
            await transactions.UpsertPOLineTransaction(new TransactionDTO { PurchaseOrderLineID = 501, BatchReference = "GRN1", StockItemID = 100, BinItemID = 1000, Quantity = 3 });
            // This is the same line and batch reference again, so the quantity 4 replaces the 3
            // rather than adding to it: one row holding 4.
            await transactions.UpsertPOLineTransaction(new TransactionDTO { PurchaseOrderLineID = 501, BatchReference = "GRN1", Quantity = 4 });

            Assert.Equal(50, order.ID);
            Assert.Equal(2, order.NoOfLines);
            Assert.Equal("0000001234", (await orders.GetPurchaseOrderByIdAsync(50)).DocumentNo);
            Assert.Equal(2, Assert.Single(await orders.GetPurchaseOrdersBySupplierIdAsync(1)).NoOfLines);
            Assert.Equal(501, Assert.Single(await orders.GetPurchaseOrderLinesForIdAsync(50)).POPOrderReturnLineID);
            Assert.Equal(4, db.Context.BSMTransaction.Single().Quantity);
            // On order in warehouse 1 is 10 ordered minus 4 received, which is 6.
            Assert.Equal(6, await stock.GetStockItemOnOrderQtyAsync(100, 1));
            Assert.Equal(6, Assert.Single(await stock.GetStockItemOpenPOs(100, 1)).Outstanding);
            // Warehouse 0 takes in the open lines of both warehouses.
            Assert.Equal(2, (await stock.GetStockItemOpenPOs(100, 0)).Count);
            db.NextRequest();
            // The clear runs as a later request and returns the number of rows removed, 1.
            Assert.Equal(1, await transactions.ClearOutDevicePOTransactionsAsync(501, "GRN1"));
            Assert.Empty(db.Context.BSMTransaction);
        }
    }
}
