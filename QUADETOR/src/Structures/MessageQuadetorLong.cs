/*
 * Builds and inspects byte frames for QUADETOR long messages. Each frame holds a device address, a
 * big-endian body length, a message type, the body and two trailing bytes. Each static factory
 * either fills a fixed byte array or passes a body through makeMessage, directly or via
 * createQuadetorLongMessage. It then wraps the bytes in a MessageQuadetorLong and calls genCrc
 * only after every body byte is in place. Write commands put an 8-byte big-endian pin ahead of a
 * structure serialized by the SMP or SMU types, and the instance properties and answer checks read
 * the same header offsets from received frames.
 */
using System;
using QUADETOR.Types;
using QUADETOR.Structures.SMU;
using QUADETOR.Structures.SMP;

namespace QUADETOR.Structures
{
    /// <summary>
    /// Frame offsets used throughout: byte 0 address, bytes 1-2 body length high byte first, byte 3
    /// type, body from byte 4, checksum read at 4 plus the body length. Frames built here are body
    /// length + 6 bytes long.
    /// </summary>
    public class MessageQuadetorLong : Message
    {
        /// <summary>
        /// Bytes within the content array must start at 0. It does not have to be another case
        /// because when parsing a Message from an InputBuffer the InputBuffer constructs the bytes array
        /// so the content bytes will start at 0.
        /// </summary>
        /// <param name="bytes">Bytes to initialize the BtyeArray</param>
        /// <param name="start">starting address of the valid bytes within the array</param>
        /// <param name="stop">ending address of the valid bytes within the array</param>
        #region Constructors

        public MessageQuadetorLong(byte[] bytes, ushort start, ushort stop)
            : base(bytes, start, stop)
        {

        }

        /// <summary>
        /// Treats the whole array as valid; the length is cast to ushort, so the stop value only
        /// covers arrays of up to 65535 bytes.
        /// </summary>
        public MessageQuadetorLong(byte[] bytes)
            : this(bytes, 0, (ushort)bytes.Length)
        {

        }

        #endregion


        /// <summary>
        /// Address of the device within QUADETOR chain.
        /// </summary>
        public byte deviceAddress
        {
            // Byte 0 of the frame; the setter overwrites that fixed offset in place through
            // append_u8.
            get { return read_u8(0); }
            set { append_u8(0, value); }
        }

        /// <summary>
        /// Length of the message
        /// </summary>
        public ushort messageLength
        {
            // Length of the body only, excluding header and trailer; getArchive, for example,
            // stores 0x00, 0x08 here for its 8-byte body.
            get { return read_u16_BE(1); }
            set { append_u16_BE(1, value); }
        }

        /// <summary>
        /// Type of the QUADETOR long message
        /// </summary>
        public byte messageType
        {
            // Values below 0x80 are what isAnswer and isAnswerOK treat as an answer.
            get { return read_u8(3); }
            set { append_u8(3, value); }
        }

        /// <summary>
        /// Message CRC
        /// </summary>
        public byte messageCRC
        {
            get
            {
                // The checksum sits right after the body: with messageLength 4 it is read at index
                // 8 of a 10-byte frame, and this guard throws instead of reading past the array.
                if ((messageLength + 4) >= bytes.Length) throw new System.IndexOutOfRangeException();
                return read_u8((ushort)(messageLength + 4));
            }
            set
            {
                append_u8((ushort)(messageLength + 4), value);
            }
        }

        /// <summary>
        /// for message types lower than 0x80, the message is considered to be answer of this type
        /// </summary>
        /// <returns></returns>
        public override bool isAnswer()
        {
            // Seven bytes is the 4-byte header, one body byte and the two trailing bytes; the
            // checksum must also pass before the type is looked at.
            return bytes.Length >= 7 && checkCrc() && messageType < (byte)0x80;
        }

        /// <summary>
        /// message is answer and has zero status parameter :)
        /// </summary>
        /// <returns></returns>
        public bool isAnswerOK()
        {
            // Exactly 7 bytes means a one-byte body, and that body byte at index 4 must be zero.
            return bytes.Length == 7 &&
                    checkCrc() &&
                    messageType < (byte)0x80 &&
                    bytes[4] == 0;
        }


