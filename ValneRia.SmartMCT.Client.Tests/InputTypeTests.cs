/*
 * Checks the input-type tables: limits, the value format each screen uses, descriptions, units,
 * meter types and output-type lookups. The format test sets the static selected screen before
 * asking for the format, because GetValueFormat gives different integer and decimal lengths by
 * screen.
 */
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Resources;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    /// <summary>
    /// Input-type tables: limits, value formats by screen, descriptions, units and signal types.
    /// </summary>
    public class InputTypeTests
    {
        [Fact]
        public void LimitsMarkPlaceholdersAndGiveRealRanges()
        {
            // A minimum of -1 marks NoSignal as a placeholder rather than a real range.
            Assert.Equal(-1m, InputTypeValues.Input0xAA_NoSignal.Limits().Min);
            Assert.Equal(-200m, InputTypeValues.Input0x09_PT100.Limits().Min);
            Assert.Equal(21.000m, InputTypeValues.Input0x0F_4_20mA.Limits().Max);
            Assert.Equal(400m, InputTypeValues.Input0x04_B.GetRestrictedValue().Min);
        }

        /// <summary>
        /// 4-20mA has 3+3 digits on both the parameter and overrange screens, while Pt100 on the
        /// parameter screen has no decimals.
        /// </summary>
        [Theory]
        [InlineData(FunctionViews.ParameterSetting, InputTypeValues.Input0x09_PT100, 6, 0)]
        [InlineData(FunctionViews.ParameterSetting, InputTypeValues.Input0x0F_4_20mA, 3, 3)]
        [InlineData(FunctionViews.ParameterSetting, InputTypeValues.Input0x14_0_70mV, 4, 2)]
        [InlineData(FunctionViews.ColdCalibration, InputTypeValues.Input0x01_K, 5, 1)]
        [InlineData(FunctionViews.RelayAlarm, InputTypeValues.Input0x10_0_5V, 1, 3)]
        [InlineData(FunctionViews.OverrangeOutput, InputTypeValues.Input0x0F_4_20mA, 3, 3)]
        public void ValueFormatFollowsTheScreen(FunctionViews view, InputTypeValues inputType, int intLength, int decimalLength)
        {
            MainWinParameter.SelectedFunctionView = view;

            var format = inputType.GetValueFormat();

            Assert.Equal(intLength, format.IntLength);
            Assert.Equal(decimalLength, format.DecimalLength);
        }

        [Fact]
        public void DescriptionsAndUnitsComeFromTheAttributes()
        {
            Assert.Equal("Pt100 IEC60751, α=0.00385", InputTypeValues.Input0x09_PT100.Description());
            // Input0x80_NoData describes itself by its enum name.
            Assert.Equal("Input0x80_NoData", InputTypeValues.Input0x80_NoData.Description());
            Assert.Equal(MeasureUnit.MilliVolt, InputTypeValues.Input0x13_0_20mV.Unit());
            Assert.Equal(MeterType.MillivoltResistanceTransmitter, ParseInputType_Table1.InputTypeDatas[InputTypeValues.Input0x21_0_400Ω].MeterType);
            Assert.Equal("℃", MeasureUnit.DegreesCelsius.GetEnumDescription());
            Assert.Equal(MeasureUnit.MilliAmpere, ParseOutputType_Table2.OutputTypeMeasureUnit(0x02));
            // An unknown output byte such as 0x55 gives MeasureUnit.UnKnow.
            Assert.Equal(MeasureUnit.UnKnow, ParseOutputType_Table2.OutputTypeMeasureUnit(0x55));
            // The description of the NoSignal output type comes from GlobalResource.
            Assert.Equal(GlobalResource.NoSignal, ParseOutputType_Table2.OutputTypeDescription(OutputTypeValues.Output0xAA_NoSignal));
        }
    }
}
