/*
 * Adds an AddBytes extension to List<byte> so several bytes can be appended in one call, e.g.
 * list.AddBytes(0x01, 0x03).
 */
using System.Collections.Generic;

namespace ValneRia.SmartMCT.Client
{
    public static class ListExtension
    {
        /// <summary>
        /// 一次性添加多个元素
        /// </summary>
        /// <param name="thisList"></param>
        /// <param name="bytes"></param>
        public static void AddBytes(this List<byte> thisList, params byte[] bytes)
        {
            thisList.AddRange(bytes);
        }
    }
}
