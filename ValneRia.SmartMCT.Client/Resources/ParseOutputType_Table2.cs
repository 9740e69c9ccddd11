using ValneRia.SmartMCT.Client.Constants;
using static ValneRia.SmartMCT.Client.Controls.EnumerationMarkupExtension;

namespace ValneRia.SmartMCT.Client.Resources
{
    /// <summary>
    /// Maps output type codes to display text and measurement units.
    /// </summary>
    public static class ParseOutputType_Table2
    {
        /// <summary>
        /// 依據 Output 的 enum 型態來顯示說明
        /// </summary>
        public static string OutputTypeDescription(OutputTypeValues OutputType)
        {
            string result;
            switch (OutputType)
            {
                // These two show shared localized text rather than the enum's own description.
                case OutputTypeValues.Output0xAA_NoSignal:
                    result = GlobalResource.NoSignal;
                    break;
                case OutputTypeValues.Output0xFF_None:
                    result = GlobalResource.None;
                    break;
                default:
                    result = OutputType.GetEnumDescription();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Takes the raw byte and casts it to OutputTypeValues, so any byte value reaches the
        /// switch.
        /// </summary>
        public static MeasureUnit OutputTypeMeasureUnit(byte OutputType)
        {
            var outputType = (OutputTypeValues)OutputType;
            var result = MeasureUnit.UnKnow;
            switch (outputType)
            {
                // The "none" and "no signal" codes have no unit and keep UnKnow. Every other code
                // reads its unit from its MeasureUnitAttribute; a code without one keeps UnKnow.
                case OutputTypeValues.Output0x00_None:
                    break;
                case OutputTypeValues.Output0xAA_NoSignal:
                    break;
                case OutputTypeValues.Output0xFF_None:
                    break;
                default:
                    result = outputType.GetEnum<Attributes.MeasureUnitAttribute>()?.MeasureUnit ?? MeasureUnit.UnKnow;
                    break;
            }
            return result;
        }
    }
}
