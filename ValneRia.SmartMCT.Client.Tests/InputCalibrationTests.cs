/*
 * Checks input calibration: the range register for each range and channel, when a row writes its
 * transmitter input type before reading, and how a range reading decodes to text and encodes back
 * in the mV format. The culture test restores the thread culture in a finally block, so later
 * tests start from the culture they had.
 */
using System;
using System.Globalization;
using System.Threading;
using ValneRia.SmartMCT.Client.Attributes;
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Resources;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class InputCalibrationTests
    {
        [Theory]
        [InlineData(InputCalibrationMode.Input20mA, Channel.Channel1, InstructionControlbytes.Channel1_Input20mA0x0C)]
        [InlineData(InputCalibrationMode.Input70mV, Channel.Channel2, InstructionControlbytes.Channel2_Input20mV0x8A)]
        [InlineData(InputCalibrationMode.Input400Ω, Channel.Channel1, InstructionControlbytes.Channel1_Input400Ω0x09)]
        [InlineData(InputCalibrationMode.Input10V, Channel.Channel2, InstructionControlbytes.Channel2_Input5V0x8D)]
        public void EachRangeAndChannelHasItsRegister(InputCalibrationMode mode, Channel channel, InstructionControlbytes register)
        {
            // 20mV, 70mV and 100mV share one range register, so the 70mV row on channel 2 maps to
            // the register named for 20mV.
            Assert.Equal(register, ParseInputType_Table1.InputCalibrationModeControlbytesMapping[Tuple.Create(mode, channel)]);
        }

        // Rows: 1 = 20mV (type S), 2 = 70mV (type K), 3 = 100mV (no type).
        [Theory]
        [InlineData(InputTypeValues.Input0x01_K, 1, true)]
        [InlineData(InputTypeValues.Input0x01_K, 2, false)]
        [InlineData(InputTypeValues.Input0x04_B, 1, false)]
        [InlineData(InputTypeValues.Input0x01_K, 3, false)]
        public void RowWritesItsInputTypeFirstOnlyWhenTheChannelsTypeDoesNotCalibrateItsRange(InputTypeValues channelType, int row, bool writtenFirst)
        {
            // Row numbers equal the InputCalibrationMode values, so the row index also serves as
            // the mode.
            var transInputType = MainWinParameter.InputCalibrationInstructionSets[row].TransInputType;

            // K does not calibrate on 20mV but does on 70mV, so only row 1 writes its type S
            // first. B calibrates on 20mV, so row 1 does not write for B. Row 3 has type 0, so it
            // never writes a type.
            Assert.Equal(writtenFirst, InstructionDataArea.InputTypeWrittenFirst(channelType, (InputCalibrationMode)row, transInputType));
        }

        [Theory]
        [InlineData(new byte[] { 0x00, 0x70, 0x12 }, "70.12")]
        [InlineData(new byte[] { 0x80, 0x70, 0x12 }, "-70.12")]
        public void RangeReadingIsDecodedAndWrittenBackInTheRangesUnit(byte[] value, string expected)
        {
            var unit = EnumerationHelper.GetEnum<MeasureUnitAttribute>(InstructionControlbytes.Channel1_Input20mV0x0A).MeasureUnit;
            string unitText = "";

            // A copy is passed, so the compare below uses the original bytes.
            var reading = DataTransferHelper.OneDecePoint(unit, (byte[])value.Clone(), ref unitText);

            Assert.Equal(expected, reading);
            Assert.Equal("mV", unitText);
            // Text plus unit, for example 70.12mV, encodes back to the same three bytes.
            Assert.Equal(value, ValueConverter.TextValueToRegister2(unit.GetValueFormat(), reading + unitText));
        }

        [Fact]
        public void RangeReadingKeepsItsDecimalPointUnderADecimalCommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                string unitText = "";

                // The decimal point stays '.' even under the comma culture.
                Assert.Equal("70.12", DataTransferHelper.OneDecePoint(MeasureUnit.MilliVolt, new byte[] { 0x00, 0x70, 0x12 }, ref unitText));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
