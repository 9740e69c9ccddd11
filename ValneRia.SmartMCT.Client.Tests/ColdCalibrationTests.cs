/*
 * Checks that OneDecePointCeL decodes a 3-byte BCD Celsius reading with the chosen number of
 * decimals and sets the unit to ℃.
 */
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class ColdCalibrationTests
    {
        [Theory]
        [InlineData(0, new byte[] { 0x01, 0x23, 0x45 }, "12345")]
        [InlineData(1, new byte[] { 0x01, 0x23, 0x45 }, "1234.5")]
        [InlineData(2, new byte[] { 0x01, 0x23, 0x45 }, "123.45")]
        [InlineData(3, new byte[] { 0x01, 0x23, 0x45 }, "12.345")]
        [InlineData(1, new byte[] { 0x80, 0x02, 0x55 }, "-25.5")]
        public void TemperatureIsDecodedWithTheChosenDecimals(int decimals, byte[] value, string expected)
        {
            string unit = "";

            // The digits 12345 get a point placed that many digits from the right. 80 02 55 has
            // the sign bit, so 00255 with one decimal reads as -25.5.
            Assert.Equal(expected, DataTransferHelper.OneDecePointCeL(MeasureUnit.DegreesCelsius, value, decimals, ref unit));
            Assert.Equal("℃", unit);
        }

        [Fact]
        public void NoDataMarkerIsShownAsNoData()
        {
            string unit = "";

            // 00 AA AA is the no-data marker.
            Assert.Equal(GlobalResource.NoData, DataTransferHelper.OneDecePointCeL(MeasureUnit.DegreesCelsius, new byte[] { 0x00, 0xAA, 0xAA }, 1, ref unit));
        }
    }
}
