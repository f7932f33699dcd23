using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Galdetia.Common.Extensions
{
    /// <summary>
    /// Small helpers for showing numbers and names, stepping through lists, reading streams and
    /// writing the server address.
    /// </summary>
    public static class CommonExtensions
    {
        private const string HttpScheme = "http://";

        /// <summary>
        /// The decimal places the value holds, leaving out trailing zeros: 1.250 gives 2.
        /// </summary>
        public static int GetDecimalPlaces(this decimal value)
        {
            var text = value.ToString(CultureInfo.InvariantCulture);
            int point = text.IndexOf('.');
            return point < 0 ? 0 : text.TrimEnd('0').Length - point - 1;
        }

        /// <summary>
        /// Puts a space before each word of a Pascal-case name: "SalesOrderDespatch" gives
        /// "Sales Order Despatch" and "SOPicked" gives "SO Picked".
        /// </summary>
        public static string ToSpaceDelimitedPascal(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            var result = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char current = value[i];
                if (i > 0 && char.IsUpper(current))
                {
                    char previous = value[i - 1];
                    bool nextIsLower = i + 1 < value.Length && char.IsLower(value[i + 1]);
                    if (char.IsLower(previous) || char.IsDigit(previous) || (char.IsUpper(previous) && nextIsLower))
                    {
                        result.Append(' ');
                    }
                }
                result.Append(current);
            }
            return result.ToString();
        }

        /// <summary>
        /// The next index after value, going back to 0 after max.
        /// </summary>
        public static int WrapIncrement(this int value, int max)
        {
            return value >= max ? 0 : value + 1;
        }

        public static async Task<byte[]> ToByteArrayAsync(this Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                await stream.CopyToAsync(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// The server address as stored: http:// is put in front when no scheme is given.
        /// </summary>
        public static string ToAbsoluteUrl(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            value = value.Trim();
            return value.Contains("://") ? value : HttpScheme + value;
        }

        /// <summary>
        /// The server address as the user types it: without the http:// that ToAbsoluteUrl puts in
        /// front.
        /// </summary>
        public static string ToRelativeUrl(this string value)
        {
            if (value != null && value.StartsWith(HttpScheme, StringComparison.OrdinalIgnoreCase))
            {
                return value.Substring(HttpScheme.Length);
            }
            return value;
        }
    }
}
