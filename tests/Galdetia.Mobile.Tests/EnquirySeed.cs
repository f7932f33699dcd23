using System.Linq;
using Galdetia.Data.Models;
using Galdetia.Mobile.Tests.Harness;

namespace Galdetia.Mobile.Tests
{
    /// <summary>
    /// The stock the enquiries read, as the ERP holds it. User ann (PIN 1234) works from Main (1);
    /// Annex is 2. Items 100 WIDGET "Widget" (preferred supplier code ACME-W1, barcode
    /// 5012345678900, units Each and Box), 101 BOLT "Bolt" and 102 NUT "Hex nut" (unit Each).
    /// Bins: 1000 A1 WIDGET in Main (7, 1 allocated), 1001 B1 WIDGET in Annex (3), 1002 A1 BOLT in
    /// Main (40, 4 allocated), 1003 A2 WIDGET in Main (10, 2 allocated). Open POs for WIDGET:
    /// PO0500 in Main (15 outstanding), PO0501 in Annex (8). Allocations of WIDGET: SO0700 CUST01
    /// 1 and SO0701 CUST02 2.
    /// </summary>
    internal static class EnquirySeed
    {
        public static void SeedStock(this GaldetiaServer server, bool useGS1 = false)
        {
            server.SeedUser(defaultWarehouseId: 1);
            server.SeedSettings(settings => settings.UseGS1 = useGS1);
            server.SeedWarehouse(1, "Main");
            server.SeedWarehouse(2, "Annex");
            server.Execute($@"
INSERT INTO StockItem (ItemID, Code, Name, StockItemStatusID) VALUES (100, 'WIDGET', 'Widget', 0), (101, 'BOLT', 'Bolt', 0), (102, 'NUT', 'Hex nut', 0);
INSERT INTO BSMStockListVw (ItemID, Code, Name, SageBatchTracked) VALUES (100, 'WIDGET', 'Widget', 0), (101, 'BOLT', 'Bolt', 0), (102, 'NUT', 'Hex nut', 0);
INSERT INTO WarehouseItem (WarehouseItemID, WarehouseID, ItemID) VALUES (10, 1, 100), (11, 2, 100), (12, 1, 101);
INSERT INTO BinItem (BinItemID, ItemID, WarehouseItemID, BinName, ConfirmedQtyInStock, UnconfirmedQtyInStock, QuantityAllocatedSOP, QuantityAllocatedStock, QuantityAllocatedBOM, QuantityReserved, AllocationPriority) VALUES
 (1000, 100, 10, 'A1', 5, 2, 1, 0, 0, 0, 1), (1001, 100, 11, 'B1', 3, 0, 0, 0, 0, 0, 1), (1002, 101, 12, 'A1', 40, 0, 4, 0, 0, 0, 1), (1003, 100, 10, 'A2', 10, 0, 2, 0, 0, 0, 2);
INSERT INTO BSMStockVw (ItemID, Code, StockName, SageBatchTracked, BinItemID, BinName, WarehouseID, WarehouseName, WarehouseItemID, BinQtyInStock, Allocated, AllocationPriority) VALUES
 (100, 'WIDGET', 'Widget', 0, 1000, 'A1', 1, 'Main', 10, 7, 1, 1), (100, 'WIDGET', 'Widget', 0, 1001, 'B1', 2, 'Annex', 11, 3, 0, 1),
 (101, 'BOLT', 'Bolt', 0, 1002, 'A1', 1, 'Main', 12, 40, 4, 1), (100, 'WIDGET', 'Widget', 0, 1003, 'A2', 1, 'Main', 10, 10, 2, 2);
INSERT INTO BSMBarcode (ID, ItemID, GTIN, Multiplier, Deleted, IsGS1Gtin) VALUES (1, 100, '5012345678900', 6, 0, 0);
INSERT INTO Unit (UnitID, Name) VALUES (1, 'Each'), (2, 'Box');
INSERT INTO StockItemUnit (ItemID, UnitID) VALUES (100, 1), (100, 2), (101, 1), (102, 1);
INSERT INTO StockItemSupplier (ItemID, Preferred, SupplierStockCode) VALUES (100, 1, 'ACME-W1'), (100, 0, 'OTHER-W');
INSERT INTO POPOrderReturn (POPOrderReturnID, SupplierID, DocumentNo, DocumentDate, DocumentTypeID, DocumentStatusID, DocumentPrintStatusID, WarehouseID) VALUES
 (500, 1, 'PO0500', '2024-03-01 00:00:00', 0, 0, 0, 1), (501, 1, 'PO0501', '2024-03-08 00:00:00', 0, 0, 0, 2);
INSERT INTO BSMOutstandingPODetailsVw (POPOrderReturnID, ItemID, WarehouseID, LineQuantity, ReceiptReturnQuantity) VALUES (500, 100, 1, 20, 5), (501, 100, 2, 8, 0);
INSERT INTO BSMSOPAllocationVw (SOPAllocationLineID, SOPOrderReturnID, SOPOrderReturnLineID, DocumentNumber, CustomerID, CustomerAccount, StockItemTypeID, LineTypeID, BinItemID, ItemID, WarehouseID, WarehouseItemID, PrintSequenceNumber, AllocatedQty, LineQty, QuantityPicked, OrderedQty, DespatchedQty, BinFreeOrderLine, BinFreeStock, BinStock) VALUES
 (1, 700, 7001, 'SO0700', 1, 'CUST01', 0, 0, 1000, 100, 1, 10, 1, 1, 1, 0, 1, 0, 0, 0, 0), (2, 701, 7011, 'SO0701', 2, 'CUST02', 0, 0, 1003, 100, 1, 10, 1, 2, 2, 0, 2, 0, 0, 0, 0);");
        }

        /// <summary>
        /// The barcode row saved for the code, or null.
        /// </summary>
        public static BSMBarcode Barcode(this GaldetiaServer server, string gtin)
        {
            return server.Query(context => context.BSMBarcode.SingleOrDefault(b => b.GTIN == gtin));
        }
    }
}
