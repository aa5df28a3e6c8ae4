/*
 * Holds average, minimum and maximum voltage readings for four uLN channels and three uLL
 * channels, taken from an archive record whose length varies. An SmpArcConfig decides which
 * readings the record contains. Bits 0x01 to 0x08 of uLN and 0x01 to 0x04 of uLL select channels,
 * and bit 0x10 of each adds a block of maximums followed by minimums for the selected channels.
 * fromByteArray(data, ac) and toByteArray(ref data, arcConfig) make the same bit tests in the same
 * order over big-endian 16-bit words starting at offset 15, so they must stay in step. The
 * single-argument overrides throw, so every conversion needs the config.
 */
using System;

using DevExpress.Xpo;

using QUADETOR.Types;


namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Способ 5 вывода данных по напряжениям
    /// </summary>
    [NonPersistent]
    public class SmpArchiveMainU : QuadetorStructure
    {
        /// <summary>
        /// fromByteArray never assigns a channel that the config leaves out, so that field keeps
        /// its earlier value, which is 0 on a new instance.
        /// </summary>
        private ushort _avg_uLN1;
        private ushort _avg_uLN2;
        private ushort _avg_uLN3;
        private ushort _avg_uLN4;
        private ushort _avg_uLL1;
        private ushort _avg_uLL2;
        private ushort _avg_uLL3;

        private ushort _min_uLN1;
        private ushort _min_uLN2;
        private ushort _min_uLN3;
        private ushort _min_uLN4;
        private ushort _min_uLL1;
        private ushort _min_uLL2;
        private ushort _min_uLL3;

        private ushort _max_uLN1;
        private ushort _max_uLN2;
        private ushort _max_uLN3;
        private ushort _max_uLN4;
        private ushort _max_uLL1;
        private ushort _max_uLL2;
        private ushort _max_uLL3;


        /// <summary>
        /// The layout depends on an SmpArcConfig, so this parameterless form throws; the overload
        /// that takes a config is the working path.
        /// </summary>
        public override ByteArray toByteArray()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws for the same reason; fromByteArray(data, ac) is the form that actually parses.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            throw new NotImplementedException("This method needs additional parameters");
        }

        /// <summary>
        /// Returns whatever the config reports. The instance's own readings play no part, so any
        /// instance gives the same answer for the same config.
        /// </summary>
        public ushort getArcLen(SmpArcConfig ac)
        {
            return ac.getULength();
        }

        /// <summary>
        /// Hands the XPO session to the base class and leaves every reading at 0.
        /// </summary>
        public SmpArchiveMainU(Session session) : base(session) { }

        public SmpArchiveMainU() { }

        /// <summary>
        /// Parses at construction, so data must already hold a complete record laid out as ac
        /// describes.
        /// </summary>
        public SmpArchiveMainU(ByteArray data, SmpArcConfig ac)
        {
            fromByteArray(data,ac);
        }

        public SmpArchiveMainU(ByteArray data, SmpArcConfig ac, Session session)
            : base(session)
        {
            fromByteArray(data, ac);
        }

        /// <summary>
        /// Reads only the words the config announces, in this fixed order: LN averages, then LN
        /// maximums and minimums if 0x10 is set, then LL averages, then LL maximums and minimums.
        /// Example with uLN 0x13 and uLL 0x00: avg_uLN1 and avg_uLN2 come from offsets 15 and 17,
        /// max_uLN1 and max_uLN2 from 19 and 21, and min_uLN1 and min_uLN2 from 23 and 25, leaving
        /// the cursor at 27.
        /// </summary>
        public void fromByteArray(ByteArray data, SmpArcConfig ac)
        {
            // The cursor is set to an absolute offset rather than moved forward, so data must
            // start at the beginning of the record, not at the voltage section.
            data.counter = 15; //in AT structure: Time[6bytes]+KvkvtuxState[9bytes]
            // Bits are tested from 0x01 upward, so readings appear in channel order 1 to 4, and an
            // absent channel takes no space.
            if ((ac.uLN & 0x01) != 0) { avg_uLN1 = data.read_u16_BE(); }
            if ((ac.uLN & 0x02) != 0) { avg_uLN2 = data.read_u16_BE(); }
            if ((ac.uLN & 0x04) != 0) { avg_uLN3 = data.read_u16_BE(); }
            if ((ac.uLN & 0x08) != 0) { avg_uLN4 = data.read_u16_BE(); }
            // With bit 0x10 set, all selected maximums come before all selected minimums. Bit 0x10
            // alone, with no channel bits set, reads nothing here.
            if ((ac.uLN & 0x10) != 0) //3 фазы + N + Uml + Um max
            {
                if ((ac.uLN & 0x01) != 0) { max_uLN1 = data.read_u16_BE(); }
                if ((ac.uLN & 0x02) != 0) { max_uLN2 = data.read_u16_BE(); }
                if ((ac.uLN & 0x04) != 0) { max_uLN3 = data.read_u16_BE(); }
                if ((ac.uLN & 0x08) != 0) { max_uLN4 = data.read_u16_BE(); }
                if ((ac.uLN & 0x01) != 0) { min_uLN1 = data.read_u16_BE(); }
                if ((ac.uLN & 0x02) != 0) { min_uLN2 = data.read_u16_BE(); }
                if ((ac.uLN & 0x04) != 0) { min_uLN3 = data.read_u16_BE(); }
                if ((ac.uLN & 0x08) != 0) { min_uLN4 = data.read_u16_BE(); }
            }
            // LL averages follow directly after the LN words. Bit 0x08 of uLL is never tested, so
            // only three LL channels can appear.
            if ((ac.uLL & 0x01) != 0) { avg_uLL1 = data.read_u16_BE(); }
            if ((ac.uLL & 0x02) != 0) { avg_uLL2 = data.read_u16_BE(); }
            if ((ac.uLL & 0x04) != 0) { avg_uLL3 = data.read_u16_BE(); }
            // Same max-then-min order as the LN block, applied to the three LL channels.
            if ((ac.uLL & 0x10) != 0)//3 фазы BC+CA+AB+Ul+Ul max
            {
                if ((ac.uLL & 0x01) != 0) { max_uLL1 = data.read_u16_BE(); }
                if ((ac.uLL & 0x02) != 0) { max_uLL2 = data.read_u16_BE(); }
                if ((ac.uLL & 0x04) != 0) { max_uLL3 = data.read_u16_BE(); }
                if ((ac.uLL & 0x01) != 0) { min_uLL1 = data.read_u16_BE(); }
                if ((ac.uLL & 0x02) != 0) { min_uLL2 = data.read_u16_BE(); }
                if ((ac.uLL & 0x04) != 0) { min_uLL3 = data.read_u16_BE(); }
            }
        }



        /// <summary>
        /// These setters assign the backing field directly, without the SetPropertyValue call the
        /// other structures use.
        /// </summary>
        public ushort avg_uLN1
        {
            get { return _avg_uLN1; }
            set { _avg_uLN1 = value; }
        }
        public ushort avg_uLN2
        {
            get { return _avg_uLN2; }
            set { _avg_uLN2 = value; }
        }
        public ushort avg_uLN3
        {
            get { return _avg_uLN3; }
            set { _avg_uLN3 = value; }
        }
        public ushort avg_uLN4
        {
            get { return _avg_uLN4; }
            set { _avg_uLN4 = value; }
        }
        public ushort avg_uLL1
        {
            get { return _avg_uLL1; }
            set { _avg_uLL1 = value; }
        }
        public ushort avg_uLL2
        {
            get { return _avg_uLL2; }
            set { _avg_uLL2 = value; }
        }
        public ushort avg_uLL3
        {
            get { return _avg_uLL3; }
            set { _avg_uLL3 = value; }
        }

        public ushort min_uLN1
        {
            get { return _min_uLN1; }
            set { _min_uLN1 = value; }
        }
        public ushort min_uLN2
        {
            get { return _min_uLN2; }
            set { _min_uLN2 = value; }
        }
        public ushort min_uLN3
        {
            get { return _min_uLN3; }
            set { _min_uLN3 = value; }
        }
        public ushort min_uLN4
        {
            get { return _min_uLN4; }
            set { _min_uLN4 = value; }
        }
        public ushort min_uLL1
        {
            get { return _min_uLL1; }
            set { _min_uLL1 = value; }
        }
        public ushort min_uLL2
        {
            get { return _min_uLL2; }
            set { _min_uLL2 = value; }
        }
        public ushort min_uLL3
        {
            get { return _min_uLL3; }
            set { _min_uLL3 = value; }
        }

        public ushort max_uLN1
        {
            get { return _max_uLN1; }
            set { _max_uLN1 = value; }
        }
        public ushort max_uLN2
        {
            get { return _max_uLN2; }
            set { _max_uLN2 = value; }
        }
        public ushort max_uLN3
        {
            get { return _max_uLN3; }
            set { _max_uLN3 = value; }
        }
        public ushort max_uLN4
        {
            get { return _max_uLN4; }
            set { _max_uLN4 = value; }
        }
        public ushort max_uLL1
        {
            get { return _max_uLL1; }
            set { _max_uLL1 = value; }
        }
        public ushort max_uLL2
        {
            get { return _max_uLL2; }
            set { _max_uLL2 = value; }
        }
        public ushort max_uLL3
        {
            get { return _max_uLL3; }
            set { _max_uLL3 = value; }
        }

        /// <summary>
        /// Writes into the caller's buffer instead of allocating one, two bytes per announced
        /// reading. For example, uLN 0x13 with uLL 0 gives 12 bytes, ending at offset 27.
        /// </summary>
        public void toByteArray(ref ByteArray data, SmpArcConfig arcConfig)
        {
            // Starts at the same absolute offset fromByteArray reads from, so a record parsed and
            // written back with the same config keeps its layout.
            data.counter = 15; //in AT structure: Time[6bytes]+KvkvtuxState[9bytes]
            if ((arcConfig.uLN & 0x01) != 0) { data.append_u16_BE(avg_uLN1); }
            if ((arcConfig.uLN & 0x02) != 0) { data.append_u16_BE(avg_uLN2); }
            if ((arcConfig.uLN & 0x04) != 0) { data.append_u16_BE(avg_uLN3); }
            if ((arcConfig.uLN & 0x08) != 0) { data.append_u16_BE(avg_uLN4); }
            // Mirrors the read order exactly: maximums for all selected LN channels, then their
            // minimums.
            if ((arcConfig.uLN & 0x10) != 0) //3 фазы + N + Uml + Um max
            {
                if ((arcConfig.uLN & 0x01) != 0) { data.append_u16_BE(max_uLN1); }
                if ((arcConfig.uLN & 0x02) != 0) { data.append_u16_BE(max_uLN2); }
                if ((arcConfig.uLN & 0x04) != 0) { data.append_u16_BE(max_uLN3); }
                if ((arcConfig.uLN & 0x08) != 0) { data.append_u16_BE(max_uLN4); }
                if ((arcConfig.uLN & 0x01) != 0) { data.append_u16_BE(min_uLN1); }
                if ((arcConfig.uLN & 0x02) != 0) { data.append_u16_BE(min_uLN2); }
                if ((arcConfig.uLN & 0x04) != 0) { data.append_u16_BE(min_uLN3); }
                if ((arcConfig.uLN & 0x08) != 0) { data.append_u16_BE(min_uLN4); }
            }
            // LL words follow the LN words with no gap or padding.
            if ((arcConfig.uLL & 0x01) != 0) { data.append_u16_BE(avg_uLL1); }
            if ((arcConfig.uLL & 0x02) != 0) { data.append_u16_BE(avg_uLL2); }
            if ((arcConfig.uLL & 0x04) != 0) { data.append_u16_BE(avg_uLL3); }
            // Maximums and then minimums for the selected LL channels, as fromByteArray expects
            // them.
            if ((arcConfig.uLL & 0x10) != 0)//3 фазы BC+CA+AB+Ul+Ul max
            {
                if ((arcConfig.uLL & 0x01) != 0) { data.append_u16_BE(max_uLL1); }
                if ((arcConfig.uLL & 0x02) != 0) { data.append_u16_BE(max_uLL2); }
                if ((arcConfig.uLL & 0x04) != 0) { data.append_u16_BE(max_uLL3); }
                if ((arcConfig.uLL & 0x01) != 0) { data.append_u16_BE(min_uLL1); }
                if ((arcConfig.uLL & 0x02) != 0) { data.append_u16_BE(min_uLL2); }
                if ((arcConfig.uLL & 0x04) != 0) { data.append_u16_BE(min_uLL3); }
            }
        }
    }
}
