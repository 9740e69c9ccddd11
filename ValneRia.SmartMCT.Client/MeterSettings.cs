/*
 * Looks up facts about registers that the protocol code needs: how many value bytes a register
 * carries, and which signal class an input-type byte belongs to. SignSetDI is a plain table keyed
 * on the register byte and returns 0 for any register it does not list. InputSignType goes through
 * the unit of the input type, so its answer follows whatever Unit() maps that type to. MainWindow
 * calls InputSignType on channel 2's input type to choose between a single-channel and a
 * dual-channel meter.
 */
using ValneRia.SmartMCT.Client.Constants;

namespace ValneRia.SmartMCT.Client
{
    /// <summary>
    /// 仪表寄存器的值长度与输入信号类型
    /// </summary>
    public static class MeterSettings
    {
        /// <summary>
        /// 寄存器（数据块ID的 DI 字节）的值字节数；请求与应答都按此表。
        /// 测量值、上下限等为 3 字节 BCD，类型、方式、命令为 1 字节，地址为 2 字节。
        /// 未知寄存器为 0。
        /// </summary>
        public static int SignSetDI(byte di)
        {
            // Casting the raw byte to the enum never throws; a byte that matches none of the cases
            // below reaches the default branch.
            switch ((InstructionControlbytes)di)
            {
                // The meter address is the only register in this table with a 2-byte value.
                case InstructionControlbytes.MeterAddress0x01:
                    return 2;
                // A channel 2 register is the channel 1 register with the high bit set (0x02 and
                // 0x82, for example). Each pair is listed together, so both channels always report
                // the same length.
                case InstructionControlbytes.Channel1_InputType0x02:
                case InstructionControlbytes.Channel2_InputType0x82:
                case InstructionControlbytes.Channel1_OutputType0x03:
                case InstructionControlbytes.Channel2_OutputType0x83:
                case InstructionControlbytes.EnvironmentTempSetChannel0x0E:
                case InstructionControlbytes.Channel1_MeasureDataDotRight0x0F:
                case InstructionControlbytes.Channel2_MeasureDataDotRight0x8F:
                case InstructionControlbytes.CommunicationSetting0x11:
                case InstructionControlbytes.OutputCalibrationType0x14:
                case InstructionControlbytes.InputInterruptedOutputType0x15:
                case InstructionControlbytes.SaveFactorySettings0x17:
                case InstructionControlbytes.ResetFactorySettings0x18:
                case InstructionControlbytes.SetMeterSettings0x19:
                    // Input and output types, the decimal-point and communication settings, the
                    // calibration and interrupted-output types, and the save, reset and set
                    // commands all carry one byte.
                    return 1;
                case InstructionControlbytes.Channel1_MeasureData0x04:
                case InstructionControlbytes.Channel2_MeasureData0x84:
                case InstructionControlbytes.Channel1_OutputData0x07:
                case InstructionControlbytes.Channel2_OutputData0x87:
                case InstructionControlbytes.Channel1_Input400Ω0x09:
                case InstructionControlbytes.Channel2_Input400Ω0x89:
                case InstructionControlbytes.Channel1_Input20mV0x0A:
                case InstructionControlbytes.Channel2_Input20mV0x8A:
                case InstructionControlbytes.EnvironmentTemp0x0B:
                case InstructionControlbytes.Channel1_Input20mA0x0C:
                case InstructionControlbytes.Channel2_Input20mA0x8C:
                case InstructionControlbytes.Channel1_Input5V0x0D:
                case InstructionControlbytes.Channel2_Input5V0x8D:
                case InstructionControlbytes.OutputCalibrationConfirm0x10:
                case InstructionControlbytes.Channel1_MeasureFloor_TempMcz0x12:
                case InstructionControlbytes.Channel1_MeasureTop_TempMcz0x13:
                case InstructionControlbytes.Channel2_MeasureFloor_TempMcz0x92:
                case InstructionControlbytes.Channel2_MeasureTop_TempMcz0x93:
                case InstructionControlbytes.InputInterruptedOutputValue0x16:
                case InstructionControlbytes.Channel1_MeasureFloor_SignalIsolator0x20:
                case InstructionControlbytes.Channel1_MeasureTop_SignalIsolator0x21:
                case InstructionControlbytes.Channel2_MeasureFloor_SignalIsolator0xA0:
                case InstructionControlbytes.Channel2_MeasureTop_SignalIsolator0xA1:
                case InstructionControlbytes.MigrateConfirm0x22:
                case InstructionControlbytes.Channel1_AlarmTypeAndValue0x24:
                case InstructionControlbytes.Channel2_AlarmTypeAndValue0xA4:
                case InstructionControlbytes.SoftwareVersion0x27:
                    // The 3-byte group covers measured and output values, the per-range inputs,
                    // limits, the interrupted-output value, calibration and migrate confirms,
                    // alarm settings and the software version.
                    return 3;
                default:
                    // Any register not listed returns 0, including a byte that names no member of
                    // the enum.
                    return 0;
            }
        }

        /// <summary>
        /// 输入类型的信号类型（InputSignType 的值）：mA 输入为电流，无输入为 None，其余输入为电压。
        /// </summary>
        public static int InputSignType(byte inputType)
        {
            // The signal class comes from the input type's unit, not from the byte itself; for
            // example, an input type whose Unit() is MilliAmpere gives Current.
            switch (((InputTypeValues)inputType).Unit())
            {
                case MeasureUnit.MilliAmpere:
                    return (int)Constants.InputSignType.Current;
                // An unknown unit gives None. MainWindow reads None on channel 2 as a
                // single-channel meter.
                case MeasureUnit.UnKnow:
                    return (int)Constants.InputSignType.None;
                // Every unit other than MilliAmpere and UnKnow counts as Voltage. The result is
                // the int value of the InputSignType member.
                default:
                    return (int)Constants.InputSignType.Voltage;
            }
        }
    }
}
