/*
 * Splits a received data area into consecutive DataBlocks, each a two-byte ID followed by a value
 * whose length the block works out from its own bytes. BlockValueLengthFunc supplies that rule.
 * For a read return, the length is MeterSettings.SignSetDI of the second byte once two bytes are
 * in; for a write return, it is 1. Splitting happens once, on the first access to DataBlocks, and
 * the result is cached.
 */
using ValneRia.SmartMCT.Client.Business.Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ValneRia.SmartMCT.Client.Models
{
    public class DataArea
    {
        private int blockSeq = 0;

        private Dictionary<int, DataBlock> _dataBlocks;
        public readonly DataReturnType DataReturnType;
        public readonly byte[] DataAreabytes;


        public DataArea(DataReturnType dataReturnType, byte[] dataAreabytes)
        {
            DataReturnType = dataReturnType;
            DataAreabytes = dataAreabytes;
        }

        /// <summary>
        /// Trace for a write return of six bytes: each value is 1 byte long, so a block is full at
        /// 3 bytes, and the bytes fill keys 0 and 1; a seventh byte would start key 2 holding one
        /// byte. A new block opens only after a full block, never after the last byte, so there is
        /// no empty trailing block. Empty input yields no blocks.
        /// </summary>
        private Dictionary<int, DataBlock> SplitToDataBlocks()
        {
            int byteLength = DataAreabytes.Length;

            Dictionary<int, DataBlock> blocks = new Dictionary<int, DataBlock>();

            DataBlock db = null;
            for (int i = 0; i < byteLength; i++)
            {
                if (blocks.Count() == 0)
                {
                    db = new DataBlock(BlockValueLengthFunc());
                    blocks.Add(blockSeq++, db);
                }

                db.Push(DataAreabytes[i]);


                if (db.IsFull && i != (byteLength - 1))
                {
                    db = new DataBlock(BlockValueLengthFunc());
                    blocks.Add(blockSeq++, db);
                }
            }

            return blocks;

        }

        public Dictionary<int, DataBlock> DataBlocks
        {
            get
            {
                if (_dataBlocks == null)
                {
                    _dataBlocks = SplitToDataBlocks();
                }

                return _dataBlocks;
            }
        }


        static readonly object Locker = new object();

        public Func<byte[], int> BlockValueLengthFunc()
        {
            if (DataReturnType == DataReturnType.ReadReturn)
            {
                return bytes =>
                {
                    return bytes.Length >= DataBlock.DATA_ID_LENGTH ? MeterSettings.SignSetDI(bytes[1]) : DataBlock.BlockValueLength_DEFAULT;
                };
            }
            else if (DataReturnType == DataReturnType.WriteReturn)
            {
                return bytes =>
                {
                    return 1;
                };
            }

            return null;
        }

        public override string ToString()
        {
            if (DataBlocks?.Any() != true)
            {
                return "无数据块";
            }
            StringBuilder sb = new StringBuilder();
            foreach (var item in DataBlocks)
            {
                sb.AppendLine($"{item.Key},  {item.Value}");
            }

            return sb.ToString();
        }
    }
}
