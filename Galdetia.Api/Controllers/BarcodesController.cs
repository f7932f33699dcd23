using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Services;
using Microsoft.AspNetCore.Mvc;

namespace Galdetia.Api.Controllers
{
    [Route("api/barcodes")]
    public class BarcodesController : ApiControllerBase
    {
        /// <summary>
        /// label is taken from a single path segment.
        /// </summary>
        [HttpGet("check/{label}")]
        public Task<BarcodeCheckResult> CheckAsync(string label)
        {
            return new BarcodeService(Services).CheckBarcodeAsync(label);
        }

        /// <summary>
        /// The barcode is one path segment; the multiplier comes back as a decimal.
        /// </summary>
        [HttpGet("multiplier/{barcode}")]
        public Task<decimal> GetMultiplierAsync(string barcode)
        {
            return new BarcodeService(Services).GetBarcodeMultiplierAsync(barcode);
        }

        [HttpPost]
        public Task<BarcodeDTO> InsertAsync(BarcodeDTO barcode)
        {
            // Insert and update share the same route and differ only by HTTP method.
            return new BarcodeService(Services).InsertBarcodeAsync(barcode);
        }

        [HttpPut]
        public Task<BarcodeDTO> UpdateAsync(BarcodeDTO barcode)
        {
            return new BarcodeService(Services).UpdateBarcodeAsync(barcode);
        }
    }
}
