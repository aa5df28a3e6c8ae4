/*
 * Maps a fixed 6-byte structure onto four change-notified properties and back, in the order byte,
 * 16-bit value, byte, 16-bit value. fromByteArray and toByteArray use the same order and the same
 * non-BE read_u16/append_u16 helpers, so a parsed instance serializes back to the same layout.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace QUADETOR.Structures.Novar
{
    public class NovSetMap : QuadetorStructure
    {
        private byte _ClearLimit;
        private UInt16 _ClearLimitSwitchNo;
        private byte _Switch;
        private UInt16 _ClearSwitchOnTime;

        public NovSetMap(ByteArray structure)
        {
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Rejects a missing or short buffer, then rewinds the counter so parsing starts at
            // byte 0 whatever position the ByteArray was left at.
            structure.checkNullAndLength(structure, "NovSetMap", 6);
            structure.counter = 0;
            this.ClearLimit = structure.read_u8();
            this.ClearLimitSwitchNo = structure.read_u16();
            this.Switch = structure.read_u8();
            this.ClearSwitchOnTime = structure.read_u16();
        }

        public byte ClearLimit
        {
            get { return _ClearLimit; }
            // Setters go through SetPropertyValue so XPO is notified of each change.
            set { SetPropertyValue<byte>("ClearLimit", ref _ClearLimit, value); }
        }

        public UInt16 ClearLimitSwitchNo
        {
            get { return _ClearLimitSwitchNo; }
            set { SetPropertyValue<UInt16>("ClearLimitSwitchNo", ref _ClearLimitSwitchNo, value); }
        }

        public byte Switch
        {
            get { return _Switch; }
            set { SetPropertyValue<byte>("Switch", ref _Switch, value); }
        }

        public UInt16 ClearSwitchOnTime
        {
            get { return _ClearSwitchOnTime; }
            set { SetPropertyValue<UInt16>("ClearSwitchOnTime", ref _ClearSwitchOnTime, value); }
        }

        public override ByteArray toByteArray()
        {
            // Offsets: 0 ClearLimit, 1-2 ClearLimitSwitchNo, 3 Switch, 4-5 ClearSwitchOnTime.
            ByteArray ret = new ByteArray(6);
            ret.counter = 0;
            ret.append_u8(ClearLimit);
            ret.append_u16(ClearLimitSwitchNo);
            ret.append_u8(Switch);
            ret.append_u16(ClearSwitchOnTime);
            return ret;
        }
    }
}
