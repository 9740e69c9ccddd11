using ValneRia.SmartMCT.Client.Business;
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
        [Theory]
        [InlineData(InputTypeValues.Input0x0F_4_20mA, "21.5", new byte[] { 0x02, 0x15, 0x00 })]
        [InlineData(InputTypeValues.Input0x19_0_10V, "10.5", new byte[] { 0x01, 0x05, 0x00 })]
        [InlineData(InputTypeValues.Input0x14_0_70mV, "-1.25", new byte[] { 0x80, 0x01, 0x25 })]
        public void OverrangeValueIsEncodedInThisScreensFormat(InputTypeValues inputType, string text, byte[] expected)
        {
            MainWinParameter.SelectedFunctionView = FunctionViews.OverrangeOutput;

            Assert.Equal(expected, ValueConverter.TextValueToRegister2(inputType.GetValueFormat(), text));
        }

        [Fact]
        public void MeterConfigurationByteReadsBackIntoTheSameChoices()
        {
            var value = InstructionDataArea.MeterConfiguration(1, MeterDisplayType.LCD, ConditionerType.Common);

            Assert.Equal(0x03, value);
            InstructionDataArea.ReadMeterConfiguration(value, out int channelIndex, out MeterDisplayType display, out ConditionerType conditioner);
            Assert.Equal(1, channelIndex);
            Assert.Equal(MeterDisplayType.LCD, display);
            Assert.Equal(ConditionerType.Common, conditioner);
        }

        [Fact]
        public void CommunicationSettingByteReadsBackIntoTheSameChoices()
        {
            var value = InstructionDataArea.CommunicationSetting(BandRates.Rate19200, OddEvenValidationPlace.Even, 1);

            Assert.Equal(0x33, value);
            InstructionDataArea.ReadCommunicationSetting(value, out BandRates bandRate, out OddEvenValidationPlace parity, out int stopBitsIndex);
            Assert.Equal(BandRates.Rate19200, bandRate);
            Assert.Equal(OddEvenValidationPlace.Even, parity);
            Assert.Equal(1, stopBitsIndex);
            Assert.Equal(new byte[] { 0x00, 0x12 }, Common.DataTransferHelper.SetTwoByteArr2013("12"));
        }
    }
}
