/*
 * Checks the register values the settings screens build and read back: the overrange output value,
 * the meter configuration and communication bytes, and the enum picker. The overrange test writes
 * channel 1's input type and output unit into the shared MainWinParameter state, because the
 * encoding reads them from there.
 */
using System.Linq;
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Controls;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    /// <summary>
    /// Overrange output and other settings: the register values their screens send and read back.
    /// </summary>
    public class SettingsScreensTests
    {
        [Fact]
        public void OverrangeValueIsInTheOutputUnitsFormatForATemperatureInput()
        {
            MainWinParameter.SelectedFunctionView = FunctionViews.OverrangeOutput;
            MainWinParameter.Channel[0].InputTypebyte = InputTypeValues.Input0x01_K;
            MainWinParameter.Channel[0].OutputMeasureUnit = MeasureUnit.MilliAmpere;

            // The value takes the 3+3 format of the mA output even though the input is type K, so
            // 3.8 becomes 003800.
            var register = InstructionDataArea.OverrangeValueRegister("3.8");

            Assert.Equal(new byte[] { 0x00, 0x38, 0x00 }, register);
            Assert.Equal("3.800", InstructionDataArea.ReadOverrangeValue(register));
            // The sign bit on 80 12 50 gives -1.250.
            Assert.Equal("-1.250", InstructionDataArea.ReadOverrangeValue(new byte[] { 0x80, 0x12, 0x50 }));
        }

        [Fact]
        public void MeterConfigurationByteReadsBackIntoTheSameChoices()
        {
            var value = InstructionDataArea.MeterConfiguration(1, MeterDisplayType.LCD, ConditionerType.Common);

            // Channel index 1 sets bit 0, and LCD and Common together add 0x02.
            Assert.Equal(0x03, value);
            InstructionDataArea.ReadMeterConfiguration(value, out int channelIndex, out MeterDisplayType display, out ConditionerType conditioner);
            Assert.Equal(1, channelIndex);
            Assert.Equal(MeterDisplayType.LCD, display);
            Assert.Equal(ConditionerType.Common, conditioner);
        }

        [Fact]
        public void PickerListsTheValuesOfANullableEnum()
        {
            // The nullable type is unwrapped, and only LED and LCD are listed, with no null entry.
            var members = (EnumerationMarkupExtension.EnumerationMember[])new EnumerationMarkupExtension(typeof(MeterDisplayType?)).ProvideValue(null);

            Assert.Equal(new object[] { MeterDisplayType.LED, MeterDisplayType.LCD }, members.Select(member => member.Value));
        }

        [Fact]
        public void CommunicationSettingByteReadsBackIntoTheSameChoices()
        {
            var value = InstructionDataArea.CommunicationSetting(BaudRates.Rate19200, OddEvenValidationPlace.Even, 1);

            // 0x33 is baud index 3 in bits 0-2, plus 0x10 from Even, plus 0x20 for stop-bits index
            // 1.
            Assert.Equal(0x33, value);
            InstructionDataArea.ReadCommunicationSetting(value, out BaudRates bandRate, out OddEvenValidationPlace parity, out int stopBitsIndex);
            Assert.Equal(BaudRates.Rate19200, bandRate);
            Assert.Equal(OddEvenValidationPlace.Even, parity);
            Assert.Equal(1, stopBitsIndex);
            // The text 12 packs into two BCD bytes, 00 12.
            Assert.Equal(new byte[] { 0x00, 0x12 }, Common.DataTransferHelper.SetTwoByteArr2013("12"));
        }
    }
}
