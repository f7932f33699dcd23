using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Xunit;

namespace Galdetia.Common.Tests
{
    public class ScanResultTests
    {
        [Theory]
        [InlineData("LABEL-TYPE-EAN128", ScanInputType.EAN128)]               // DataWedge
        [InlineData("LABEL-TYPE-GS1-DATABAR-EXP", ScanInputType.GS1_DATABAR_EXP)]
        [InlineData("Code 128", ScanInputType.CODE128)]                       // Opticon
        [InlineData("GS1-128", ScanInputType.EAN128)]
        [InlineData("LABEL-TYPE-NOSUCHCODE", ScanInputType.UNDEFINED)]
        [InlineData(null, ScanInputType.UNDEFINED)]
        public void TakesTheInputTypeFromTheLabelType(string labelType, ScanInputType expected)
        {
            // Different scanners name the same symbology differently, and each name maps to one
            // ScanInputType. Unknown or null label types give UNDEFINED, and Data is passed
            // through unchanged.
            var scan = new ScanResult("scanner", "0109506000134352", labelType);

            Assert.Equal(expected, scan.InputType);
            Assert.Equal("0109506000134352", scan.Data);
        }
    }
}
