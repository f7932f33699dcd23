/*
 * Inserts, updates and looks up barcodes, choosing on each call between the local BSMBarcode table
 * and an external table named in the server settings. In external mode it formats the table and
 * column names from settings into a SQL template and sends the item ID and GTIN as parameters. In
 * local mode it goes through Entity Framework. CheckBarcodeAsync asks the stock service whether
 * the text matches a bin, a stock item ID or a barcode, then asks the scan service for the
 * matching item's code and name.
 */
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.Constants;

namespace Galdetia.Data.Services
{
    public class BarcodeService : BaseService
    {
        /// <summary>
        /// Built from the same service provider in the constructor and queried again on each insert
        /// and update.
        /// </summary>
        private readonly ServerSettingService _settingsSvc;

        public BarcodeService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            _settingsSvc = new ServerSettingService(serviceProvider);
        }

        public async Task<BarcodeDTO> InsertBarcodeAsync(BarcodeDTO @new)
        {
            BSMBarcode entity = null;
            ServerSettingsDTO settings = await _settingsSvc.GetAsync();

            if (settings.ExternalBarcode)
            {
                // If BarcodeMappingType matches neither mapping type, query stays empty and the
                // empty string is what gets executed.
                string query = string.Empty;
                // Placeholders {0}-{4} are filled in order: table name, mapping column, barcode
                // column, item ID, GTIN. The names from the settings row are formatted in; the item ID
                // and GTIN stay parameters.
                if (settings.BarcodeMappingType == (int)BarcodeExternalMappingType.Code)
                {
                    query = "INSERT INTO {0} ({1}, {2}) VALUES ({3}, {4})";
                }
                else if (settings.BarcodeMappingType == (int)BarcodeExternalMappingType.ItemCode)
                {
                    // Here the mapping column gets the stock item's Code instead of the item ID.
                    // If no StockItem has the ID, the SELECT yields no rows and nothing is
                    // inserted.
                    query = "INSERT INTO {0} ({1}, {2}) SELECT Code, {4} FROM StockItem WHERE ItemID = {3}";
                }

                // string.Format turns {3} and {4} into the literal text {0} and {1}, which
                // ExecuteSqlRawAsync then binds to ItemId and GTIN. For example, with table T,
                // mapping column M and barcode column B, the Code template becomes "INSERT INTO T
                // (M, B) VALUES ({0}, {1})".
                await DataContext.Database.ExecuteSqlRawAsync(string.Format(query,
                    settings.BarcodeTableName,
                    settings.BarcodeMappingColumnName,
                    settings.BarcodeColumnName,
                    "{0}", "{1}"),
                    @new.ItemId,
                    @new.GTIN);

                entity = await GetExternalBarcodeAsync(@new, settings);
            }
            else
            {
                DataContext.BSMBarcode.Add(Mapper.Map<BSMBarcode>(@new));
                // SaveChangesAsync returns the number of rows written, so zero means the new
                // barcode was not stored.
                if (await DataContext.SaveChangesAsync() == 0)
                {
                    throw new InvalidOperationException("Error inserting barcode " + @new.GTIN);
                }

                // Reads the stored row back, matching on both item ID and GTIN.
                entity = await DataContext.BSMBarcode.FirstOrDefaultAsync(b => b.ItemID == @new.ItemId && b.GTIN == @new.GTIN);
            }

            return Mapper.Map<BarcodeDTO>(entity);
        }

        public async Task<decimal> GetBarcodeMultiplierAsync(string barcode)
        {
            // Deleted barcodes are skipped, and Select(b => b) leaves the row unchanged.
            BSMBarcode dto = await DataContext.BSMBarcode
                .Where(b => !b.Deleted && b.GTIN == barcode)
                .Select(b => b)
                .FirstOrDefaultAsync();

            // An unknown or deleted barcode yields a multiplier of 1.
            return (dto == null) ? 1 : dto.Multiplier;
        }

