/*
 * Sends barcode lookups and edits to api/barcodes: GET requests parse a scan, check a label or
 * fetch a multiplier, POST inserts and PUT updates a BarcodeDTO, and each method returns the
 * repository task unawaited.
 */
using Galdetia.Common.DTO;
using System.Threading.Tasks;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class BarcodeService : BaseService, IBarcodeService
    {
        public Task<BarcodeParseResult> GetFromScanAsync(ScanResult barcode)
        {
            // The scanned data and its input type travel together as an object array in the id
            // position, unlike the single id the other lookups pass.
            var url = GetUri("api/barcodes", "scan", new object[] { barcode.Data, barcode.InputType });
            return GenericRepository.GetAsync<BarcodeParseResult>(url);
        }

        public Task<BarcodeCheckResult> CheckBarcodeAsync(string barcodeLabel)
        {
            var url = GetUri("api/barcodes", "check", barcodeLabel);
            return GenericRepository.GetAsync<BarcodeCheckResult>(url);
        }

        public Task<decimal> GetBarcodeMultiplerAsync(string barcode)
        {
            var url = GetUri("api/barcodes", "multiplier", barcode);
            return GenericRepository.GetAsync<decimal>(url);
        }

        public Task<BarcodeDTO> InsertAsync(BarcodeDTO dto)
        {
            var url = GetUri("api/barcodes");
            return GenericRepository.PostAsync<BarcodeDTO, BarcodeDTO>(url, dto);
        }

        public Task<BarcodeDTO> UpdateAsync(BarcodeDTO dto)
        {
            var url = GetUri("api/barcodes");
            // Unlike InsertAsync, the update takes one type argument, so the same BarcodeDTO type
            // is sent and expected back.
            return GenericRepository.PutAsync<BarcodeDTO>(url, dto);
        }
    }
}
