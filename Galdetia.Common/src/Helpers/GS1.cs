using System;
using System.Collections.Generic;
using System.Linq;
using Galdetia.Common.Constants;

namespace Galdetia.Common.Helpers
{
    /// <summary>
    /// Reads a GS1 element string (GS1-128, GS1 DataBar, GS1 DataMatrix or QR Code) into its
    /// application identifiers and their data, following the AI rules of the GS1 General
    /// Specifications: identifiers of 2 to 4 digits, data of predefined length that needs no
    /// separator, and data of variable length that ends at the FNC1 separator (GS) or at the end.
    /// </summary>
    public static class GS1
    {
        /// <summary>
        /// FNC1 as a scanner sends it between elements: the ASCII group separator.
        /// </summary>
        public const char GroupSeparator = '\u001D';

        /// <summary>
        /// When true, the check digit of an SSCC, GTIN, GLN or GSRN must be right or the barcode
        /// does not parse. Shared by every caller.
        /// </summary>
        public static bool HasCheckSum { get; set; }

        /// <summary>
        /// Prefixes must be unique, as the dictionary below throws on a duplicate and the class
        /// then fails to load. They must also be prefix-free: a 2-digit entry that began a 3- or
        /// 4-digit one would hide it.
        /// </summary>
        private static readonly List<ApplicationIdentifier> _identifiers = new List<ApplicationIdentifier>
        {
            ApplicationIdentifier.Fixed("00", GS1TypeEnum.Shipping_Container_Code, "SSCC", 18, checkDigit: true),
            ApplicationIdentifier.Fixed("01", GS1TypeEnum.GTIN, "GTIN", 14, checkDigit: true),
            ApplicationIdentifier.Fixed("02", GS1TypeEnum.No_of_Items, "CONTENT", 14, checkDigit: true),
            ApplicationIdentifier.Variable("10", GS1TypeEnum.Batch_Number, "BATCH/LOT", 20),
            ApplicationIdentifier.Date("11", GS1TypeEnum.Production_Date, "PROD DATE"),
            ApplicationIdentifier.Date("12", GS1TypeEnum.Due_Date, "DUE DATE"),
            ApplicationIdentifier.Date("13", GS1TypeEnum.Packing_Date, "PACK DATE"),
            ApplicationIdentifier.Date("15", GS1TypeEnum.Best_Before_Date, "BEST BEFORE"),
            ApplicationIdentifier.Date("16", GS1TypeEnum.Sell_By_Date, "SELL BY"),
            ApplicationIdentifier.Date("17", GS1TypeEnum.Expiry_Date, "USE BY OR EXPIRY"),
            ApplicationIdentifier.Fixed("20", GS1TypeEnum.Product_Model, "VARIANT", 2),
            ApplicationIdentifier.Variable("21", GS1TypeEnum.Serial_Number, "SERIAL", 20),
            ApplicationIdentifier.Variable("22", GS1TypeEnum.HIBCC_Number, "CPV", 20),
            ApplicationIdentifier.Variable("23", GS1TypeEnum.Lot_Number_N, "LOT No. n", 19, numericLength: 19),
            ApplicationIdentifier.Variable("240", GS1TypeEnum.Additional_Product_Number, "ADDITIONAL ID", 30),
            ApplicationIdentifier.Variable("241", GS1TypeEnum.Customer_Part_Number, "CUST. PART No.", 30),
            ApplicationIdentifier.Variable("242", GS1TypeEnum.Made_to_Order_Variation_No, "MTO VARIANT", 6, numericLength: 6),
            ApplicationIdentifier.Variable("250", GS1TypeEnum.Integrated_Serial_Number, "SECONDARY SERIAL", 30),
            ApplicationIdentifier.Variable("251", GS1TypeEnum.Source_Entity, "REF. TO SOURCE", 30),
            ApplicationIdentifier.Variable("253", GS1TypeEnum.Global_Doc_Idendifier, "GDTI", 30, numericLength: 13, minLength: 13),
            ApplicationIdentifier.Variable("254", GS1TypeEnum.GLN_Extension_Component, "GLN EXTENSION COMPONENT", 20),
            ApplicationIdentifier.Variable("255", GS1TypeEnum.Global_Coupon_Number_GCN, "GCN", 25, numericLength: 25, minLength: 13),
            ApplicationIdentifier.Variable("30", GS1TypeEnum.Amount_In_Parts, "VAR. COUNT", 8, numericLength: 8),
            ApplicationIdentifier.Measure("310", GS1TypeEnum.Product_Net_Weight_Kilogram, "NET WEIGHT (kg)"),
            ApplicationIdentifier.Measure("311", GS1TypeEnum.Product_Length_Meter, "LENGTH (m)"),
            ApplicationIdentifier.Measure("312", GS1TypeEnum.Product_Width_Meter, "WIDTH (m)"),
            ApplicationIdentifier.Measure("313", GS1TypeEnum.Product_Heigth_Meter, "HEIGHT (m)"),
            ApplicationIdentifier.Measure("314", GS1TypeEnum.Product_Surface_Square_Meter, "AREA (m2)"),
            ApplicationIdentifier.Measure("315", GS1TypeEnum.Product_Net_Volume_Liters, "NET VOLUME (l)"),
            ApplicationIdentifier.Measure("316", GS1TypeEnum.Product_Net_Volume_CubicMeters, "NET VOLUME (m3)"),
            ApplicationIdentifier.Measure("320", GS1TypeEnum.Product_Net_Weight_Pounds, "NET WEIGHT (lb)"),
            ApplicationIdentifier.Measure("321", GS1TypeEnum.Product_Length_Inches, "LENGTH (in)"),
            ApplicationIdentifier.Measure("322", GS1TypeEnum.Product_Length_Feet, "LENGTH (ft)"),
            ApplicationIdentifier.Measure("323", GS1TypeEnum.Product_Length_Yards, "LENGTH (yd)"),
            ApplicationIdentifier.Measure("324", GS1TypeEnum.Product_Width_Inches, "WIDTH (in)"),
            ApplicationIdentifier.Measure("325", GS1TypeEnum.Product_Width_Feet, "WIDTH (ft)"),
            ApplicationIdentifier.Measure("326", GS1TypeEnum.Product_Width_Yards, "WIDTH (yd)"),
            ApplicationIdentifier.Measure("327", GS1TypeEnum.Product_Heigth_Inches, "HEIGHT (in)"),
            ApplicationIdentifier.Measure("328", GS1TypeEnum.Product_Heigth_Feet, "HEIGHT (ft)"),
            ApplicationIdentifier.Measure("329", GS1TypeEnum.Product_Heigth_Yards, "HEIGHT (yd)"),
            ApplicationIdentifier.Measure("330", GS1TypeEnum.Container_Gross_Weight_Kilogram, "GROSS WEIGHT (kg)"),
            ApplicationIdentifier.Measure("331", GS1TypeEnum.Container_Length_Meter, "LENGTH (m), log"),
            ApplicationIdentifier.Measure("332", GS1TypeEnum.Container_Width_Meter, "WIDTH (m), log"),
            ApplicationIdentifier.Measure("333", GS1TypeEnum.Container_Heigth_Meter, "HEIGHT (m), log"),
            ApplicationIdentifier.Measure("334", GS1TypeEnum.Container_Surface_Square_Meter, "AREA (m2), log"),
            ApplicationIdentifier.Measure("335", GS1TypeEnum.Container_Gross_Volume_Liters, "VOLUME (l), log"),
            ApplicationIdentifier.Measure("336", GS1TypeEnum.Container_Gross_Volume_Cubic_Meters, "VOLUME (m3), log"),
            ApplicationIdentifier.Measure("337", GS1TypeEnum.Container_Kilogram_Per_Square_Meter, "KG PER m2"),
            ApplicationIdentifier.Measure("340", GS1TypeEnum.Container_Gross_Weight_Pounds, "GROSS WEIGHT (lb)"),
            ApplicationIdentifier.Measure("341", GS1TypeEnum.Container_Length_Inches, "LENGTH (in), log"),
            ApplicationIdentifier.Measure("342", GS1TypeEnum.Container_Length_Feet, "LENGTH (ft), log"),
            ApplicationIdentifier.Measure("343", GS1TypeEnum.Container_Length_Yards, "LENGTH (yd), log"),
            ApplicationIdentifier.Measure("344", GS1TypeEnum.Container_Width_Inches, "WIDTH (in), log"),
            ApplicationIdentifier.Measure("345", GS1TypeEnum.Container_Width_Feet, "WIDTH (ft), log"),
            ApplicationIdentifier.Measure("346", GS1TypeEnum.Container_Width_Yards, "WIDTH (yd), log"),
            ApplicationIdentifier.Measure("347", GS1TypeEnum.Container_Heigth_Inches, "HEIGHT (in), log"),
            ApplicationIdentifier.Measure("348", GS1TypeEnum.Container_Heigth_Feet, "HEIGHT (ft), log"),
            ApplicationIdentifier.Measure("349", GS1TypeEnum.Container_Heigth_Yards, "HEIGHT (yd), log"),
            ApplicationIdentifier.Measure("350", GS1TypeEnum.Product_Surface_Square_Inches, "AREA (in2)"),
            ApplicationIdentifier.Measure("351", GS1TypeEnum.Product_Surface_Square_Feet, "AREA (ft2)"),
            ApplicationIdentifier.Measure("352", GS1TypeEnum.Product_Surface_Square_Yards, "AREA (yd2)"),
            ApplicationIdentifier.Measure("353", GS1TypeEnum.Container_Surface_Square_Inches, "AREA (in2), log"),
            ApplicationIdentifier.Measure("354", GS1TypeEnum.Container_Surface_Square_Feet, "AREA (ft2), log"),
            ApplicationIdentifier.Measure("355", GS1TypeEnum.Container_Surface_Square_Yards, "AREA (yd2), log"),
            ApplicationIdentifier.Measure("356", GS1TypeEnum.Net_Weight_Troy_Ounces, "NET WEIGHT (t oz)"),
            ApplicationIdentifier.Measure("357", GS1TypeEnum.Net_Volume_Ounces, "NET VOLUME (oz)"),
            ApplicationIdentifier.Measure("360", GS1TypeEnum.Net_Volume_Quarts, "NET VOLUME (qt)"),
            ApplicationIdentifier.Measure("361", GS1TypeEnum.Net_Volume_Gallonen, "NET VOLUME (gal.)"),
            ApplicationIdentifier.Measure("362", GS1TypeEnum.Gross_Volume_Quarts, "VOLUME (qt), log"),
            ApplicationIdentifier.Measure("363", GS1TypeEnum.Gross_Volume_Gallonen, "VOLUME (gal.), log"),
            ApplicationIdentifier.Measure("364", GS1TypeEnum.Net_Volume_Cubic_Inches, "VOLUME (in3)"),
            ApplicationIdentifier.Measure("365", GS1TypeEnum.Net_Volume_Cubic_Feet, "VOLUME (ft3)"),
            ApplicationIdentifier.Measure("366", GS1TypeEnum.Net_Volume_Cubic_Yards, "VOLUME (yd3)"),
            ApplicationIdentifier.Measure("367", GS1TypeEnum.Gross_Volume_Cubic_Inches, "VOLUME (in3), log"),
            ApplicationIdentifier.Measure("368", GS1TypeEnum.Gross_Volume_Cubic_Feet, "VOLUME (ft3), log"),
            ApplicationIdentifier.Measure("369", GS1TypeEnum.Gross_Volume_Cubic_Yards, "VOLUME (yd3), log"),
            ApplicationIdentifier.Variable("37", GS1TypeEnum.Quantity_In_Parts, "COUNT", 8, numericLength: 8),
            ApplicationIdentifier.Amount("390", GS1TypeEnum.Amount_Due_Defined_Valuta_Band, "AMOUNT", 15),
            ApplicationIdentifier.Amount("391", GS1TypeEnum.Amount_Due_With_ISO_Valuta_Code, "AMOUNT", 18, 4),
            ApplicationIdentifier.Amount("392", GS1TypeEnum.Be_Paying_Amount_Defined_Valuta_Band, "PRICE", 15),
            ApplicationIdentifier.Amount("393", GS1TypeEnum.Be_Paying_Amount_With_ISO_Valuta_Code, "PRICE", 18, 4),
            ApplicationIdentifier.Variable("400", GS1TypeEnum.Customer_PO_Number, "ORDER NUMBER", 30),
            ApplicationIdentifier.Variable("401", GS1TypeEnum.Consignment_Number, "GINC", 30),
            ApplicationIdentifier.Variable("402", GS1TypeEnum.Delivery_Number, "GSIN", 17, numericLength: 17, minLength: 17),
            ApplicationIdentifier.Variable("403", GS1TypeEnum.Routing_Code, "ROUTE", 30),
            ApplicationIdentifier.Fixed("410", GS1TypeEnum.EAN_UCC_GlobalLocationNumber_GLN_GoodsRecipient, "SHIP TO LOC", 13, checkDigit: true),
            ApplicationIdentifier.Fixed("411", GS1TypeEnum.EAN_UCC_GlobalLocationNumber_GLN_InvoiceRecipient, "BILL TO", 13, checkDigit: true),
            ApplicationIdentifier.Fixed("412", GS1TypeEnum.EAN_UCC_GlobalLocationNumber_GLN_Distributor, "PURCHASE FROM", 13, checkDigit: true),
            ApplicationIdentifier.Fixed("413", GS1TypeEnum.EAN_UCC_GlobalLocationNumber_GLN_FinalRecipient, "SHIP FOR LOC", 13, checkDigit: true),
            ApplicationIdentifier.Fixed("414", GS1TypeEnum.EAN_UCC_GlobalLocationNumber_GLN_PhysicalLocation, "LOC No.", 13, checkDigit: true),
            ApplicationIdentifier.Fixed("415", GS1TypeEnum.EAN_UCC_GlobalLocationNumber_GLN_ToBilligParticipant, "PAY TO", 13, checkDigit: true),
            ApplicationIdentifier.Variable("420", GS1TypeEnum.Zip_Code_Of_Recipient_without_Country_Code, "SHIP TO POST", 20),
            ApplicationIdentifier.Variable("421", GS1TypeEnum.Zip_Code_Of_Recipient_with_Country_Code, "SHIP TO POST", 12, numericLength: 3, minLength: 4),
            ApplicationIdentifier.Variable("422", GS1TypeEnum.Country_Origin_ISO3166Format, "ORIGIN", 3, numericLength: 3, minLength: 3),
            ApplicationIdentifier.Variable("423", GS1TypeEnum.Country_Initial_ISO3166Format, "COUNTRY - INITIAL PROCESS.", 15, numericLength: 15, minLength: 3),
            ApplicationIdentifier.Variable("424", GS1TypeEnum.Country_Processing_ISO3166Format, "COUNTRY - PROCESS.", 3, numericLength: 3, minLength: 3),
            ApplicationIdentifier.Variable("425", GS1TypeEnum.Country_Disassembly_ISO3166Format, "COUNTRY - DISASSEMBLY", 15, numericLength: 15, minLength: 3),
            ApplicationIdentifier.Variable("426", GS1TypeEnum.Country_Full_Process_Chain_ISO3166Format, "COUNTRY - FULL PROCESS", 3, numericLength: 3, minLength: 3),
            ApplicationIdentifier.Variable("7001", GS1TypeEnum.Nato_Stock_Number, "NSN", 13, numericLength: 13, minLength: 13),
            ApplicationIdentifier.Variable("7002", GS1TypeEnum.UN_ECE_meat_carcasses_and_cuts_classification, "MEAT CUT", 30),
            ApplicationIdentifier.Variable("7003", GS1TypeEnum.Expiration_Date_and_Time, "EXPIRY TIME", 10, numericLength: 10, minLength: 10),
            ApplicationIdentifier.Variable("8001", GS1TypeEnum.Roles_Products, "DIMENSIONS", 14, numericLength: 14, minLength: 14),
            ApplicationIdentifier.Variable("8002", GS1TypeEnum.Serial_Number_For_Mobile_Phones, "CMT No.", 20),
            ApplicationIdentifier.Variable("8003", GS1TypeEnum.Global_Returnable_Asset_Identifier, "GRAI", 30, numericLength: 14, minLength: 14),
            ApplicationIdentifier.Variable("8004", GS1TypeEnum.Global_Individual_Asset_Identifier, "GIAI", 30),
            ApplicationIdentifier.Variable("8005", GS1TypeEnum.Sales_Price_Per_Unit, "PRICE PER UNIT", 6, numericLength: 6, minLength: 6),
            ApplicationIdentifier.Variable("8006", GS1TypeEnum.Identifikation_Of_A_Product_Component, "ITIP", 18, numericLength: 18, minLength: 18),
            ApplicationIdentifier.Variable("8007", GS1TypeEnum.IBAN, "IBAN", 34),
            ApplicationIdentifier.Variable("8008", GS1TypeEnum.Data_And_Time_Of_Manufacturing, "PROD TIME", 12, numericLength: 12, minLength: 8),
            ApplicationIdentifier.Variable("8018", GS1TypeEnum.Global_Service_Relation_Number, "GSRN - RECIPIENT", 18, numericLength: 18, minLength: 18, checkDigit: true),
            ApplicationIdentifier.Variable("8020", GS1TypeEnum.Number_Bill_Cover_Number, "REF No.", 25),
            ApplicationIdentifier.Variable("8100", GS1TypeEnum.CouponExtendedCode_NSC_offerCcode, "-", 6, numericLength: 6, minLength: 6),
            ApplicationIdentifier.Variable("8101", GS1TypeEnum.CouponExtendedCode_NSC_offerCcode_EndOfOfferCode, "-", 10, numericLength: 10, minLength: 10),
            ApplicationIdentifier.Variable("8102", GS1TypeEnum.CouponExtendedCode_NSC, "-", 2, numericLength: 2, minLength: 2),
            ApplicationIdentifier.Variable("90", GS1TypeEnum.Information_For_Bilateral_Coordinated_Applications, "INTERNAL", 30),
            ApplicationIdentifier.Variable("91", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("92", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("93", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("94", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("95", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("96", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("97", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("98", GS1TypeEnum.Company_Specific, "INTERNAL", 90),
            ApplicationIdentifier.Variable("99", GS1TypeEnum.Company_Specific, "INTERNAL", 90)
        };

        /// <summary>
        /// Must stay below _identifiers: static fields are initialised in text order, and above it
        /// the list would still be null.
        /// </summary>
        private static readonly Dictionary<string, ApplicationIdentifier> _identifiersByPrefix = _identifiers.ToDictionary(ai => ai.Prefix);

        /// <summary>
        /// Where several identifiers share a type, the first in the table wins, so Company_Specific
        /// gives "91". The prefix is padded to the identifier's length: "310" of length 4 gives
        /// "3100".
        /// </summary>
        private static readonly Dictionary<GS1TypeEnum, string> _codesByType = _identifiers
            .GroupBy(ai => ai.Type)
            .ToDictionary(group => group.Key, group => group.First().Prefix.PadRight(group.First().Length, '0'));

        /// <summary>
        /// The elements of a GS1 barcode in the order they were scanned. A symbology identifier
        /// (such as "]C1") and a leading FNC1 are skipped. Data that is not a complete GS1 element
        /// string gives null, or a FormatException when throwException is set.
        /// </summary>
        public static List<GS1Data> ParseList(string data, bool throwException, bool returnPartial = false)
        {
            var elements = new List<GS1Data>();
            try
            {
                // Parse fills the list as it reads; on a fault the elements read so far are
                // dropped with it.
                Parse(data, elements);
                return elements;
            }
            catch (FormatException)
            {
                // Only FormatException becomes null; any other exception passes up whatever
                // throwException says.
                if (throwException)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// The application identifier of a kind of data, for example "10" for Batch_Number; a
        /// weight or measure gives its form with no decimal places, such as "3100". Unknown gives
        /// an empty string.
        /// </summary>
        public static string GetGS1CodeFromGS1TypeEnum(GS1TypeEnum type)
        {
            return _codesByType.TryGetValue(type, out var code) ? code : string.Empty;
        }

        /// <summary>
        /// Throws FormatException at the first fault and adds nothing for the element that failed.
        /// </summary>
        private static void Parse(string data, List<GS1Data> elements)
        {
            // A trailing CR or LF from the scanner is trimmed; left in, it would join the last
            // variable value and fail the control-character check.
            data = data?.TrimEnd('\r', '\n');
            // Null, empty, or nothing but line endings all fail here.
            if (string.IsNullOrEmpty(data))
            {
                throw new FormatException("There is no data to read.");
            }

            // Any ']' plus two characters is skipped, whichever symbology it names, such as "]C1"
            // or "]d2", but only when more follows; "]C1" alone is read from position 0 and fails.
            int position = data[0] == ']' && data.Length > 3 ? 3 : 0;
            // A symbology identifier and FNC1 with nothing after them give an empty list, not an
            // error.
            if (data[position] == GroupSeparator)
            {
                position++;
            }

            while (position < data.Length)
            {
                var identifier = FindIdentifier(data, position);
                if (identifier == null)
                {
                    throw new FormatException($"No application identifier starts at position {position}.");
                }
                // For a measure or amount the code holds the fourth digit too, such as "3102".
                string code = data.Substring(position, identifier.Length);
                position += identifier.Length;

                string value;
                if (identifier.PredefinedLength)
                {
                    // The data must hold the whole length: "01" needs 14 more characters.
                    if (position + identifier.MaxLength > data.Length)
                    {
                        throw new FormatException($"The data of ({code}) is shorter than {identifier.MaxLength} characters.");
                    }
                    // A GS caught inside fixed data fails the control-character check in Check.
                    value = data.Substring(position, identifier.MaxLength);
                    position += identifier.MaxLength;
                    // A separator after data of predefined length is not needed but is allowed.
                    if (position < data.Length && data[position] == GroupSeparator)
                    {
                        position++;
                    }
                }
                else
                {
                    // Variable data runs to the next GS or the end. A missing GS lets the value
                    // run into the next element: it then fails the length check, or passes as one
                    // longer value if it still fits.
                    int end = data.IndexOf(GroupSeparator, position);
                    if (end < 0)
                    {
                        end = data.Length;
                    }
                    // A GS straight after the identifier gives an empty value, which Check rejects
                    // as shorter than MinLength.
                    value = data.Substring(position, end - position);
                    // The GS is consumed; a GS as the last character ends the loop with no empty
                    // element after it.
                    position = end < data.Length ? end + 1 : end;
                }

                // Checked before it is added, so a failing element never reaches the list.
                identifier.Check(code, value);
                elements.Add(new GS1Data { Code = code, Description = identifier.Title, Value = value, GS1Type = identifier.Type });
            }
        }

        /// <summary>
        /// Application identifiers are prefix-free, so the first prefix of 2, 3 or 4 digits that is
        /// in the table is the identifier.
        /// </summary>
        private static ApplicationIdentifier FindIdentifier(string data, int position)
        {
            for (int length = 2; length <= 4 && position + length <= data.Length; length++)
            {
                if (_identifiersByPrefix.TryGetValue(data.Substring(position, length), out var identifier))
                {
                    // For a measure or amount the prefix has 3 digits but the identifier 4: "310"
                    // must be followed by a digit, as in "3102". Without it the search stops with
                    // null rather than trying a longer prefix.
                    if (position + identifier.Length > data.Length || !char.IsDigit(data[position + identifier.Length - 1]))
                    {
                        return null;
                    }
                    return identifier;
                }
            }
            return null;
        }

        /// <summary>
        /// The GS1 check digit: the digits are weighted 3 and 1 alternately from the right, and
        /// the check digit brings the sum up to a multiple of ten.
        /// </summary>
        private static bool HasValidCheckDigit(string digits)
        {
            int sum = 0;
            // weight = 4 - weight swaps 3 and 1; the last digit, the check digit itself, is left
            // out of the sum.
            for (int i = digits.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
            {
                sum += (digits[i] - '0') * weight;
            }
            // Example: in "04006381333931" the first 13 digits weigh to 89, so the check digit is
            // (10 - 9) % 10 = 1. The outer % 10 makes a sum that is already a multiple of ten give
            // 0, not 10.
            return (10 - sum % 10) % 10 == digits[digits.Length - 1] - '0';
        }

        private class ApplicationIdentifier
        {
            public string Prefix { get; private set; }
            /// <summary>
            /// Digits in the identifier; the weights and measures have a fourth digit that gives
            /// the decimal places.
            /// </summary>
            public int Length { get; private set; }
            public GS1TypeEnum Type { get; private set; }
            public string Title { get; private set; }
            /// <summary>
            /// Data of predefined length is followed by the next identifier with no separator.
            /// </summary>
            public bool PredefinedLength { get; private set; }
            public int MinLength { get; private set; }
            public int MaxLength { get; private set; }
            /// <summary>
            /// How many characters from the start of the data must be digits.
            /// </summary>
            public int NumericLength { get; private set; }
            public bool CheckDigit { get; private set; }
            public bool IsDate { get; private set; }

            public static ApplicationIdentifier Fixed(string prefix, GS1TypeEnum type, string title, int length, bool checkDigit = false)
            {
                // Fixed data is wholly numeric: NumericLength is set to the full length.
                return new ApplicationIdentifier { Prefix = prefix, Length = prefix.Length, Type = type, Title = title, PredefinedLength = true, MinLength = length, MaxLength = length, NumericLength = length, CheckDigit = checkDigit };
            }

            public static ApplicationIdentifier Date(string prefix, GS1TypeEnum type, string title)
            {
                // Dates are six digits, YYMMDD.
                var identifier = Fixed(prefix, type, title, 6);
                identifier.IsDate = true;
                return identifier;
            }

            public static ApplicationIdentifier Measure(string prefix, GS1TypeEnum type, string title)
            {
                var identifier = Fixed(prefix, type, title, 6);
                // Set after Fixed, which took the length from the 3-digit prefix; the fourth digit
                // gives the decimal places. The six-digit value is kept raw: code "3102" with
                // "001250" means 12.50, and a reader must apply that.
                identifier.Length = 4;
                return identifier;
            }

            public static ApplicationIdentifier Amount(string prefix, GS1TypeEnum type, string title, int maxLength, int minLength = 1)
            {
                // maxLength goes in as numericLength too, so every character must be a digit. For
                // 391 and 393 the minimum of 4 fits a 3-digit ISO currency code and at least one
                // digit of amount.
                var identifier = Variable(prefix, type, title, maxLength, maxLength, minLength);
                identifier.Length = 4;
                return identifier;
            }

            public static ApplicationIdentifier Variable(string prefix, GS1TypeEnum type, string title, int maxLength, int numericLength = 0, int minLength = 1, bool checkDigit = false)
            {
                // A NumericLength of 0 puts no digit rule on the data, only the control-character
                // rule.
                return new ApplicationIdentifier { Prefix = prefix, Length = prefix.Length, Type = type, Title = title, MinLength = minLength, MaxLength = maxLength, NumericLength = numericLength, CheckDigit = checkDigit };
            }

            public void Check(string code, string value)
            {
                // Lengths count the data only, not the identifier.
                if (value.Length < MinLength || value.Length > MaxLength)
                {
                    throw new FormatException($"The data of ({code}) must be {MinLength} to {MaxLength} characters long.");
                }
                // Take stops at the end of a shorter value; control characters, GS among them, are
                // refused anywhere in the value.
                if (value.Take(NumericLength).Any(c => !char.IsDigit(c)) || value.Any(char.IsControl))
                {
                    throw new FormatException($"The data of ({code}) has characters that it may not have.");
                }
                // The all-digit rule above runs first, so the int.Parse calls below cannot throw.
                if (IsDate)
                {
                    int month = int.Parse(value.Substring(2, 2));
                    // The year is taken as 2000 plus YY only to size the month: 240229 passes,
                    // 230229 fails.
                    int day = int.Parse(value.Substring(4, 2));
                    // A day of 00 stands for the last day of the month.
                    if (month < 1 || month > 12 || day > DateTime.DaysInMonth(2000 + int.Parse(value.Substring(0, 2)), month))
                    {
                        throw new FormatException($"The date of ({code}) is not a date.");
                    }
                }
                // HasCheckSum is shared and false unless set, so by default no check digit is
                // tested.
                if (CheckDigit && HasCheckSum && !HasValidCheckDigit(value))
                {
                    throw new FormatException($"The check digit of ({code}) is wrong.");
                }
            }
        }
    }
}
