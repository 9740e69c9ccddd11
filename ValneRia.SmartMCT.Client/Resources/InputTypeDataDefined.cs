/*
 * Turns attributes on the InputTypeValues and InputCalibrationMode enum members into lookup tables
 * once, in the static constructor. It then answers questions about a raw input type value from
 * those tables. For each input type, InitInputTypeData stores the meter type, temperature type,
 * description, unit and supported calibration modes, and for each calibration mode it stores two
 * channel-to-control-byte pairs. The query methods cast the raw value to InputTypeValues and
 * consult InputTypeDatas. A value that names no member is logged as hex and answered with an empty
 * string or an unknown enum value instead of an exception.
 */
using System;
using System.Collections.Generic;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Attributes;
using ValneRia.SmartMCT.Client.Resources;

namespace ValneRia.SmartMCT.Client.Resources
{
    public static class ParseInputType_Table1
    {
        /// <summary>
        /// 从input type 值获取输入类型的描述
        /// </summary>
        /// <param name="inputType"></param>
        /// <returns></returns>
        public static string InputTypeDescription(this InputTypeValues inputType)
        {
            // An empty string is the result for a type missing from InputTypeDatas, after a
            // warning is logged.
            var result = "";

            //信号类型诡异 特殊处理
            if (inputType == InputTypeValues.Input0xAA_NoSignal)
                result = GlobalResource.NoSignal;
            else if (inputType == InputTypeValues.Input0xFF_None)
                result = GlobalResource.None;
            else
            {
                // InitInputTypeData adds every defined member, so this check fails only for a
                // value that names no member of InputTypeValues.
                if (InputTypeDatas.ContainsKey(inputType))
                    result = EnumerationHelper.GetEnumDescription(inputType);
                else                
                    LogFacade.Warning("不能识别的输入类型InputTypeDescription:" +StringUtil.ToHexString((byte)inputType));
            }
            return result;
        }
        /// <summary>
        /// 返回输入类型的度量单位
        /// </summary>
        /// <param name="inputType"></param>
        /// <returns></returns>
        public static MeasureUnit InputTypeMeasureUnit(byte inputType)
        {
            // The cast never fails, because any byte becomes an InputTypeValues whether or not a
            // member has that value. Validity is decided by the dictionary lookup below.
            var _inputType = (InputTypeValues)inputType;
            // NoSignal and None skip the lookup and return UnKnow, as does a value that is not in
            // the table.
            var result = MeasureUnit.UnKnow;
            //无信号和不识别状态则保持上一次的度量单位
            if (InputTypeValues.Input0xFF_None != _inputType && InputTypeValues.Input0xAA_NoSignal != _inputType)
            {
                if (InputTypeDatas.ContainsKey(_inputType))
                {
                    // This assumes every type present in InputTypeDatas carries a
                    // MeasureUnitAttribute; if one lacks it this throws NullReferenceException,
                    // unlike InitInputTypeData, which falls back to UnKnow.
                    result = EnumerationHelper.GetEnum<MeasureUnitAttribute>(_inputType).MeasureUnit;
                }
                else {
                    LogFacade.Warning("不能识别的输入类型:" + StringUtil.ToHexString(inputType));
                }
            }

            return result;
        }

