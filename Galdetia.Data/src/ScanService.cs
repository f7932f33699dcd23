using Galdetia.Common.DTO;
using Galdetia.Common.Helpers;
using Galdetia.Data.Models;
using Galdetia.Common.Constants;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace Galdetia.Data.Services
{
    /// <summary>
    /// Service class for managing stock-related operations.
    /// </summary>
    public class ScanService : BaseService
    {
        /// <summary>
        /// Built by whichever constructor runs, so lookups use the user-aware stock service only
        /// when a user is supplied.
        /// </summary>
        private readonly StockService _stockService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanService"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <param name="user">The user.</param>
        public ScanService(IServiceProvider serviceProvider, BSMUser user) : this(serviceProvider)
        {
            _stockService = new StockService(serviceProvider, user);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanService"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public ScanService(IServiceProvider serviceProvider) : base(serviceProvider)
        {
            _stockService = new StockService(serviceProvider);
        }

        /// <summary>
        /// Searches for stock items based on a barcode and returns the result asynchronously.
        /// </summary>
        /// <param name="barcodeText">The barcode text.</param>
        /// <param name="barcodeType">The type of barcode.</param>
        /// <returns>A task representing the asynchronous operation and containing the scanned item details.</returns>
        public async Task<ScannedItemDetailsDTO> CentralizedStockSearchAsync(string barcodeText, ScanInputType barcodeType)
        {
            var scannedItemDetails = new ScannedItemDetailsDTO();
            scannedItemDetails.ScannedBarcode = barcodeText;

            //get the server settings
            ServerSettingsDTO settings = await new ServerSettingService(_serviceProvider).GetAsync();

            //Process GS1
            if (settings.UseGS1)
            {
                // Set before parsing because GS1 keeps it as shared state; with it off, parsing
                // does not validate check digits.
                GS1.HasCheckSum = false;
                var GS1SupplierBarcodeDetails = GS1.ParseList(barcodeText, false, false);
                // The parser may return null, so an empty list is used to keep the Count check and
                // the Add calls safe.
                GS1SupplierBarcodeDetails ??= new List<GS1Data>();

                //if no results not found then must be an assocaited barcode like sscc type
                if (GS1SupplierBarcodeDetails.Count == 0)
                {
                    // Anything that does not parse as GS1 is kept as one "XX" entry, so GS1Details
                    // always carries the raw barcode.
                    GS1Data barcodeUnknown = new GS1Data()
                    {
                        Code = "XX",
                        Description = "NON-GS1 Barcode",
                        Value = barcodeText,
                        GS1Type = GS1TypeEnum.Unknown
                    };
                    GS1SupplierBarcodeDetails.Add(barcodeUnknown);
                }

                // The scan input type is always added as a final entry, so GS1Details has at least
                // two entries whenever GS1 is enabled.
                GS1Data scannedType = new GS1Data();
                scannedType.Code = "Type";
                scannedType.Description = barcodeType.ToString();
                scannedType.Value = "";
                scannedType.GS1Type = GS1TypeEnum.Unknown;
                GS1SupplierBarcodeDetails.Add(scannedType);

                scannedItemDetails.GS1Details = GS1SupplierBarcodeDetails;

                //find GTIN
                var gtin = GS1SupplierBarcodeDetails.FirstOrDefault(x => x.GS1Type == GS1TypeEnum.GTIN);
                // Without a GTIN entry, no GS1 lookup happens and the plain lookup below makes the
                // only attempt.
                if (gtin != null)
                {
                    scannedItemDetails.StockItem = await _stockService.GS1ScanGetStockItemAsync(gtin.Value);
                    if (scannedItemDetails.StockItem != null) scannedItemDetails.StockItemFoundFromGS1 = true;
                }
            }

            // Runs when GS1 is off, when no GTIN was found, or when the GTIN matched no stock
            // item, so every scan gets a plain lookup as a fallback.
            if (scannedItemDetails.StockItem == null)
            {
                scannedItemDetails.StockItem = await _stockService.NonGS1ScanGetStockItemAsync(settings, barcodeText);
                // StockItemFoundFromGS1 is only changed when an item is found, so a miss on both
                // paths leaves it at its default.
                if (scannedItemDetails.StockItem != null) scannedItemDetails.StockItemFoundFromGS1 = false;
            }

            return scannedItemDetails;
        }
    }
}
