using System.IO;
using System.Xml.Serialization;
using Protocol;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using Xunit;

namespace Quadetor.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestFramesCarryTheirCrc()
        {
            Assert.Equal("01 00 00 01 18 C0", Hex(MessageQuadetorLong.getIdentify(1).bytes));
            Assert.Equal("01 00 04 3A 1F 00 00 00 92 5F", Hex(MessageQuadetorLong.getActualData(1, new SmpMsgCfgInt(0x1F)).bytes));
            Assert.Equal("01 00 08 16 00 00 00 00 00 00 00 00 4B FE", Hex(MessageQuadetorLong.getArchive(1, 0, 0, 0, 1).bytes));
        }

        [Fact]
        public void ReplyFrameDecodesIntoIdentify()
        {
            MessageQuadetorLong reply = Frame(5, 0x01, 0x00, 0x07, 0x00, 0x2C, 0x00, 0x01, 0x01, 0x10, 0x00, 0x02, 0x00, 0x03, 0x05, 0x00);
            Assert.True(reply.isAnswer());
            SmpIdentify identify = new SmpIdentify(reply.read_ByteArray(4, (ushort)(reply.messageLength + 4)));
            Assert.Equal(7, identify.DeviceNo);
            Assert.Equal(0x2C, identify.DeviceType.deviceType);
            Assert.Equal(0x110, identify.SoftwareVersion);
            Assert.Equal(5, identify.DeviceAddr);

            reply.bytes[6] ^= 1;
            Assert.False(reply.isAnswer());
        }

        [Fact]
        public void MsgWithIdentifySurvivesXml()
        {
            Msg msg = new Msg();
            msg.hd.Req = "IDENTIFY";
            msg.hd.Device = 3;
            msg.bd.SmpIdentify = new SmpIdentify(new ByteArray(new byte[] { 0, 9, 0, 0x2C, 0, 1, 1, 2, 0, 3, 0, 4, 7, 0 }));
            XmlSerializer serializer = new XmlSerializer(typeof(Msg));
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, msg);
            stream.Position = 0;
            Msg back = (Msg)serializer.Deserialize(stream);
            Assert.Equal("IDENTIFY", back.hd.Req);
            Assert.Equal(3, back.hd.Device);
            Assert.Equal(9, back.bd.SmpIdentify.DeviceNo);
            Assert.Equal(0x2C, back.bd.SmpIdentify.DeviceType.deviceType);
            Assert.Equal(7, back.bd.SmpIdentify.DeviceAddr);
        }

        /// <summary>Builds a long reply frame [addr][len][type][body][crc].</summary>
        internal static MessageQuadetorLong Frame(byte address, byte type, params byte[] body)
        {
            byte[] bytes = new byte[body.Length + 6];
            bytes[0] = address;
            bytes[1] = (byte)(body.Length >> 8);
            bytes[2] = (byte)body.Length;
            bytes[3] = type;
            body.CopyTo(bytes, 4);
            MessageQuadetorLong message = new MessageQuadetorLong(bytes);
            message.genCrc();
            return message;
        }

        internal static string Hex(byte[] bytes)
        {
            return System.BitConverter.ToString(bytes).Replace('-', ' ');
        }
    }
}