        public async Task<BarcodeDTO> UpdateBarcodeAsync(BarcodeDTO updated)
        {
            bool success = false;
            ServerSettingsDTO settings = await _settingsSvc.GetAsync();

            BSMBarcode entity = null;

            if (settings.ExternalBarcode)
            {
                string query = string.Empty;
                if (settings.BarcodeMappingType == (int)BarcodeExternalMappingType.Code)
                {
                    // Sets the mapping column to the item ID on the rows whose barcode column
                    // equals the GTIN. The placeholders are filled the same way as in the insert.
                    query = "UPDATE {0} SET {1} = {3} WHERE {2} = {4}";
                }
                else if (settings.BarcodeMappingType == (int)BarcodeExternalMappingType.ItemCode)
                {
                    // A scalar subquery that finds no StockItem yields NULL, so the mapping column
                    // is set to NULL.
                    query = "UPDATE {0} SET {1} = (SELECT Code FROM StockItem WHERE ItemID = {3}) WHERE {2} = {4}";
                }

                int result = await DataContext.Database.ExecuteSqlRawAsync(
                    string.Format(query,
                    settings.BarcodeTableName,
                    settings.BarcodeMappingColumnName,
                    settings.BarcodeColumnName,
                    "{0}", "{1}"),
                    updated.ItemId,
                    updated.GTIN);

                // Counts as success when at least one row was affected.
                success = result > 0;
                entity = await GetExternalBarcodeAsync(updated, settings);
            }
            else
            {
                // The lookup matches on GTIN only and includes deleted rows, so an update can
                // restore a deleted barcode through the Deleted flag. AsTracking makes sure the
                // changes below are saved.
                entity = await DataContext.BSMBarcode
                    .AsTracking()
                    .FirstOrDefaultAsync(b => b.GTIN == updated.GTIN);

                if (entity == null)
                {
                    // An unknown GTIN turns the update into an insert, and the insert's result is
                    // returned directly.
                    return await InsertBarcodeAsync(updated);
                }

                // GTIN is the lookup key and is not changed. Only these five fields are copied.
                entity.ItemID = updated.ItemId;
                entity.UnitID = updated.UnitId;
                entity.Multiplier = updated.Multiplier;
                entity.Deleted = updated.Deleted;
                entity.IsGS1Gtin = updated.IsGS1Gtin;

                // If every copied value equals the stored one, EF Core finds no change and returns
                // 0, so the method returns null.
                int result = await DataContext.SaveChangesAsync();
                success = result > 0;
            }

            return success ? Mapper.Map<BarcodeDTO>(entity) : null;
        }

        private Task<BSMBarcode> GetExternalBarcodeAsync(BarcodeDTO dto, ServerSettingsDTO settings = null)
        {
            throw new NotImplementedException("GetExternalBarcodeAsync() not yet implemented.");
        }

        public async Task<BarcodeCheckResult> CheckBarcodeAsync(string barcode)
        {
            var stockSvc = new StockService(_serviceProvider);
            var result = new BarcodeCheckResult { IsInUse = false };
            string stockItemBinCode = string.Empty;
            string stockItemCode = string.Empty;
            long barcodeNumeric;

            // Only numeric text is checked as a bin ID or item ID. For example, "12345" is checked
            // both ways, while "ABC-1" skips both checks.
            if (long.TryParse(barcode, out barcodeNumeric))
            {
                stockItemBinCode = await stockSvc.GetStockCodeFromBinIdAsync(barcodeNumeric);
                stockItemCode = await stockSvc.GetStockCodeFromIdAsync(barcodeNumeric);
            }

            var settings = await _settingsSvc.GetAsync();
            // The barcode lookup runs for any text, numeric or not.
            var stockItemCodeFromBarcode = (await stockSvc.GetStockItemFromBarcodeAsync(barcode,settings))?.Code;

            // If no lookup matched, the result comes back with IsInUse false and no item details.
            if (string.IsNullOrEmpty(stockItemCode) && string.IsNullOrEmpty(stockItemCodeFromBarcode) && string.IsNullOrEmpty(stockItemBinCode))
            {
                return result;
            }

            result.IsInUse = true;
            var scanSvc = new ScanService(_serviceProvider);
            // IsInUse is already true here, so if this search finds no item the result reports the
            // barcode as in use without a code or name.
            var stockItemResult = await scanSvc.CentralizedStockSearchAsync(barcode, Galdetia.Common.Constants.ScanInputType.Barcode);

            if (stockItemResult != null && stockItemResult.StockItem != null)
            {
                result.ItemCode = stockItemResult.StockItem.Code;
                result.ItemDescription = stockItemResult.StockItem.Name;
            }

            return result;
        }
    }
}
