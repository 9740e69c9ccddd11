/*
 * Accumulates the bytes of one block, a two-byte ID followed by a value, and after every pushed
 * byte asks the supplied function for the value length, given all the bytes so far. The block
 * counts as full once it holds that length plus two. While the function reports zero or less,
 * BlockLength is -1, so the block never becomes full and keeps taking bytes.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValneRia.SmartMCT.Client.Models
{
    public class DataBlock
    {
        public int BlockValueLength { get; private set; } = BlockValueLength_DEFAULT;

        public const int DATA_ID_LENGTH = 2;
        public const int BlockValueLength_DEFAULT = -1;

        private Func<byte[], int> _blockValueLengthFunc;

        List<byte> thisDataBlock = new List<byte>();
        public DataBlock(Func<byte[],int> blockValueLengthFunc)
        {
            _blockValueLengthFunc = blockValueLengthFunc;
        }

        public void Push(byte tmpbyte)
        {
            // The length function receives Blockbytes, which is a fresh array copied from the list
            // on every read.
            thisDataBlock.AddBytes(tmpbyte);
            // Example: if the function returns 4 once the ID is in, BlockLength becomes 6 and
            // IsFull turns true at the sixth byte.
            BlockValueLength = _blockValueLengthFunc(Blockbytes);
        }

        /// <summary>
        /// 整个块（ID+Value+NoUse)的bytes
        /// </summary>
        public byte[] Blockbytes => thisDataBlock.ToArray();

        //写入结果是否成功
        public bool? IsWriteSuccessful { get; set; }

        //写入结果提示信息
        public string WriteMessage { get; set; }

        //块中value的bytes
        public byte[] Valuebytes => BlockValueLength == BlockValueLength_DEFAULT ? new byte[0] : thisDataBlock.Skip(DATA_ID_LENGTH).ToArray();

        public bool IsFull => BlockLength == thisDataBlock.Count;

        public int BlockLength => BlockValueLength <= 0 ? -1 : BlockValueLength + DATA_ID_LENGTH;


        public string Description { get; set; }
        public string ValueDisplay { get; set; }
        public Constants.Channel Channel { get; set; }
        public void SetData(Constants.Channel channel, string description, string valueDisplay)
        {
            this.Channel = channel;
            this.Description = description;
            this.ValueDisplay = valueDisplay;
        }

        public override string ToString()
        {
            return $"Channel:{this.Channel}, Block:{thisDataBlock.ToHexString()}, Value:{ValueDisplay}, Description:{Description}";
        }
    }
}
