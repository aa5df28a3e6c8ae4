/*
 * Checks protocol structures against fixed bytes. Request frames built by MessageQuadetorLong and
 * MessageQuadetorShort are compared as hex text. Raw actual-data bytes of two meter families are
 * converted into scaled values and written back. The write-reply check is exercised on frames
 * built by Frame, which come with a valid CRC, so only the status byte or a flipped bit decides
 * the result.
 */
using QUADETOR.Structures;
using QUADETOR.Structures.SML_M_N;
using QUADETOR.Structures.SMY_Z;
using Xunit;

namespace Quadetor.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestFramesCarryTheirCrc()
        {
            // With an empty body the long frame is address, two length bytes and type, followed by
            // two CRC bytes, so any change to the header layout or the CRC alters the whole
            // string.
            Assert.Equal("01 00 00 01 18 C0", Hex(MessageQuadetorLong.getIdentify(1).bytes));
            // The four-byte config word 0x1F appears low byte first in the body, after the
            // big-endian length 00 04.
            Assert.Equal("01 00 04 3A 1F 00 00 00 92 5F", Hex(MessageQuadetorLong.getActualData(1, new SmpMsgCfgInt(0x1F)).bytes));
            Assert.Equal("01 00 08 16 00 00 00 00 00 00 00 00 4B FE", Hex(MessageQuadetorLong.getArchive(1, 0, 0, 0, 1).bytes));
            // the short frame of the older meters: a 24-bit start address, one length byte, a byte sum
            Assert.Equal("01 08 16 00 01 23 45 2C B4", Hex(MessageQuadetorShort.getArchive(1, 0, 0x012345, 300).bytes));
        }

        [Fact]
        public void OlderMetersActualDataConvertsItsRawValues()
        {
            // SML-M-N, 94 bytes with the fourth current; a voltage ratio of 100, no current ratio
            ByteArray raw = new ByteArray(94);
            // The first 40 bytes are written in order: three phase voltages, four currents
            // starting at 5, then three line voltages.
            raw.append_float_be(230f); raw.append_float_be(231f); raw.append_float_be(232f);
            for (int i = 0; i < 4; i++)
                raw.append_float_be(5f + i);
            raw.append_float_be(400f); raw.append_float_be(401f); raw.append_float_be(402f);
            // Moving counter skips ahead; the skipped bytes stay zero, and the round trip below
            // must reproduce those zeros too.
            raw.counter = 58;
            raw.append_u16(1234);
            raw.counter = 88;
            raw.append_u16(2550);
            ByteArray conf = new ByteArray(16);
            conf.append_u32_BE(100);
            conf.append_u32_BE(uint.MaxValue);
            SmlmnAllActData sml = new SmlmnAllActData(raw, new SmlmnConfig(conf));
            // The voltage ratio of 100 is applied to both voltage kinds: 230 × 100 = 23000 and 400
            // × 100 = 40000, while the fourth current stays 5 + 3 = 8 unscaled.
            Assert.Equal(23000f, sml.uLNc[0]);
            Assert.Equal(40000f, sml.uLLc[0]);
            Assert.Equal(8f, sml.ic[3]);
            // Both 16-bit values are divided by 100: 1234 becomes 12.34 and 2550 becomes 25.5.
            Assert.Equal(12.34f, sml.uTHDc[0]);
            Assert.Equal(25.5f, sml.temperaturec);
            Assert.Equal(Hex(raw.bytes), Hex(sml.toByteArray().bytes));

            // SMY-Z frequency byte: 0.1 Hz steps up to 178, 0.5 Hz steps above
            SmyzAllActData smyz = new SmyzAllActData(new ByteArray(218));
            smyz.Fr = 105;
            // 47.7 is compared to three decimals because the 0.1 Hz step leaves float rounding
            // error; 179 is one 0.5 Hz step above the 55.0 Hz that 178 gives.
            Assert.Equal(47.7f, smyz.Frc, 3);
            smyz.Fr = 179;
            Assert.Equal(55.5f, smyz.Frc);
        }

        [Fact]
        public void WriteReplyIsOkOnlyWithStatusZeroAndItsCrc()
        {
            // A one-byte body of 0 is the only accepted status; 1 fails even with a correct CRC.
            Assert.True(Frame(7, 0x4F, 0).isAnswerOK());
            Assert.False(Frame(7, 0x4F, 1).isAnswerOK());
            MessageQuadetorLong damaged = Frame(7, 0x4F, 0);
            // With one body byte the frame is seven bytes, so index 5 is the first CRC byte;
            // flipping it keeps status 0 and leaves only the CRC to fail.
            damaged.bytes[5] ^= 1;
            Assert.False(damaged.isAnswerOK());
        }

        /// <summary>Builds a long reply frame [addr][len][type][body][crc].</summary>
        internal static MessageQuadetorLong Frame(byte address, byte type, params byte[] body)
        {
            // Four header bytes plus two trailing CRC bytes surround the body.
            byte[] bytes = new byte[body.Length + 6];
            bytes[0] = address;
            // The body length is stored big-endian in two bytes, so bodies of up to 65535 bytes
            // fit.
            bytes[1] = (byte)(body.Length >> 8);
            bytes[2] = (byte)body.Length;
            bytes[3] = type;
            body.CopyTo(bytes, 4);
            MessageQuadetorLong message = new MessageQuadetorLong(bytes);
            // genCrc is called only after the header and body are in place.
            message.genCrc();
            return message;
        }

        internal static string Hex(byte[] bytes)
        {
            // BitConverter gives upper-case pairs joined by dashes; spaces match the expected
            // strings.
            return System.BitConverter.ToString(bytes).Replace('-', ' ');
        }
    }
}
