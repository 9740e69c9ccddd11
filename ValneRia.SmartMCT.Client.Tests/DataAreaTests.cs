/*
 * Checks how a DataArea splits the bytes of a reply into blocks: read replies by each register's
 * value length, write replies by one status byte per register.
 */
using System.Linq;
using ValneRia.SmartMCT.Client.Business.Communication;
using ValneRia.SmartMCT.Client.Models;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class DataAreaTests
    {
        [Fact]
        public void ReadReplyIsSplitByRegisterLength()
        {
            // input type (1 byte), lower limit (3 bytes), address (2 bytes)
            var area = new DataArea(DataReturnType.ReadReturn, new byte[]
            {
                0x00, 0x02, 0x09,
                0x00, 0x12, 0x80, 0x00, 0x50,
                0x00, 0x01, 0x00, 0x12
            });

            var blocks = area.DataBlocks.Values.ToArray();

            Assert.Equal(3, blocks.Length);
            // Valuebytes leaves out the 00 DI prefix: 0x02 has one value byte, 0x12 has three and
            // 0x01 has two.
            Assert.Equal(new byte[] { 0x09 }, blocks[0].Valuebytes);
            Assert.Equal(new byte[] { 0x80, 0x00, 0x50 }, blocks[1].Valuebytes);
            Assert.Equal(new byte[] { 0x00, 0x12 }, blocks[2].Valuebytes);
        }

        [Fact]
        public void WriteReplyHasOneStatusBytePerRegister()
        {
            var area = new DataArea(DataReturnType.WriteReturn, new byte[] { 0x00, 0x12, 0x00, 0x00, 0x13, 0x01 });

            var blocks = area.DataBlocks.Values.ToArray();

            Assert.Equal(2, blocks.Length);
            // Blockbytes keeps the 00 DI prefix; here register 0x13 is answered with status 01.
            Assert.Equal(new byte[] { 0x00, 0x13, 0x01 }, blocks[1].Blockbytes);
        }
    }
}