        /// <summary>
        /// The body is resetCommand written big-endian at offset 4, giving a 10-byte frame with
        /// length field 4.
        /// </summary>
        public static MessageQuadetorLong resetSmp(byte address, uint resetCommand)
        {
            byte[] b = new byte[] { address, 0x00, 0x04, SmpMessageCmReset, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.append_u32_BE(4, resetCommand);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getIdentify(byte address)
        {
            // Empty body: the length bytes stay zero and the frame is just the header plus two
            // trailing bytes.
            byte[] b = new byte[6];
            b[0] = address;
            b[3] = SmpMessageCmIdentify;
            MessageQuadetorLong result = new MessageQuadetorLong(b);
            result.genCrc();
            return result;
        }

        public static MessageQuadetorLong getArchive(byte address, byte archType)
        {
            // Defaults are start address 0, record count 0 and one reply, which is sent as 0
            // below.
            return getArchive(address, archType, 0, 0, 1);
        }

        public static MessageQuadetorLong getArchive(byte deviceAddress, byte archiveType, uint archiveStartAddress, ushort archiveCount, byte replyCount)
        {
            // For a byte this test only fails on 0; the method then logs and returns null, so
            // callers must check the result.
            if (replyCount <= 0)
            {
                ByteArray.log.Debug("Reply count must be positive and non zero integer");
                return null;
            }
            // 8-byte body: archive type, 4-byte start address and 2-byte count both high byte
            // first, then replyCount - 1, so a replyCount of 3 is sent as 2. The last two zeros
            // are the trailer, giving 14 bytes in all.
            byte[] b = new byte[] { deviceAddress, 0, 8, SmpMessageCmGetRecord, archiveType,
                (byte)(archiveStartAddress >> 24), (byte)(archiveStartAddress >> 16), (byte)(archiveStartAddress >> 8), (byte)archiveStartAddress,
                (byte)(archiveCount >> 8), (byte)archiveCount,
                (byte)(replyCount - 1),
                0, 0 };
            MessageQuadetorLong msg = new MessageQuadetorLong(b);
            msg.genCrc();
            return msg;
        }

        public static MessageQuadetorLong getElmer(byte address, byte index)
        {
            // One-byte body holding the index, length field 1.
            byte[] b = new byte[] { address, 0, 1, SmpMessageCmGetElmer, index, 0, 0 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getActualData(byte address, SmpMsgCfgInt msgCfgInt)
        {
            byte[] b = new byte[] { address, 0, 4, SmpMessageCmGetAllActData, 0, 0, 0, 0, 0, 0 };
            MessageQuadetorLong msg = new MessageQuadetorLong(b);
            // Written with append_u32 rather than the big-endian helper used by resetSmp and
            // getInfo, so the byte order of msgCfgInt.Value is whatever append_u32 produces.
            msg.append_u32(4, msgCfgInt.Value);
            msg.genCrc();
            return msg;
        }

        public static MessageQuadetorLong getStatus(byte address)
        {
            // Requests with no body share this 6-byte shape: getProfileStatus, getSmuRtc,
            // getOutputDeviceConfig, getInstallConfig, getConfig, getPqSettings, getConstants,
            // getNotebook, getModemInitString and getElmerTarif differ from it only in the type
            // byte.
            byte[] b = new byte[] { address, 0, 0, SmpMessageCmGetStatus, 0, 0 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getProfileStatus(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetProfileStatus, 0, 0 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setSmpSProfileTime(byte address, ushort sProfileDayMonth, ulong pin)
        {
            // Two-byte body: sProfileDayMonth is written big-endian at offset 4.
            byte[] b = new byte[] { address, 0x00, 0x02, SmpMessageCmSetSProfileTime, 0x00, 0x00, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.append_u16_BE(4, sProfileDayMonth);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong clearSmpMProfile(byte address, ulong pin)
        {
            // The body is only the pin, 8 bytes big-endian, so the length field becomes 8.
            ByteArray body = new ByteArray(8);
            body.append_u64_BE(pin);
            return createQuadetorLongMessage(address, SmpMessageCmClrMProfile, body);
        }

        public static MessageQuadetorLong getSmuRtc(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetRTC, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setSmuRtc(byte address, DateTime time)
        {
            // Every seed byte is 0x01, a valid pair of BCD digits, so the SmuRTC constructor can
            // parse a date before insTime replaces it.
            byte[] tmp = { 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01 };
            ByteArray ba = new ByteArray(tmp);
            SmuRTC rtc = new SmuRTC(ba);
            rtc.insTime = time;
            // The 7-byte clock image is the body, giving a 13-byte frame.
            byte[] b = makeMessage(address, SmpMessageCmSetRTC, rtc.toByteArray().bytes);
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getOutputDeviceConfig(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetOutputDeviceConfig, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getInstallConfig(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetInstallConfig, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getConfig(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetConfig, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getPqSettings(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetPQSettings, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getConstants(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetConstants, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getInfo(byte address, uint reqTyp)
        {
            byte[] b = new byte[] { address, 0x00, 0x04, SmpMessageCmInfo, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.append_u32_BE(4, reqTyp);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getRTCTime(byte address)
        {
            // Unlike getSmuRtc, which sends the same type with an empty body, this request carries
            // a two-byte body holding the value 1.
            byte[] b = new byte[] { address, 0x00, 0x02, SmpMessageCmGetRTC, 0x00, 0x01, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setRTCTime(byte address, SmpRTCTime time, ulong pin)
        {
            // The writes below put the 8-byte pin first, then the 2-byte flag, then the 8 bytes
            // from append_DateTime_BE, filling all 18 bytes.
            const int MESSAGE_BODY_LEN = 2 + 8 /* PIN */ + 8; // second SmpRTCTime
            ByteArray msgBody = new ByteArray(MESSAGE_BODY_LEN);

            msgBody.append_u64_BE(pin); // pin
            msgBody.append_u16_BE(1); // set RTC only
            msgBody.append_DateTime_BE(time.deviceDateUTC); // RTC

            return createQuadetorLongMessage(address, SmpMessageCmSetRTC, msgBody);
        }

        private static MessageQuadetorLong createQuadetorLongMessage(byte address, byte MessageType, ByteArray body)
        {
            // All of body.bytes is sent, so the ByteArray must be sized to exactly what was
            // written; any unused capacity would be sent too and counted in the length field.
            byte[] messageBytesWithoutCrc = makeMessage(address, MessageType, body.bytes);
            MessageQuadetorLong result = new MessageQuadetorLong(messageBytesWithoutCrc);
            result.genCrc();
            return result;
        }

        public static MessageQuadetorLong getNotebook(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetNotebook, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setObject(byte address, SmpNotebook notebook, ulong pin)
        {
            // The pin comes first, then the notebook bytes joined on by ByteArray's + operator.
            ByteArray buf = new ByteArray(8);
            buf.append_u64_BE(pin);

            byte[] b = makeMessage(address, SmpMessageCmSetNotebook, (buf + notebook.toByteArray()).bytes);
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setSmuObject(byte address, string nazevMereni, string objekt)
        {
            // A 64-byte buffer passes SmuObject's length check, and both strings are replaced
            // right after. This uses the same type as setObject but sends no pin.
            SmuObject s = new SmuObject(new ByteArray(64));
            s.measName = nazevMereni;
            s.objekt = objekt;
            byte[] b = makeMessage(address, SmpMessageCmSetNotebook, s.toByteArray().bytes);
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setConstants(byte address, SmpConstants constants, ulong pin)
        {
            // setConstants, setArcConfig, setOutputConfig, setConfig, setInstallConfig,
            // setModemInitString and setPQSettings all follow this pattern. The buffer is exactly
            // 8 plus the body length, with the pin first, so createQuadetorLongMessage sends no
            // spare bytes.
            ByteArray body = constants.toByteArray();
            ByteArray buffer = new ByteArray((ushort)(8 + body.bytes.Length));
            buffer.append_u64_BE(pin);
            buffer.append_ByteArray(body);

            return createQuadetorLongMessage(address, SmpMessageCmSetConstants, buffer);
        }

        public static MessageQuadetorLong getModemInitString(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetModemInitString, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getElmerTarif(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x00, SmpMessageCmGetElmerTarif, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getElmerActData(byte address)
        {
            // Produces the same frame as getElmer(address, 0); getElmerConfig below builds an
            // identical one.
            byte[] b = new byte[] { address, 0x00, 0x01, SmpMessageCmGetElmer, 0x00, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong getElmerConfig(byte address)
        {
            byte[] b = new byte[] { address, 0x00, 0x01, SmpMessageCmGetElmer, 0x00, 0x00, 0x00 };
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setElmerTarif(byte address, SmpElectricityMeterConfig elmerTarif, ulong pin)
        {
            ByteArray buf = new ByteArray(8);
            buf.append_u64_BE(pin);
            // The pin precedes the tariff bytes, as in setObject.
            byte[] b = makeMessage(address, SmpMessageCmSetElmerTarif, (buf + elmerTarif.toByteArray()).bytes);
            MessageQuadetorLong message = new MessageQuadetorLong(b);
            message.genCrc();
            return message;
        }

        public static MessageQuadetorLong setArcConfig(byte address, SmpArcConfig ac, ulong pin)
        {
            ByteArray body = ac.toByteArray();
            ByteArray buffer = new ByteArray((ushort)(8 + body.bytes.Length));
            buffer.append_u64_BE(pin);
            buffer.append_ByteArray(body);

            return createQuadetorLongMessage(address, SmpMessageCmSetArcConfig, buffer);
        }

        public static MessageQuadetorLong setOutputConfig(byte address, SmpOutputConfig oc, ulong pin)
        {
            ByteArray body = oc.toByteArray();
            ByteArray buffer = new ByteArray((ushort)(8 + body.bytes.Length));
            buffer.append_u64_BE(pin);
            buffer.append_ByteArray(body);

            return createQuadetorLongMessage(address, SmpMessageCmSetOutputDeviceConfig, buffer);
        }

        public static MessageQuadetorLong setConfig(byte address, SmpConfig config, ulong pin)
        {
            ByteArray body = config.toByteArray();
            ByteArray buffer = new ByteArray((ushort)(8 + body.bytes.Length));
            buffer.append_u64_BE(pin);
            buffer.append_ByteArray(body);

            return createQuadetorLongMessage(address, SmpMessageCmSetConfig, buffer);
        }

        public static MessageQuadetorLong setInstallConfig(byte address, SmpInstallConfig installConfig, ulong pin)
        {
            ByteArray body = installConfig.toByteArray();
            ByteArray buffer = new ByteArray((ushort)(8 + body.bytes.Length));
            buffer.append_u64_BE(pin);
            buffer.append_ByteArray(body);

            return createQuadetorLongMessage(address, SmpMessageCmSetInstallConfig, buffer);
        }

        public static MessageQuadetorLong setSmuConfig(byte address, SmuConfig c)
        {
            // Sends the SMU configuration under the install-config type, without a pin.
            byte[] b = makeMessage(address, SmpMessageCmSetInstallConfig, c.toByteArray().bytes);
            MessageQuadetorLong msg = new MessageQuadetorLong(b);
            msg.genCrc();
            return msg;
        }

        public static MessageQuadetorLong setModemInitString(byte address, SmpModemInitString mis, ulong pin)
        {
            ByteArray body = mis.toByteArray();
            ByteArray buffer = new ByteArray((ushort)(8 + body.bytes.Length));
            buffer.append_u64_BE(pin);
            buffer.append_ByteArray(body);

            return createQuadetorLongMessage(address, SmpMessageCmSetModemInitString, buffer);
        }

        public static MessageQuadetorLong setPQSettings(byte address, SmpPqSettings pqSettings, ulong pin)
        {
            ByteArray body = pqSettings.toByteArray();
            ByteArray buffer = new ByteArray((ushort)(8 + body.bytes.Length));
            buffer.append_u64_BE(pin);
            buffer.append_ByteArray(body);
            
            return createQuadetorLongMessage(address, SmpMessageCmSetPQSettings, buffer);
        }

        public static MessageQuadetorLong adjustTime(byte address)
        {
            DateTime actTime = DateTime.Now;

            // diffSeconds counts the seconds since the start of the current local hour. At
            // 14:25:37 waitTime is 14:00:00 and diffSeconds is 1537 (0x0601), stored as 0x06 then
            // 0x01. The value stays below 3600, so two bytes always hold it.
            DateTime waitTime = new DateTime(actTime.Year, actTime.Month, actTime.Day, actTime.Hour, 0, 0);

            TimeSpan diff = actTime - waitTime;
            int diffSeconds = (int)diff.TotalSeconds;
            // Three-byte body made of the two seconds bytes and a fixed third byte, followed by
            // two trailing bytes.
            byte[] msg = new byte[] {
                0x0,     // address
                0, 3,   // length
                SmpMessageCmAdjustTime,   // message type
                0, 0,   // seconds
                7,
                0, 0
            };
            msg[0] = address;
            msg[4] = (byte)(diffSeconds >> 8);
            msg[5] = (byte)(diffSeconds);
            MessageQuadetorLong message = new MessageQuadetorLong(msg);
            message.genCrc();
            return message;
        }

        public static byte[] makeMessage(byte address, byte messageType, byte[] msgBody)
        {
            // Four header bytes, the body, then two bytes left zero. An 18-byte body gives 24
            // bytes with length bytes 0x00, 0x12; only the low 16 bits of the body length fit in
            // the field.
            byte[] messageBytes = new byte[msgBody.Length + 6];
            messageBytes[0] = address;
            messageBytes[1] = (byte)(msgBody.Length >> 8);
            messageBytes[2] = (byte)(msgBody.Length);
            messageBytes[3] = messageType;

            // Copies the body to offset 4 onward; the last two bytes stay zero until the caller
            // runs genCrc.
            for (int i = 4; i < (msgBody.Length + 4); i++)
            {
                messageBytes[i] = msgBody[i - 4];
            }

            return messageBytes;
        }
    }
}
