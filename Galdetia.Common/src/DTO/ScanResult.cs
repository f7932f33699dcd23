/*
 * Wraps one scan's source, data and input type, which are fixed at construction; the string-label
 * constructor maps the label to ScanInputType through InputTypeMapper.
 */
using Galdetia.Common.Constants;

namespace Galdetia.Common.DTO
{
    public class ScanResult
    {
        /// <summary>
        /// Leaves Source and Data null and InputType at its enum default.
        /// </summary>
        public ScanResult()
        {
        }

        public ScanResult(string source, string data, ScanInputType inputType)
        {
            Source = source;
            Data = data;
            InputType = inputType;
        }

        public ScanResult(string source, string data, string labelType)
        {
            Source = source;
            Data = data;
            InputType = InputTypeMapper.GetTypeFromString(labelType);
        }

        public string Source { get; private set; }
        public string Data { get; private set; }
        public ScanInputType InputType { get; private set; }
        public bool CheckForGS1Barcode { get; set; }
    }
}
