/*
 * Builds request frames for the device and reads their header fields. Each frame is an address, a
 * length, a command code, an optional body, and then one checksum slot at the index equal to the
 * length byte, so the length counts every byte before that slot. The static factories lay out the
 * bytes, either inline or through makeMessage, wrap them in a MessageQuadetorShort and call genSum
 * last, once every other byte is in place. The header properties read and write fixed offsets of
 * that same buffer.
 */
using System;
using QUADETOR.Structures.SMY_Z;
using QUADETOR.Structures.SML_M_N;
using QUADETOR.Types;

namespace QUADETOR.Structures
{
    public class MessageQuadetorShort : Message
    {
        public MessageQuadetorShort(byte[] bytes, ushort start, ushort stop) : base(bytes, start, stop) { }

        /// <summary>
        /// Uses the whole array as the frame. The length is cast to ushort, so it wraps for arrays
        /// longer than 65535 bytes.
        /// </summary>
        public MessageQuadetorShort(byte[] bytes) : this(bytes, 0, (ushort)bytes.Length) { }

        public byte deviceAddress
        {
            get { return read_u8(0); }
            set { append_u8(0, value); }
        }

        /// <summary>
        /// Byte 1 is the count of bytes before the checksum slot. For example, {address, 0x03,
        /// code, 0x00} has a length of 3, which puts the checksum at index 3, the last byte.
        /// </summary>
        public byte messageLength
        {
            get { return read_u8(1); }
            set { append_u8(1, value); }
        }

        public byte messageType
        {
            get { return read_u8(2); }
            set { append_u8(2, value); }
        }

        public ushort messageCheckSum
        {
            // The getter and the setter both use a single byte at messageLength.
            get
            {
                // The checksum needs the byte at messageLength.
                if (messageLength >= bytes.Length)
                {
                    throw new IndexOutOfRangeException();
                }
                return read_u8(messageLength);
            }
            // Only the low byte of the value is stored, so 0x1234 writes 0x34.
            set { append_u8(messageLength, (byte)value); }
        }

