/*
 * Builds the byte frames sent to a meter and turns reply bytes back into display text.
 * SetbyteSendArr wraps a data field in a frame: fixed header bytes, the meter ID and the data
 * length as two bytes each, the data, a two-byte sum from SumTested and an AA BB trailer. It
 * stores the frame in ParamReference.byteSendArr. SetValuebytes, GetValueLength3bytes and
 * SetTwoByteArr2013 cut decimal text into character pairs for Str2Hex. The OneDecePoint methods
 * read three bytes, taking bit 7 of the first byte as a minus sign and AA or FF bytes as "no data"
 * and "none" markers.
 */
using ValneRia.SmartMCT.Client.View;
using ValneRia.SmartMCT.IO;
using ValneRia.SmartMCT.Client.Constants;
using System;
using System.Collections.Concurrent;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;

namespace ValneRia.SmartMCT.Client.Common
{
    /// <summary>
    /// 数据传输指令帮助类
    /// </summary>
    public class DataTransferHelper
    {
        /// <summary>
        /// 解析软件版本号
        /// </summary>
        /// <param name="bytTemp"></param>
        /// <returns></returns>
        public static string GetSoftwareVersion(byte[] bytTemp)
        {
            // Each of the three bytes becomes two characters: the Convert16To10 text is padded
            // with "00" and cut to its last two characters. The six characters are joined and
            // formatted with "0". Only indexes 0 to 2 are read, so the array needs at least three
            // entries.
            return StringUtil.Format(
                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0");
        }

        /// <summary>
        /// 写指令
        /// </summary>
        /// <param name="mID"></param>
        /// <param name="mControl"></param>
        /// <param name="mDatabyte"></param>
        public static bool SetbyteSendArr(int mID, int mControl, byte[] mDatabyte)
        {
            // This frame is built first but is used only for the comparison at the end. The frame
            // actually stored is the one assembled by hand below.
            byte[] instruction = InstructionHelper.AssemblySendInstruction((byte)mControl, mDatabyte);

            // A longer data field is still framed and stored. The warning logs the data field and
            // the whole frame so the case can be traced.
            if (mDatabyte.Length > 24)
            {
                LogFacade.Warning(string.Format("数据域长度大于24：数据域长度：{0} 数据域：{1}  完整指令：{2}", mDatabyte.Length, StringUtil.ToHexString(mDatabyte), StringUtil.ToHexString(instruction)));
            }
            int nD = mDatabyte.Length;
            // The frame holds 12 header bytes, nD data bytes, 2 sum bytes and 2 trailer bytes, so
            // nD + 16 in all. For 3 data bytes that gives 19 bytes: the sum at indexes 15 and 16
            // and the trailer at 17 and 18.
            byte[] bytFinal = new byte[nD + 15 + 1];
            bytFinal[0] = 0x55; // byte
            bytFinal[1] = 0x00; //遥测命令 byte
            bytFinal[2] = 0x86; // byte
            bytFinal[3] = 0x00; //链路层  byte
            bytFinal[4] = 0x25;// 0x25   byte
            // The ID text is padded to at least four characters and the last four are kept. The
            // left pair goes here and the right pair into byte 6, so an ID whose text is longer
            // than four characters loses its leading characters.
            bytFinal[5] = StringUtil.Str2Hex(StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("0000" + (StringUtil.Convert16To10(mID)), 4), 2)); // 仪表应答的仪表ID号的高十六进制  byte 
            bytFinal[6] = StringUtil.Str2Hex(StringUtil.TakeStringFromRight(StringUtil.TakeStringFromRight("0000" + (StringUtil.Convert16To10(mID)), 4), 2));//仪表应答的仪表ID号 byte
            bytFinal[7] = 0x20; //   byte  应用层控制信息
            bytFinal[8] = 0x4B;//应用层功能码   byte
            bytFinal[9] = (byte)mControl;// 应用功能码  byte

            //*重点**
            bytFinal[10] = StringUtil.Str2Hex(StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("0000" + StringUtil.Convert16To10(nD), 4), 2));
            // The data length is split the same way as the ID. Bytes 10 and 11 take the left and
            // right pairs of the last four characters of the length text.
            bytFinal[11] = StringUtil.Str2Hex(StringUtil.TakeStringFromRight(StringUtil.TakeStringFromRight("0000" + StringUtil.Convert16To10(nD), 4), 2)); //应用层数据Data区长度  byte

