/*
 * Reads and writes the current-value section of an archive record, whose position and content come
 * from an SmpArcConfig. The section begins after 15 bytes plus the length getULength reports. Bits
 * 0-3 of iL pick which of four channels are present, and bit 4 adds maximum and minimum values.
 * fromByteArray(data, ac) and toByteArray(ref data, arcConfig) walk the same offsets in the same
 * order, and the single-argument overrides throw, so only the config-taking overloads do any work.
 */
using System;
using QUADETOR.Types;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// NonPersistent keeps XPO from storing this class.
    /// </summary>
    [NonPersistent]
    public class SmpArchiveMainI : QuadetorStructure
    {

        public override ByteArray toByteArray()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public override void fromByteArray(ByteArray structure)
        {
            throw new NotImplementedException("This method needs additional parameters");
        }

        /// <summary>
        /// Section length as the config computes it; nothing here checks it against what
        /// fromByteArray reads.
        /// </summary>
        public UInt16 getArcLen(SmpArcConfig ac)
        {
            return ac.getILength();
        }

        public SmpArchiveMainI(Session session)
            : base(session)
        {
        }

        public SmpArchiveMainI() { ; }

        public SmpArchiveMainI(ByteArray data, SmpArcConfig ac, Session session) : base(session)
        {
            fromByteArray(data, ac);
        }

        public SmpArchiveMainI(ByteArray data, SmpArcConfig ac)
        {
            fromByteArray(data, ac);
        }
    
        public void fromByteArray(ByteArray data, SmpArcConfig ac)
        {
            // The counter is set outright, so any earlier position is ignored; with getULength()
            // 12, reading starts at offset 27.
            data.counter = (UInt16)(15 + ac.getULength());

            // Averages come first, one big-endian UInt16 per selected channel in channel order;
            // channels not selected keep whatever value they already had.
            if ((ac.iL & 1) > 0) this.avg_iL1 = data.read_u16_BE();
            if ((ac.iL & 2) > 0) this.avg_iL2 = data.read_u16_BE();
            if ((ac.iL & 4) > 0) this.avg_iL3 = data.read_u16_BE();
            if ((ac.iL & 8) > 0) this.avg_iL4 = data.read_u16_BE();

            // Bit 4 adds a block of maxima, then a block of minima, for the same channels. With iL
            // 0x13 (bits 0, 1 and 4) the order is avg_iL1, avg_iL2, max_iL1, max_iL2, min_iL1,
            // min_iL2: six values, 12 bytes.
            if ((ac.iL & 16) > 0)
            {
                if ((ac.iL & 1) > 0) this.max_iL1 = data.read_u16_BE();
                if ((ac.iL & 2) > 0) this.max_iL2 = data.read_u16_BE();
                if ((ac.iL & 4) > 0) this.max_iL3 = data.read_u16_BE();
                if ((ac.iL & 8) > 0) this.max_iL4 = data.read_u16_BE();

                if ((ac.iL & 1) > 0) this.min_iL1 = data.read_u16_BE();
                if ((ac.iL & 2) > 0) this.min_iL2 = data.read_u16_BE();
                if ((ac.iL & 4) > 0) this.min_iL3 = data.read_u16_BE();
                if ((ac.iL & 8) > 0) this.min_iL4 = data.read_u16_BE();
            }
        }

        private UInt16 _avg_iL1;

        public UInt16 avg_iL1
        {
            get { return this._avg_iL1; }
            set { this._avg_iL1 = value; }
        }

        private UInt16 _avg_iL2;

        public UInt16 avg_iL2
        {
            get { return this._avg_iL2; }
            set { this._avg_iL2 = value; }
        }

        private UInt16 _avg_iL3;

        public UInt16 avg_iL3
        {
            get { return this._avg_iL3; }
            set { this._avg_iL3 = value; }
        }

        private UInt16 _avg_iL4;

        public UInt16 avg_iL4
        {
            get { return this._avg_iL4; }
            set { this._avg_iL4 = value; }
        }

        private UInt16 _min_iL1;

        public UInt16 min_iL1
        {
            get { return this._min_iL1; }
            set { this._min_iL1 = value; }
        }

        private UInt16 _min_iL2;

        public UInt16 min_iL2
        {
            get { return this._min_iL2; }
            set { this._min_iL2 = value; }
        }

        private UInt16 _min_iL3;

        public UInt16 min_iL3
        {
            get { return this._min_iL3; }
            set { this._min_iL3 = value; }
        }

        private UInt16 _min_iL4;

        public UInt16 min_iL4
        {
            get { return this._min_iL4; }
            set { this._min_iL4 = value; }
        }

        private UInt16 _max_iL1;

        public UInt16 max_iL1
        {
            get { return this._max_iL1; }
            set { this._max_iL1 = value; }
        }

        private UInt16 _max_iL2;

        public UInt16 max_iL2
        {
            get { return this._max_iL2; }
            set { this._max_iL2 = value; }
        }

        private UInt16 _max_iL3;

        public UInt16 max_iL3
        {
            get { return this._max_iL3; }
            set { this._max_iL3 = value; }
        }

        private UInt16 _max_iL4;

        public UInt16 max_iL4
        {
            get { return this._max_iL4; }
            set { this._max_iL4 = value; }
        }

        /// <summary>
        /// The caller's array is written at the parser's offset and order and is never replaced
        /// here. Only the selected channel values are written, so the rest of the record keeps its
        /// bytes.
        /// </summary>
        public void toByteArray(ref ByteArray data, SmpArcConfig arcConfig)
        {
            data.counter = (UInt16)(15 + arcConfig.getULength());

            if ((arcConfig.iL & 1) > 0) data.append_u16_BE(this.avg_iL1);
            if ((arcConfig.iL & 2) > 0) data.append_u16_BE(this.avg_iL2);
            if ((arcConfig.iL & 4) > 0) data.append_u16_BE(this.avg_iL3);
            if ((arcConfig.iL & 8) > 0) data.append_u16_BE(this.avg_iL4);

            // Maxima before minima, matching the read order in fromByteArray.
            if ((arcConfig.iL & 16) > 0)
            {
                if ((arcConfig.iL & 1) > 0) data.append_u16_BE(this.max_iL1);
                if ((arcConfig.iL & 2) > 0) data.append_u16_BE(this.max_iL2);
                if ((arcConfig.iL & 4) > 0) data.append_u16_BE(this.max_iL3);
                if ((arcConfig.iL & 8) > 0) data.append_u16_BE(this.max_iL4);

                if ((arcConfig.iL & 1) > 0) data.append_u16_BE(this.min_iL1);
                if ((arcConfig.iL & 2) > 0) data.append_u16_BE(this.min_iL2);
                if ((arcConfig.iL & 4) > 0) data.append_u16_BE(this.min_iL3);
                if ((arcConfig.iL & 8) > 0) data.append_u16_BE(this.min_iL4);
            }
        }
    }
}