        /// <summary>
        /// Short frames do not say whether they are replies, so every call throws
        /// NotSupportedException.
        /// </summary>
        public override bool isAnswer()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A four-byte request with no body. Its length is 3, so the trailing zero at index 3 is
        /// the checksum slot. The other length-3 factories below share this shape and differ only
        /// in the command code.
        /// </summary>
        public static MessageQuadetorShort getIdentify(byte address)
        {
            byte[] msg1 = new byte[]{address, 0x03, SmpMessageCmIdentify, 0x00};
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getSMYZStatus(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetStatus, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getSMYZProfilStatus(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetProfileStatus, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }
        /// <summary>
        /// Has the same shape as getSMYZProfilStatus but uses the raw code 0x39, which has no named
        /// field in Message.
        /// </summary>
        public static MessageQuadetorShort getSMYZProfilStatus2(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, 0x39, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        /// <summary>
        /// The part byte is a one-byte body at index 3, so the length is 4 and the checksum slot
        /// moves to index 4.
        /// </summary>
        public static MessageQuadetorShort getSMYZNotebook(byte address, byte part)
        {
            byte[] msg1 = new byte[] { address, 0x04, SmpMessageCmGetNotebook, part, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getConfig(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetInstallConfig, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }
        
        /// <summary>
        /// The config is serialized first, and makeMessage adds the header and an empty checksum
        /// slot after the body. genSum then runs on the finished frame, not on the bare body.
        /// </summary>
        public static MessageQuadetorShort setSMYZConfig(byte address, SmyzConfig c)
        {
            byte[] b = makeMessage(address, SmpMessageCmSetInstallConfig, c.toByteArray().bytes);
            MessageQuadetorShort msg = new MessageQuadetorShort(b);
            msg.genSum();
            return msg;
        }

        /// <summary>
        /// Builds the same frame as setSMYZConfig with the same command code; only the type of the
        /// serialized config differs.
        /// </summary>
        public static MessageQuadetorShort setSMLMNConfig(byte address, SmlmnConfig c)
        {
            byte[] b = makeMessage(address, SmpMessageCmSetInstallConfig, c.toByteArray().bytes);
            MessageQuadetorShort msg = new MessageQuadetorShort(b);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getSMYZOutputConfig(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmSetOutputDeviceConfig, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getModemString(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetModemInitString, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getSMYZElmerActData(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetElmer, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        /// <summary>
        /// Builds exactly the same bytes as getSMYZActData, so the two names send one command.
        /// </summary>
        public static MessageQuadetorShort getSMLMNActData(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetAllActData, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getSMYZActData(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetAllActData, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort getArchive(byte deviceAddress, byte archiveType, uint archiveStartAddress, ushort archivesLength)
        {
            // Length 8 covers 8 bytes before the checksum. The start address takes bytes 4 to 6
            // (its low 24 bits) and the length one byte, so start 0x012345 with length 300 is sent
            // as 0x01 0x23 0x45 with length byte 0x2C.
            byte[] msg1 = new byte[] { deviceAddress, 0x08, SmpMessageCmGetRecord, archiveType ,(byte)(archiveStartAddress>>16), (byte)(archiveStartAddress>>8), (byte)archiveStartAddress, (byte)archivesLength, 0x00};
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort SMYZBlockingMessage(byte address)
        {
            // Length 4 covers a one-byte body of zero at index 3, so the checksum slot is index 4.
            byte[] msg1 = new byte[] { address, 0x04, 0x1C, 0x00, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }
        public static MessageQuadetorShort getSMYZElmerTarif(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetElmerTarif, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        /// <summary>
        /// Builds the same frame as getSMYZElmerActData, using the SmpMessageCmGetElmer code.
        /// </summary>
        public static MessageQuadetorShort getSMYZElmerConfig(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetElmer, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }
        
        public static MessageQuadetorShort getSMYZtime(byte address)
        {
            byte[] msg1 = new byte[] { address, 0x03, SmpMessageCmGetRTC, 0x00 };
            MessageQuadetorShort msg = new MessageQuadetorShort(msg1);
            msg.genSum();
            return msg;
        }

        public static MessageQuadetorShort setSMYZtime(byte address, DateTime time)
        {
            ByteArray msg = new ByteArray(10);
            msg.append_u8(address);
            // The length byte is taken from the buffer size, so a 10-byte buffer gives 9 and
            // leaves index 9, the last byte, for the checksum. The time bytes appended after the
            // code at index 2 must end before that index.
            msg.append_u8((byte)(msg.bytes.Length-1));
            msg.append_u8(SmpMessageCmSetRTC);
            msg.append_ByteArray(QUADETORTime.dateTimeToSMYZtime(time));
            MessageQuadetorShort msg2 = new MessageQuadetorShort(msg.bytes);
            msg2.genSum();
            return msg2;
        }

        public static MessageQuadetorShort timeSynchroSmyz(byte address)
        {
            ByteArray msg = new ByteArray(7);
            // Only the seconds part of the current local time, 0 to 59, is sent, split big-endian
            // over two bytes, so the high byte is always zero. At second 42, for example, the
            // bytes are 0x00 0x2A.
            int secNow = DateTime.Now.Second;
            msg.append_u8(address);
            msg.append_u8(0x06);
            msg.append_u8(SmpMessageCmAdjustTime);
            msg.append_u8((byte)( secNow >> 8 ));
            msg.append_u8((byte)(secNow));
            // This is byte 5; index 6 is left for the checksum, which matches the length of 6.
            msg.append_u8(0x07);
            MessageQuadetorShort msg2 = new MessageQuadetorShort(msg.bytes);
            msg2.genSum();
            return msg2;
        }

        public static MessageQuadetorShort setSMYZNotebook(byte address, string nazevMereni, string objekt)//65
        {
            SmyzNotebook smyzNotebook = new SmyzNotebook(new ByteArray(65));
            smyzNotebook.nazevMereni = nazevMereni;
            smyzNotebook.objekt = objekt;
            // toByteArray yields 129 bytes, so makeMessage sets the length byte to 132 and the
            // frame is 133 bytes long, with the checksum at index 132.
            byte[] b = makeMessage(address, SmpMessageCmSetNotebook, smyzNotebook.toByteArray().bytes);
            MessageQuadetorShort msg2 = new MessageQuadetorShort(b);
            msg2.genSum();
            return msg2;
        }

        /// <summary>
        /// Copies the body to index 3 onward and sets byte 1 to the body length plus 3, leaving the
        /// last byte zero for the checksum; an empty body gives {address, 3, type, 0}. The length
        /// is cast to a byte, so bodies longer than 252 bytes wrap it; a 253-byte body gives 0.
        /// </summary>
        public static byte[] makeMessage(byte address, byte messageType, byte[] msgBody)
        {
            byte[] msg = new byte[msgBody.Length + 4];
            msg[0] = address;
            msg[1] = (byte)(msgBody.Length + 3);
            msg[2] = messageType;
            for (int i = 3; i < msgBody.Length + 3; i++)
            {
                msg[i] = msgBody[i - 3];
            }
            return msg;
        }
    }
}
