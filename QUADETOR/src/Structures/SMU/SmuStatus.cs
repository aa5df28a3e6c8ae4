//==================================================================
//@D1	Config data
//access off..on SMU+000A
//.W	Device number
//.W	Device type
//.W	Software number

using System;
using QUADETOR.Communication;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMU
{
    /// <summary>
    /// Device status record of 46 bytes: an error byte, a power-off byte, two record counters, two
    /// packed times, device identification and a nested SmuArcConfig.
    /// </summary>
    public class SmuStatus : QuadetorStructure
    {
        /// <summary>
        /// Parses immediately. There is no Session overload, so this uses the base class's
        /// parameterless constructor.
        /// </summary>
        public SmuStatus(ByteArray structure) {
            fromByteArray(structure);
        }

        private byte _ErrCode;
        private byte _PWOffs;
        private UInt32 _MaxRecs;
        private int _CurRecNo;
        private DateTime _LastRecTime;
        private DateTime _StartRecTime;
        private UInt16 _DeviceNo;
        private UInt16 _DeviceType;
        private UInt16 _SoftwareVersion;
        /// <summary>
        /// Sub-structure built from the last 20 bytes of the record. toByteArray needs it to be
        /// non-null.
        /// </summary>
        private SmuArcConfig _ArcConfig;

        public byte ErrCode { get { return _ErrCode; } set { SetPropertyValue<byte>("ErrCode", ref _ErrCode, value); } }
        public byte PWOffs { get { return _PWOffs; } set { SetPropertyValue<byte>("PWOffs", ref _PWOffs, value); } }
        public UInt32 MaxRecs { get { return _MaxRecs; } set { SetPropertyValue<UInt32>("MainMaxRecs", ref _MaxRecs, value); } }
        public int CurRecNo { get { return _CurRecNo; } set { SetPropertyValue<int>("MainCurRecNo", ref _CurRecNo, value); } }
        public DateTime LastRecTime { get { return _LastRecTime; } set { SetPropertyValue<DateTime>("MainLastRecTime", ref _LastRecTime, value); } }
        public DateTime StartRecTime { get { return _StartRecTime; } set { SetPropertyValue<DateTime>("StartRecTime", ref _StartRecTime, value); } }
        public UInt16 DeviceNo { get { return _DeviceNo; } set { SetPropertyValue<UInt16>("DeviceNo", ref _DeviceNo, value); } }
        public UInt16 DeviceType { get { return _DeviceType; } set { SetPropertyValue<UInt16>("DeviceType", ref _DeviceType, value); } }
        public UInt16 SoftwareVersion { get { return _SoftwareVersion; } set { SetPropertyValue<UInt16>("SoftwareVersion", ref _SoftwareVersion, value); } }
        public SmuArcConfig ArcConfig { get { return _ArcConfig; } set { SetPropertyValue<SmuArcConfig>("ArcConfig", ref _ArcConfig, value); } }

        public override void fromByteArray(ByteArray structure)
        {
            // 46 = 1 + 1 + 4 + 4 + (4 + 1) + (4 + 1) + 2 + 2 + 2 + 20, the total of the reads
            // below.
            structure.checkNullAndLength(
                structure,
                "SmuStatus",
                46
                );
            structure.counter = 0;
            //00
            this.ErrCode = structure.read_u8();
            this.PWOffs = structure.read_u8();
            this.MaxRecs = structure.read_u32_BE();
            // The unsigned count is cast to int. In an unchecked context, values above
            // int.MaxValue come out negative, and toByteArray casts back to uint, which restores
            // the same bits.
            this.CurRecNo = (int)structure.read_u32_BE();
            // Each packed time is 4 bytes plus one more byte. C# evaluates arguments left to
            // right, so the 4 bytes are taken before the fifth; the two times occupy bytes 10–14
            // and 15–19.
            this.LastRecTime = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes, structure.read_u8());
            this.StartRecTime = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes, structure.read_u8());
            // Device number, type and software version occupy bytes 20–25.
            this.DeviceNo = structure.read_u16_BE();
            this.DeviceType = structure.read_u16_BE();
            this.SoftwareVersion = structure.read_u16_BE();
            // The remaining bytes 26–45 go to SmuArcConfig's own parser.
            this.ArcConfig = new SmuArcConfig(structure.read_ByteArray(20));
        }
        /// <summary>
        /// Writes the fields in the same order fromByteArray reads them. Both times go through
        /// dateTimeToPackedTime with its second argument true.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray structure = new ByteArray(26);
            structure.counter = 0;
            structure.append_u8(this.ErrCode);
            structure.append_u8(this.PWOffs);
            structure.append_u32_BE(this.MaxRecs);
            structure.append_u32_BE((uint)this.CurRecNo);
            structure.append_ByteArray(QUADETOR.Types.QUADETORTime.dateTimeToPackedTime(this.LastRecTime, true));
            structure.append_ByteArray(QUADETOR.Types.QUADETORTime.dateTimeToPackedTime(this.StartRecTime, true));
            structure.append_u16_BE(this.DeviceNo);
            structure.append_u16_BE(this.DeviceType);
            structure.append_u16_BE(this.SoftwareVersion);
            // ByteArray's + operator joins on the serialized ArcConfig and yields the array that
            // is returned. A null ArcConfig throws a NullReferenceException here.
            structure += this.ArcConfig.toByteArray();
            return structure;
        }
    }
}
