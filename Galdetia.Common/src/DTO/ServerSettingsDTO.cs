/*
 * Holds the server-wide settings record: connection text, handheld culture and time zone, feature
 * switches for tracking, picking, despatch, production, GS1 and courier integrations, warehouse
 * references, mail server and API credentials, and version strings. Almost all members are plain
 * get/set properties with no checks; ExternalBarcode is the only derived one.
 */
namespace Galdetia.Common.DTO
{
    public class ServerSettingsDTO
    {
        public long ID { get; set; }
        public string SageConnection { get; set; }
        public string HandHeldCulture { get; set; }
        public string HandHeldTimeZone { get; set; }
        /// <summary>
        /// UseBatchTracking and UseExpiryDates are nullable while UseExpDates is a plain bool, so
        /// unset values stay null here and only UseExpDates defaults to false.
        /// </summary>
        public bool? UseBatchTracking { get; set; }
        public bool? UseExpiryDates { get; set; }
        public bool UseExpDates { get; set; }
        public bool? UserLayouts { get; set; }
        public bool? HideNonStock { get; set; }
        public bool ScanBinLabel { get; set; }
        /// <summary>
        /// DefaultSplitID and DefaultPriceBandID are optional references, null when no default is
        /// chosen.
        /// </summary>
        public long? DefaultSplitID { get; set; }
        public string ScannerVersion { get; set; }
        public string BarcodeTableName { get; set; }
        public string BarcodeColumnName { get; set; }
        public string BarcodeMappingColumnName { get; set; }
        public int? BarcodeMappingType { get; set; }
        public bool ConfirmPickItem { get; set; }
        public long? DefaultPriceBandID { get; set; }
        public bool AllowTextItemReceipts { get; set; }
        public bool BlockPosting { get; set; }

        /// <summary>
        /// Each courier integration pairs an on/off flag with related text such as a directory,
        /// account number or item code prefix; the text is kept even when the flag is false.
        /// </summary>
        public bool DPDIntegration { get; set; }

        public string DPDDirectory { get; set; }
        public string DPDAccountNumber { get; set; }
        public bool HoldGoodsRecevedForPutAway { get; set; }
        public string DPDItemCodePrefix { get; set; }
        /// <summary>
        /// HandHeldCultureID is held alongside the HandHeldCulture text, and nothing here keeps the
        /// two in step.
        /// </summary>
        public int? HandHeldCultureID { get; set; }
        public bool AdditionalRefRequiredIssues { get; set; }
        public bool AdditionalRefRequiredReturns { get; set; }
        public string AdditionalRefText { get; set; }
        public bool AdditionalRefMandatory { get; set; }
        public string MobileAutoUpdateVersion { get; set; }
        public bool CollectionEnabled { get; set; }
        public string CollectionItemCodePrefix { get; set; }

        public bool TransitEnabled { get; set; }

        /// <summary>
        /// Warehouse references like this one are nullable long IDs, so an unconfigured warehouse
        /// is null rather than zero.
        /// </summary>
        public long? TransitWarehouseID { get; set; }
        public string DesktopVersion { get; set; }

