/*
 * Builds outgoing meter frames and checks incoming ones against the same layout: a 12-byte prefix
 * that ends in the 2-byte length, then the data area, the 2-byte checksum and the trailer.
 * AssemblySendInstruction sums everything appended so far to get the checksum. TryGetDataArea
 * recomputes that sum over the bytes before the checksum field and compares the two values.
 */
using System;
using System.Collections.Generic;

namespace ValneRia.SmartMCT.IO
{
    /// <summary>
    /// 仪表通讯帧：55 00 86 00 25 | ID(2) | 20 4B | 控制码 | 数据域长度(2) | 数据域 | 校验和(2) | AA BB。
    /// 长度与校验和为 16 位大端数，校验和为其前所有字节之和。
    /// </summary>
    public static class InstructionHelper
    {
        public static readonly byte[] Header = { 0x55, 0x00, 0x86, 0x00, 0x25 };
        public static readonly byte[] Trailer = { 0xAA, 0xBB };

        /// <summary>
        /// 组装发往仪表 ID 0 的指令帧
        /// </summary>
        public static byte[] AssemblySendInstruction(byte control, byte[] data)
        {
            var frame = new List<byte>(Header);
            // The two zero bytes are the meter ID, followed by the fixed bytes and then the
            // control code, so the length field lands at offsets 10–11.
            frame.AddRange(new byte[] { 0x00, 0x00, 0x20, 0x4B, control });
            frame.AddRange(ToTwoBytes(data.Length));
            frame.AddRange(data);
            // The sum covers header through data and only its low 16 bits are written; for
            // example, a sum of 0x1234F goes out as 23 4F.
            frame.AddRange(ToTwoBytes(Sum(frame, frame.Count) & 0xFFFF));
            frame.AddRange(Trailer);
            return frame.ToArray();
        }

        /// <summary>
        /// 检查应答帧（帧头、帧尾、长度、校验和），通过时给出数据域。
        /// </summary>
        public static bool TryGetDataArea(byte[] frame, out byte[] dataArea)
        {
            dataArea = null;
            // 16 is the size of a frame with an empty data area: 12 prefix bytes, 2 checksum bytes
            // and 2 trailer bytes.
            if (frame == null || frame.Length < 16)
            {
                return false;
            }

            int length = (frame[10] << 8) | frame[11];
            if (frame.Length != length + 16)
            {
                return false;
            }

            for (int i = 0; i < Header.Length; i++)
            {
                if (frame[i] != Header[i])
                {
                    return false;
                }
            }

            // Only the header, trailer, length and checksum are checked; the ID bytes, the fixed
            // bytes and the control code of a reply are not compared.
            if (frame[14 + length] != Trailer[0] || frame[15 + length] != Trailer[1]
                || ((frame[12 + length] << 8) | frame[13 + length]) != (Sum(frame, 12 + length) & 0xFFFF))
            {
                return false;
            }

            dataArea = new byte[length];
            Array.Copy(frame, 12, dataArea, 0, length);
            return true;
        }

        private static byte[] ToTwoBytes(int value)
        {
            return new[] { (byte)((value >> 8) & 0xFF), (byte)(value & 0xFF) };
        }

        private static int Sum(IList<byte> bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += bytes[i];
            }
            return sum;
        }
    }
}
