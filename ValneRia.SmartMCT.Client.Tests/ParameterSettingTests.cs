/*
 * Checks the parameter setting screen: a range value is encoded in its input type's format, and a
 * write reply counts as written only when every status byte is 00.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class ParameterSettingTests
    {
        [Theory]
        [InlineData(InputTypeValues.Input0x09_PT100, "-50", new byte[] { 0x80, 0x00, 0x50 })]
        [InlineData(InputTypeValues.Input0x0F_4_20mA, "4", new byte[] { 0x00, 0x40, 0x00 })]
        [InlineData(InputTypeValues.Input0x14_0_70mV, "70.5", new byte[] { 0x00, 0x70, 0x50 })]
        public void RangeValueIsEncodedInTheInputTypesFormat(InputTypeValues inputType, string text, byte[] expected)
        {
            MainWinParameter.SelectedFunctionView = FunctionViews.ParameterSetting;

            // Pt100 has 6+0 digits, so -50 becomes 000050 with the sign bit. 4-20mA has 3+3, so 4
            // becomes 004000. 0-70mV has 4+2, so 70.5 becomes 007050.
            Assert.Equal(expected, ValueConverter.TextValueToRegister2(inputType.GetValueFormat(), text));
        }

        [Fact]
        public void WriteReplySucceedsOnlyWhenEveryRegisterIsWritten()
        {
            var written = new DataArea(Business.Communication.DataReturnType.WriteReturn, new byte[] { 0x00, 0x02, 0x00, 0x00, 0x12, 0x00 });
            // Status 01 on register 0x12 fails the whole write.
            var refused = new DataArea(Business.Communication.DataReturnType.WriteReturn, new byte[] { 0x00, 0x02, 0x00, 0x00, 0x12, 0x01 });

            Assert.True(InstructionDataArea.IsWriteSuccessful(written));
            Assert.False(InstructionDataArea.IsWriteSuccessful(refused));
        }
    }
}
