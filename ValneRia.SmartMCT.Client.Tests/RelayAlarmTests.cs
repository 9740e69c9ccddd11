/*
 * Checks that an alarm register round-trips on the relay alarm screen: a type byte, then two BCD
 * bytes, read back to the same text and alarm type.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class RelayAlarmTests
    {
        [Theory]
        [InlineData(InputTypeValues.Input0x0F_4_20mA, AlarmType.HiAlr, "12.34", new byte[] { 0x00, 0x12, 0x34 })]
        [InlineData(InputTypeValues.Input0x09_PT100, AlarmType.Outside, "-150", new byte[] { 0x02, 0x81, 0x50 })]
        public void AlarmValueIsEncodedAndDecodedInThisScreensFormat(InputTypeValues inputType, AlarmType alarmType, string text, byte[] register)
        {
            MainWinParameter.SelectedFunctionView = FunctionViews.RelayAlarm;

            // For Pt100, -150 becomes 81 50 after the Outside type byte 02; the first value byte
            // holds the sign bit.
            Assert.Equal(register, InstructionDataArea.AlarmRegister(alarmType, inputType, text));
            Assert.Equal(text, InstructionDataArea.ReadAlarmRegister(register, inputType, out AlarmType readType));
            Assert.Equal(alarmType, readType);
        }
    }
}
