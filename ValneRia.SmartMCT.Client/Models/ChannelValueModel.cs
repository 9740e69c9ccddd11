/*
 * Carries one channel's input and output types, display strings, limits and alarm settings as
 * plain properties with no change notification. Setting either measure unit also caches that
 * unit's description text.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;

namespace ValneRia.SmartMCT.Client.Models
{
    public class ChannelValueModel
    {
        private OutputTypeValues _outputTypebyte;
        public InputTypeValues InputTypebyte { get; set; }
        public OutputTypeValues OutputTypebyte
        {
            get { return _outputTypebyte; }
            set
            {
                _outputTypebyte = value;
            }
        }

        //测量值显示
        public string MeasureDataToDisplay { get; set; }
        //输出值显示
        public string OutputDataToDisplay { get; set; }
        //下限值
        public string LowerValue { get; set; }
        //上限值
        public string UpperValue { get; set; }

        private MeasureUnit _inputMeasureUnit;
        /// <summary>
        /// Only the InputMeasureUnit setter assigns this, so it stays null until a unit is
        /// assigned, even though the unit itself defaults to the enum's zero value.
        /// </summary>
        public string InputMeasureUnitString { get; private set; }
        public MeasureUnit InputMeasureUnit
        {
            get { return _inputMeasureUnit; }
            set
            {
                _inputMeasureUnit = value;
                InputMeasureUnitString = _inputMeasureUnit.GetEnumDescription();
            }
        }

        private MeasureUnit _outputMeasureUnit;
        public string OutputMeasureUnitString { get; private set; }
        public MeasureUnit OutputMeasureUnit
        {
            get { return _outputMeasureUnit; }
            set
            {
                _outputMeasureUnit = value;
                // Uses the same caching as the input unit; callers read OutputMeasureUnitString
                // instead of recomputing the description.
                OutputMeasureUnitString = _outputMeasureUnit.GetEnumDescription();
            }
        }

        /// <summary>
        /// 报警类型
        /// </summary>
        public AlarmType AlarmType { get; set; }

        /// <summary>
        /// 报警值
        /// </summary>
        public string AlarmData { get; set; }

        public Int32 dotRead { get; set; }
    }
}
