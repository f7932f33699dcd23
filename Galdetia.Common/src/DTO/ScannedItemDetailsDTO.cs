/*
 * Holds the outcome of scanning a barcode: the raw text, any stock item found and a list of parsed
 * GS1 entries. Read-only properties decide whether the scan was GS1. They also pick out the batch
 * number, serial number and expiry date by taking the first entry whose code matches each GS1
 * type. Absent entries give an empty string or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galdetia.Common.Constants;
using Galdetia.Common.Helpers;

namespace Galdetia.Common.DTO
{
    public class ScannedItemDetailsDTO
    {
        public bool StockItemFoundFromGS1 { get; set; }
        public string ScannedBarcode { get; set; }
        public StockItemDTO StockItem { get; set; }
        public List<GS1Data> GS1Details { get; set; }
        public bool AbortScan { get; set; }

        public bool IsGS1Barcode
        {
            get
            {
                // False for a null or empty list, or when the first entry is the code XX marker
                // with description NON-GS1 Barcode; any other content counts as GS1.
                if (GS1Details == null || GS1Details.Count() == 0 || (GS1Details.Count() > 0 && GS1Details.First().Code == "XX" && GS1Details.First().Description == "NON-GS1 Barcode"))
                {
                    return false;
                }
                return true;
            }
        }


        public string LotNumber
        {
            get
            {
                var eniGS1Data = GS1Details?.FirstOrDefault(x => x.Code == GS1.GetGS1CodeFromGS1TypeEnum(GS1TypeEnum.Batch_Number));
                if (eniGS1Data != null)
                {
                    return RemoveControlCharacters(eniGS1Data.Value);
                }
                return string.Empty;
            }
        }

        public string SerialNumber
        {
            get
            {
                var eniGS1Data = GS1Details?.FirstOrDefault(x => x.Code == GS1.GetGS1CodeFromGS1TypeEnum(GS1TypeEnum.Serial_Number));
                if (eniGS1Data != null)
                {
                    return RemoveControlCharacters(eniGS1Data.Value);
                }
                return string.Empty;
            }
        }

        public DateTime? ExpiryDate
        {
            get
            {
                var eniGS1Data = GS1Details?.FirstOrDefault(x => x.Code == GS1.GetGS1CodeFromGS1TypeEnum(GS1TypeEnum.Expiry_Date));
                if (eniGS1Data != null)
                {
                    DateTime dtmConvertedDate;
                    // A day of 00 stands for the last day of the month. For "240200", year 24 and
                    // month 02 give DaysInMonth 29, so "240229" parses to 29 February 2024.
                    // "250315" parses directly to 15 March 2025. A value that does not fit yyMMdd
                    // makes ParseExact throw FormatException.
                    if (eniGS1Data.Value.Substring(eniGS1Data.Value.Length - 2) == "00")
                    {
                        string strYear = eniGS1Data.Value.Substring(0, 2); //This will get the YY
                        string strMonth = eniGS1Data.Value.Substring(2, 2); //This will get the MM
                        string strDays = DateTime.DaysInMonth(Convert.ToInt32(strYear), Convert.ToInt32(strMonth)).ToString();
                        dtmConvertedDate = DateTime.ParseExact(strYear + strMonth + strDays, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        dtmConvertedDate = DateTime.ParseExact(eniGS1Data.Value, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    return dtmConvertedDate;
                }
                return null;
            }
        }

        /// <summary>
        /// Keeps every character for which char.IsControl is false, dropping characters such as an
        /// ASCII group separator that can trail a variable-length GS1 field.
        /// </summary>
        private string RemoveControlCharacters(string s)
        {
            return new string(s.Where(c => !char.IsControl(c)).ToArray());
        }
    }
}
