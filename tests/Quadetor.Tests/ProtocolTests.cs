using QUADETOR.Structures;
using Xunit;

namespace Quadetor.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestFramesCarryTheirCrc()
        {
            // Request frames share the reply layout: address, two length bytes counting the body
            // only, type, body, then a two-byte CRC. The mask 0x1F goes out low byte first.
            Assert.Equal("01 00 00 01 18 C0", Hex(MessageQuadetorLong.getIdentify(1).bytes));
            Assert.Equal("01 00 04 3A 1F 00 00 00 92 5F", Hex(MessageQuadetorLong.getActualData(1, new SmpMsgCfgInt(0x1F)).bytes));
            Assert.Equal("01 00 08 16 00 00 00 00 00 00 00 00 4B FE", Hex(MessageQuadetorLong.getArchive(1, 0, 0, 0, 1).bytes));
        }

        [Fact]
        public void WriteReplyIsOkOnlyWithStatusZeroAndItsCrc()
        {
            Assert.True(Frame(7, 0x4F, 0).isAnswerOK());
            Assert.False(Frame(7, 0x4F, 1).isAnswerOK());
            MessageQuadetorLong damaged = Frame(7, 0x4F, 0);
            // With one body byte the frame is seven bytes long, so index 5 is the first CRC byte.
            // The status stays zero and only the CRC check can fail.
            damaged.bytes[5] ^= 1;
            Assert.False(damaged.isAnswerOK());
        }

        /// <summary>Builds a long reply frame [addr][len][type][body][crc].</summary>
        internal static MessageQuadetorLong Frame(byte address, byte type, params byte[] body)
        {
            // Four header bytes plus two CRC bytes. A one-byte body gives 7 bytes, with the CRC at
            // indices 5 and 6.
            byte[] bytes = new byte[body.Length + 6];
            bytes[0] = address;
            bytes[1] = (byte)(body.Length >> 8);
            bytes[2] = (byte)body.Length;
            bytes[3] = type;
            body.CopyTo(bytes, 4);
            MessageQuadetorLong message = new MessageQuadetorLong(bytes);
            // The CRC is generated last, over the header and body already in place.
            message.genCrc();
            return message;
        }

        internal static string Hex(byte[] bytes)
        {
            return System.BitConverter.ToString(bytes).Replace('-', ' ');
        }
    }
}
