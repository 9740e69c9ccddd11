/*
 * Checks that a calibration confirm value is encoded in the output unit's format: 20.012 mA
 * becomes 02 00 12, and -0.005 V becomes 80 00 05 with the sign bit.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Constants;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class OutputCalibrationTests
    {
        [Theory]
        [InlineData(MeasureUnit.MilliAmpere, "20.012", new byte[] { 0x02, 0x00, 0x12 })]
        [InlineData(MeasureUnit.Volt, "-0.005", new byte[] { 0x80, 0x00, 0x05 })]
        public void ConfirmValueIsEncodedInTheOutputUnitsFormat(MeasureUnit outputUnit, string text, byte[] expected)
        {
            Assert.Equal(expected, ValueConverter.TextValueToRegister2(outputUnit.GetValueFormat(), text));
        }
    }
}