        public bool UseSplitStickers { get; set; }
        public bool SortPickByBin { get; set; }
        public bool SortDespatchByDocNo { get; set; }
        public bool PickQtyByBarcode { get; set; }
        public bool ShowDescriptionOnLists { get; set; }
        public bool ScanConfirmDespatch { get; set; }
        public bool DPDNotification { get; set; }
        public bool RemoveBackOrderItems { get; set; }
        public bool UseBackOrderAnalysis { get; set; }
        /// <summary>
        /// BackOrderAnalysisCode and SOPBackOrderAnalysisCode are plain ints, so an unset code
        /// reads as 0.
        /// </summary>
        public int BackOrderAnalysisCode { get; set; }
        public int SOPBackOrderAnalysisCode { get; set; }
        public bool AllowPartialDespatch { get; set; }
        public bool PrintAnalysisStickerOnDespatch { get; set; }
        public long? AnalysisStickerStockSearchCategoryID { get; set; }
        public bool GenerateBrexitFile { get; set; }
        public int BrexitFileNumber { get; set; }
        public string GS1SupplierCode { get; set; }
        public bool EnableProduction { get; set; }
        public bool UseGS1 { get; set; }
        public bool UseBinLocations { get; set; }
        public bool UseBSMPicking { get; set; }
        public bool FastwayIntegration { get; set; }
        public string FastwayItemCodePrefix { get; set; }
        public bool EnvisageDutyMod { get; set; }
        public bool ShowDescOnPO { get; set; }
        public bool UseListPOPDelivery { get; set; }
        public bool IgnoreLotsPicking { get; set; }
        public long? ComponentSourceWarehouse { get; set; }
        public long? QCWarehouse { get; set; }
        public long? DutyPaidWarehouse { get; set; }
        public long? UnderbondWarehouse { get; set; }
        public bool PreventTransfers { get; set; }
        public bool GroupAllocationPicking { get; set; }
        public bool PostProductionBuilds { get; set; }
        public bool PostProductionOnScan { get; set; }
        public bool TNTIntegration { get; set; }
        public string TNTDirectory { get; set; }
        public string TNTAccountNumber { get; set; }
        public string TNTItemCodePrefix { get; set; }
        /// <summary>
        /// NextGS1Ean and NextGS1SSCC are plain int counters with setters; nothing here increments
        /// them or guards them against overflow.
        /// </summary>
        public int NextGS1Ean { get; set; }
        public int NextGS1SSCC { get; set; }
        public string SMTPServer { get; set; }
        public string SMTPUser { get; set; }
        public string SMTPPassword { get; set; }
        public long? DefaultWarehouseContactID { get; set; }
        /// <summary>
        /// SMTPPort is held as a string rather than a number, with no check here that it contains
        /// digits.
        /// </summary>
        public string SMTPPort { get; set; }
        public bool SMTPSSL { get; set; }
        public string SMTPFromAddress { get; set; }
        public string SMTPFromName { get; set; }
        public string APIUrl { get; set; }
        public string APIUserName { get; set; }
        public string APIPin { get; set; }
        public bool RequestDespatchWeight { get; set; }
        public bool RequestCourierCode { get; set; }
        public string DespatchEmailText { get; set; }
        public bool DespatchTNTCodes { get; set; }
        public bool PartShip { get; set; }
        public bool RequiresBuild { get; set; }
        public bool PromptCollectionBay { get; set; }

        public bool PickByDriver { get; set; }
        public bool PickUsingList { get; set; }
        /// <summary>
        /// True only when the table, column and mapping column names are all non-empty and
        /// BarcodeMappingType has a value. For example, a mapping type of 0 with all three names
        /// set counts as true, but an empty mapping column name makes it false.
        /// </summary>
        public bool ExternalBarcode
        {
            get
            {
                if (!string.IsNullOrEmpty(BarcodeTableName) && !string.IsNullOrEmpty(BarcodeColumnName) && !string.IsNullOrEmpty(BarcodeMappingColumnName) && BarcodeMappingType != null)
                {
                    return true;
                }
                return false;
            }
        }
        public bool AllowOverReceiptPO { get; set; }

        public bool DespatchByDriver { get; set; }

        public bool EcoIntegration { get; set; }
        public string EcoPrefix { get; set; }
        public bool GFSIntegration { get; set; }
        public string GFSItemCodePrefix { get; set; }
        public string AndroidVersion { get; set; }
        /// <summary>
        /// ImageQuality is a plain int with no range check here.
        /// </summary>
        public int ImageQuality { get; set; }
        public bool AllowPickAllOnOrder { get; set; }
        public bool AllowDespatchAllOnOrder { get; set; }


    }
}
