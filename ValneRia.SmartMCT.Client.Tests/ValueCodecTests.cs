/*
 * Checks the 3-byte BCD codec both ways: text to register in a given format, and register to
 * display text for a 4-20mA input on the auto-read screen, including its no-data and none markers.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    /// <summary>
    /// 3-byte BCD values with bit 7 of the first byte as the minus sign.
    /// </summary>
    public class ValueCodecTests
    {
        [Fact]
        public void TextValueIsEncodedAsBcdWithTheSignBit()
        {
            var format = new ValueFormat { IntLength = 3, DecimalLength = 3 };

            // In 3+3 digits, 12.5 is 012.500, packed as 01 25 00.
            Assert.Equal(new byte[] { 0x01, 0x25, 0x00 }, ValueConverter.TextValueToRegister2(format, "12.5"));
            // Extra decimals are dropped, so -0.1250 becomes 000.125 with bit 7 set.
            Assert.Equal(new byte[] { 0x80, 0x01, 0x25 }, ValueConverter.TextValueToRegister2(format, "-0.1250"));
            // GetValueLength3bytes takes no format: -12.340 packs as 012340 with the sign bit.
            Assert.Equal(new byte[] { 0x81, 0x23, 0x40 }, DataTransferHelper.GetValueLength3bytes("-12.340"));
        }

        [Fact]
        public void RegisterValueIsDecodedWithSignAndMarkers()
        {
            MainWinParameter.SelectedFunctionView = FunctionViews.AutoReadView;

            Assert.Equal("-001.250", ValueConverter.ReadReturnToDisplay2(InputTypeValues.Input0x0F_4_20mA, new byte[] { 0x80, 0x12, 0x50 }));
            Assert.Equal("004.000mA", ValueConverter.ReadReturnToDisplay2(InputTypeValues.Input0x0F_4_20mA, new byte[] { 0x00, 0x40, 0x00 }, true));
            Assert.Equal(GlobalResource.NoData, ValueConverter.ReadReturnToDisplay2(InputTypeValues.Input0x0F_4_20mA, new byte[] { 0x00, 0xAA, 0xAA }));
            // FF FF FF shows as None, which is distinct from the 00 AA AA no-data marker.
            Assert.Equal(GlobalResource.None, ValueConverter.ReadReturnToDisplay2(InputTypeValues.Input0x0F_4_20mA, new byte[] { 0xFF, 0xFF, 0xFF }));
        }
    }
}