            // Copies the data field into indexes 12 through 11 + nD. An empty field copies
            // nothing, and the sum then follows the header directly.
            for (int i = 0; i <= nD - 1; i++)
            {
                bytFinal[12 + i] = mDatabyte[i];// 数据域(1～12)  byte
            }
            // Sums every byte before index 12 + nD, header and data together. The two sum bytes
            // are written at 12 + nD and 13 + nD.
            SumTested(ref bytFinal, 12 + nD, 1); //校验和(0～nD+12)  byte 
            bytFinal[14 + nD] = 0xAA; //byte
            bytFinal[15 + nD] = 0xBB;  // byte
            // The caller takes the frame from this shared field, because the method returns false
            // in every case.
            ParamReference.byteSendArr = bytFinal;

            LogFacade.Debug("Instruction:" + StringUtil.ToHexString(ParamReference.byteSendArr));
            // The two frames are compared as hex text, so any difference, including length, logs
            // both frames one above the other.
            if (StringUtil.ToHexString(ParamReference.byteSendArr) != StringUtil.ToHexString(instruction))
            {
                LogFacade.Warning("新旧指令不同：" + Environment.NewLine + "OLD:" + Environment.NewLine + StringUtil.ToHexString(ParamReference.byteSendArr) + " " + Environment.NewLine + "NEW" + Environment.NewLine + StringUtil.ToHexString(instruction) + " ");
            }
            return false;
        }

