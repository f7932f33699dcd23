namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Members have implicit values from 0 in declared order, so reordering or inserting changes
    /// every later number; add new symbologies before UNDEFINED.
    /// </summary>
    public enum ScanInputType
    {
        CODE39 = 0,//Code 39
        CODABAR,//Codabar
        CODE128,//Code 128
        D2OF5,//Discrete 2 of 5 (Code 128 labeling)(only decoders with C25)
        IATA2OF5,//IATA 2 of 5
        I2OF5,//Interleaved 2 of 5 (counted in pairs)
        CODE93,//Code 93
        UPCA,// UPC-A
        UPCE0,//UPC-E0
        UPCE1,//UPC-E1
        EAN8,//EAN-8(UPC-EAN extenstions)
        EAN13,//EAN-13(UPC-EAN extenstions)
        MSI,//MSI
        EAN128,//EAN128
        TRIOPTIC39,//TriOptic 39
        BOOKLAND,//Bookland (UPC-EAN extenstions)
        COUPON,//Coupon(UPC-EAN extentions)
        DATABAR_COUPON,//Databar coupon
        ISBT128,
        CODE32,
        PDF417,//PDF417 matrix
        MICROPDF,//micro PDF
        TLC39,//TLC 39 composite(GS1 DataBar)
        CODE11,
        MAXICODE,//MaxiCode (only HR-20)
        DATAMATRIX,//Data Matrix(Semso, GM65)
        QRCODE,//QR Code(Semso, GM65)
        GS1_DATABAR,//GS1 DataBar-14(RSS Databar)
        GS1_DATABAR_LIM,//GS1 DataBar Limited(RSS Databar Limited)
        GS1_DATABAR_EXP,// GS1 DataBar Expanded (RSS Databar Expanded)
        USPOSTNET,
        USPLANET,
        UKPOSTAL,
        JAPPOSTAL,
        AUSPOSTAL,
        DUTCHPOSTAL,
        FINNISHPOSTAL_4S,
        CANPOSTAL,
        CHINESE_2OF5,
        AZTEC,//Aztec(Semso, GM65)
        MICROQR,//Micro QR(Semso, GM65)
        US4STATE,
        US4STATE_FICS,
        COMPOSITE_AB,//Composite AB
        COMPOSITE_C,//Composite C
        WEBCODE,//Webcode(Semso, GM65)
        SIGNATURE,//Signature
        KOREAN_3OF5,//Korean 3 of 5 (Code 128 labeling)
        MATRIX_2OF5,//Matrix 2 of 5
        OCR,//OCR
        HANXIN,//Hanxin(Semso, GM65)
        MAILMARK,//Mailmark
        MULTICODE_DATA_FORMAT,
        GS1_DATAMATRIX,//GS1 Data Matrix(Semso, GM65)
        GS1_QRCODE,//GS1 QR Code(Semso, GM65)
        DOTCODE,//Dotcode(Hand Held Enhanced, GM65)
        GRIDMATRIX,//Grid Matrix(Hand Held Enhanced, GM65)
        // Where the data came from when it was not read from a symbology the scanner reports
        Barcode,
        BarCode = Barcode,
        Manual,
        StockCode,
        StockSearch,
        StockMasterSearch,
        StockInLookup,
        SearchResult,
        /// <summary>
        /// Fallback when the reported symbology has no match; keep it last.
        /// </summary>
        UNDEFINED

    }
}
