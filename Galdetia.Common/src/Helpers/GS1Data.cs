using Galdetia.Common.Constants;

namespace Galdetia.Common.Helpers
{
    /// <summary>
    /// One element of a GS1 barcode: the application identifier as scanned (for example "10" or
    /// "3103"), its title, the data as encoded (dates stay YYMMDD) and the kind of data.
    /// </summary>
    public class GS1Data
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
        public GS1TypeEnum GS1Type { get; set; }
    }
}
