using System;
using System.Linq;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Common.Helpers;
using Xunit;

namespace Galdetia.Common.Tests
{
    public class GS1Tests
    {
        /// <summary>
        /// A field with no fixed length has to end with this separator when another field follows
        /// it.
        /// </summary>
        private const char GS = GS1.GroupSeparator;

        [Fact]
        public void ReadsGtinWeightExpiryBatchAndCount()
        {
            // GS1-128 with its symbology identifier: GTIN and weight need no separator, the batch
            // does.
            string barcode = "]C1" + "01" + "09506000134352" + "3103" + "001250" + "17" + "250200" + "10" + "LOT-7A" + GS + "37" + "12";

            // With false, unreadable data gives null; the second test shows that true makes it
            // throw FormatException instead.
            var elements = GS1.ParseList(barcode, false);

            // The fields come back in the order they appear in the barcode. The fixed-length ones
            // (01, 3103, 17) need no separator between them.
            Assert.Equal(new[] { "01", "3103", "17", "10", "37" }, elements.Select(e => e.Code));
            Assert.Equal("09506000134352", elements.Single(e => e.GS1Type == GS1TypeEnum.GTIN).Value);
            Assert.Equal(GS1TypeEnum.Product_Net_Weight_Kilogram, elements[1].GS1Type);
            // AI 3103 is a net weight in kg with 3 decimals, so "001250" means 1.250 kg. The value
            // is kept as the raw digits.
            Assert.Equal("001250", elements[1].Value);
            Assert.Equal("12", elements.Single(e => e.GS1Type == GS1TypeEnum.Quantity_In_Parts).Value);

            var details = new ScannedItemDetailsDTO { GS1Details = elements };
            Assert.True(details.IsGS1Barcode);
            Assert.Equal("LOT-7A", details.LotNumber);
            // "250200" has day 00, which in GS1 means the last day of the month, so February 2025
            // gives the 28th.
            Assert.Equal(new DateTime(2025, 2, 28), details.ExpiryDate);
        }

        [Theory]
        [InlineData("5012345678900", false)]          // EAN-13: no AI starts with 50
        [InlineData("0109506000134", false)]          // GTIN one digit short
        [InlineData("0109506000134352171313001", false)] // month 13
        [InlineData("10" + "ABCDEFGHIJKLMNOPQRSTU", false)] // batch longer than 20
        [InlineData("0109506000134353", true)]        // wrong check digit
        public void RejectsDataThatIsNotAGS1String(string barcode, bool checkDigits)
        {
            // HasCheckSum is static, so the finally block puts it back to false; otherwise later
            // tests would run with check digits on.
            GS1.HasCheckSum = checkDigits;
            try
            {
                Assert.Null(GS1.ParseList(barcode, false));
                Assert.Throws<FormatException>(() => GS1.ParseList(barcode, true, false));
            }
            finally
            {
                GS1.HasCheckSum = false;
            }
        }
    }
}
