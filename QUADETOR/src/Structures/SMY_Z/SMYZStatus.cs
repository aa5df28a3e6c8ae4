/*
 * Converts two fixed-size records to typed properties and back: SmyzStatus covers a 52-byte status
 * and configuration block, and SmyzIdentify a 14-byte identification block. Each fromByteArray
 * checks the length, resets the cursor to 0 and reads fields in order, skipping unused bytes by
 * moving the cursor on. Each toByteArray allocates a buffer of the same size and appends the
 * fields in the same order, skipping the same bytes. Byte order is chosen per field: the record
 * counters and the device numbers use the _BE readers, while PwrConf and THDConf do not. The
 * six-byte time fields go through QUADETORTime helpers in both directions.
 */
using System;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    /// <summary>
    /// Byte offsets: single bytes at 0 to 3, PwrConf at 4, IConf at 6 to 9, single bytes at 10 to
    /// 14, reserved byte at 15, MaxRecs at 16, NoRecs at 20, CurrRecNo at 24, LastRecTime at 28,
    /// StartRecTime at 34, RecInt at 40, DeviceNo at 42, NoteBookSize at 44, DeviceType at 45,
    /// SoftVersion at 46, a skipped byte at 47 and THDConf at 48 to 51.
    /// </summary>
    public class SmyzStatus : QuadetorStructure
    {
        /// <summary>
        /// Parsing runs in the constructor, so a failed check or read surfaces as a constructor
        /// failure.
        /// </summary>
        public SmyzStatus(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // The 52 passed here must match both the offsets read below and the size toByteArray
            // allocates.
            structure.checkNullAndLength(structure, "SmyzStatus", 52);

            // Resets the cursor so reads begin at offset 0 whatever earlier use of the buffer left
            // it at.
            structure.counter = 0;

            RamErr = (structure.read_u8());
            WHDafs = (structure.read_u8());
            PWOffs = (structure.read_u8());
            RecordMode = (structure.read_u8());
            // PwrConf and THDConf use readers without the _BE suffix, unlike the counters below,
            // so the byte order must be picked per field when adding one.
            PwrConf = (structure.read_u16());

            IConf = new byte[4];
            // IConf is the four raw bytes at offsets 6 to 9, kept as an array.
            IConf = (structure.read_ByteArray(4)).bytes;

            UConf = (structure.read_u8());
            FrConf = (structure.read_u8());
            TConf = (structure.read_u8());
            AuxConf = (structure.read_u8());
            HDOTrigLevel = (structure.read_u8());
            structure.counter += 1; // reserved
            // The three record counters are 32-bit big-endian words at offsets 16, 20 and 24.
            MaxRecs = (structure.read_u32_BE());
            NoRecs = (structure.read_u32_BE());
            CurrRecNo = (structure.read_u32_BE());
            // Each time field is six bytes handed to QUADETORTime.SMYZtimeToDateTime: LastRecTime
            // starts at 28 and StartRecTime at 34.
            LastRecTime = (QUADETORTime.SMYZtimeToDateTime(structure.read_ByteArray(6).bytes));
            StartRecTime = (QUADETORTime.SMYZtimeToDateTime(structure.read_ByteArray(6).bytes));

            RecInt = new byte[2];
            // RecInt is the two raw bytes at offsets 40 and 41.
            RecInt = (structure.read_ByteArray(2)).bytes;

            DeviceNo = (structure.read_u16_BE());
            NoteBookSize = (structure.read_u8());
            DeviceType = (structure.read_u8());
            SoftVersion = (structure.read_u8());
            // Skips the unlabeled byte at offset 47, so THDConf comes from 48, the last four
            // bytes.
            structure.counter += 1;
            THDConf = (structure.read_u32());
        }



        public byte RamErr
        {
            get { return _RamErr; }
            set { SetPropertyValue<byte>("RamErr", ref _RamErr, value); }
        }
        private byte _RamErr;

        public byte WHDafs
        {
            get { return _WHDafs; }
            set { SetPropertyValue<byte>("WHDafs", ref _WHDafs, value); }
        }
        private byte _WHDafs;

        public byte PWOffs
        {
            get { return _PWOffs; }
            set { SetPropertyValue<byte>("PWOffs", ref _PWOffs, value); }
        }
        private byte _PWOffs;

        public byte RecordMode
        {
            get { return _RecordMode; }
            set { SetPropertyValue<byte>("RecordMode", ref _RecordMode, value); }
        }
        private byte _RecordMode;

        public ushort PwrConf
        {
            get { return _PwrConf; }
            set { SetPropertyValue<ushort>("PwrConf", ref _PwrConf, value); }
        }
        private ushort _PwrConf;

        /// <summary>
        /// IConf and RecInt return the arrays themselves, and toByteArray appends them as they
        /// stand. They must stay 4 and 2 bytes long, or every later field shifts.
        /// </summary>
        public byte[] IConf
        {
            get { return _IConf; }
            set { SetPropertyValue<byte[]>("IConf", ref _IConf, value); }
        }
        private byte[] _IConf;

        public byte UConf
        {
            get { return _UConf; }
            set { SetPropertyValue<byte>("UConf", ref _UConf, value); }
        }
        private byte _UConf;

        public byte FrConf
        {
            get { return _FrConf; }
            set { SetPropertyValue<byte>("FrConf", ref _FrConf, value); }
        }
        private byte _FrConf;

        public byte TConf
        {
            get { return _TConf; }
            set { SetPropertyValue<byte>("TConf", ref _TConf, value); }
        }
        private byte _TConf;

        public byte AuxConf
        {
            get { return _AuxConf; }
            set { SetPropertyValue<byte>("AuxConf", ref _AuxConf, value); }
        }
        private byte _AuxConf;

        public byte HDOTrigLevel
        {
            get { return _HDOTrigLevel; }
            set { SetPropertyValue<byte>("HDOTrigLevel", ref _HDOTrigLevel, value); }
        }
        private byte _HDOTrigLevel;

        public uint MaxRecs
        {
            get { return _MaxRecs; }
            set { SetPropertyValue<uint>("MaxRecs", ref _MaxRecs, value); }
        }
        private uint _MaxRecs;

        public uint NoRecs
        {
            get { return _NoRecs; }
            set { SetPropertyValue<uint>("NoRecs", ref _NoRecs, value); }
        }
        private uint _NoRecs;

        public uint CurrRecNo
        {
            get { return _CurrRecNo; }
            set { SetPropertyValue<uint>("CurrRecNo", ref _CurrRecNo, value); }
        }
        private uint _CurrRecNo;

        public DateTime LastRecTime
        {
            get { return _LastRecTime; }
            set { SetPropertyValue<DateTime>("LastRectime", ref _LastRecTime, value); }
        }
        private DateTime _LastRecTime;

        public DateTime StartRecTime
        {
            get { return _StartRecTime; }
            set { SetPropertyValue<DateTime>("StartRectime", ref _StartRecTime, value); }
        }
        private DateTime _StartRecTime;

        public byte[] RecInt
        {
            get { return _RecInt; }
            set { SetPropertyValue<byte[]>("RecInt", ref _RecInt, value); }
        }
        private byte[] _RecInt;

        public ushort DeviceNo
        {
            get { return _DeviceNo; }
            set { SetPropertyValue<ushort>("DeviceNo", ref _DeviceNo, value); }
        }
        private ushort _DeviceNo;

        public byte NoteBookSize
        {
            get { return _NoteBookSize; }
            set { SetPropertyValue<byte>("NoteBookSize", ref _NoteBookSize, value); }
        }
        private byte _NoteBookSize;

        public byte DeviceType
        {
            get { return _DeviceType; }
            set { SetPropertyValue<byte>("DeviceType", ref _DeviceType, value); }
        }
        private byte _DeviceType;

        public byte SoftVersion
        {
            get { return _SoftVersion; }
            set { SetPropertyValue<byte>("SoftVersion", ref _SoftVersion, value); }
        }
        private byte _SoftVersion;

        public uint THDConf
        {
            get { return _THDConf; }
            set { SetPropertyValue<uint>("THDConf", ref _THDConf, value); }
        }
        private uint _THDConf;

        /// <summary>
        /// Builds a new 52-byte buffer and writes the fields in parse order. The two cursor skips
        /// leave bytes 15 and 47 as the new buffer already holds them.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray statusStruct = new ByteArray(52);
            statusStruct.counter = 0;
            statusStruct.append_u8(RamErr);
            statusStruct.append_u8(WHDafs);
            statusStruct.append_u8(PWOffs);
            statusStruct.append_u8(RecordMode);
            statusStruct.append_u16(PwrConf);
            statusStruct.append_ByteArray(IConf);
            statusStruct.append_u8(UConf);
            statusStruct.append_u8(FrConf);
            statusStruct.append_u8(TConf);
            statusStruct.append_u8(AuxConf);
            statusStruct.append_u8(HDOTrigLevel);
            statusStruct.counter += 1;
            statusStruct.append_u32_BE(MaxRecs);
            statusStruct.append_u32_BE(NoRecs);
            statusStruct.append_u32_BE(CurrRecNo);
            // LastRecTime is always converted, whatever its value.
            statusStruct.append_ByteArray(QUADETORTime.dateTimeToSMYZtime(LastRecTime));

            // A StartRecTime equal to exactly DateTime(1, 1, 1, 1, 1, 1) is written as six zero
            // bytes. Any other value goes through dateTimeToSMYZtime, including default(DateTime),
            // whose time part is zero.
            DateTime dt = new DateTime(1, 1, 1, 1, 1, 1);
            if (StartRecTime == dt)
            {
                byte[] Return = new byte[6];
                statusStruct.append_ByteArray(Return);
            }
            else
            {
                statusStruct.append_ByteArray(QUADETORTime.dateTimeToSMYZtime(StartRecTime));
            }
            
            // RecInt at offset 40 must be two bytes, so DeviceNo lands at 42.
            statusStruct.append_ByteArray(RecInt);
            statusStruct.append_u16_BE(DeviceNo);
            statusStruct.append_u8(NoteBookSize);
            statusStruct.append_u8(DeviceType);
            statusStruct.append_u8(SoftVersion);
            // Same skip as at offset 47 in fromByteArray, keeping THDConf at 48.
            statusStruct.counter += 1;
            statusStruct.append_u32(THDConf);
            
            return statusStruct;
        }
    }

    /// <summary>
    /// Identification record: three big-endian words, the software version, a reserved byte and the
    /// remote address fill offsets 0 to 8. The length check requires 14 bytes, and the last five
    /// are neither read nor filled with data.
    /// </summary>
    public class SmyzIdentify : QuadetorStructure
    {
        public SmyzIdentify(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // The length checked is 14, although the fields read end at offset 8.
            structure.checkNullAndLength(structure, "SmyzIdentify", 14);
            structure.counter = 0;

            DeviceNo = (structure.read_u16_BE());
            DeviceType = (structure.read_u16_BE());
            PropsType = (structure.read_u16_BE());
            SoftwareVersion = (structure.read_u8());
            structure.counter += 1; // Reserved
            // RemoteAddr sits at offset 8, after the reserved byte at 7.
            RemoteAddr = (structure.read_u8());
        }



        public ushort DeviceNo
        {
            get { return _DeviceNo; }
            set { SetPropertyValue<ushort>("DeviceNo", ref _DeviceNo, value); }
        }
        private ushort _DeviceNo;

        public ushort DeviceType
        {
            get { return _DeviceType; }
            set { SetPropertyValue<ushort>("DeviceType", ref _DeviceType, value); }
        }
        private ushort _DeviceType;

        public ushort PropsType
        {
            get { return _PropsType; }
            set { SetPropertyValue<ushort>("PropsType", ref _PropsType, value); }
        }
        private ushort _PropsType;

        public byte SoftwareVersion
        {
            get { return _SoftwareVersion; }
            set { SetPropertyValue<byte>("SoftwareVersion", ref _SoftwareVersion, value); }
        }
        private byte _SoftwareVersion;

        public byte RemoteAddr
        {
            get { return _RemoteAddr; }
            set { SetPropertyValue<byte>("RemoteAddr", ref _RemoteAddr, value); }
        }
        private byte _RemoteAddr;

        public override ByteArray toByteArray()
        {
            // Sized 14 to match the length fromByteArray requires.
            ByteArray statusStruct = new ByteArray(14);
            statusStruct.counter = 0;
            statusStruct.append_u16_BE(DeviceNo);
            statusStruct.append_u16_BE(DeviceType);
            statusStruct.append_u16_BE(PropsType);
            statusStruct.append_u8(SoftwareVersion);
            // Skips the reserved byte at offset 7, mirroring fromByteArray.
            statusStruct.counter += 1;
            statusStruct.append_u8(RemoteAddr);
            // Moves past the five trailing bytes at 9 to 13, so the cursor ends at 14, the end of
            // the record.
            statusStruct.counter += 5;
            return statusStruct;
        }
    }
}
