using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace Galdetia.Data.Services
{
    public partial class StockService
    {
        /// <summary>
        /// Looks the scan up as the serial number (serial true) or the lot number (serial false)
        /// of a live traceable transaction, and returns that transaction's item.
        /// </summary>
        private async Task<StockItemDTO> GetItemFromSqlAsync(string barcodeText, StockScanTypeEnum scanType, bool serial)
        {
            var resultQuery = await DataContext.BSMStockListVw.Join(DataContext.BSMTraceableTransaction, list => list.ItemID, t => t.StockItemID, (list, t) => new { list, t })
                .Where(h => !h.t.Deleted && (serial ? h.t.SerialNumber == barcodeText : h.t.BatchNumber == barcodeText))
                .Select(h => h.list)
                .FirstOrDefaultAsync();
            if (resultQuery == null)
            {
                return null;
            }

            var stockItem = Mapper.Map<StockItemDTO>(resultQuery);
            stockItem.ScanType = scanType;
            return stockItem;
        }

        /// <summary>
        /// A pallet label is its prefix and the pallet's ID, a case label its prefix and the ID of
        /// the pallet content row; either gives the item on the pallet. Any other scan gives null.
        /// </summary>
        private async Task<StockItemDTO> GetItemFromCasePalletLabelAsync(ServerSettingsDTO settings, string barcodeText)
        {
            foreach (var scanType in new[] { StockScanTypeEnum.ScanPalletLabel, StockScanTypeEnum.ScanCaseLabel })
            {
                var prefix = ScanTypeEnum.GetBarcodePrefix(scanType);
                if (barcodeText.StartsWith(prefix) && long.TryParse(barcodeText.Substring(prefix.Length), out var id))
                {
                    var resultQuery = await DataContext.BSMStockListVw.Join(DataContext.BSMPalletContentVw, list => list.ItemID, p => p.StockItemID, (list, p) => new { list, p })
                        .Where(h => scanType == StockScanTypeEnum.ScanPalletLabel ? h.p.BSMPalletID == id : h.p.BSMPalletContentID == id)
                        .Select(h => h.list)
                        .FirstOrDefaultAsync();
                    if (resultQuery != null)
                    {
                        var stockItem = Mapper.Map<StockItemDTO>(resultQuery);
                        stockItem.ScanType = scanType;
                        return stockItem;
                    }
                }
            }

            return null;
        }
    }
}
