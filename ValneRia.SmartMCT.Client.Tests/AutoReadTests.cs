/*
 * Checks the reply path and the auto-read requests. A frame built by InstructionHelper has to pass
 * TryGetDataArea before its data area is used. A read request is a run of 00 DI blocks. A
 * ReadReturn DataArea is searched register by register with InstructionDataArea.Value, then
 * decoded by ValueConverter in the format of the screen set in
 * MainWinParameter.SelectedFunctionView. The last test maps input-type bytes to the signal type
 * that picks the measure instruction.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Business.Communication;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.IO;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    /// <summary>
    /// The reply path and the auto-read instructions.
    /// </summary>
    public class AutoReadTests
    {
        [Fact]
        public void ReplyFrameIsCheckedBeforeItsDataAreaIsUsed()
        {
            var frame = InstructionHelper.AssemblySendInstruction(0x01, new byte[] { 0x00, 0x02, 0x09 });

            Assert.True(InstructionHelper.TryGetDataArea(frame, out var dataArea));
            Assert.Equal(new byte[] { 0x00, 0x02, 0x09 }, dataArea);

            // The byte three from the end is the low checksum byte, just before the AA BB tail, so
            // changing it must make the check fail.
            frame[frame.Length - 3]++;
            Assert.False(InstructionHelper.TryGetDataArea(frame, out _));
            // A frame holding only the six leading header bytes has no data area, so it is refused
            // too.
            Assert.False(InstructionHelper.TryGetDataArea(new byte[] { 0x55, 0x00, 0x86, 0x00, 0x25, 0x00 }, out _));
        }

        [Fact]
        public void BasicSettingsReplyGivesChannelTypesAndLimits()
        {
            MainWinParameter.SelectedFunctionView = FunctionViews.AutoReadView;
            // The request for a Pt100 channel 1 and a 4-20mA channel 2.
            var request = InstructionDataArea.Read(InstructionControlbytes.Channel1_InputType0x02, InstructionControlbytes.Channel1_MeasureFloor_TempMcz0x12,
                InstructionControlbytes.Channel2_InputType0x82, InstructionControlbytes.Channel2_MeasureTop_SignalIsolator0xA1);
            // Each register becomes 00 and its DI byte, in the order given.
            Assert.Equal(new byte[] { 0x00, 0x02, 0x00, 0x12, 0x00, 0x82, 0x00, 0xA1 }, request);
            // 4-20mA counts as a signal isolator, so channel 2 uses 0x20/0x21 plus 0x80.
            Assert.Equal(new[] { InstructionControlbytes.Channel2_MeasureFloor_SignalIsolator0xA0, InstructionControlbytes.Channel2_MeasureTop_SignalIsolator0xA1 },
                InstructionDataArea.LimitRegisters(InputTypeValues.Input0x0F_4_20mA, Channel.Channel2));

            var reply = new DataArea(DataReturnType.ReadReturn, new byte[]
            {
                0x00, 0x02, 0x09,
                0x00, 0x12, 0x80, 0x00, 0x50,
                0x00, 0x82, 0x0F,
                0x00, 0xA1, 0x02, 0x00, 0x00
            });

            Assert.Equal(InputTypeValues.Input0x09_PT100, (InputTypeValues)InstructionDataArea.Value(reply, InstructionControlbytes.Channel1_InputType0x02)[0]);
            // 80 00 50 is 000050 with the sign bit set, so the Pt100 format on this screen shows
            // -000050.
            Assert.Equal("-000050", ValueConverter.ReadReturnToDisplay2(InputTypeValues.Input0x09_PT100, InstructionDataArea.Value(reply, InstructionControlbytes.Channel1_MeasureFloor_TempMcz0x12)));
            // 02 00 00 shows as 020.000 with three decimals, and true appends the unit.
            Assert.Equal("020.000mA", ValueConverter.ReadReturnToDisplay2(InputTypeValues.Input0x0F_4_20mA, InstructionDataArea.Value(reply, InstructionControlbytes.Channel2_MeasureTop_SignalIsolator0xA1), true));
            // 0x27 is not in the reply, so Value gives null.
            Assert.Null(InstructionDataArea.Value(reply, InstructionControlbytes.SoftwareVersion0x27));
        }

        [Fact]
        public void InputSignTypePicksTheMeasureInstruction()
        {
            Assert.Equal((int)InputSignType.Current, MeterSettings.InputSignType((byte)InputTypeValues.Input0x0F_4_20mA));
            Assert.Equal((int)InputSignType.Voltage, MeterSettings.InputSignType((byte)InputTypeValues.Input0x01_K));
            Assert.Equal((int)InputSignType.None, MeterSettings.InputSignType((byte)InputTypeValues.Input0xAA_NoSignal));
            Assert.Equal((int)InputSignType.None, MeterSettings.InputSignType(0x55));
        }
    }
}