        /// <summary>
        /// 根据输入类型识别下位机类型
        /// </summary>
        /// <param name="inputType"></param>
        public static MeterType MeterTypeRecognition(byte inputType)
        {
            // Fallback returned when the indexer below throws KeyNotFoundException for a value not
            // in the table.
            MeterType meterType = MeterType.UnKnown;
            try
            {
                // The indexer is used instead of TryGetValue, so an unknown value reaches the
                // catch block and is logged there.
                meterType = InputTypeDatas[(InputTypeValues)inputType].MeterType;
            }
            catch
            {
                LogFacade.Warning("MeterTypeRecognition 不能识别的输入类型：" + StringUtil.ToHexString(inputType));
            }

            // Logged on every call, including when the UnKnown fallback is returned.
            LogFacade.Debug("*****************************仪表类型切换为：" + meterType.GetEnumDescription(), true);
            return meterType;
        }
        /// <summary>
        /// 根据输入类型识别下位机温度变送器类型
        /// </summary>
        /// <param name="inputType"></param>
        public static TemperatureType TemperatureTypeRecognition(byte inputType)
        {
            TemperatureType tmpTemperatureType = TemperatureType.UnKnown;
            try
            {
                // Called only to log a mismatch, and its result does not stop the lookup. A type
                // that is not a temperature transmitter still returns its stored TemperatureType,
                // and this call also writes its own debug line.
                if (MeterTypeRecognition(inputType) != MeterType.TempTransmitter)
                    LogFacade.Warning("TemperatureTypeRecognition 逻辑错误，非温度变送器在获取温度变送器类型：" + StringUtil.ToHexString(inputType));

                //温度变送器类型tmpTemperatureType
                tmpTemperatureType = InputTypeDatas[(InputTypeValues)inputType].TemperatureType;
            }
            catch
            {
                LogFacade.Warning("TemperatureTypeRecognition 不能识别的温度变送器的类型：" + StringUtil.ToHexString(inputType));
            }

            LogFacade.Debug("************************仪表类型切换：" + tmpTemperatureType.GetEnumDescription(), true);
            return tmpTemperatureType;
        }
        /// <summary>
        /// 输入类型和其它属性的映射集合变量
        /// </summary>
        public static Dictionary<InputTypeValues, InputTypeData> InputTypeDatas { get; private set; }
        /// <summary>
        /// 输入类型和高级校准模式映射集合
        /// key:输入类型  value：校准类型列表
        /// </summary>
        public static Dictionary<InputTypeValues, InputCalibrationMode[]> InputTypeCalibrationModeMapping { get; private set; }
        /// <summary>
        /// 输入校准通道映射集合
        /// </summary>
        public static Dictionary<System.Tuple<InputCalibrationMode, Channel>, InstructionControlbytes> InputCalibrationModeControlbytesMapping { get; private set; }
        /// <summary>
        /// Runs once before the first access to any member, so every query sees fully built tables.
        /// If it throws, later access to the class raises TypeInitializationException.
        /// </summary>
        static ParseInputType_Table1()
        {
            InitInputTypeData();
        }
        private static void InitInputTypeData()
        {
            InputTypeDatas = new Dictionary<InputTypeValues, InputTypeData>();
            InputTypeCalibrationModeMapping = new Dictionary<InputTypeValues, InputCalibrationMode[]>();
            InputCalibrationModeControlbytesMapping = new Dictionary<System.Tuple<InputCalibrationMode, Channel>, InstructionControlbytes>();

            //根据定义 解析输入类型和运行模式等数据
            foreach (InputTypeValues inputType in System.Enum.GetValues(typeof(InputTypeValues)))
            {
                // Every InputTypeValues member must carry a MeterTypeAttribute, since its
                // properties are read without a null check on the next two lines.
                var meterTypeAttr = EnumerationHelper.GetEnum<MeterTypeAttribute>(inputType);
                var meterType = meterTypeAttr.MeterType;
                var temperatureType = meterTypeAttr.TemperatureType;
                string typeDescription = EnumerationHelper.GetEnumDescription(inputType);
                var measureUnitAtt = EnumerationHelper.GetEnum<MeasureUnitAttribute>(inputType);
                // A missing unit attribute maps to UnKnow.
                var measureUnit = measureUnitAtt == null ? MeasureUnit.UnKnow : measureUnitAtt.MeasureUnit;
                // This is null when the member has no InputCalibrationModeAttribute, and that null
                // is stored as the mapping value rather than an empty array.
                var calibrationModePropertys = EnumerationHelper.GetEnum<InputCalibrationModeAttribute>(inputType)?.InputCalibrationMode;//该输入类型支持的输入校准模式
                //输入类型和其它属性的映射关系一
                InputTypeDatas.Add(inputType, new InputTypeData
                {
                    MeterType = meterType,
                    TemperatureType = temperatureType,
                    Description = typeDescription,
                    MeasureUnit = measureUnit,
                });
                //输入类型和其高级校准模式映射关系

                InputTypeCalibrationModeMapping.Add(inputType, calibrationModePropertys);
            }

            //建立输入校准模式和校准通道的映射关系，校准通道以后会改成索引变化
            foreach (InputCalibrationMode calibrationMode in System.Enum.GetValues(typeof(InputCalibrationMode)))
            {
                // Each calibration mode needs at least two InstructionControlbyteAttribute entries
                // with different Channel values. Fewer entries make the indexing throw, and a
                // repeated channel makes the second Add throw ArgumentException because Tuple keys
                // compare by value. Any entries beyond the first two are ignored.
                var _controlbytes = EnumerationHelper.GetEnumArr<InstructionControlbyteAttribute>(calibrationMode);
                // For example, a mode M with entries for channels A and B yields the keys (M, A)
                // and (M, B), each mapped to its own control byte.
                InputCalibrationModeControlbytesMapping.Add(Tuple.Create(calibrationMode, _controlbytes[0].Channel), _controlbytes[0].InstructionControlbyte);
                InputCalibrationModeControlbytesMapping.Add(Tuple.Create(calibrationMode, _controlbytes[1].Channel), _controlbytes[1].InstructionControlbyte);
            }
        }
    }

    /// <summary>
    /// 输入类型对应的属性
    /// </summary>
    public class InputTypeData
    {
        /// <summary>
        /// Copied from the member's MeterTypeAttribute by InitInputTypeData.
        /// </summary>
        public MeterType MeterType { get; set; }
        /// <summary>
        /// 如果不是温度变送器则返回unkown
        /// </summary>
        public TemperatureType TemperatureType { get; set; }
        /// <summary>
        /// 输入类型对应的度量单位
        /// </summary>
        public MeasureUnit MeasureUnit { get; set; }
        /// <summary>
        /// 输入类型对应的描述
        /// </summary>
        public string Description { get; set; }
    }
}
