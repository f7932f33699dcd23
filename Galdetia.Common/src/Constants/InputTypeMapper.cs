using System;
using System.Collections.Generic;
using System.Linq;

namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Turns the label type a scanner reports, such as "LABEL-TYPE-EAN128" from DataWedge or
    /// "Code 128" from the Opticon reader, into a ScanInputType.
    /// </summary>
    public static class InputTypeMapper
    {
        private const string LabelTypePrefix = "LABEL-TYPE-";

        /// <summary>
        /// Member names with the underscores taken out, so "GS1_DATABAR" is found as "GS1DATABAR".
        /// </summary>
        private static readonly Dictionary<string, ScanInputType> _typesByName = Enum.GetNames(typeof(ScanInputType))
            .GroupBy(name => Normalise(name))
            .ToDictionary(group => group.Key, group => (ScanInputType)Enum.Parse(typeof(ScanInputType), group.First()));

        /// <summary>
        /// Names the readers use for a symbology whose member is named otherwise.
        /// </summary>
        private static readonly Dictionary<string, ScanInputType> _otherNames = new Dictionary<string, ScanInputType>
        {
            { "GS1128", ScanInputType.EAN128 },
            { "UCCEAN128", ScanInputType.EAN128 },
            { "INTERLEAVED2OF5", ScanInputType.I2OF5 },
            { "DISCRETE2OF5", ScanInputType.D2OF5 }
        };

        /// <summary>
        /// The input type of the label type, or UNDEFINED when it is empty or not known.
        /// </summary>
        public static ScanInputType GetTypeFromString(string labelType)
        {
            if (string.IsNullOrWhiteSpace(labelType))
            {
                return ScanInputType.UNDEFINED;
            }
            var name = labelType.Trim().ToUpperInvariant();
            if (name.StartsWith(LabelTypePrefix))
            {
                name = name.Substring(LabelTypePrefix.Length);
            }
            name = Normalise(name);
            if (_typesByName.TryGetValue(name, out var inputType) || _otherNames.TryGetValue(name, out inputType))
            {
                return inputType;
            }
            return ScanInputType.UNDEFINED;
        }

        private static string Normalise(string name)
        {
            return new string(name.Where(char.IsLetterOrDigit).Select(char.ToUpperInvariant).ToArray());
        }
    }
}
