/*
 * Builds the data area of request frames and reads the data area of replies. A read request has
 * one 00 DI block per register, a write block adds the value, and Join concatenates blocks into
 * one area. IsRead picks which instruction sets are parsed as ReadReturn, and IsWriteSuccessful
 * and Value inspect a parsed DataArea. The other methods pack and unpack single register values:
 * BCD values go through ValueConverter in a format taken from the static selected screen or from
 * channel 1's output unit, and bit fields hold the configuration and communication bytes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Resources;

namespace ValneRia.SmartMCT.Client.Business
{
    /// <summary>
    /// 指令数据域：由数据块组成，每块为 00 DI（读）或 00 DI + 值（写，值长见 MeterSettings.SignSetDI）。
    /// 另含各界面寄存器值的组成与解析，请求与应答共用。
    /// </summary>
    public static class InstructionDataArea
    {
        /// <summary>
        /// 写入“恢复”：输入校准量程寄存器与输出校准类型寄存器写入全 FF 即退出校准。
        /// </summary>
        public const byte Recover = 0xFF;

        /// <summary>
        /// 恢复/保存出厂设置命令字
        /// </summary>
        public const byte Command = 0x01;

        /// <summary>
        /// 读请求：每个寄存器一个 00 DI 块
        /// </summary>
        public static byte[] Read(params InstructionControlbytes[] registers)
        {
            // Registers go out in the given order, so 0x02 and 0x12 give 00 02 00 12, and no
            // registers give an empty area.
            return registers.SelectMany(register => new byte[] { 0x00, (byte)register }).ToArray();
        }

        /// <summary>
        /// 写请求的一个块：00 DI + 值
        /// </summary>
        public static byte[] Write(InstructionControlbytes register, params byte[] value)
        {
            return new byte[] { 0x00, (byte)register }.Concat(value).ToArray();
        }

        public static byte[] Join(params byte[][] blocks)
        {
            return blocks.SelectMany(block => block).ToArray();
        }

        /// <summary>
        /// 读指令的应答按 ReadReturn 解析，其余按 WriteReturn。
        /// </summary>
        public static bool IsRead(InstructionSetNo instructionSetNo)
        {
            // Only the listed sets are answered with register values; every other set falls to the
            // default and is parsed as a write reply.
            switch (instructionSetNo)
            {
                case InstructionSetNo.No3_InputCalibrationChannel1ReadValue:
                case InstructionSetNo.No16_InputCalibrationChannel2ReadValue:
                case InstructionSetNo.No30_ColdCalibrationExternalReadTemperature:
                case InstructionSetNo.No42_OverrangeRead0x15:
                case InstructionSetNo.No43_OverrangeRead0x16:
                case InstructionSetNo.No46:
                case InstructionSetNo.No47:
                case InstructionSetNo.No48:
                case InstructionSetNo.No49:
                case InstructionSetNo.No55_ReadMeterBasicSettings:
                case InstructionSetNo.No56:
                case InstructionSetNo.No57:
                case InstructionSetNo.No58:
                case InstructionSetNo.No59:
                case InstructionSetNo.No101_ReadOtherSettings:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 写应答中每块的状态字节都为 00 时写入成功。
        /// </summary>
        public static bool IsWriteSuccessful(DataArea reply)
        {
            // An empty reply counts as failed, and so does any block whose value is not exactly
            // one 00 byte.
            return reply.DataBlocks.Count > 0 && reply.DataBlocks.Values.All(block => block.Valuebytes.Length == 1 && block.Valuebytes[0] == 0x00);
        }

        /// <summary>
        /// 写应答的结果提示
        /// </summary>
        public static string WriteResultMessage(bool successful)
        {
            return successful ? GlobalResource.WriteSucceeded : GlobalResource.WriteFailed;
        }

        public static string WriteResultMessage(DataArea reply)
        {
            return WriteResultMessage(IsWriteSuccessful(reply));
        }

        /// <summary>
        /// 应答中寄存器的值，没有该寄存器时为 null。
        /// </summary>
        public static byte[] Value(DataArea reply, InstructionControlbytes register)
        {
            // Matches the DI byte at index 1 of each block, so channel 1 and channel 2 registers
            // differ by their 0x80 bit. Blocks shorter than two bytes are skipped, and the first
            // match wins.
            return reply.DataBlocks.Values.FirstOrDefault(block => block.Blockbytes.Length > 1 && block.Blockbytes[1] == (byte)register)?.Valuebytes;
        }

        /// <summary>
        /// 测量上下限寄存器（下限、上限）：配电隔离器及 0-20mV、0-70mV、0-10kΩ 输入用 0x20/0x21，
        /// 其余用 0x12/0x13；通道二加 0x80。与参数设置界面选择 No5-No8 的规则一致。
        /// </summary>
        public static InstructionControlbytes[] LimitRegisters(InputTypeValues inputType, Channel channel)
        {
            bool signalIsolator = inputType.GetMeterType() == MeterType.SignalIsolator
                || inputType == InputTypeValues.Input0x13_0_20mV
                || inputType == InputTypeValues.Input0x14_0_70mV
                || inputType == InputTypeValues.Input0x1A_0_10kΩ;
            byte offset = (byte)(channel == Channel.Channel2 ? 0x80 : 0x00);
            byte floor = (byte)(signalIsolator ? InstructionControlbytes.Channel1_MeasureFloor_SignalIsolator0x20 : InstructionControlbytes.Channel1_MeasureFloor_TempMcz0x12);
            // The upper register is the lower one plus 1: a channel 2 signal isolator gives 0x20 +
            // 0x80 = 0xA0, and 0xA1.
            return new[] { (InstructionControlbytes)(floor + offset), (InstructionControlbytes)(floor + 1 + offset) };
        }

        /// <summary>
        /// 输出校准类型（0x14）：零点 0x00、满度 0x01，通道二加 0x80。
        /// </summary>
        public static byte OutputCalibrationType(Channel channel, bool fullScale)
        {
            // Channel 2 full scale gives 0x01 + 0x80 = 0x81, and channel 1 zero point gives 0x00.
            return (byte)((fullScale ? 0x01 : 0x00) + (channel == Channel.Channel2 ? 0x80 : 0x00));
        }

        /// <summary>
        /// 输入校准：20mV、70mV、100mV 共用一个量程寄存器，仪表按通道输入类型测量其中之一。
        /// 行给出变送器输入类型（TransInputType）而通道输入类型不在该行量程校准时，读量程前先写入该类型（No2/No15）。
        /// </summary>
        public static bool InputTypeWrittenFirst(InputTypeValues channelInputType, InputCalibrationMode rowMode, int transInputType)
        {
            // A type with no entry leaves modes null, which counts as not calibrating the row's
            // range.
            ParseInputType_Table1.InputTypeCalibrationModeMapping.TryGetValue(channelInputType, out InputCalibrationMode[] modes);
            // A row whose TransInputType is 0 never writes a type first.
            return transInputType != 0 && modes?.Contains(rowMode) != true;
        }

        /// <summary>
        /// 报警寄存器（0x24/0xA4，3 字节）：报警方式（AlarmType）+ 报警值（本界面格式的 4 位 BCD，
        /// 首字节 bit7 为负号）。
        /// </summary>
        public static byte[] AlarmRegister(AlarmType alarmType, InputTypeValues inputType, string value)
        {
            var digits = ValueConverter.TextValueToRegister2(inputType.GetValueFormat(), value);
            // The type byte leads and the result is cut to three bytes, so only the first two
            // encoded bytes are kept; the two zero bytes pad a shorter encoding. For example,
            // Outside with -150 on Pt100 gives 02 81 50.
            return new[] { (byte)alarmType }.Concat(digits).Concat(new byte[2]).Take(3).ToArray();
        }

        public static string ReadAlarmRegister(byte[] value, InputTypeValues inputType, out AlarmType alarmType)
        {
            alarmType = (AlarmType)value[0];
            // Only bytes 1 and 2 are decoded, which are the same two bytes that AlarmRegister
            // keeps.
            var text = ValueConverter.ReadReturnToDisplay2(inputType, new[] { value[1], value[2] });
            // Numeric text is parsed and printed again with the invariant culture, which drops the
            // padding zeros of the display format; other text, such as a marker, is returned as
            // is.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number) ? number.ToString(CultureInfo.InvariantCulture) : text;
        }

        /// <summary>
        /// 断线报警输出值（0x16）：断线时仪表的输出值，与输出校准一样按通道一输出单位的格式。
        /// </summary>
        public static byte[] OverrangeValueRegister(string text)
        {
            // The format follows channel 1's output unit, not the input type, so with a mA output
            // 3.8 becomes 00 38 00.
            return ValueConverter.TextValueToRegister2(MainWinParameter.Channel[0].OutputMeasureUnit.GetValueFormat(), text);
        }

        public static string ReadOverrangeValue(byte[] value)
        {
            string unit = "";
            var text = DataTransferHelper.OneDecePoint(MainWinParameter.Channel[0].OutputMeasureUnit, value, ref unit);
            // Parsed with the invariant culture, then shown with N3 in the current culture, for
            // example 3.800; text that does not parse is returned unchanged.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number) ? number.ToString("N3") : text;
        }

        /// <summary>
        /// 上电报警延时寄存器（0x0B，3 字节）：报警方法索引（高 4 位）与报警动作索引（低 4 位）+
        /// 延时秒数（2+2 位 BCD）。
        /// </summary>
        public static byte[] PowerOnAlarmDelayRegister(int methodIndex, int actionIndex, string seconds)
        {
            var digits = ValueConverter.TextValueToRegister2(new ValueFormat { IntLength = 2, DecimalLength = 2 }, seconds);
            // The method index fills the high nibble and the action index the low one, so method 2
            // and action 1 give 0x21, followed by the encoded seconds.
            return new[] { (byte)((methodIndex << 4) | actionIndex) }.Concat(digits).ToArray();
        }

        public static string ReadPowerOnAlarmDelayRegister(byte[] value, out int methodIndex, out int actionIndex)
        {
            methodIndex = value[0] >> 4;
            actionIndex = value[0] & 0x0F;
            return StringUtil.Convert16To10(value[1]).PadLeft(2, '0') + "." + StringUtil.Convert16To10(value[2]).PadLeft(2, '0');
        }

        /// <summary>
        /// 仪表配置（0x19）：bit0 通道索引，bit1 显示类型，bit2 冷端类型。
        /// </summary>
        public static byte MeterConfiguration(int channelIndex, MeterDisplayType display, ConditionerType conditioner)
        {
            // Only bit 0 of the channel index is kept, and the display and conditioner values are
            // ORed in as their flags. For example, index 1 with LCD and Common gives 0x03.
            return (byte)((channelIndex & 0x01) | (int)display | (int)conditioner);
        }

        public static void ReadMeterConfiguration(byte value, out int channelIndex, out MeterDisplayType display, out ConditionerType conditioner)
        {
            channelIndex = value & 0x01;
            display = (MeterDisplayType)(value & (int)MeterDisplayType.LCD);
            conditioner = (ConditionerType)(value & (int)ConditionerType.SpecialConditioner);
        }

        /// <summary>
        /// 通讯设置（0x11）：bit0-2 波特率索引，bit3-4 校验位，bit5 停止位（0：1位，1：2位）。
        /// </summary>
        public static byte CommunicationSetting(BaudRates bandRate, OddEvenValidationPlace parity, int stopBitsIndex)
        {
            // The baud index keeps bits 0-2 and the stop-bits index keeps bit 5, while parity is
            // ORed in as its own value: 19200, Even and index 1 give 0x33.
            return (byte)(((int)bandRate & 0x07) | (int)parity | ((stopBitsIndex & 0x01) << 5));
        }

        public static void ReadCommunicationSetting(byte value, out BaudRates bandRate, out OddEvenValidationPlace parity, out int stopBitsIndex)
        {
            bandRate = (BaudRates)(value & 0x07);
            // Masking with Odd|Even keeps the baud and stop-bit bits out of the parity value.
            parity = (OddEvenValidationPlace)(value & ((int)OddEvenValidationPlace.Odd | (int)OddEvenValidationPlace.Even));
            stopBitsIndex = (value >> 5) & 0x01;
        }
    }
}
