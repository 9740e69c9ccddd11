using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using System;

namespace ValneRia.SmartMCT.Client.Business
{
    public static class ValueConverter
    {
        /// <summary>
        /// 显示文本转 寄存器内容  
        /// </summary>
        /// <param name="valueFormat">数据格式</param>
        /// <param name="text">生成的文本</param>
        /// <returns></returns>
        public static  byte[] TextValueToRegister2(ValueFormat valueFormat, string text)
        {
            // Whitespace is trimmed before the sign test, so " -5" still counts as negative.
            text = text.Trim();
            bool isNegative = text.StartsWith("-", true, null);
            if (isNegative)
            {
                text = text.Substring(1);
            }
            // The sign is stripped before PickNumber runs, so the sign survives only in isNegative
            // and the digits carry no minus.
            text = StringUtil.PickNumber(text);
            //去除负号

            string  intWill = text.Split('.')[0];
            string decimalWill;
            try
            {
                // With no '.' the split has one element, and the IndexOutOfRangeException leaves
                // an empty fractional part.
                decimalWill = text.Split('.')[1];
            }
            catch
            {
                decimalWill = "";
            }
            // A short integer part is left-padded with zeros and a long one keeps only its
            // rightmost digits. With IntLength 3, "7" becomes "007" and "12345" becomes "345".
            intWill = intWill.Length <= valueFormat.IntLength ? intWill.PadLeft(valueFormat.IntLength, '0') : intWill.Substring(intWill.Length - valueFormat.IntLength);
            // The fractional part is right-padded or cut, never rounded. With DecimalLength 2, "5"
            // becomes "50" and "567" becomes "56".
            decimalWill = decimalWill.Length <= valueFormat.DecimalLength ? decimalWill.PadRight(valueFormat.DecimalLength, '0') : decimalWill.Substring(0, valueFormat.DecimalLength);

            // With IntLength 3 and DecimalLength 2, "-12.5" reaches this line as the digit string
            // "01250".
            var bt = StringUtil.String2ByteArrPop2Char(intWill + decimalWill);

            if (isNegative)
            {
                // Negative values are marked by adding 0x80 to the first byte, which
                // ReadReturnToDisplay2 tests for and removes when reading back.
                bt[0] += 128;
            }

            return bt;

        }
        /// <summary>
        /// 显示文本转 寄存器内容  
        /// </summary>
        /// <param name="valueFormat">数据格式</param>
        /// <param name="text">生成的文本</param>
        /// <returns></returns>
        public static byte[] TextValueToRegister(ValueFormat valueFormat, string text)
        {
            text = text.Trim();
            if (text.StartsWith("-", true, null))
            {
                text = text.Substring(1);
            }
            text = StringUtil.PickNumber(text);
            //去除负号



            string intWill = text.Split('.')[0];
            string decimalWill;
            try
            {
                decimalWill = text.Split('.')[1];
            }
            catch
            {
                decimalWill = "";
            }
            intWill = intWill.Length <= valueFormat.IntLength ? intWill.PadLeft(valueFormat.IntLength, '0') : intWill.Substring(intWill.Length - valueFormat.IntLength);
            decimalWill = decimalWill.Length <= valueFormat.DecimalLength ? decimalWill.PadRight(valueFormat.DecimalLength, '0') : decimalWill.Substring(0, valueFormat.DecimalLength);
            return StringUtil.String2ByteArrPop2Char(intWill + decimalWill);
        }

        /// <summary>
        /// 寄存器内容转 显示文本  不含单位
        /// </summary>
        /// <param name="inputType">输入类型</param>
        /// <param name="readReturnValue">寄存器内容</param>
        /// <param name="endWithUnit">value是否带单位</param>
        /// <returns></returns>
        public static string ReadReturnToDisplay2(InputTypeValues inputType, byte[] readReturnValue, bool endWithUnit = false)
        {
            // The decimal point position and the unit both come from the input type, not from the
            // bytes.
            var valueFormat = inputType.GetValueFormat();
            var measureUnit = inputType.Unit();
            string value = "";
            string digits = "";
            // The first byte is captured before the sign bit is removed below, so the 0xFF check
            // sees the byte as received.
            byte firstByte = readReturnValue.Length > 0 ? readReturnValue[0] : (byte)0;
            //先识别特殊标识
            for (int i = 0; i < readReturnValue.Length; i++)
            {
                //首位为负号判断
                if (i == 0 && readReturnValue[0] >= 0x80)
                {
                    value += "-";
                    readReturnValue[0] -= 0x80;
                }
                // Each byte holds two digits, so a byte below 0x10 keeps its leading zero.
                digits += StringUtil.TakeStringFromRight("00" + StringUtil.Convert16To10(readReturnValue[i]), 2);
            }

            //小数点位于第 IntLength 个数字之后
            if (valueFormat.DecimalLength > 0 && digits.Length > valueFormat.IntLength)
            {
                digits = digits.Insert(valueFormat.IntLength, ".");
            }
            value += digits;

            if (endWithUnit)
            {
                // The unit's description, e.g. "kΩ", or "%" for the percent-sign unit.
                value += EnumerationHelper.GetEnumDescription(measureUnit);
            }

            // The markers are three bytes, so a shorter value (the relay alarm's two bytes) has none.
            // Both sentinel checks run after the unit is appended and replace the whole text.
            if (readReturnValue.Length >= 3 && readReturnValue[1] == 0xAA && readReturnValue[2] == 0xAA)
            {
                value = GlobalResource.NoData;
            }
            //无效
            else if (readReturnValue.Length >= 3 && firstByte == 0xFF && readReturnValue[1] == 0xFF && readReturnValue[2] == 0xFF)
            {
                value = GlobalResource.None;
            }

            return value;
        }
    }
}