        /// <summary>
        /// 校验和
        /// </summary>
        /// <param name="byteArr"></param>
        /// <param name="nBegin"></param>
        /// <param name="nLen"></param>
        private static void SumTested(ref byte[] byteArr, int nBegin, int nLen)
        {
            // Sums bytes 0 through nBegin - 1 into an int, so the total cannot wrap inside the
            // loop. Only the last four characters of the sum text are used below.
            int sum = 0;
            for (int i = 0; i <= nBegin - 1; i++)
            {
                sum += byteArr[i];
            }

            // head takes the right pair of the four-character sum text and tail the left pair.
            // tail is written at nBegin and head at nBegin + nLen, so with nLen 1 the left pair
            // comes first in the frame.
            int head = StringUtil.Str2Hex(StringUtil.TakeStringFromRight(StringUtil.TakeStringFromRight("0000" + StringUtil.Convert16To10(sum), 4), 2));
            int tail = StringUtil.Str2Hex(StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("0000" + StringUtil.Convert16To10(sum), 4), 2));
            byteArr[nBegin] =
                (byte)tail;
            byteArr[nBegin + nLen] =
                (byte)head;
        }

        /// <summary>
        /// 设置三位值并处理负值的字节值
        /// </summary>
        /// <param name="byteArr"></param>
        /// <param name="nBegin"></param>
        /// <param name="uiInput"></param>
        public static byte[] SetValuebytes(byte[] byteArr, long nBegin, string uiInput)
        {
            bool isNegative = false;
            // Only a leading minus counts as a sign, and TrimStart then removes every leading
            // minus.
            if (uiInput.StartsWith("-")) isNegative = true;
            // The decimal point is dropped, so "12.34" and "123.4" give the same digits. The
            // point's position is not carried in the three bytes.
            uiInput = uiInput.TrimStart('-').Replace(".", string.Empty);
          
            
            // The digits are padded and the last six characters kept, then cut into pairs starting
            // at positions 1, 3 and 5. For "-12.34" the text becomes "001234", and the pairs "00",
            // "12" and "34" go to nBegin, nBegin + 1 and nBegin + 2.
            byteArr[nBegin] = StringUtil.Str2Hex(StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("000000" + uiInput, 6), 2));
            byteArr[nBegin + 1] = StringUtil.Str2Hex(StringUtil.Mid(StringUtil.TakeStringFromRight("000000" + uiInput, 6), 3, 2));
            byteArr[nBegin + 2] = StringUtil.Str2Hex(StringUtil.Mid(StringUtil.TakeStringFromRight("000000" + uiInput, 6), 5, 2));
            if (isNegative)
            {
                // Adding 128 sets bit 7 of the first byte as the minus flag, which the
                // OneDecePoint methods read back.
                byteArr[nBegin] = (byte)(byteArr[nBegin] + 128);
            }
            // byteArr is changed in place, and the returned array is the same one that was passed
            // in.
            return byteArr;
        }

        /// <summary>
        /// 设置三位值并处理负值的字节值（返回 3 字节数组用于比较）
        /// </summary>
        /// <param name="uiInput">输入字符串</param>
        /// <returns>包含 3 字节的数组</returns>
        public static byte[] GetValueLength3bytes(string uiInput)
        {
            bool isNegative = false;
            if (uiInput.StartsWith("-")) isNegative = true;
            uiInput = uiInput.TrimStart('-').Replace(".", string.Empty);
            
            // Uses the same digit and sign rules as SetValuebytes. The bytes go into a new
            // three-byte array so they can be compared byte by byte without writing into a frame.
            var arr = new byte[3];
            arr[0] = StringUtil.Str2Hex(StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("000000" + uiInput, 6), 2));
            arr[1] = StringUtil.Str2Hex(StringUtil.Mid(StringUtil.TakeStringFromRight("000000" + uiInput, 6), 3, 2));
            arr[2] = StringUtil.Str2Hex(StringUtil.Mid(StringUtil.TakeStringFromRight("000000" + uiInput, 6), 5, 2));
            if (isNegative)
            {
                arr[0] = (byte)(arr[0] + 128);
            }
            return arr;
        }

        /// <summary>
        /// 计量单位转化
        /// </summary>
        /// <param name="measureUnit"></param>
        /// <returns></returns>
        public static MeasureUnit StringToMeasureUnit(string measureUnit)
        {

            // Enum.Parse matches the member name case-sensitively. It throws ArgumentException for
            // a name that is not defined and ArgumentNullException for null.
            return (MeasureUnit)Enum.Parse(typeof(MeasureUnit), measureUnit);
        }
        /// <summary>
        /// 单位处理：有固定位数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="measureUnit">计量单位</param>
        /// <returns></returns>
        public static string AddPointZeroStr(string value, MeasureUnit measureUnit)
        {
            // Stays empty for units without a fixed format, and StringUtil.Format then receives an
            // empty format string.
            string returnStr = "";
            switch (measureUnit)
            {
                // MilliAmpere and Volt are shown with three decimals; Ohm, KiloOhm, MilliVolt and
                // PercentSign with two.
                case MeasureUnit.MilliAmpere:
                case MeasureUnit.Volt:
                    returnStr = "0.000";
                    break;
                case MeasureUnit.Ohm:
                case MeasureUnit.KiloOhm:
                case MeasureUnit.MilliVolt:
                case MeasureUnit.PercentSign:
                    returnStr = "0.00";
                    break;
                // Units listed here and units not listed at all both log a warning and get no
                // format. The two messages tell the cases apart.
                case MeasureUnit.UnKnow:
                case MeasureUnit.DegreesCelsius:
                case MeasureUnit.Hertz:
                    LogFacade.Warning("没有指定计量单位的：" + measureUnit.ToString());
                    break;
                default:
                    LogFacade.Warning("不支持的计量单位：" + measureUnit.ToString());
                    break;
            }

            return StringUtil.Format(value, returnStr);
        }

        /// <summary>
        /// 获取指令串_2013
        /// </summary>
        /// <param name="value">实际值</param>
        /// <returns></returns>
        public static byte[] SetTwoByteArr2013(string value)
        {
            // The text is padded and the last four characters kept, then split into two pairs. For
            // "123" that gives "0123", and the pairs "01" and "23".
            return new byte[]{
                StringUtil.Str2Hex(StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("0000" + value, 4), 2)),
                StringUtil.Str2Hex(StringUtil.Mid(StringUtil.TakeStringFromRight("0000" + value, 4), 3, 2))
            };
        }

        /// <summary>
        /// 一位小数字处理过程
        /// </summary>
        /// <param name="measureUnit"></param>
        /// <param name="bytTemp"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string OneDecePoint(MeasureUnit measureUnit, byte[] bytTemp, ref string unit)
        {
            string returnStr = "";
            // Checked first, so AA in bytes 1 and 2 means "no data" whatever byte 0 holds. In that
            // case the caller's unit text is left unchanged.
            if ((bytTemp[1] == 0xAA) && (bytTemp[2] == 0xAA))
            {
                returnStr = GlobalResource.NoData;// "无数据"
            }
            else if ((bytTemp[0] == 0xFF) & (bytTemp[1] == 0xFF) & (bytTemp[2] == 0xFF))
            {
                // "None" needs all three bytes to be FF. The unit text is not set on this path
                // either.
                returnStr = GlobalResource.None;// "无"
            }
            else
            {
                // Bit 7 of the first byte is the minus sign: the digits are read from all three
                // bytes with that bit cleared, and the sign goes in front.
                string sign = bytTemp[0] >= 128 ? "-" : "";
                // Unlike OneDecePointCeL and OneDecePointLow, the sign bit is cleared in a local
                // copy, so the caller's array keeps its bit 7.
                byte first = (byte)(bytTemp[0] & 0x7F);
                switch (measureUnit)
                {
                    // The third byte's text is split into its two characters and then joined
                    // again. The result therefore matches the Ohm and MilliVolt case: four digits
                    // before the point and two after. If the bytes give the texts "01", "23" and
                    // "45", the text is "0123.45" before formatting with "0.00".
                    case MeasureUnit.DegreesCelsius:
                        returnStr = StringUtil.Format(sign + StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(first), 2) +
                                    StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                                    "." +
                                    StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), 1) +
                                    StringUtil.TakeStringFromRight(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), 1), "0.00");
                        break;

                    case MeasureUnit.Ohm:
                    case MeasureUnit.MilliVolt:
                        returnStr = StringUtil.Format(sign + StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(first), 2) +
                            StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                             "." +
                             StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0.00");
                        break;
                    // Here the point sits inside the second byte's text. With the texts "01", "23"
                    // and "45" the result is "012.345", formatted with "0.000".
                    case MeasureUnit.KiloOhm:
                    case MeasureUnit.MilliAmpere:
                    case MeasureUnit.Volt:
                        returnStr = StringUtil.Format(sign + StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(first), 2) +
                                    StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2), 1) +
                                    "." +
                             StringUtil.TakeStringFromRight(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2), 1) +
                                    StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0.000");
                        break;
                }
                // Set for every unit that reaches this branch, including units the switch leaves
                // without a value.
                unit = measureUnit.GetEnumDescription();

            }
            return returnStr;
        }

        /// <summary>
        /// 冷端补偿
        /// </summary>
        /// <param name="measureUnit"></param>
        /// <param name="bytTemp"></param>
        /// <param name="dot"></param>
        /// <param name="Unit"></param>
        /// <returns></returns>
        public static string OneDecePointCeL(MeasureUnit measureUnit, byte[] bytTemp, int dot, ref string Unit)
        {
            // dot sets the number of decimals from 0 to 3. Any other value leaves the text empty,
            // apart from a leading minus for a negative reading.
            string returnStr = "";

            bool isNegative = false;
            // FF and AA in byte 0 are left untouched, so the marker checks below still see them.
            // Any other value with bit 7 set counts as negative, and the bit is removed in the
            // caller's array itself.
            if ((bytTemp[0] >= 128) && (bytTemp[0] != 255) && (bytTemp[0] != 170))
            {
                isNegative = true;
                bytTemp[0] = (byte)(bytTemp[0] - 128);
            }

            switch (dot)
            {
                case 0:
                    returnStr =
                        StringUtil.Format(
                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0");
                    break;
                case 1:
                    // Only this case handles an empty or blank conversion result, using "00" for
                    // it; otherwise the text is padded to two characters.
                    var temp = StringUtil.Convert16To10(bytTemp[2]);
                    var tempValue = string.IsNullOrWhiteSpace(temp) ? "00" : temp.PadLeft(2, '0');
                    // With the texts "01", "23" and "45" this gives "01234.5", formatted with
                    // "0.0": five digits before the point and one after.
                    returnStr =
                        StringUtil.Format(
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                                        StringUtil.TakeStringFromLeft(tempValue, 1) +
                                        "." +
                                        StringUtil.TakeStringFromRight(tempValue, 1), "0.0");
                    break;
                case 2:
                    returnStr =
                        StringUtil.Format(
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                                        "." +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0.00");
                    break;
                case 3:
                    returnStr =
                        StringUtil.Format(
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                        StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2), 1) +
                                        "." +
                                        StringUtil.TakeStringFromRight(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2), 1) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0.000");
                    break;
            }
            // Set before the marker checks, so the unit text is updated even when the result
            // becomes "no data" or "none".
            Unit = measureUnit.GetEnumDescription();



            // A marker replaces the computed text. The minus for a negative byte 0 is added only
            // after this check.
            if ((bytTemp[1] == 0xAA) && (bytTemp[2] == 0xAA))
            {
                returnStr = GlobalResource.NoData;// "无数据"
            }
            else if ((bytTemp[0] == 0xFF) && (bytTemp[1] == 0xFF) && (bytTemp[2] == 0xFF))
            {
                returnStr = GlobalResource.None;// "无"
            }

            if (isNegative)
            {
                returnStr = "-" + returnStr;
            }

            
            return returnStr;
        }


        /// <summary>
        /// 低端处理结果
        /// </summary>
        /// <param name="measureUnit"></param>
        /// <param name="bytTemp"></param>
        /// <param name="inputType">9，6参数值</param>
        /// <param name="Unit"></param>
        /// <returns></returns>
        public static string OneDecePointLow(MeasureUnit measureUnit, byte[] bytTemp, InputTypeValues inputType, ref string Unit)
        {
            string returnStr = "";

            bool isNegative = false;

            // Uses the same sign rule as OneDecePointCeL and also clears bit 7 in the caller's
            // array.
            if ((bytTemp[0] >= 128) && (bytTemp[0] != 255) && (bytTemp[0] != 170))
            {
                isNegative = true;
                bytTemp[0] = (byte)(bytTemp[0] - 128);
            }



            // The layout depends on the meter type held in the shared CurrentMeter, not on
            // measureUnit, which only supplies the unit text. Meter types not listed leave the
            // text empty.
            switch (CurrentMeter.MeterType)
            {
                // Gives a whole number: six digits from the three bytes and no point.
                case MeterType.TempTransmitter:
                case MeterType.MczFrequency:
                    returnStr =
                        StringUtil.Format(
                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0");
                    break;

                // Gives three digits, a point and three more digits, the same layout as volts in
                // OneDecePoint.
                case MeterType.SignalIsolator:
                    returnStr =
                        StringUtil.Format(
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                        StringUtil.TakeStringFromLeft(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2), 1) +
                                        "." +
                                        StringUtil.TakeStringFromRight(StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2), 1) +
                                        StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0.000");
                    break;
                case MeterType.MillivoltResistanceTransmitter:
                    // Only these five input types are handled. Any other input type leaves the
                    // text empty for this meter type.
                    switch (inputType)
                    {
                        case InputTypeValues.Input0x13_0_20mV:
                        case InputTypeValues.Input0x14_0_70mV:
                        case InputTypeValues.Input0x1A_0_10kΩ:
                            returnStr =
                                StringUtil.Format(
                                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                                                "." +
                                                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0.00");
                            break;
                        case InputTypeValues.Input0x15_0_100mV:
                        case InputTypeValues.Input0x21_0_400Ω:
                            returnStr =
                                StringUtil.Format(
                                                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[0]), 2) +
                                                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[1]), 2) +
                                                StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(bytTemp[2]), 2), "0");

                            break;
                    }
                    break;
            }


            // The minus is added here, before the marker checks, so a marker replaces the signed
            // text completely.
            if (isNegative)
            {
                returnStr = "-" + returnStr;
            }

            // Set in every case, markers included.
            Unit = measureUnit.GetEnumDescription();

            if ((bytTemp[1] == 0xAA) && (bytTemp[2] == 0xAA))
            {
                returnStr = GlobalResource.NoData;// "无数据"
            }
            else if ((bytTemp[0] == 0xFF) & (bytTemp[1] == 0xFF) & (bytTemp[2] == 0xFF))
            {
                returnStr = GlobalResource.None;// "无"
            }
            return returnStr;
        }
    }
}

