/*
 * Static helpers that move numbers and bytes to and from text. Hex text is parsed along one chain:
 * String2ByteArr or String2ByteArrPop2Char split the text, and Str2Hex joins two characters picked
 * by TakeStringFromLeft and TakeStringFromRight. Chr2Int then maps each character to 0-15 through
 * SingleCharToAsc, and a non-hex character counts as 0 rather than failing. ToHexString goes the
 * other way, and Format re-renders numeric text with a fixed set of patterns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ValneRia.SmartMCT.Client
{
    public static class StringUtil
    {
        #region 抽取出字符串中的数字,保留前面的"-"

        /// <summary>
        /// Every character that is not a digit or '.' is removed, including each '-'. One '-' is
        /// then put back only if the text started with it. So "-12.5V" gives "-12.5", "A-3" gives
        /// "3", and "1a2" gives "12". Null or blank text gives "".
        /// </summary>
        public static string PickNumber(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return "";
            }

            var prefix = "";

            if (str.StartsWith("-", true, null))
            {
                prefix = "-";
            }

            return prefix + Regex.Replace(str, @"[^\d.\d]", "");
        }

        #endregion

        #region 截取字符串

        /// <summary>
        /// 从字符串左边抽取指定长度的字符串
        /// </summary>
        /// <param name="param"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string TakeStringFromLeft(string param, int length)
        {
            // The length is clamped to the text, so asking for more characters than exist returns
            // the whole string. A null param throws.
            if (param.Length < length)
            {
                length = param.Length;
            }

            return param.Substring(0, length);
        }

        /// <summary>
        /// 从字符串右边抽取指定长度的字符串
        /// </summary>
        /// <param name="param"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string TakeStringFromRight(string param, int length)
        {
            // Unlike TakeStringFromLeft, null passes through: the lifted comparison null < length
            // is false, and the ?. below returns null.
            if (param?.Length < length)
            {
                length = param.Length;
            }

            // Takes the last length characters: ("ABCDE", 2) gives "DE", and with the clamp above
            // ("AB", 5) gives "AB".
            return param?.Substring(param.Length - length, length);
        }

        /// <summary>
        /// 从字符串中间抽取指定长度的字符串
        /// </summary>
        /// <param name="param"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Mid(string param, int start, int length = 0)
        {
            // start is 1-based and becomes a 0-based index here. Mid("ABCDE", 2, 3) uses index 1
            // and returns "BCD". A zero length, the default, returns the rest of the string.
            start = start - 1;

            // A length running past the end is cut to what remains: Mid("ABCDE", 4, 5) gets length
            // 2 and returns "DE".
            if (param.Length - start < length)
            {
                length = param.Length - start;
            }

            if (length == 0)
            {
                return param.Substring(start);
            }
            else
            {
                return param.Substring(start, length);
            }
        }

        #endregion

        #region Convert 数

        /// <summary>
        /// Writes an int as uppercase hex digits with no padding, except that 0 gives "00": 255
        /// gives "FF" and 10 gives "A".
        /// </summary>
        public static string Convert10To16(int d)
        {
            if (d == 0)
            {
                return "00";
            }

            string result = "";

            // Each pass inserts the lowest hex digit at the front. For 300: 300 % 16 = 12 gives
            // "C", 18 % 16 = 2 gives "2C", and 1 gives "12C".
            while (d != 0)
            {
                result = result.Insert(0, ToHexChar(d % 16).ToString());

                d = d / 16;
            }

            return result;
        }

        /// <summary>
        /// This runs the same digit loop as Convert10To16, so it returns the same hex text for
        /// every input.
        /// </summary>
        public static string Convert16To10(int d)
        {
            if (d == 0)
            {
                return "00";
            }

            string result = "";

            while (d != 0)
            {
                result = result.Insert(0, ToHexChar(d % 16).ToString());

                d = d / 16;
            }

            return result;
        }

        private static char ToHexChar(int hexValue)
        {
            if (hexValue > 9 || hexValue < 0)
            {
                return (char)(hexValue - 10 + 'A');
            }
            else
            {
                return (char)(hexValue + '0');
            }
        }

        /// <summary>
        /// 字符串转16进制
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte Str2Hex(string str)
        {
            // The first and last characters become the high and low nibble: "1F" gives 31, and
            // "ABC" gives 0xAC with the middle character ignored. One character gives its own
            // value, and empty text gives 0.
            if (str.Length >= 2)
            {
                return (byte)(Chr2Int(TakeStringFromLeft(str, 1)) * 16 | Chr2Int(TakeStringFromRight(str, 1)));
            }
            else
            {
                return (byte)(Chr2Int(TakeStringFromRight(str, 1)));
            }
        }

        /// <summary>
        /// Each byte is written as two uppercase hex digits, separated by single spaces: {0x0A,
        /// 0xFF} gives "0A FF". Null or empty input gives "".
        /// </summary>
        public static string ToHexString(this IEnumerable<byte> bytes)
        {
            var s = string.Empty;
            if (bytes != null)
            {
                var sb = new StringBuilder();
                foreach (var b in bytes)
                {
                    sb.Append(" " + b.ToString("X2"));
                }

                s = sb.ToString();
            }

            return s.Trim();
        }

        /// <summary>
        /// 单个十六进制转字符
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToHexString(byte bytes)
        {          
            return ToHexString(new byte[]{ bytes });
        }

        /// <summary>
        /// 将空格分割的十六进制字符串转为byte数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] String2ByteArr(string str)
        {
            // The replace repeats until nothing changes, so any run of spaces collapses to one and
            // "0A   1F" splits into two tokens.
            string temp;
            do
            {
                temp = str;
                str = temp.Replace("  ", " ");
            } while (temp != str);

            // A leading or trailing space still produces an empty token, which Str2Hex turns into
            // byte 0, so " 0A" gives {0x00, 0x0A}.
            var splitStr = str.Split(' ');
            
            var result = new List<byte>();

            for (int i = 0; i < splitStr.Count(); i++)
            {
                result.Add(Str2Hex(splitStr[i]));
            }

            return result.ToArray();
        }

        /// <summary>
        /// 将2个字符的十六进制字符串转为byte数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] String2ByteArrPop2Char(string str)
        {
            var result = new List<byte>();

            // Reads two characters per step, so "0A1F" gives {0x0A, 0x1F}. The text must have even
            // length, because an odd last character makes Substring throw.
            for (var i = 0; i < str.Length; i = i + 2)
            {
                result.Add(Str2Hex(str.Substring(i, 2)));
            }

            return result.ToArray();
        }

        /// <summary>
        /// 单个字符转成ASC码
        /// </summary>
        /// <param name="character"></param>        
        public static int SingleCharToAsc(char character)
        {
            return SingleCharToAsc(character.ToString());
        }

        public static int SingleCharToAsc(string character)
        {
            if (character.Length != 1)
            {
                throw new Exception("Character is not valid.");
            }
            var asciiEncoding = new System.Text.ASCIIEncoding();

            return asciiEncoding.GetBytes(character)[0];
        }

        /// <summary>
        /// 单个字符转10进制
        /// </summary>
        /// <param name="chr"></param>
        /// <returns></returns>
        private static int Chr2Int(string chr)
        {
            // Returns the value of one hex digit in either case, so "b" gives 11. Empty text and
            // any non-hex character give 0.
            if (chr == "")
            {
                return 0;
            }

            var a = SingleCharToAsc(chr);
            if (a >= SingleCharToAsc("0") & a <= SingleCharToAsc("9"))
            {
                return a - SingleCharToAsc("0");
            }
            else if (a >= SingleCharToAsc("a") & a <= SingleCharToAsc("f"))
            {
                return a - SingleCharToAsc("a") + 10;
            }
            else if (a >= SingleCharToAsc("A") & a <= SingleCharToAsc("F"))
            {
                return a - SingleCharToAsc("A") + 10;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 数据格式化
        public static int StringLength(string str)
        {
            return (str ?? "").Length;
        }

        /// <summary>
        /// 根据格式化格式化字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string Format(string str, string format)
        {
            // Leading zeros are stripped, and null becomes "0". All-zero text such as "000"
            // becomes empty, fails both parses, and leaves value at 0.
            str = (str?.TrimStart('0') ?? "0");

            double value;
            // The text is parsed with '.' as the decimal point whatever the current culture. If it
            // does not parse, the dot is tried as a comma under the current culture. If parsing
            // still fails, value stays 0.
            if (!double.TryParse(str, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                if(str.IndexOf('.') != -1)
                {
                    str = str.Replace(".", ",");
                    double.TryParse(str, out value); 
                }
            }            

            // Only these five patterns are accepted, and the output always uses '.' as the decimal
            // point. For example, ("012.5", "0.00") gives "12.50".
            switch (format)
            {
                case "0.0000":

                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0000}", value);                    
                case "0.000":
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", value);                    
                case "0.00":
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", value);                    
                case "0.0":                    
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0}", value);                    
                case "0":                    
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0}", value);                    
                default:
                    throw new System.NotSupportedException("format: " + format); 
            }

        }
        public static string Replace(string target, string replaceChar, string replaceTo)
        {
            return target.Replace(replaceChar, replaceTo);
        }
        #endregion

        /// <summary>
        /// Each byte is written as decimal text and read back as base 10, so the new array holds
        /// the same values. A null input throws.
        /// </summary>
        public static byte[] HexToDec(byte[] hexs)
        {
            var result = new List<byte>();
            foreach (var i in hexs)
            {
                result.Add((byte)Convert.ToInt32(i.ToString(), 10));
            }

            return result.ToArray();
        }
    }
}
