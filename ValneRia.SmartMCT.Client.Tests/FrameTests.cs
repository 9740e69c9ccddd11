/*
 * Checks the byte layout of a read-request frame built by AssemblySendInstruction.
 */
using ValneRia.SmartMCT.IO;
using Xunit;

namespace ValneRia.SmartMCT.Client.Tests
{
    public class FrameTests
    {
        /// <summary>
        /// The sum 0x199 goes after the data area high byte first, as 01 99, and the frame ends
        /// with AA BB.
        /// </summary>
        [Fact]
        public void ReadRequestFrameMatchesTheProtocolLayout()
        {
            // Read channel 1 input type (00 02) and software version (00 27).
            var frame = InstructionHelper.AssemblySendInstruction(0x01, new byte[] { 0x00, 0x02, 0x00, 0x27 });

            // 55+00+86+00+25+00+00+20+4B+01+00+04+00+02+00+27 = 0x199
            Assert.Equal(new byte[]
            {
                0x55, 0x00, 0x86, 0x00, 0x25, 0x00, 0x00, 0x20, 0x4B, 0x01, 0x00, 0x04,
                0x00, 0x02, 0x00, 0x27, 0x01, 0x99, 0xAA, 0xBB
            }, frame);
        }
    }
}
