using Galdetia.Common.DTO;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IBarcodeService
    {
        /// <summary>
        /// Takes the whole scan result, while the check below works from the label text alone.
        /// </summary>
        Task<BarcodeParseResult> GetFromScanAsync(ScanResult barcode);
        Task<BarcodeCheckResult> CheckBarcodeAsync(string barcodeLabel);
        Task<decimal> GetBarcodeMultiplerAsync(string barcode);
        Task<BarcodeDTO> InsertAsync(BarcodeDTO dto);
        Task<BarcodeDTO> UpdateAsync(BarcodeDTO dto);
    }
}