/// <summary>
///  控制功能码
/// </summary>
public enum HostComputerFunc
{
    /// <summary>
    /// 自动读
    /// </summary>
    AutoRead = 0,
    /// <summary>
    /// 参数设置
    /// </summary>

    ParameterSetup = 100,
    /// <summary>
    /// 输入校正
    /// </summary>

    InputCalibration = 200,
    /// <summary>
    /// 输出校正
    /// </summary>

    OutputCalibration = 300,
    /// <summary>
    /// 冷端补偿
    /// </summary>
    ColdCalibration = 400,
    /// <summary>
    ///  超量程
    /// </summary>
    OverrangeSetup = 500,
    /// <summary>
    /// 报警
    /// </summary>
    AlarmSetup = 600,
    /// <summary>
    /// 其它设置
    /// </summary>
    OtherSetup = 700
}


/// <summary>
/// 指令集
/// </summary>
public enum InstructionSetNo
{
    /// <summary>
    /// 未知
    /// </summary>
    UnKnow = 0,
    /// <summary>
    /// 硬件版本号
    /// </summary>
    No1 = 1,
    /// <summary>
    /// 软件版本号
    /// </summary>
    No2 = 2,
    /// <summary>
    /// 通道1输入校正读值
    /// </summary>
    No3_InputCalibrationChannel1ReadValue = 3,
    /// <summary>
    /// 输入校正写通道1确认
    /// </summary>
    No4_WriteChannel1Confirm = 4,
    /// <summary>
    /// Values 5 to 8 have no summaries. The names of 5 and 7 differ only in their numbers, and so
    /// do the names of 6 and 8.
    /// </summary>
    No5_ParameterSetting_WriteChannel1 = 5,
    No6_ParameterSetting_WriteChannel2 = 6,
    No7_ParameterSetting_WriteChannel1 = 7,
    No8_ParameterSetting_WriteChannel2 = 8,
    /// <summary>
    /// 通道1读取
    /// </summary>
    No9 = 9,
    /// <summary>
    /// 通道2读取
    /// </summary>
    No10 = 10,
    /// <summary>
    /// 超量程写 0x15
    /// </summary>
    No11_OverrangeWrite0x15 = 11,
    /// <summary>
    /// 超量程写 0x16
    /// </summary>
    No12_OverrangeWrite0x16 = 12,
    /// <summary>
    /// 迁移指令
    /// </summary>
    No13 = 13,
    No14_InstructionMergeIntoNo13 = 14,
    No15 = 15,
    /// <summary>
    /// 输入校正通道2读值
    /// </summary>
    No16_InputCalibrationChannel2ReadValue = 16,
    /// <summary>
    /// 输入校正写通道2确认
    /// </summary>
    No17_WriteChannel2Confirm = 17,
    /// <summary>
    /// 输入校正通道1零点校正
    /// </summary>
    No18_ZeroCalibrationChannel1 = 18,
    /// <summary>
    /// 输入校正 零点校正通道1确认
    /// </summary>
    No19_ZeroCalibrationChannel1Confirm = 19,
    /// <summary>
    /// 输入校正 满度校正通道1
    /// </summary>
    No20_FullCalibrationChannel1 = 20,
    /// <summary>
    /// 输入校正 满度校正通道1确认
    /// </summary>
    No21_FullCalibrationChannel1Confirm = 21,
    /// <summary>
    /// 输入校正 满度校正通道1确认（后）
    /// </summary>
    No22_FullCalibrationChannel1ConfirmNext = 22,
    /// <summary>
    /// 输入校正 零点校正通道2
    /// </summary>
    No23_ZeroCalibrationChannel2 = 23,
    /// <summary>
    /// 输入校正 零点校正通道2确认
    /// </summary>
    No24_ZeroCalibrationChannel2Confirm = 24,
    /// <summary>
    /// 输入校正 满度校正通道2
    /// </summary>
    No25_FullCalibrationChannel2 = 25,
    /// <summary>
    /// 输入校正 满度校正通道2确认
    /// </summary>
    No26_FullCalibrationChannel2Confirm = 26,
    /// <summary>
    /// 输入校正 满度校正通道2确认（后）
    /// </summary>
    No27_FullCalibrationChannel2ConfirmNext = 27,
    No28_ResetFactorySettings = 28,
    No29_SaveFactorySettings = 29,
    No30_ColdCalibrationExternalReadTemperature = 30,
    No31_ColdCalibrateEnvironmentTemperature = 31,
    No32 = 32,
    No33 = 33,
    No34 = 34,
    No35 = 35,
    No36 = 36,
    No37 = 37,
    No38 = 38,
    No39 = 39,
    No40_InputCalibrationChannel1RecoverAfterConfirmation = 40,
    No41 = 41,
    No42_OverrangeRead0x15 = 42,
    No43_OverrangeRead0x16 = 43,
    No44_InputCalibrationChannel2RecoverAfterConfirmation = 44,
    /// <summary>
    /// No45 is not declared, so 45 cast to InstructionSetNo has no name and its ToString gives
    /// "45".
    /// </summary>
    No46 = 46,
    No47 = 47,
    No48 = 48,
    No49 = 49,
    No50_OutputCalibrationRecover = 50,
    No51 = 51,
    No52 = 52,
    No53 = 53,
    No54 = 54,
    No55_ReadMeterBasicSettings = 55,
    No56 = 56,
    No57 = 57,
    No58 = 58,
    No59 = 59,
    No60 = 60,
    No61 = 61,
    No62 = 62,
    No63 = 63,
    No64 = 64,
    No65 = 65,
    No66 = 66,
    No67 = 67,
    No68 = 68,
    No69 = 69,
    /// <summary>
    /// From here the numbering jumps to 88, then 101, 301 and 401 to 404, and 402 is not declared.
    /// </summary>
    No88 = 88,
    No101_ReadOtherSettings = 101,
    No301_OutputCalibrationRecover = 301,
    No401_ColdCalibrationExternalWriteChannel = 401,
    No403_ColdCalibrationExternalWriteCalibrationConfirm = 403,
    No404_ColdCalibrationExternalWriteMigrateConfirm = 404,
}
