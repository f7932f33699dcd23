/*
 * Turns scanned barcodes and IDs into stock item DTOs and gathers the stock figures shown for an
 * item: bin levels, allocations, outstanding purchase orders, open stocktake count rows and
 * split-item definitions. Most barcode lookups build raw SQL over BSMStockListVw or StockItem.
 * When the server settings enable an external barcode table, that table is joined to the item by
 * ItemID (mapping type 1) or by Code (mapping type 2); otherwise BSMBarcode is joined by ItemID.
 * The scanned text is always sent as a query parameter. NonGS1ScanGetStockItemAsync tries the
 * lookups in a fixed order, and the first match decides the scan type. When a BSMUser is supplied,
 * bin scans are limited to that user's warehouses.
 */
using AutoMapper.QueryableExtensions;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Galdetia.Data.Services {

public partial class StockService : BaseService
{
    /// <summary>
    /// Helper services are created once in the constructor from the same service provider. They
    /// supply settings, warehouse names and IDs, supplier codes and bin rows.
    /// </summary>
    private readonly ServerSettingService _settingsSvc;
    private readonly WarehouseService _warehouseSvc;
    private readonly SupplierService _supplierSvc;
    private readonly BinService _binSvc;
    private readonly PalletService _palletSvc;
    /// <summary>
    /// Stays null when the single-argument constructor is used. In that case GetItemFromBinSqlAsync
    /// applies no warehouse restriction.
    /// </summary>
    private BSMUser _user;
    /// <summary>
    /// Shared prefix for the raw stock-list queries. Its trailing space is needed because the JOIN
    /// and WHERE clauses are appended straight after it.
    /// </summary>
    private const string StockListSQLSelect = "SELECT [BSMStockListVw].* FROM [dbo].[BSMStockListVw] ";
       
    /// <summary>
    /// Chains to the other constructor first, so the helper services already exist when the user is
    /// stored.
    /// </summary>
    public StockService(IServiceProvider serviceProvider, BSMUser user) : this(serviceProvider) 
    {
        _user = user;
    }
       
        
    public StockService(IServiceProvider serviceProvider) : base(serviceProvider)
    {
        _settingsSvc = new ServerSettingService(serviceProvider);
        _warehouseSvc = new WarehouseService(serviceProvider);
        _supplierSvc = new SupplierService(serviceProvider);
        _binSvc = new BinService(serviceProvider);
        _palletSvc = new PalletService(serviceProvider);
    }

    /// <summary>
    /// Gives null when no stock item has this ID.
    /// </summary>
    internal Task<String> GetStockCodeFromIdAsync(long itemId)
    {
        return DataContext.StockItem.Where(s => s.ItemID == itemId).Select(x => x.Code).FirstOrDefaultAsync();
    }

        /// <summary>
        /// Returns the first StockItem whose barcode matches, projected to a StockItemDTO, or null
        /// when none matches. The branch taken depends on settings.ExternalBarcode and
        /// settings.BarcodeMappingType.
        /// </summary>
        internal Task<StockItemDTO> GetStockItemFromBarcodeAsync(string barcode, ServerSettingsDTO settings)
        {
            var sqlText = string.Empty;
            if (settings.ExternalBarcode)
            {
                if (settings.BarcodeMappingType == 1)
                {
                    // In the interpolated parts, {{0}} yields a literal {0}, which FromSqlRaw
                    // later binds to the barcode parameter. The WHERE on the joined table drops
                    // items that have no barcode row, so the LEFT OUTER JOIN acts as a match
                    // filter.
                    sqlText = "SELECT StockItem.* " +
                                       "FROM StockItem " +
                                       $"LEFT OUTER JOIN {settings.BarcodeTableName} ON StockItem.ItemID = {settings.BarcodeTableName}.{settings.BarcodeMappingColumnName} " +
                                       $"WHERE {settings.BarcodeTableName}.{settings.BarcodeColumnName} = {{0}}";
                }
                // Mapping type 2 links the external table by item code instead of by ItemID.
                if (settings.BarcodeMappingType == 2)
                {
                    sqlText = "SELECT StockItem.* " +
                                       "FROM StockItem " +
                                       $"LEFT OUTER JOIN {settings.BarcodeTableName} ON StockItem.Code = {settings.BarcodeTableName}.{settings.BarcodeMappingColumnName} " +
                                       $"WHERE {settings.BarcodeTableName}.{settings.BarcodeColumnName} = {{0}}";
                }
            }
            else
            {
                // Only non-deleted BSMBarcode rows whose GTIN equals the scan are matched.
                sqlText = "SELECT StockItem.* " +
                              "FROM StockItem " +
                              "LEFT OUTER JOIN BSMBarcode ON StockItem.ItemID = BSMBarcode.ItemID " +
                              "WHERE BSMBarcode.Deleted = 0 AND BSMBarcode.GTIN = {0}";
            }

            // The barcode is passed as the value for {0}, so the scanned text is bound as a
            // parameter and never pasted into the SQL.
            return DataContext.StockItem.FromSqlRaw(sqlText, barcode).ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Takes a BinItemID and returns the code of the item stored in that bin, or null when no
        /// such bin exists.
        /// </summary>
        internal Task<String> GetStockCodeFromBinIdAsync(long binId)
        {
            return DataContext.BinItem.Join(DataContext.StockItem,
                            b => b.ItemID,
                            s => s.ItemID,
                            (b, s) => new { b, s })
                            .Where(h => h.b.BinItemID == binId)
                            .Select(x => x.s.Code).FirstOrDefaultAsync();
        }

        /// <summary>
        /// The ID is compared with both BinItemID and ItemID. No ordering is applied, so when a
        /// number matches both a bin and an item, either row may come back.
        /// </summary>
        public Task<StockItemDTO> GetStockItemAsync(long id)
        {
            return DataContext.BSMStockVw.Where(s => (s.BinItemID == id) || (s.ItemID == id))
                   .ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }


        /// <summary>
        /// Splits bin stock between the given warehouse and all other warehouses. Example: bins in
        /// warehouse 1 holding 10 (2 allocated) and 5 (0 allocated), plus a bin in warehouse 2
        /// holding 7 (1 allocated), with warehouseId 1, give StockLevel 15, Allocated 2,
        /// OtherStockLevel 7 and OtherAllocated 1.
        /// </summary>
        public async Task<StockItemDetailDTO> GetItemDetailsAsync(long itemId, long warehouseId)
        {
            StockItemDetailDTO stockItemDetail = new StockItemDetailDTO();
            stockItemDetail.WarehouseName = await _warehouseSvc.GetNameFromIdAsync(warehouseId);
            stockItemDetail.SupplierCode = await _supplierSvc.GetSupplierCodeByItemIdAsync(itemId);
            var binList = await _binSvc.GetBinItemsFromStockItemIdAsync(itemId);


            foreach(BinStockDTO bin in binList)
            {
                if (bin.WarehouseId == warehouseId)
                {
                    stockItemDetail.StockLevel += bin.BinQtyInStock;
                    stockItemDetail.Allocated += bin.Allocated;
                    // This is assigned rather than added, and it uses the same arguments for every
                    // matching bin. OnOrder therefore holds the warehouse's outstanding PO
                    // quantity once, and it keeps its default value when the item has no bin in
                    // this warehouse.
                    stockItemDetail.OnOrder = await GetStockItemOnOrderQtyAsync(itemId, bin.WarehouseId);
                }
                else
                {
                    stockItemDetail.OtherStockLevel += bin.BinQtyInStock;
                    stockItemDetail.OtherAllocated += bin.Allocated;
                }
            }
            // The on-order figure for every other warehouse is taken once, whether or not the item
            // has bins there.
            stockItemDetail.OtherOnOrder = await GetStockItemOnOrderQtyNonDefaultWarehouseAsync(itemId, warehouseId);
            return stockItemDetail;
        }

        /// <summary>
        /// True when a WarehouseItem row links the item to the warehouse.
        /// </summary>
        public Task<bool> IsStockItemStockedAtWarehouse(long itemId, long warehouseId)
        {
            return DataContext.WarehouseItem.Where(w => (w.ItemID == itemId && w.WarehouseID == warehouseId)).AnyAsync();
        }

        public Task<bool> IsStockItemLockedInOrder(long itemId, long warehouseId, decimal moveQuantity)
        {

            // These queries run synchronously, and the result is returned as an already completed
            // task.
            var stockItem = DataContext.StockItem.Where(x => x.ItemID == itemId).FirstOrDefault();
            // All locked orders whose source is SOP are loaded. Each one is then checked with its
            // own query against the item's code.
            List<BSMLockedOrdersVw> lockedOrders = DataContext.BSMLockedOrdersVw.Where(x => x.Source == "SOP").ToList();
            if (lockedOrders.Count() > 0)
                foreach (var order in lockedOrders)
                {
                    // An order counts as locking the item when any of its lines carries the item's
                    // code. The method returns true on the first such order.
                    var exist = DataContext.SOPOrderReturnLine.Where(x => x.SOPOrderReturnID == order.ID && x.ItemCode == stockItem.Code).ToList().Count();
                    if (exist > 0)
                        return Task.FromResult(true);
                }
                          
                return Task.FromResult(false);
        }

        /// <summary>
        /// Outstanding quantity per open PO line is LineQuantity minus ReceiptReturnQuantity, with
        /// a missing value counted as 0. For example, 10 ordered and 4 received adds 6. No rows
        /// gives 0.
        /// </summary>
        public Task<decimal> GetStockItemOnOrderQtyAsync(long itemId, long warehouseId)
        {
            return DataContext.BSMOutstandingPODetailsVw.Where(x => x.ItemID == itemId && x.WarehouseID == warehouseId)
                .Select(x => x.LineQuantity.GetValueOrDefault(0) - x.ReceiptReturnQuantity.GetValueOrDefault(0)).SumAsync();
        }
        /// <summary>
        /// Covers every warehouse except the given one. Here the subtraction happens before the
        /// null default, so a row adds 0 whenever either quantity is null.
        /// </summary>
        private Task<decimal> GetStockItemOnOrderQtyNonDefaultWarehouseAsync(long itemId, long warehouseId)
        {
            return DataContext.BSMOutstandingPODetailsVw.Where(x => x.ItemID == itemId && x.WarehouseID != warehouseId)
                .Select(x => (x.LineQuantity - x.ReceiptReturnQuantity).GetValueOrDefault(0)).SumAsync();
        }

        /// <summary>
        /// Returns the units linked to the item through StockItemUnit. The subquery runs inside the
        /// same database query, and an item with no unit rows gives an empty list.
        /// </summary>
        public Task<List<UnitDTO>> GetStockUnitOfMeasureByItemId(long itemId)
        {
            var subQuery = DataContext.StockItemUnit.Where(s => s.ItemID == itemId).Select(x => x.UnitID);
            return DataContext.Unit.Where(u => subQuery.Any(d => d == u.UnitID))
                .Select(x => x).ProjectTo<UnitDTO>(Mapper.ConfigurationProvider).ToListAsync(); 
        }

        /// <summary>
        /// Lists analysis rows whose Deleted is not true, in ID order. Null fields are given
        /// defaults: "Default", 0, 0 and an empty narrative.
        /// </summary>
        public Task<List<AnalysisDTO>> GetStockInReferencesAsync()
        {
            return DataContext.BSMAnalysis.Where(s => s.Deleted != true).OrderBy(o => o.ID).Select( a => new AnalysisDTO{
                        ID = a.ID,
                        Description = a.Description ?? "Default",
                        NLIssueID = a.NLIssueID ?? 0,
                        NLStockID = a.NLStockID ?? 0,
                        Narrative = a.Narrative ?? ""
                    }).ToListAsync();
        }

        /// <summary>
        /// Lookup order for a scan without case or pallet prefixes: item barcode or code, bin item
        /// ID, split-stock label, serial number, then lot number. The first hit is returned. Scans
        /// carrying a case or pallet prefix skip straight to the label lookup.
        /// </summary>
        public async Task<StockItemDTO> NonGS1ScanGetStockItemAsync(ServerSettingsDTO settings, String barcodeText)
        {
            if (!barcodeText.StartsWith(ScanTypeEnum.GetBarcodePrefix(StockScanTypeEnum.ScanCaseLabel)) && 
                !barcodeText.StartsWith(ScanTypeEnum.GetBarcodePrefix(StockScanTypeEnum.ScanPalletLabel)))
            {
                var item = await GetItemFromStockSqlAsync(settings, barcodeText);
                if (item != null) return item;
                item = await GetItemFromBinSqlAsync(barcodeText);
                if (item != null) return item;
                item = await GetItemFromSplitStockSqlAsync(barcodeText);
                if (item != null) return item;
                item = await GetItemFromSqlAsync(barcodeText, StockScanTypeEnum.ScanSerialLabel, true);
                if (item != null) return item;
                item = await GetItemFromSqlAsync(barcodeText, StockScanTypeEnum.ScanSerialLabel, false);
                if (item != null) return item;
            }
             
            // Reached for prefixed labels, and as the last resort for unprefixed scans that
            // nothing else matched. The method returns null when this also fails.
            var casePallestItem = await GetItemFromCasePalletLabelAsync(settings, barcodeText);
            if (casePallestItem != null) return casePallestItem;
            return null;
        }

        /// <summary>
        /// Uses the same bin lookup as GetItemFromBinSqlAsync but applies no warehouse restriction
        /// and sets no scan type. The single matched bin is attached as the item's only BinItems
        /// entry.
        /// </summary>
        public async Task<StockItemDTO> GetStockItemFromBinItemIdAsync(long binItemId)
        {
                var searchId = binItemId;
                // BSMStockListExtendedVw combines the stock-list row and the bin row, so one
                // object can be mapped to both the item DTO and the bin DTO.
                var resultQuery = await DataContext.BSMStockListVw.Join(DataContext.BSMStockVw, list => list.ItemID, stock => stock.ItemID, (list, stock) => new { list, stock })
                    .Where(h => h.stock.BinItemID == searchId).Select(h => new BSMStockListExtendedVw(h.list, h.stock)).FirstOrDefaultAsync();

                if (resultQuery != null)
                { 
                    var stockItem = Mapper.Map<StockItemDTO>(resultQuery);
                    stockItem.BinItems = new List<BinItemDTO> { Mapper.Map<BinItemDTO>(resultQuery) };
                    return stockItem;
                }

            return null;
        }

        private async Task<StockItemDTO> GetItemFromStockSqlAsync(ServerSettingsDTO settings, String barcodeText)
        {
            // Only the original text is sent as a query parameter here. The form without leading
            // zeros is only handed to the multiplier lookup, which ignores it because the flag
            // passed is false.
            var barcode = barcodeText;
            var barcodeNoLeadingZeros = barcodeText.TrimStart('0');
            var sqlText = new StringBuilder().Append(StockListSQLSelect);

            if (settings.ExternalBarcode)
            {
                // As below, only an all-digit barcode is also compared with the numeric ItemID.
                var itemIdFilter = barcodeText.All(char.IsDigit) ? " OR BSMStockListVw.ItemID = {0} " : " ";
                if (settings.BarcodeMappingType == 1)
                {
                    sqlText.Append("LEFT OUTER JOIN " + settings.BarcodeTableName + " ON BSMStockListVw.ItemID = "
                                + settings.BarcodeTableName + "." + settings.BarcodeMappingColumnName
                                + " WHERE " + settings.BarcodeTableName + "." + settings.BarcodeColumnName + " = {0}" + itemIdFilter);
                }
                if (settings.BarcodeMappingType == 2)
                {
                    sqlText.Append("LEFT OUTER JOIN " + settings.BarcodeTableName + " ON BSMStockListVw.Code = "
                                + settings.BarcodeTableName + "." + settings.BarcodeMappingColumnName
                                + " WHERE " + settings.BarcodeTableName + "." + settings.BarcodeColumnName + " = {0}" + itemIdFilter);
                }
            }
            else
            {
                // An all-digit scan can also be a raw ItemID, so that comparison is only added in
                // this case. An empty string also passes All(char.IsDigit).
                if (barcodeText.All(char.IsDigit))
                {
                    sqlText.Append("LEFT OUTER JOIN BSMBarcode ON BSMStockListVw.ItemID = BSMBarcode.ItemID " +
                                   "WHERE (BSMBarcode.Deleted = 0 AND BSMBarcode.GTIN = {0}) OR BSMStockListVw.ItemID = {0} OR BSMStockListVw.Code = {0} ");
                }
                else
                {
                    sqlText.Append("LEFT OUTER JOIN BSMBarcode ON BSMStockListVw.ItemID = BSMBarcode.ItemID " +
                                   "WHERE (BSMBarcode.Deleted = 0 AND BSMBarcode.GTIN = {0}) OR BSMStockListVw.Code = {0} ");
                }
            }
            // No ordering is applied, so when several rows match (for example a GTIN on one item
            // and a code on another), whichever row comes first is returned.
            var resultQuery = await DataContext.BSMStockListVw.FromSqlRaw(sqlText.ToString(), barcode).FirstOrDefaultAsync();

            if (resultQuery != null)
            {
                var stockItem = Mapper.Map<StockItemDTO>(resultQuery);
                stockItem.ScanType = StockScanTypeEnum.ScanLooseUnitItem;
                // The multiplier comes only from BSMBarcode, so items found through an external
                // barcode table keep the DTO's default multiplier.
                if (!settings.ExternalBarcode) stockItem.Multiplier = await GetBarcodeMultiplerAsync(barcodeText, barcodeNoLeadingZeros, false);

                return stockItem;
            }

            return null;
        }

        private async Task<StockItemDTO> GetItemFromBinSqlAsync(String barcodeText)
        {
             // Only a scan that parses as a long can be a BinItemID. Any other scan returns null
             // without querying.
             if (long.TryParse(barcodeText, out var binItemId))
            {
                StockItemDTO stockItem = null;
                var searchId = binItemId;
                var resultQuery = await DataContext.BSMStockListVw.Join(DataContext.BSMStockVw, list => list.ItemID, stock => stock.ItemID, (list, stock) => new { list, stock })
                    .Where(h => h.stock.BinItemID == searchId).Select(h => new BSMStockListExtendedVw(h.list, h.stock)).FirstOrDefaultAsync();

                if (resultQuery != null)
                {
                    stockItem = Mapper.Map<StockItemDTO>(resultQuery);

                    // For users limited to certain warehouses, a bin outside their warehouses
                    // still identifies the item. In that case the item is returned without
                    // BinItems and without a scan type being set.
                    if (_user != null && !_user.AllWarehouses)
                    {
                        var warehouseId = resultQuery.WarehouseID;
                        if (!(await _warehouseSvc.GetIdsAsync(_user.ID, false)).Contains(warehouseId))
                            return stockItem;
                    }

                    // The matched bin becomes the item's only bin, and the scan is classed as a
                    // bin code.
                    var stockItemBinItems = new List<BinItemDTO> { Mapper.Map<BinItemDTO>(resultQuery) };
                    stockItem.BinItems = stockItemBinItems;
                    stockItem.ScanType = StockScanTypeEnum.ScanBincode;
                    return stockItem;
                }
                else
                {
                    // When no stock bin has that ID, the number is looked up in BSMBinItemBarcode
                    // by BinItemID. A match there is treated as a loose-unit scan with no bin
                    // attached.
                    var resultQueryNoBin = await DataContext.BSMStockListVw.Join(DataContext.BSMBinItemBarcode, list => list.ItemID, bin => bin.StockItemID, (list, bin) => new {list, bin})
                            .Where(h => h.bin.BinItemID == searchId).Select(h => h.list)
                            .FirstOrDefaultAsync();
                    if (resultQueryNoBin != null)
                    {
                        stockItem = Mapper.Map<StockItemDTO>(resultQueryNoBin);

                        stockItem.ScanType = StockScanTypeEnum.ScanLooseUnitItem;
                        return stockItem;
                    }
                }                                  
            }

            return null;
        }

        private async Task<StockItemDTO> GetItemFromSplitStockSqlAsync(string barcodeText)
        {
            if (barcodeText.StartsWith(ScanTypeEnum.GetBarcodePrefix(StockScanTypeEnum.ScanSplitStockLabel))) //If barcode is a split stock label, get the stock item
            {
                // The first two characters are dropped and the rest is converted to the sticker
                // ID. If the rest is not a valid number, Convert.ToInt64 throws.
                var splitStockStickerId = Convert.ToInt64(barcodeText.Substring(2, barcodeText.Length - 2));

                var resultQuery = await DataContext.BSMStockListVw.Join(DataContext.BSMSplitStockSticker, list => list.ItemID, s => s.ItemID, (list, s) => new {list, s})
                        .Where(h => h.s.ID == splitStockStickerId).Select(h => h.list)
                        .FirstOrDefaultAsync();
                if (resultQuery != null)
                {
                    var stockItem = Mapper.Map<StockItemDTO>(resultQuery);
                    stockItem.ScanType = StockScanTypeEnum.ScanSplitStockLabel;
                    return stockItem;
                }
            }

            return null;
        }

        private string GetSubstringByString(string startText, string endText, string text)
        {
            // Any exception from the index and substring arithmetic, such as a marker that is not
            // found, returns an empty string instead.
            try
            {
                var indexOfStartText = text.IndexOf(startText);
                var secondIndexOfEndText = text.IndexOf(endText, text.IndexOf(endText) + 1);
                return text.Substring(indexOfStartText + startText.Length, secondIndexOfEndText - 2);
            }
            catch
            {
                return string.Empty;
            }
        }

    /// <summary>
    /// Returns an unexecuted query, so callers can add filters or projections before it runs.
    /// </summary>
    private IQueryable<BSMStockVw> GetBinsByItemIdAsync(long itemId)
    {
        return DataContext.BSMStockVw.Where(i => i.ItemID == itemId);
    }

        /// <summary>
        /// Counts bins whose name equals the scanned text exactly.
        /// </summary>
        public Task<int> BinCodeCountAsync(string barcode)
        {
            return DataContext.BinItem.Where(b => b.BinName == barcode).CountAsync();
        }

        
        internal async Task<StockItemDTO> GS1ScanGetStockItemAsync(String barcodeText)
        {
            // Settings are read again on every call instead of being passed in.
            var settings = await _settingsSvc.GetAsync();

            // Define the SQL select command
            var sqlText = new StringBuilder();
            var barcode = barcodeText;
            // Leading zeros are removed so that GS1 codes stored without padding also match. For
            // example, 05012345678900 is also tried as 5012345678900, bound as {1}.
            var barcodeNoLeadingZeros = barcodeText.TrimStart('0');

            sqlText.Append(StockListSQLSelect);

            if (settings.ExternalBarcode)
            {
                if (settings.BarcodeMappingType == 1)
                {
                    // The mapping column and ItemID are compared with both the full and the
                    // trimmed text. This lets an ID embedded in a padded GS1 number still match.
                    sqlText.Append("LEFT OUTER JOIN " + settings.BarcodeTableName + " ON BSMStockListVw.ItemID = "
                                   + settings.BarcodeTableName + "." + settings.BarcodeMappingColumnName
                                   + " WHERE " + settings.BarcodeTableName + "." + settings.BarcodeColumnName + " = {0} OR " + settings.BarcodeTableName + "." + settings.BarcodeMappingColumnName + " = {1} OR [BSMStockListVw].[ItemID] = {0} OR [BSMStockListVw].[ItemID] = {1}");
                }
                if (settings.BarcodeMappingType == 2)
                {
                    sqlText.Append("LEFT OUTER JOIN " + settings.BarcodeTableName + " ON BSMStockListVw.Code = "
                                   + settings.BarcodeTableName + "." + settings.BarcodeMappingColumnName
                                   + " WHERE " + settings.BarcodeTableName + "." + settings.BarcodeColumnName + " = {0} OR " + settings.BarcodeTableName + "." + settings.BarcodeMappingColumnName + " = {1} OR [BSMStockListVw].[ItemID] = {0} OR [BSMStockListVw].[ItemID] = {1} ");
                }
            }
            else
            {
                // Get the stock item from the BSMStockListVw for that is mapped to the scanned barcode (This is an attempt to find a stock item regardless of selected option in settings db)
                sqlText.Append("LEFT OUTER JOIN BSMBarcode ON BSMStockListVw.ItemID = BSMBarcode.ItemID WHERE (BSMBarcode.Deleted = 0 AND BSMBarcode.GTIN = {0})  OR (BSMBarcode.Deleted = 0 AND BSMBarcode.GTIN = {1}) OR [BSMStockListVw].[ItemID] = {0} OR [BSMStockListVw].[ItemID] = {1} ");
            }

            var sqlCommand = sqlText.ToString();

            // Perform the SQL query
            var resultQuery = await DataContext.BSMStockListVw.FromSqlRaw($"{sqlCommand}", barcode, barcodeNoLeadingZeros).FirstOrDefaultAsync();

            // A null query result maps to null, and the checks below handle that case.
            var stockItem = Mapper.Map<StockItemDTO>(resultQuery);
            if (stockItem != null) stockItem.ScanType = StockScanTypeEnum.PrintLabel;

            //The below if is set the multipler for parcels 
            if (stockItem != null && !settings.ExternalBarcode) stockItem.Multiplier = await GetBarcodeMultiplerAsync(barcode, barcodeNoLeadingZeros, true);
            return stockItem;
        }

        /// <summary>
        /// Returns the Multiplier of the first non-deleted BSMBarcode row whose GTIN matches. When
        /// noLeadingZeros is true, the trimmed form is accepted too. A zero, negative or missing
        /// multiplier becomes 1: a row with 12 gives 12, while no row gives 1.
        /// </summary>
        internal async Task<decimal> GetBarcodeMultiplerAsync(string barcode, string barcodeNoLeadingZeros, bool noLeadingZeros)
        { 
            var stockMultipler = DataContext.BSMBarcode.Where(b => b.Deleted != true);
            stockMultipler = noLeadingZeros ? stockMultipler.Where(b => b.GTIN == barcode || b.GTIN == barcodeNoLeadingZeros) : stockMultipler.Where(b => b.GTIN == barcode);

            var multiplier = await stockMultipler.Select(b => b.Multiplier).FirstOrDefaultAsync();
            return multiplier > 0 ? multiplier : 1;
        }

        /// <summary>
        /// When checking if we have counted this bin already check using the batchReference and make sure it hasn't errored
        /// or been posted and isn't deleted
        /// </summary>
        /// <param name="batchReference"></param>
        /// <param name="stockItemId"></param>
        /// <param name="binItemId"></param>
        /// <returns></returns>
        public Task<decimal> GetCountedAlreadyAsync(string batchReference, long stockItemId, long binItemId)
        {

            // A null quantity counts as 0, and no matching transactions gives 0.
            return DataContext.BSMTransaction.Where(t => t.BatchReference == batchReference && t.StockItemID == stockItemId
            && t.BinItemID == binItemId && t.Deleted == false && t.HasError == false && t.Posted == false).Select(x => x.Quantity.GetValueOrDefault(0)).SumAsync();

        }

        public async Task<decimal> GetCountedAlreadyOtherBatches(string batchReference, long stockItemId, long binItemId)
        {
            
                // Takes the largest single open stocktake count for this item and bin across other
                // batches, not a sum of them. MaxAsync over no rows yields null, which becomes 0.
                var lastStockTakeDate = await DataContext.BSMTransaction.Where(t => t.BatchReference != batchReference && t.StockItemID == stockItemId
                && t.BinItemID == binItemId && t.Deleted != true && t.HasError != true && t.Posted != true && t.TransactionTypeID == (long)TransactionTypeEnum.StockTakeCount).MaxAsync(x => x.Quantity);
                
                return lastStockTakeDate != null ? Convert.ToDecimal(lastStockTakeDate) : Convert.ToDecimal(0);
        }

        public async Task<bool> CheckStockItemIsStockedAtWarehouse(long itemID, long warehouseID)
        {
            // Gives the same answer as IsStockItemStockedAtWarehouse, using a count instead of an
            // existence check.
            return await DataContext.WarehouseItem.Where(x => x.ItemID == itemID && x.WarehouseID == warehouseID).CountAsync() > 0;
        }

        public Task<decimal> GetStockLevelFromID(long itemID)
        {
            // Confirmed plus unconfirmed quantity, summed over every bin of the item in all
            // warehouses.
            return DataContext.BinItem.Where(bi => bi.ItemID == itemID).Select(bi => bi.ConfirmedQtyInStock + bi.UnconfirmedQtyInStock).SumAsync();
        }

        public async Task<SplitItemDTO> GetSplitItem(long itemID)
        {
            // Takes the first split definition in which this item is the giving item. It maps to
            // null when there is none.
            var splitItem = await DataContext.BSMSplitStockItem.Where(x => x.GivingStockItemID == itemID).FirstOrDefaultAsync();
            return Mapper.Map<SplitItemDTO>(splitItem);
        }

        public async Task<List<SplitItemDTO>> GetSplitItemsList(long itemID)
        {
            // The join supplies the receiving item's code and name for each split definition of
            // the giving item.
            return await DataContext.BSMSplitStockItem.Join(DataContext.StockItem, si => si.ReceivingStockItemID, st => st.ItemID, (si, st) => new SplitItemDTO
            {
                Code = st.Code,
                Name = st.Name,
                ID = si.ID,
                GivingStockItemID = si.GivingStockItemID,
                ReceivingStockItemID = si.ReceivingStockItemID,
                GivingQuantity = si.GivingQuantity,
                ReceivingQuantity = si.ReceivingQuantity,
                StickerRequired = si.StickerRequired,
                NumberOfStickers = si.NumberOfStickers
            }).Where(x => x.GivingStockItemID == itemID).ToListAsync();         
        }

        public async Task<List<StockItemDTO>> GetStockItemInList(List<long> ids)
        {
            // Items whose IDs are not in the list are simply absent. A repeated ID still yields a
            // single row, and no ordering is applied.
            return await DataContext.BSMStockListVw.Where(x => ids.Contains(x.ItemID))
                .ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// A page of 20 stock items whose code (or, in description mode, name) contains the filter,
        /// in that order, and whether another page follows.
        /// </summary>
        public async Task<PagedList<StockItemDTO>> GetStockItemsAsync(StockQueryParams queryParams)
        {
            const int pageSize = 20;
            var filter = queryParams.FilterString ?? string.Empty;
            // A page number of 0 or less is treated as page 1.
            var pageNumber = Math.Max(queryParams.PageNumber, 1);
            // The filter is placed inside a LIKE pattern, so any % or _ it contains act as
            // wildcards. An empty filter matches every row with a non-null code or name.
            var query = queryParams.SearchMode == StockSearchMode.Description
                ? DataContext.BSMStockListVw.Where(s => EF.Functions.Like(s.Name, "%" + filter + "%")).OrderBy(s => s.Name)
                : DataContext.BSMStockListVw.Where(s => EF.Functions.Like(s.Code, "%" + filter + "%")).OrderBy(s => s.Code);

            // One row past the page tells whether a next page exists.
            var items = await query.Skip((pageNumber - 1) * pageSize).Take(pageSize + 1)
                .ProjectTo<StockItemDTO>(Mapper.ConfigurationProvider).ToListAsync();

            // Example: page 3 skips 40 rows and asks for 21. If 21 come back, 20 are returned and
            // HasNext is true.
            return new PagedList<StockItemDTO> { Items = items.Take(pageSize).ToList(), CurrentPage = pageNumber, HasNext = items.Count > pageSize };
        }

        public async Task<List<StockItemOpenPoDTO>> GetStockItemOpenPOs(long itemId, long warehouseId)
        {
            // A warehouseId of 0 means all warehouses are included. Any other value limits the
            // rows to that warehouse.
            if (warehouseId != 0)
            {
                // The grouping key includes the line quantities, so PO lines with the same
                // document, date and quantities merge into one row. Outstanding is the value for
                // one such line, not a sum over the group.
                var dataprejs =  await DataContext.BSMOutstandingPODetailsVw.Join(
                    DataContext.POPOrderReturn,
                    bw => bw.POPOrderReturnID,
                    po => po.POPOrderReturnID,
                    (bw, po) => new { bw, po })
                .Where(h => h.bw.ItemID == itemId && h.bw.WarehouseID == warehouseId)
                .GroupBy(h => new { h.po.DocumentNo, h.po.DocumentDate, h.bw.LineQuantity, h.bw.ReceiptReturnQuantity }, h => h.bw)
                .Select(g => new StockItemOpenPoDTO { DocumentNo = g.Key.DocumentNo, DocumentDate = g.Key.DocumentDate.Value.Date.ToString(), Outstanding = g.Key.LineQuantity - g.Key.ReceiptReturnQuantity })
                .ToListAsync();
            
                return dataprejs;
            }else
            {            
                var dataprejs =  await DataContext.BSMOutstandingPODetailsVw.Join(
                    DataContext.POPOrderReturn,
                    bw => bw.POPOrderReturnID,
                    po => po.POPOrderReturnID,
                    (bw, po) => new { bw, po })
                .Where(h => h.bw.ItemID == itemId)
                .GroupBy(h => new { h.po.DocumentNo, h.po.DocumentDate, h.bw.LineQuantity, h.bw.ReceiptReturnQuantity }, h => h.bw)
                .Select(g => new StockItemOpenPoDTO { DocumentNo = g.Key.DocumentNo, DocumentDate = g.Key.DocumentDate.Value.Date.ToString(), Outstanding = g.Key.LineQuantity - g.Key.ReceiptReturnQuantity })
                .ToListAsync();
            
                return dataprejs;
            }
            }

    
    /// <summary>
    /// Returns count-sheet rows of stocktakes with status 3 for the item the barcode resolves to,
    /// along with bin, warehouse and preferred supplier code details. When the barcode lookup finds
    /// nothing, an all-digit scan is retried as an ID.
    /// </summary>
    public async Task<List<StockTakeItemDto>> GetStockTakeItems(string barcode, long warehouseID)
        {

            var settings = await _settingsSvc.GetAsync();
            var stockTakeList = new List<StockTakeItemDto>();
            var sqlText = "SELECT StockItem.ItemID, StockItem.Code, StockItem.Name as [Description], Stocktake.StocktakeID, Stocktake.WarehouseID, Stocktake.StocktakeStatusID, StocktakeCountSheetItem.BinItemID, StocktakeCountSheetItem.RecordedQuantityInStock, "
                        + "StocktakeCountSheetItem.ActualQuantityEntered,  StocktakeCountSheetItem.ActualQuantityInStock, BinItem.BinName,  BinItem.WarehouseItemID, (BinItem.ConfirmedQtyInStock + BinItem.UnconfirmedQtyInStock) as [BinQtyInStock]" +
                        $", StockItemSupplier.SupplierStockCode as [PartNumber], WareHouseItem.WarehouseID as [ItemWarehouseID], StocktakeCountSheetItem.DiscrepancyNarrative, StockTake.DateTimeCreated, Warehouse.Name as WarehouseName "
                        + "FROM Stocktake INNER JOIN StocktakeCountSheetItem ON Stocktake.StocktakeID = StocktakeCountSheetItem.StocktakeID INNER JOIN "
                        + "BinItem ON StocktakeCountSheetItem.BinItemID = BinItem.BinItemID INNER JOIN StockItem ON BinItem.ItemID = StockItem.ItemID INNER JOIN "
                        + "WarehouseItem on BinItem.WarehouseItemID = WareHouseItem.WarehouseItemID "
                        + "INNER JOIN Warehouse on WareHouseItem.WarehouseID = Warehouse.WarehouseID LEFT OUTER JOIN dbo.StockItemSupplier ON dbo.StockItem.ItemID = "
                        + "dbo.StockItemSupplier.ItemID AND dbo.StockItemSupplier.Preferred = 1";
            var barcodeFilter = "";
            // This mirrors the barcode mapping in the other lookups: external table joined by
            // ItemID or Code, otherwise non-deleted BSMBarcode rows.
            if (settings.ExternalBarcode)
            {
                if (settings.BarcodeMappingType == 1)
                {
                    barcodeFilter = $" LEFT OUTER JOIN {settings.BarcodeTableName} ON {settings.BarcodeTableName}.{settings.BarcodeMappingColumnName} = StockItem.ItemID " +
                        $" WHERE (Stocktake.StocktakeStatusID = 3) AND {settings.BarcodeTableName}.{settings.BarcodeColumnName} = {{0}}";
                }
                if (settings.BarcodeMappingType == 2)
                {
                    barcodeFilter = $" LEFT OUTER JOIN {settings.BarcodeTableName} ON {settings.BarcodeTableName}.{settings.BarcodeMappingColumnName} = StockItem.Code " +
                        $" WHERE (Stocktake.StocktakeStatusID = 3) AND {settings.BarcodeTableName}.{settings.BarcodeColumnName} = {{0}}";
                }
            }
            else
            {
                barcodeFilter = " LEFT OUTER JOIN BSMBarcode ON BSMbarcode.ItemID = StockItem.ItemID and BSMBarcode.Deleted = 0 WHERE (Stocktake.StocktakeStatusID = 3) AND BSMBarcode.GTIN = {0}";
            }

            var commonFilter = sqlText + barcodeFilter;
            // The query runs synchronously, even though the method is async.
            stockTakeList = DataContext.StockTakeDTO.FromSqlRaw(commonFilter, barcode).ToList();

            // The fallback compares the barcode with numeric IDs, so only an all-digit one is tried.
            if(stockTakeList.Count == 0 && barcode.All(char.IsDigit))
            {
                var barcodeWithoutZeros = barcode;
                // The number is tried both as a BinItemID, through the subquery that resolves it
                // to that bin's item, and directly as an ItemID. Every counted bin of the resolved
                // item is returned.
                commonFilter = sqlText + " WHERE (Stocktake.StocktakeStatusID = 3) AND (BinItem.ItemID = (SELECT ItemID FROM BinItem WHERE BinItemID = {0}) OR BinItem.ItemID = {0})";
                    
                // The warehouse filter only applies to this fallback, and 0 means no filter. The
                // ID is numeric, so its text form is appended directly.
                if (warehouseID != 0)
                {
                    commonFilter += " AND Warehouse.WarehouseID = " + warehouseID.ToString();
                }
                    
                stockTakeList = DataContext.StockTakeDTO.FromSqlRaw(commonFilter, barcodeWithoutZeros).ToList();
            }
            return stockTakeList;
        }

        /// <summary>
        /// Returns the first count-sheet row for this bin among stocktakes with status 3, or null
        /// when there is none.
        /// </summary>
        public async Task<StockTakeItemDto> GetStockTakeItemByBinItemId(long binItemId)
        {
            var settings = await _settingsSvc.GetAsync();
            var stockTakeList = new StockTakeItemDto();
            var sqlText = "SELECT StockItem.ItemID, StockItem.Code, StockItem.Name as [Description], Stocktake.StocktakeID, Stocktake.WarehouseID, Stocktake.StocktakeStatusID, StocktakeCountSheetItem.BinItemID, StocktakeCountSheetItem.RecordedQuantityInStock, "
                        + "StocktakeCountSheetItem.ActualQuantityEntered,  StocktakeCountSheetItem.ActualQuantityInStock, BinItem.BinName,  BinItem.WarehouseItemID, (BinItem.ConfirmedQtyInStock + BinItem.UnconfirmedQtyInStock) as [BinQtyInStock]" +
                        $", StockItemSupplier.SupplierStockCode as [PartNumber], WareHouseItem.WarehouseID as [ItemWarehouseID], StocktakeCountSheetItem.DiscrepancyNarrative, StockTake.DateTimeCreated, Warehouse.Name as WarehouseName "
                        + "FROM Stocktake INNER JOIN StocktakeCountSheetItem ON Stocktake.StocktakeID = StocktakeCountSheetItem.StocktakeID INNER JOIN "
                        + "BinItem ON StocktakeCountSheetItem.BinItemID = BinItem.BinItemID INNER JOIN StockItem ON BinItem.ItemID = StockItem.ItemID INNER JOIN "
                        + "WarehouseItem on BinItem.WarehouseItemID = WareHouseItem.WarehouseItemID "
                        + "INNER JOIN Warehouse on WareHouseItem.WarehouseID = Warehouse.WarehouseID LEFT OUTER JOIN dbo.StockItemSupplier ON dbo.StockItem.ItemID = "
                        + "dbo.StockItemSupplier.ItemID AND dbo.StockItemSupplier.Preferred = 1 WHERE Stocktake.StocktakeStatusID = 3 AND StocktakeCountSheetItem.BinItemID = " + binItemId.ToString();

            return DataContext.StockTakeDTO.FromSqlRaw(sqlText).FirstOrDefault();
        }

        public Task<decimal?> GetPickedForStockTake(long binItemID, DateTime? stockTakeDate)
        {
            // Sums the quantities of non-deleted sales order pick transactions on the bin that are
            // dated strictly after the stocktake date.
            return DataContext.BSMTransaction.Where(tr => tr.BinItemID == binItemID &&
                                tr.Deleted == false &&
                                tr.TransactionTypeID == (long)TransactionType.SalesOrderPick &&
                                tr.TransactionDate > stockTakeDate).Select(x => x.Quantity).SumAsync();
                                
        }

        
    }
}
