/*
 * Converts one archive record's block of float readings between a ByteArray and this object, using
 * an SmpArcConfig to decide which readings exist. fromByteArray(ByteArray, SmpArcConfig) and
 * toByteArray(ref ByteArray, SmpArcConfig) set data.counter to the same start offset and then walk
 * six groups in a fixed order: P, Pfh, Q, Qfh, S and D, each gated by its own config mask. In
 * every mask, bits 1, 2, 4 and 8 select indexes 1 to 4, and bit 16 adds a full max row and then a
 * full min row after the averages. In the first four groups, bit 32 also inserts a minus partner
 * straight after each value. The two methods must test the same bits in the same order, or a
 * record written by one will not decode with the other.
 */
using System;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// NonPersistent is the DevExpress XPO attribute that stops a class from being mapped to a
    /// table of its own, so XPO creates no storage for these fields even when an instance is built
    /// with a Session.
    /// </summary>
    [NonPersistent]
    public class SmpArchiveMainP : QuadetorStructure
    {

        #region private float _avg_P1; - Поле
        /// <summary>
        /// Average for index 1 of the P group. fromByteArray assigns it only when bit 1 of ac.pwr
        /// is set. With the bit clear the field keeps its earlier value, which is 0 on a fresh
        /// instance, so a zero here can mean a real reading or an absent one.
        /// </summary>
        private float _avg_P1;
        #endregion
        #region private float _avg_P2; - Поле
        /// <summary>
        /// Index 2 counterpart, gated by bit 2 of ac.pwr. It is read after avg_P1 and, when bit 32
        /// is also set, after avg_Pminus1.
        /// </summary>
        private float _avg_P2;
        #endregion
        #region private float _avg_P3; - Поле
        /// <summary>
        /// Index 3 average, gated by bit 4 of ac.pwr. Its position in the stream shifts by one
        /// float for each lower index that is enabled, and by one more for each partner.
        /// </summary>
        private float _avg_P3;
        #endregion
        #region private float _avg_P4; - Поле
        /// <summary>
        /// Index 4 average, gated by bit 8 of ac.pwr. It is the last average slot of the P group.
        /// </summary>
        private float _avg_P4;
        #endregion
        #region private float _min_P1; - Поле
        /// <summary>
        /// Minimum values for P indexes 1 to 4. Each is filled only when ac.pwr has bit 16 as well
        /// as the index bit. In the byte layout the whole min row comes after the whole max row
        /// rather than beside it.
        /// </summary>
        private float _min_P1;
        #endregion
        #region private float _min_P2; - Поле
        private float _min_P2;
        #endregion
        #region private float _min_P3; - Поле
        private float _min_P3;
        #endregion
        #region private float _min_P4; - Поле
        private float _min_P4;
        #endregion
        #region private float _max_P1; - Поле
        /// <summary>
        /// Maximum values for P indexes 1 to 4, gated like the minimums by bit 16 plus the index
        /// bit. The max row is the first thing read once the averages and their minus partners are
        /// done.
        /// </summary>
        private float _max_P1;
        #endregion
        #region private float _max_P2; - Поле
        private float _max_P2;
        #endregion
        #region private float _max_P3; - Поле
        private float _max_P3;
        #endregion
        #region private float _max_P4; - Поле
        private float _max_P4;
        #endregion
        #region private float _avg_Pminus1; - Поле
        /// <summary>
        /// Averages of the Pminus group. Each needs both its index bit and bit 32 of ac.pwr, and
        /// sits in the stream right after avg_P of the same index. P and Pminus values therefore
        /// alternate instead of forming two separate runs.
        /// </summary>
        private float _avg_Pminus1;
        #endregion
        #region private float _avg_Pminus2; - Поле
        private float _avg_Pminus2;
        #endregion
        #region private float _avg_Pminus3; - Поле
        private float _avg_Pminus3;
        #endregion
        #region private float _avg_Pminus4; - Поле
        private float _avg_Pminus4;
        #endregion
        #region private float _min_Pminus1; - Поле
        /// <summary>
        /// Pminus minimums. They are present only when bits 16 and 32 and the index bit of ac.pwr
        /// are all set, and each one follows min_P of the same index.
        /// </summary>
        private float _min_Pminus1;
        #endregion
        #region private float _min_Pminus2; - Поле
        private float _min_Pminus2;
        #endregion
        #region private float _min_Pminus3; - Поле
        private float _min_Pminus3;
        #endregion
        #region private float _min_Pminus4; - Поле
        private float _min_Pminus4;
        #endregion
        #region private float _max_Pminus1; - Поле
        /// <summary>
        /// Pminus maximums. Each is interleaved after max_P of the same index, under the same
        /// three-bit condition as the minimums.
        /// </summary>
        private float _max_Pminus1;
        #endregion
        #region private float _max_Pminus2; - Поле
        private float _max_Pminus2;
        #endregion
        #region private float _max_Pminus3; - Поле
        private float _max_Pminus3;
        #endregion
        #region private float _max_Pminus4; - Поле
        private float _max_Pminus4;
        #endregion
        #region private float _avg_Pfh1; - Поле
        /// <summary>
        /// Pfh averages for indexes 1 to 4, driven by ac.pwrfh with the bit scheme the P group uses
        /// on ac.pwr. Bits 1, 2, 4 and 8 select indexes, 16 adds max and min rows, and 32 adds the
        /// minus partner.
        /// </summary>
        private float _avg_Pfh1;
        #endregion
        #region private float _avg_Pfh2; - Поле
        private float _avg_Pfh2;
        #endregion
        #region private float _avg_Pfh3; - Поле
        private float _avg_Pfh3;
        #endregion
        #region private float _avg_Pfh4; - Поле
        private float _avg_Pfh4;
        #endregion
        #region private float _min_Pfh1; - Поле
        /// <summary>
        /// Pfh minimums. They are present when ac.pwrfh has bit 16 and the index bit, and are read
        /// after all the enabled Pfh maximums.
        /// </summary>
        private float _min_Pfh1;
        #endregion
        #region private float _min_Pfh2; - Поле
        private float _min_Pfh2;
        #endregion
        #region private float _min_Pfh3; - Поле
        private float _min_Pfh3;
        #endregion
        #region private float _min_Pfh4; - Поле
        private float _min_Pfh4;
        #endregion
        #region private float _max_Pfh1; - Поле
        /// <summary>
        /// Pfh maximums. The whole Pfh block follows the complete P block, so where these values
        /// sit depends on how many P values ac.pwr enabled.
        /// </summary>
        private float _max_Pfh1;
        #endregion
        #region private float _max_Pfh2; - Поле
        private float _max_Pfh2;
        #endregion
        #region private float _max_Pfh3; - Поле
        private float _max_Pfh3;
        #endregion
        #region private float _max_Pfh4; - Поле
        private float _max_Pfh4;
        #endregion
        #region private float _avg_Pfhminus1; - Поле
        /// <summary>
        /// Pfhminus averages. Each needs bit 32 of ac.pwrfh plus the index bit, and follows avg_Pfh
        /// of the same index.
        /// </summary>
        private float _avg_Pfhminus1;
        #endregion
        #region private float _avg_Pfhminus2; - Поле
        private float _avg_Pfhminus2;
        #endregion
        #region private float _avg_Pfhminus3; - Поле
        private float _avg_Pfhminus3;
        #endregion
        #region private float _avg_Pfhminus4; - Поле
        private float _avg_Pfhminus4;
        #endregion
        #region private float _min_Pfhminus1; - Поле
        /// <summary>
        /// Pfhminus minimums, gated by bits 16 and 32 and the index bit of ac.pwrfh, each right
        /// after the matching min_Pfh.
        /// </summary>
        private float _min_Pfhminus1;
        #endregion
        #region private float _min_Pfhminus2; - Поле
        private float _min_Pfhminus2;
        #endregion
        #region private float _min_Pfhminus3; - Поле
        private float _min_Pfhminus3;
        #endregion
        #region private float _min_Pfhminus4; - Поле
        private float _min_Pfhminus4;
        #endregion
        #region private float _max_Pfhminus1; - Поле
        /// <summary>
        /// Pfhminus maximums, interleaved after the matching max_Pfh under the same three-bit
        /// condition.
        /// </summary>
        private float _max_Pfhminus1;
        #endregion
        #region private float _max_Pfhminus2; - Поле
        private float _max_Pfhminus2;
        #endregion
        #region private float _max_Pfhminus3; - Поле
        private float _max_Pfhminus3;
        #endregion
        #region private float _max_Pfhminus4; - Поле
        private float _max_Pfhminus4;
        #endregion
        #region private float _avg_Q1; - Поле
        /// <summary>
        /// Q averages, controlled by ac.var with the same bit layout. The Q block starts only after
        /// the P and Pfh blocks have both been consumed.
        /// </summary>
        private float _avg_Q1;
        #endregion
        #region private float _avg_Q2; - Поле
        private float _avg_Q2;
        #endregion
        #region private float _avg_Q3; - Поле
        private float _avg_Q3;
        #endregion
        #region private float _avg_Q4; - Поле
        private float _avg_Q4;
        #endregion
        #region private float _min_Q1; - Поле
        /// <summary>
        /// Q minimums. They are present with bit 16 and the index bit of ac.var, and come after the
        /// whole Q max row.
        /// </summary>
        private float _min_Q1;
        #endregion
        #region private float _min_Q2; - Поле
        private float _min_Q2;
        #endregion
        #region private float _min_Q3; - Поле
        private float _min_Q3;
        #endregion
        #region private float _min_Q4; - Поле
        private float _min_Q4;
        #endregion
        #region private float _max_Q1; - Поле
        /// <summary>
        /// Q maximums, the first values in the optional extremes part of the Q block.
        /// </summary>
        private float _max_Q1;
        #endregion
        #region private float _max_Q2; - Поле
        private float _max_Q2;
        #endregion
        #region private float _max_Q3; - Поле
        private float _max_Q3;
        #endregion
        #region private float _max_Q4; - Поле
        private float _max_Q4;
        #endregion
        #region private float _avg_Qminus1; - Поле
        /// <summary>
        /// Qminus averages. Each needs bit 32 of ac.var as well as the index bit, and is read right
        /// after avg_Q of the same index.
        /// </summary>
        private float _avg_Qminus1;
        #endregion
        #region private float _avg_Qminus2; - Поле
        private float _avg_Qminus2;
        #endregion
        #region private float _avg_Qminus3; - Поле
        private float _avg_Qminus3;
        #endregion
        #region private float _avg_Qminus4; - Поле
        private float _avg_Qminus4;
        #endregion
        #region private float _min_Qminus1; - Поле
        /// <summary>
        /// Qminus minimums, gated by bits 16 and 32 and the index bit of ac.var.
        /// </summary>
        private float _min_Qminus1;
        #endregion
        #region private float _min_Qminus2; - Поле
        private float _min_Qminus2;
        #endregion
        #region private float _min_Qminus3; - Поле
        private float _min_Qminus3;
        #endregion
        #region private float _min_Qminus4; - Поле
        private float _min_Qminus4;
        #endregion
        #region private float _max_Qminus1; - Поле
        /// <summary>
        /// Qminus maximums, interleaved after each max_Q under the same conditions.
        /// </summary>
        private float _max_Qminus1;
        #endregion
        #region private float _max_Qminus2; - Поле
        private float _max_Qminus2;
        #endregion
        #region private float _max_Qminus3; - Поле
        private float _max_Qminus3;
        #endregion
        #region private float _max_Qminus4; - Поле
        private float _max_Qminus4;
        #endregion
        #region private float _avg_Qfh1; - Поле
        /// <summary>
        /// Qfh averages, driven by ac.varfh. This block follows the Q block and uses the same
        /// five-bit scheme plus the bit 32 partner.
        /// </summary>
        private float _avg_Qfh1;
        #endregion
        #region private float _avg_Qfh2; - Поле
        private float _avg_Qfh2;
        #endregion
        #region private float _avg_Qfh3; - Поле
        private float _avg_Qfh3;
        #endregion
        #region private float _avg_Qfh4; - Поле
        private float _avg_Qfh4;
        #endregion
        #region private float _min_Qfh1; - Поле
        /// <summary>
        /// Qfh minimums. They are read after the enabled Qfh maximums when ac.varfh has bit 16 and
        /// the index bit.
        /// </summary>
        private float _min_Qfh1;
        #endregion
        #region private float _min_Qfh2; - Поле
        private float _min_Qfh2;
        #endregion
        #region private float _min_Qfh3; - Поле
        private float _min_Qfh3;
        #endregion
        #region private float _min_Qfh4; - Поле
        private float _min_Qfh4;
        #endregion
        #region private float _max_Qfh1; - Поле
        /// <summary>
        /// Qfh maximums, the first values in the extremes part of the Qfh block.
        /// </summary>
        private float _max_Qfh1;
        #endregion
        #region private float _max_Qfh2; - Поле
        private float _max_Qfh2;
        #endregion
        #region private float _max_Qfh3; - Поле
        private float _max_Qfh3;
        #endregion
        #region private float _max_Qfh4; - Поле
        private float _max_Qfh4;
        #endregion
        #region private float _avg_Qfhminus1; - Поле
        /// <summary>
        /// Qfhminus averages. They are present only with bit 32 and the index bit of ac.varfh, each
        /// right after avg_Qfh of its index.
        /// </summary>
        private float _avg_Qfhminus1;
        #endregion
        #region private float _avg_Qfhminus2; - Поле
        private float _avg_Qfhminus2;
        #endregion
        #region private float _avg_Qfhminus3; - Поле
        private float _avg_Qfhminus3;
        #endregion
        #region private float _avg_Qfhminus4; - Поле
        private float _avg_Qfhminus4;
        #endregion
        #region private float _min_Qfhminus1; - Поле
        /// <summary>
        /// Qfhminus minimums, gated by bits 16 and 32 and the index bit of ac.varfh.
        /// </summary>
        private float _min_Qfhminus1;
        #endregion
        #region private float _min_Qfhminus2; - Поле
        private float _min_Qfhminus2;
        #endregion
        #region private float _min_Qfhminus3; - Поле
        private float _min_Qfhminus3;
        #endregion
        #region private float _min_Qfhminus4; - Поле
        private float _min_Qfhminus4;
        #endregion
        #region private float _max_Qfhminus1; - Поле
        /// <summary>
        /// Qfhminus maximums, interleaved after the matching max_Qfh.
        /// </summary>
        private float _max_Qfhminus1;
        #endregion
        #region private float _max_Qfhminus2; - Поле
        private float _max_Qfhminus2;
        #endregion
        #region private float _max_Qfhminus3; - Поле
        private float _max_Qfhminus3;
        #endregion
        #region private float _max_Qfhminus4; - Поле
        private float _max_Qfhminus4;
        #endregion
        #region private float _avg_S1; - Поле
        /// <summary>
        /// S averages, driven by ac.VA. Unlike the groups above, S has no minus partner: bit 32 of
        /// ac.VA is never tested, so an S block holds at most twelve floats.
        /// </summary>
        private float _avg_S1;
        #endregion
        #region private float _avg_S2; - Поле
        private float _avg_S2;
        #endregion
        #region private float _avg_S3; - Поле
        private float _avg_S3;
        #endregion
        #region private float _avg_S4; - Поле
        private float _avg_S4;
        #endregion
        #region private float _min_S1; - Поле
        /// <summary>
        /// S minimums. They are read after the enabled S maximums when ac.VA has bit 16 and the
        /// index bit.
        /// </summary>
        private float _min_S1;
        #endregion
        #region private float _min_S2; - Поле
        private float _min_S2;
        #endregion
        #region private float _min_S3; - Поле
        private float _min_S3;
        #endregion
        #region private float _min_S4; - Поле
        private float _min_S4;
        #endregion
        #region private float _max_S1; - Поле
        /// <summary>
        /// S maximums, the first values in the extremes part of the S block.
        /// </summary>
        private float _max_S1;
        #endregion
        #region private float _max_S2; - Поле
        private float _max_S2;
        #endregion
        #region private float _max_S3; - Поле
        private float _max_S3;
        #endregion
        #region private float _max_S4; - Поле
        private float _max_S4;
        #endregion
        #region private float _avg_D1; - Поле
        /// <summary>
        /// D averages, driven by ac.D. The D block is the last section of the layout and, like S,
        /// has no minus partner, so bit 32 of ac.D changes nothing here.
        /// </summary>
        private float _avg_D1;
        #endregion
        #region private float _avg_D2; - Поле
        private float _avg_D2;
        #endregion
        #region private float _avg_D3; - Поле
        private float _avg_D3;
        #endregion
        #region private float _avg_D4; - Поле
        private float _avg_D4;
        #endregion
        #region private float _min_D1; - Поле
        /// <summary>
        /// D minimums, gated by bit 16 and the index bit of ac.D. They are the final values
        /// fromByteArray reads.
        /// </summary>
        private float _min_D1;
        #endregion
        #region private float _min_D2; - Поле
        private float _min_D2;
        #endregion
        #region private float _min_D3; - Поле
        private float _min_D3;
        #endregion
        #region private float _min_D4; - Поле
        private float _min_D4;
        #endregion
        #region private float _max_D1; - Поле
        /// <summary>
        /// D maximums, read before the D minimums when bit 16 of ac.D is set.
        /// </summary>
        private float _max_D1;
        #endregion
        #region private float _max_D2; - Поле
        private float _max_D2;
        #endregion
        #region private float _max_D3; - Поле
        private float _max_D3;
        #endregion
        #region private float _max_D4; - Поле
        private float _max_D4;
        #endregion

        #region public override ByteArray toByteArray() - Метод
        public override ByteArray toByteArray()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }
        #endregion
        #region public override void fromByteArray(ByteArray structure) - Метод
        public override void fromByteArray(ByteArray structure)
        {
            throw new NotImplementedException("This method needs additional parameters");
        }
        #endregion
        #region public ushort getArcLen(SmpArcConfig ac) - Метод
        /// <summary>
        /// Returns whatever ac.getPowersLength() reports. No field of this instance is read, so two
        /// records passed the same config get the same answer.
        /// </summary>
        public ushort getArcLen(SmpArcConfig ac)
        {
            return ac.getPowersLength();
        }
        #endregion
        #region public SmpArchiveMainP(DevExpress.Xpo.Session session), пустой конструктор - Конструктор
        /// <summary>
        /// Builds an empty record tied to an XPO Session through the base constructor. The private
        /// float fields start at 0 until fromByteArray or the setters fill them.
        /// </summary>
        public SmpArchiveMainP(DevExpress.Xpo.Session session)
            : base(session)
        { }
        #endregion
        #region public SmpArchiveMainP() - Конструктор
        /// <summary>
        /// Parameterless form with no Session. The fields start at 0, so a record made this way and
        /// passed straight to toByteArray writes zeros for every value its config enables.
        /// </summary>
        public SmpArchiveMainP()
        { }
        #endregion
        #region public SmpArchiveMainP(ByteArray data, SmpArcConfig ac) - Конструктор
        /// <summary>
        /// Builds a record and decodes it in one step. The config should be the one the bytes were
        /// written with, because it alone decides which floats are read and in what order; a
        /// different config reads the same bytes into different fields.
        /// </summary>
        public SmpArchiveMainP(ByteArray data, SmpArcConfig ac)
        {
            fromByteArray(data, ac);
        }
        #endregion
        #region public SmpArchiveMainP(ByteArray data, SmpArcConfig ac, DevExpress.Xpo.Session session) - Конструктор
        /// <summary>
        /// Same decode as the two-argument constructor, but for a record tied to an XPO Session.
        /// The Session reaches the base constructor before any field is read.
        /// </summary>
        public SmpArchiveMainP(ByteArray data, SmpArcConfig ac, DevExpress.Xpo.Session session)
            : base(session)
        {
            fromByteArray(data, ac);
        }
        #endregion
        #region public void fromByteArray(ByteArray data, SmpArcConfig ac) - Метод
        /// <summary>
        /// Decodes by first moving data.counter to the block's start and then calling read_float_be
        /// in a fixed order: P, Pfh, Q, Qfh, S, D. Within each group the averages come first, then,
        /// if bit 16 is set, all maximums and then all minimums. Fields whose bits are clear are
        /// not touched, so calling this twice on one object can leave stale values from the first
        /// call.
        /// </summary>
        public void fromByteArray(ByteArray data, SmpArcConfig ac)
        {
            data.counter = (ushort)(15 + ac.getULength() + ac.getILength()+ ac.getTHDLength());
            // Bit 1 of ac.pwr marks index 1 present. Worked case: pwr = 53 (1 + 4 + 16 + 32) reads
            // avg_P1, avg_Pminus1, avg_P3, avg_Pminus3, then max_P1, max_Pminus1, max_P3,
            // max_Pminus3, then min_P1, min_Pminus1, min_P3, min_Pminus3. That is twelve floats,
            // and the index 2 and 4 fields are left untouched.
            if ((ac.pwr & 1) != 0)
            {
                avg_P1 = data.read_float_be();
                // Bit 32 is nested inside the index test, so it adds a partner only for indexes
                // already enabled. With pwr = 32 alone, nothing at all is read.
                if ((ac.pwr & 32) != 0) 
                {
                    avg_Pminus1 = data.read_float_be();
                }
            }
            // Index 2 follows index 1 and its partner. The tests run in index order, and that
            // order is part of the layout, so moving these blocks around would shift every later
            // value.
            if ((ac.pwr & 2) != 0)
            {
                avg_P2 = data.read_float_be();
                if ((ac.pwr & 32) != 0) 
                {
                    avg_Pminus2 = data.read_float_be();
                }
            }
            // Index 3 average and partner. With pwr = 5 (1 + 4), this read is the second float of
            // the block, because index 2 is skipped.
            if((ac.pwr & 4) != 0)
            {
                avg_P3 = data.read_float_be();
                if ((ac.pwr & 32) != 0) 
                {
                    avg_Pminus3 = data.read_float_be();
                }
            }
            // Index 4 is the last average slot. When bit 16 is clear, the P block ends after this
            // and reading moves on to Pfh.
            if((ac.pwr & 8) != 0)
            {
                avg_P4 = data.read_float_be();
                if ((ac.pwr & 32) != 0) 
                {
                    avg_Pminus4 = data.read_float_be();
                }
            }
            // Bit 16 enables the extremes. They are read as one full max row for the enabled
            // indexes, followed by one full min row, not as a max and min pair per index.
            if ((ac.pwr & 16) != 0)
            {
                // The index bits are tested again here. Bit 16 with no index bits set (pwr = 16)
                // therefore reads nothing, and each max or min row is as long as the average row.
                if ((ac.pwr & 1) != 0)
                {
                    max_P1 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        max_Pminus1 = data.read_float_be();
                    }
                }
                if ((ac.pwr & 2) != 0)
                {
                    max_P2 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        max_Pminus2 = data.read_float_be();
                    }
                }
                if ((ac.pwr & 4) != 0)
                {
                    max_P3 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        max_Pminus3 = data.read_float_be();
                    }
                }
                if ((ac.pwr & 8) != 0)
                {
                    max_P4 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        max_Pminus4 = data.read_float_be();
                    }
                }
                // The minimum row begins here. It mirrors the max row above exactly, partners
                // included, so with pwr = 63 the P block totals 8 averages, 8 maxima and 8 minima:
                // 24 floats.
                if ((ac.pwr & 1) != 0)
                {
                    min_P1 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        min_Pminus1 = data.read_float_be();
                    }
                }
                if ((ac.pwr & 2) != 0)
                {
                    min_P2 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        min_Pminus2 = data.read_float_be();
                    }
                }
                if ((ac.pwr & 4) != 0)
                {
                    min_P3 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        min_Pminus3 = data.read_float_be();
                    }
                }
                if ((ac.pwr & 8) != 0)
                {
                    min_P4 = data.read_float_be();
                    if ((ac.pwr & 32) != 0) 
                    {
                        min_Pminus4 = data.read_float_be();
                    }
                }
            }
            // The Pfh block starts where the P block ended and uses ac.pwrfh with the same bit
            // meanings. A change in pwr therefore moves every Pfh value even if pwrfh stays the
            // same.
            if ((ac.pwrfh & 1) != 0)
            {
                avg_Pfh1 = data.read_float_be();
                // The partner is read under bit 32 of ac.pwrfh, not of ac.pwr; the two masks are
                // independent of each other.
                if ((ac.pwrfh & 32) != 0)
                {
                    avg_Pfhminus1 = data.read_float_be();
                }
            }
            if ((ac.pwrfh & 2) != 0)
            {
                avg_Pfh2 = data.read_float_be();
                if ((ac.pwrfh & 32) != 0)
                {
                    avg_Pfhminus2 = data.read_float_be();
                }
            }
            if ((ac.pwrfh & 4) != 0)
            {
                avg_Pfh3 = data.read_float_be();
                if ((ac.pwrfh & 32) != 0)
                {
                    avg_Pfhminus3 = data.read_float_be();
                }
            }
            if ((ac.pwrfh & 8) != 0)
            {
                avg_Pfh4 = data.read_float_be();
                if ((ac.pwrfh & 32) != 0)
                {
                    avg_Pfhminus4 = data.read_float_be();
                }
            }
            // Pfh extremes under bit 16 of ac.pwrfh: a full max row, then a full min row, each
            // limited to the enabled index bits.
            if ((ac.pwrfh & 16) != 0)
            {
                if ((ac.pwrfh & 1) != 0)
                {
                    max_Pfh1 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        max_Pfhminus1 = data.read_float_be();
                    }
                }
                if ((ac.pwrfh & 2) != 0)
                {
                    max_Pfh2 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        max_Pfhminus2 = data.read_float_be();
                    }
                }
                if ((ac.pwrfh & 4) != 0)
                {
                    max_Pfh3 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        max_Pfhminus3 = data.read_float_be();
                    }
                }
                if ((ac.pwrfh & 8) != 0)
                {
                    max_Pfh4 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        max_Pfhminus4 = data.read_float_be();
                    }
                }
                // Pfh minimum row, mirroring the max row including partners.
                if ((ac.pwrfh & 1) != 0)
                {
                    min_Pfh1 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        min_Pfhminus1 = data.read_float_be();
                    }
                }
                if ((ac.pwrfh & 2) != 0)
                {
                    min_Pfh2 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        min_Pfhminus2 = data.read_float_be();
                    }
                }
                if ((ac.pwrfh & 4) != 0)
                {
                    min_Pfh3 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        min_Pfhminus3 = data.read_float_be();
                    }
                }
                if ((ac.pwrfh & 8) != 0)
                {
                    min_Pfh4 = data.read_float_be();
                    if ((ac.pwrfh & 32) != 0)
                    {
                        min_Pfhminus4 = data.read_float_be();
                    }
                }
            }

            // The Q block follows P and Pfh and reads ac.var with the same scheme. Example: var =
            // 3 (bits 1 and 2) reads only avg_Q1 and avg_Q2, two floats, because neither bit 16
            // nor bit 32 is set.
            if ((ac.var & 1) != 0)
            {
                avg_Q1 = data.read_float_be();
                if ((ac.var & 32) != 0)
                {
                    avg_Qminus1 = data.read_float_be();
                }
            }
            if ((ac.var & 2) != 0)
            {
                avg_Q2 = data.read_float_be();
                if ((ac.var & 32) != 0)
                {
                    avg_Qminus2 = data.read_float_be();
                }
            }
            if ((ac.var & 4) != 0)
            {
                avg_Q3 = data.read_float_be();
                if ((ac.var & 32) != 0)
                {
                    avg_Qminus3 = data.read_float_be();
                }
            }
            if ((ac.var & 8) != 0)
            {
                avg_Q4 = data.read_float_be();
                if ((ac.var & 32) != 0)
                {
                    avg_Qminus4 = data.read_float_be();
                }
            }
            // Q extremes under bit 16 of ac.var, with the max row first.
            if ((ac.var & 16) != 0)
            {
                if ((ac.var & 1) != 0)
                {
                    max_Q1 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        max_Qminus1 = data.read_float_be();
                    }
                }
                if ((ac.var & 2) != 0)
                {
                    max_Q2 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        max_Qminus2 = data.read_float_be();
                    }
                }
                if ((ac.var & 4) != 0)
                {
                    max_Q3 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        max_Qminus3 = data.read_float_be();
                    }
                }
                if ((ac.var & 8) != 0)
                {
                    max_Q4 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        max_Qminus4 = data.read_float_be();
                    }
                }
                // Q minimum row, the mirror of the max row just read.
                if ((ac.var & 1) != 0)
                {
                    min_Q1 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        min_Qminus1 = data.read_float_be();
                    }
                }
                if ((ac.var & 2) != 0)
                {
                    min_Q2 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        min_Qminus2 = data.read_float_be();
                    }
                }
                if ((ac.var & 4) != 0)
                {
                    min_Q3 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        min_Qminus3 = data.read_float_be();
                    }
                }
                if ((ac.var & 8) != 0)
                {
                    min_Q4 = data.read_float_be();
                    if ((ac.var & 32) != 0)
                    {
                        min_Qminus4 = data.read_float_be();
                    }
                }
            }

            // Qfh block, driven by ac.varfh. It is the last group that carries minus partners.
            if ((ac.varfh & 1) != 0)
            {
                avg_Qfh1 = data.read_float_be();
                if ((ac.varfh & 32) != 0)
                {
                    avg_Qfhminus1 = data.read_float_be();
                }
            }
            if ((ac.varfh & 2) != 0)
            {
                avg_Qfh2 = data.read_float_be();
                if ((ac.varfh & 32) != 0)
                {
                    avg_Qfhminus2 = data.read_float_be();
                }
            }
            if ((ac.varfh & 4) != 0)
            {
                avg_Qfh3 = data.read_float_be();
                if ((ac.varfh & 32) != 0)
                {
                    avg_Qfhminus3 = data.read_float_be();
                }
            }
            if ((ac.varfh & 8) != 0)
            {
                avg_Qfh4 = data.read_float_be();
                if ((ac.varfh & 32) != 0)
                {
                    avg_Qfhminus4 = data.read_float_be();
                }
            }
            // Qfh extremes under bit 16 of ac.varfh, with the max row first.
            if ((ac.varfh & 16) != 0)
            {
                if ((ac.varfh & 1) != 0)
                {
                    max_Qfh1 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        max_Qfhminus1 = data.read_float_be();
                    }
                }
                if ((ac.varfh & 2) != 0)
                {
                    max_Qfh2 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        max_Qfhminus2 = data.read_float_be();
                    }
                }
                if ((ac.varfh & 4) != 0)
                {
                    max_Qfh3 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        max_Qfhminus3 = data.read_float_be();
                    }
                }
                if ((ac.varfh & 8) != 0)
                {
                    max_Qfh4 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        max_Qfhminus4 = data.read_float_be();
                    }
                }
                // Qfh minimum row, including Qfhminus partners when bit 32 is set.
                if ((ac.varfh & 1) != 0)
                {
                    min_Qfh1 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        min_Qfhminus1 = data.read_float_be();
                    }
                }
                if ((ac.varfh & 2) != 0)
                {
                    min_Qfh2 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        min_Qfhminus2 = data.read_float_be();
                    }
                }
                if ((ac.varfh & 4) != 0)
                {
                    min_Qfh3 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        min_Qfhminus3 = data.read_float_be();
                    }
                }
                if ((ac.varfh & 8) != 0)
                {
                    min_Qfh4 = data.read_float_be();
                    if ((ac.varfh & 32) != 0)
                    {
                        min_Qfhminus4 = data.read_float_be();
                    }
                }
            }
            // The S block tests ac.VA and has no bit 32 branch, so each enabled index gives one
            // average and, with bit 16, one max and one min. Example: VA = 24 (8 + 16) reads
            // avg_S4, max_S4 and min_S4, three floats.
            if ((ac.VA & 1) != 0)
            {
                avg_S1 = data.read_float_be();
            }
            if ((ac.VA & 2) != 0)
            {
                avg_S2 = data.read_float_be();
            }
            if ((ac.VA & 4) != 0)
            {
                avg_S3 = data.read_float_be();
            }
            if ((ac.VA & 8) != 0)
            {
                avg_S4 = data.read_float_be();
            }
            // S extremes: a max row for the enabled indexes, then a min row.
            if ((ac.VA & 16) != 0)
            {
                if ((ac.VA & 1) != 0)
                {
                    max_S1 = data.read_float_be();
                }
                if ((ac.VA & 2) != 0)
                {
                    max_S2 = data.read_float_be();
                }
                if ((ac.VA & 4) != 0)
                {
                    max_S3 = data.read_float_be();
                }
                if ((ac.VA & 8) != 0)
                {
                    max_S4 = data.read_float_be();
                }
                // S minimum row, which ends the S block.
                if ((ac.VA & 1) != 0)
                {
                    min_S1 = data.read_float_be();
                }
                if ((ac.VA & 2) != 0)
                {
                    min_S2 = data.read_float_be();
                }
                if ((ac.VA & 4) != 0)
                {
                    min_S3 = data.read_float_be();
                }
                if ((ac.VA & 8) != 0)
                {
                    min_S4 = data.read_float_be();
                }
            }
            // The D block comes last, after S, and like S reads one value per enabled index with
            // no partner. With every group fully enabled (masks 63, 63, 63, 63, 31, 31), the whole
            // method reads 4 × 24 + 2 × 12 = 120 floats.
            if ((ac.D & 1) != 0)
            {
                avg_D1 = data.read_float_be();
            }
            if ((ac.D & 2) != 0)
            {
                avg_D2 = data.read_float_be();
            }
            if ((ac.D & 4) != 0)
            {
                avg_D3 = data.read_float_be();
            }
            if ((ac.D & 8) != 0)
            {
                avg_D4 = data.read_float_be();
            }
            // D extremes under bit 16 of ac.D, with the max row first.
            if ((ac.D & 16) != 0)
            {
                if ((ac.D & 1) != 0)
                {
                    max_D1 = data.read_float_be();
                }
                if ((ac.D & 2) != 0)
                {
                    max_D2 = data.read_float_be();
                }
                if ((ac.D & 4) != 0)
                {
                    max_D3 = data.read_float_be();
                }
                if ((ac.D & 8) != 0)
                {
                    max_D4 = data.read_float_be();
                }
                // D minimum row. These are the final values the method reads.
                if ((ac.D & 1) != 0)
                {
                    min_D1 = data.read_float_be();
                }
                if ((ac.D & 2) != 0)
                {
                    min_D2 = data.read_float_be();
                }
                if ((ac.D & 4) != 0)
                {
                    min_D3 = data.read_float_be();
                }
                if ((ac.D & 8) != 0)
                {
                    min_D4 = data.read_float_be();
                }
            }
        }
        #endregion
        /// <summary>
        /// Plain accessor over _avg_P1 with no validation and no change notification. fromByteArray
        /// writes through this setter and toByteArray reads this getter, so any logic added here
        /// would run in both conversions.
        /// </summary>
        public float avg_P1
        {
            get { return _avg_P1; }
            set
            {
                 _avg_P1 = value;
            }
        }

        public float avg_P2
        {
            get { return _avg_P2; }
            set
            {
                 _avg_P2 = value;
            }
        }

        public float avg_P3
        {
            get { return _avg_P3; }
            set
            {
                 _avg_P3 = value;
            }
        }

        public float avg_P4
        {
            get { return _avg_P4; }
            set
            {
                 _avg_P4 = value;
            }
        }

        /// <summary>
        /// min_P1 is assigned only inside the bit 16 branch of fromByteArray. A record decoded with
        /// bit 16 clear reports whatever this held before, not a value from the buffer.
        /// </summary>
        public float min_P1
        {
            get { return _min_P1; }
            set
            {
                 _min_P1 = value;
            }
        }

        public float min_P2
        {
            get { return _min_P2; }
            set
            {
                 _min_P2 = value;
            }
        }

        public float min_P3
        {
            get { return _min_P3; }
            set
            {
                 _min_P3 = value;
            }
        }

        public float min_P4
        {
            get { return _min_P4; }
            set
            {
                 _min_P4 = value;
            }
        }

        public float max_P1
        {
            get { return _max_P1; }
            set
            {
                 _max_P1 = value;
            }
        }

        public float max_P2
        {
            get { return _max_P2; }
            set
            {
                 _max_P2 = value;
            }
        }

        public float max_P3
        {
            get { return _max_P3; }
            set
            {
                 _max_P3 = value;
            }
        }

        public float max_P4
        {
            get { return _max_P4; }
            set
            {
                 _max_P4 = value;
            }
        }

        /// <summary>
        /// avg_Pminus1 is written out only when the config has bits 1 and 32 of pwr set. A value
        /// set here without those bits is left out of toByteArray's output without any error.
        /// </summary>
        public float avg_Pminus1
        {
            get { return _avg_Pminus1; }
            set
            {
                 _avg_Pminus1 = value;
            }
        }

        public float avg_Pminus2
        {
            get { return _avg_Pminus2; }
            set
            {
                 _avg_Pminus2 = value;
            }
        }

        public float avg_Pminus3
        {
            get { return _avg_Pminus3; }
            set
            {
                 _avg_Pminus3 = value;
            }
        }

        public float avg_Pminus4
        {
            get { return _avg_Pminus4; }
            set
            {
                 _avg_Pminus4 = value;
            }
        }

        public float min_Pminus1
        {
            get { return _min_Pminus1; }
            set
            {
                 _min_Pminus1 = value;
            }
        }

        public float min_Pminus2
        {
            get { return _min_Pminus2; }
            set
            {
                 _min_Pminus2 = value;
            }
        }

        public float min_Pminus3
        {
            get { return _min_Pminus3; }
            set
            {
                 _min_Pminus3 = value;
            }
        }

        public float min_Pminus4
        {
            get { return _min_Pminus4; }
            set
            {
                 _min_Pminus4 = value;
            }
        }

        public float max_Pminus1
        {
            get { return _max_Pminus1; }
            set
            {
                 _max_Pminus1 = value;
            }
        }

        public float max_Pminus2
        {
            get { return _max_Pminus2; }
            set
            {
                 _max_Pminus2 = value;
            }
        }

        public float max_Pminus3
        {
            get { return _max_Pminus3; }
            set
            {
                 _max_Pminus3 = value;
            }
        }

        public float max_Pminus4
        {
            get { return _max_Pminus4; }
            set
            {
                 _max_Pminus4 = value;
            }
        }

        /// <summary>
        /// The Pfh accessors mirror the P ones. Whether toByteArray emits a value depends on
        /// arcConfig.pwrfh, not on the value itself, so a nonzero value whose index bit is clear is
        /// not written.
        /// </summary>
        public float avg_Pfh1
        {
            get { return _avg_Pfh1; }
            set
            {
                 _avg_Pfh1 = value;
            }
        }

        public float avg_Pfh2
        {
            get { return _avg_Pfh2; }
            set
            {
                 _avg_Pfh2 = value;
            }
        }

        public float avg_Pfh3
        {
            get { return _avg_Pfh3; }
            set
            {
                 _avg_Pfh3 = value;
            }
        }

        public float avg_Pfh4
        {
            get { return _avg_Pfh4; }
            set
            {
                 _avg_Pfh4 = value;
            }
        }

        public float min_Pfh1
        {
            get { return _min_Pfh1; }
            set
            {
                 _min_Pfh1 = value;
            }
        }

        public float min_Pfh2
        {
            get { return _min_Pfh2; }
            set
            {
                 _min_Pfh2 = value;
            }
        }

        public float min_Pfh3
        {
            get { return _min_Pfh3; }
            set
            {
                 _min_Pfh3 = value;
            }
        }

        public float min_Pfh4
        {
            get { return _min_Pfh4; }
            set
            {
                 _min_Pfh4 = value;
            }
        }

        public float max_Pfh1
        {
            get { return _max_Pfh1; }
            set
            {
                 _max_Pfh1 = value;
            }
        }

        public float max_Pfh2
        {
            get { return _max_Pfh2; }
            set
            {
                 _max_Pfh2 = value;
            }
        }

        public float max_Pfh3
        {
            get { return _max_Pfh3; }
            set
            {
                 _max_Pfh3 = value;
            }
        }

        public float max_Pfh4
        {
            get { return _max_Pfh4; }
            set
            {
                 _max_Pfh4 = value;
            }
        }

        public float avg_Pfhminus1
        {
            get { return _avg_Pfhminus1; }
            set
            {
                 _avg_Pfhminus1 = value;
            }
        }

        public float avg_Pfhminus2
        {
            get { return _avg_Pfhminus2; }
            set
            {
                 _avg_Pfhminus2 = value;
            }
        }

        public float avg_Pfhminus3
        {
            get { return _avg_Pfhminus3; }
            set
            {
                 _avg_Pfhminus3 = value;
            }
        }

        public float avg_Pfhminus4
        {
            get { return _avg_Pfhminus4; }
            set
            {
                 _avg_Pfhminus4 = value;
            }
        }

        public float min_Pfhminus1
        {
            get { return _min_Pfhminus1; }
            set
            {
                 _min_Pfhminus1 = value;
            }
        }

        public float min_Pfhminus2
        {
            get { return _min_Pfhminus2; }
            set
            {
                 _min_Pfhminus2 = value;
            }
        }

        public float min_Pfhminus3
        {
            get { return _min_Pfhminus3; }
            set
            {
                 _min_Pfhminus3 = value;
            }
        }

        public float min_Pfhminus4
        {
            get { return _min_Pfhminus4; }
            set
            {
                 _min_Pfhminus4 = value;
            }
        }

        public float max_Pfhminus1
        {
            get { return _max_Pfhminus1; }
            set
            {
                 _max_Pfhminus1 = value;
            }
        }

        public float max_Pfhminus2
        {
            get { return _max_Pfhminus2; }
            set
            {
                 _max_Pfhminus2 = value;
            }
        }

        public float max_Pfhminus3
        {
            get { return _max_Pfhminus3; }
            set
            {
                 _max_Pfhminus3 = value;
            }
        }

        public float max_Pfhminus4
        {
            get { return _max_Pfhminus4; }
            set
            {
                 _max_Pfhminus4 = value;
            }
        }

        /// <summary>
        /// The Q accessors store any float, NaN included. This class does no range check before the
        /// value goes to append_float_be.
        /// </summary>
        public float avg_Q1
        {
            get { return _avg_Q1; }
            set
            {
                 _avg_Q1 = value;
            }
        }

        public float avg_Q2
        {
            get { return _avg_Q2; }
            set
            {
                 _avg_Q2 = value;
            }
        }

        public float avg_Q3
        {
            get { return _avg_Q3; }
            set
            {
                 _avg_Q3 = value;
            }
        }

        public float avg_Q4
        {
            get { return _avg_Q4; }
            set
            {
                 _avg_Q4 = value;
            }
        }

        public float min_Q1
        {
            get { return _min_Q1; }
            set
            {
                 _min_Q1 = value;
            }
        }

        public float min_Q2
        {
            get { return _min_Q2; }
            set
            {
                 _min_Q2 = value;
            }
        }

        public float min_Q3
        {
            get { return _min_Q3; }
            set
            {
                 _min_Q3 = value;
            }
        }

        public float min_Q4
        {
            get { return _min_Q4; }
            set
            {
                 _min_Q4 = value;
            }
        }

        public float max_Q1
        {
            get { return _max_Q1; }
            set
            {
                 _max_Q1 = value;
            }
        }

        public float max_Q2
        {
            get { return _max_Q2; }
            set
            {
                 _max_Q2 = value;
            }
        }

        public float max_Q3
        {
            get { return _max_Q3; }
            set
            {
                 _max_Q3 = value;
            }
        }

        public float max_Q4
        {
            get { return _max_Q4; }
            set
            {
                 _max_Q4 = value;
            }
        }

        /// <summary>
        /// Qminus values stay outside the encoded block unless arcConfig.var has bit 32 and the
        /// matching index bit.
        /// </summary>
        public float avg_Qminus1
        {
            get { return _avg_Qminus1; }
            set
            {
                 _avg_Qminus1 = value;
            }
        }

        public float avg_Qminus2
        {
            get { return _avg_Qminus2; }
            set
            {
                 _avg_Qminus2 = value;
            }
        }

        public float avg_Qminus3
        {
            get { return _avg_Qminus3; }
            set
            {
                 _avg_Qminus3 = value;
            }
        }

        public float avg_Qminus4
        {
            get { return _avg_Qminus4; }
            set
            {
                 _avg_Qminus4 = value;
            }
        }

        public float min_Qminus1
        {
            get { return _min_Qminus1; }
            set
            {
                 _min_Qminus1 = value;
            }
        }

        public float min_Qminus2
        {
            get { return _min_Qminus2; }
            set
            {
                 _min_Qminus2 = value;
            }
        }

        public float min_Qminus3
        {
            get { return _min_Qminus3; }
            set
            {
                 _min_Qminus3 = value;
            }
        }

        public float min_Qminus4
        {
            get { return _min_Qminus4; }
            set
            {
                 _min_Qminus4 = value;
            }
        }

        public float max_Qminus1
        {
            get { return _max_Qminus1; }
            set
            {
                 _max_Qminus1 = value;
            }
        }

        public float max_Qminus2
        {
            get { return _max_Qminus2; }
            set
            {
                 _max_Qminus2 = value;
            }
        }

        public float max_Qminus3
        {
            get { return _max_Qminus3; }
            set
            {
                 _max_Qminus3 = value;
            }
        }

        public float max_Qminus4
        {
            get { return _max_Qminus4; }
            set
            {
                 _max_Qminus4 = value;
            }
        }

        /// <summary>
        /// The Qfh accessors are not tied to the config either, so keeping these fields consistent
        /// with the SmpArcConfig used for encoding is up to the caller.
        /// </summary>
        public float avg_Qfh1
        {
            get { return _avg_Qfh1; }
            set
            {
                 _avg_Qfh1 = value;
            }
        }

        public float avg_Qfh2
        {
            get { return _avg_Qfh2; }
            set
            {
                 _avg_Qfh2 = value;
            }
        }

        public float avg_Qfh3
        {
            get { return _avg_Qfh3; }
            set
            {
                 _avg_Qfh3 = value;
            }
        }

        public float avg_Qfh4
        {
            get { return _avg_Qfh4; }
            set
            {
                 _avg_Qfh4 = value;
            }
        }

        public float min_Qfh1
        {
            get { return _min_Qfh1; }
            set
            {
                 _min_Qfh1 = value;
            }
        }

        public float min_Qfh2
        {
            get { return _min_Qfh2; }
            set
            {
                 _min_Qfh2 = value;
            }
        }

        public float min_Qfh3
        {
            get { return _min_Qfh3; }
            set
            {
                 _min_Qfh3 = value;
            }
        }

        public float min_Qfh4
        {
            get { return _min_Qfh4; }
            set
            {
                 _min_Qfh4 = value;
            }
        }

        public float max_Qfh1
        {
            get { return _max_Qfh1; }
            set
            {
                 _max_Qfh1 = value;
            }
        }

        public float max_Qfh2
        {
            get { return _max_Qfh2; }
            set
            {
                 _max_Qfh2 = value;
            }
        }

        public float max_Qfh3
        {
            get { return _max_Qfh3; }
            set
            {
                 _max_Qfh3 = value;
            }
        }

        public float max_Qfh4
        {
            get { return _max_Qfh4; }
            set
            {
                 _max_Qfh4 = value;
            }
        }

        public float avg_Qfhminus1
        {
            get { return _avg_Qfhminus1; }
            set
            {
                 _avg_Qfhminus1 = value;
            }
        }

        public float avg_Qfhminus2
        {
            get { return _avg_Qfhminus2; }
            set
            {
                 _avg_Qfhminus2 = value;
            }
        }

        public float avg_Qfhminus3
        {
            get { return _avg_Qfhminus3; }
            set
            {
                 _avg_Qfhminus3 = value;
            }
        }

        public float avg_Qfhminus4
        {
            get { return _avg_Qfhminus4; }
            set
            {
                 _avg_Qfhminus4 = value;
            }
        }

        public float min_Qfhminus1
        {
            get { return _min_Qfhminus1; }
            set
            {
                 _min_Qfhminus1 = value;
            }
        }

        public float min_Qfhminus2
        {
            get { return _min_Qfhminus2; }
            set
            {
                 _min_Qfhminus2 = value;
            }
        }

        public float min_Qfhminus3
        {
            get { return _min_Qfhminus3; }
            set
            {
                 _min_Qfhminus3 = value;
            }
        }

        public float min_Qfhminus4
        {
            get { return _min_Qfhminus4; }
            set
            {
                 _min_Qfhminus4 = value;
            }
        }

        public float max_Qfhminus1
        {
            get { return _max_Qfhminus1; }
            set
            {
                 _max_Qfhminus1 = value;
            }
        }

        public float max_Qfhminus2
        {
            get { return _max_Qfhminus2; }
            set
            {
                 _max_Qfhminus2 = value;
            }
        }

        public float max_Qfhminus3
        {
            get { return _max_Qfhminus3; }
            set
            {
                 _max_Qfhminus3 = value;
            }
        }

        public float max_Qfhminus4
        {
            get { return _max_Qfhminus4; }
            set
            {
                 _max_Qfhminus4 = value;
            }
        }

        /// <summary>
        /// The S accessors have no minus partners, so these twelve properties cover the whole S
        /// group.
        /// </summary>
        public float avg_S1
        {
            get { return _avg_S1; }
            set
            {
                 _avg_S1 = value;
            }
        }

        public float avg_S2
        {
            get { return _avg_S2; }
            set
            {
                 _avg_S2 = value;
            }
        }

        public float avg_S3
        {
            get { return _avg_S3; }
            set
            {
                 _avg_S3 = value;
            }
        }

        public float avg_S4
        {
            get { return _avg_S4; }
            set
            {
                 _avg_S4 = value;
            }
        }

        public float min_S1
        {
            get { return _min_S1; }
            set
            {
                 _min_S1 = value;
            }
        }

        public float min_S2
        {
            get { return _min_S2; }
            set
            {
                 _min_S2 = value;
            }
        }

        public float min_S3
        {
            get { return _min_S3; }
            set
            {
                 _min_S3 = value;
            }
        }

        public float min_S4
        {
            get { return _min_S4; }
            set
            {
                 _min_S4 = value;
            }
        }

        public float max_S1
        {
            get { return _max_S1; }
            set
            {
                 _max_S1 = value;
            }
        }

        public float max_S2
        {
            get { return _max_S2; }
            set
            {
                 _max_S2 = value;
            }
        }

        public float max_S3
        {
            get { return _max_S3; }
            set
            {
                 _max_S3 = value;
            }
        }

        public float max_S4
        {
            get { return _max_S4; }
            set
            {
                 _max_S4 = value;
            }
        }

        /// <summary>
        /// The D accessors belong to the last group in both the read and write order.
        /// </summary>
        public float avg_D1
        {
            get { return _avg_D1; }
            set
            {
                 _avg_D1 = value;
            }
        }

        public float avg_D2
        {
            get { return _avg_D2; }
            set
            {
                 _avg_D2 = value;
            }
        }

        public float avg_D3
        {
            get { return _avg_D3; }
            set
            {
                 _avg_D3 = value;
            }
        }

        public float avg_D4
        {
            get { return _avg_D4; }
            set
            {
                 _avg_D4 = value;
            }
        }

        public float min_D1
        {
            get { return _min_D1; }
            set
            {
                 _min_D1 = value;
            }
        }

        public float min_D2
        {
            get { return _min_D2; }
            set
            {
                 _min_D2 = value;
            }
        }

        public float min_D3
        {
            get { return _min_D3; }
            set
            {
                 _min_D3 = value;
            }
        }

        public float min_D4
        {
            get { return _min_D4; }
            set
            {
                 _min_D4 = value;
            }
        }

        public float max_D1
        {
            get { return _max_D1; }
            set
            {
                 _max_D1 = value;
            }
        }

        public float max_D2
        {
            get { return _max_D2; }
            set
            {
                 _max_D2 = value;
            }
        }

        public float max_D3
        {
            get { return _max_D3; }
            set
            {
                 _max_D3 = value;
            }
        }

        public float max_D4
        {
            get { return _max_D4; }
            set
            {
                 _max_D4 = value;
            }
        }

        /// <summary>
        /// Writes the block back by calling append_float_be under the same mask tests, and in the
        /// same order, that fromByteArray uses. Fields whose bits are clear are skipped, not
        /// written as zeros, so the number of floats appended depends only on arcConfig; with every
        /// group fully enabled it is 120.
        /// </summary>
        public void toByteArray(ref ByteArray data, SmpArcConfig arcConfig)
        {
            data.counter = (ushort)(15 + arcConfig.getULength() + arcConfig.getILength() + arcConfig.getTHDLength());
            // P block averages use index bits 1, 2, 4 and 8 of arcConfig.pwr, each followed by its
            // Pminus value when bit 32 is set. With pwr = 33 (1 + 32), only avg_P1 and avg_Pminus1
            // are written.
            if ((arcConfig.pwr & 1) != 0)
            {
                data.append_float_be(avg_P1);
                // The partner is written right after its base value, matching the interleaving on
                // the read side.
                if ((arcConfig.pwr & 32) != 0)
                {
                    data.append_float_be(avg_Pminus1);
                }
            }
            if ((arcConfig.pwr & 2) != 0)
            {
                data.append_float_be(avg_P2);
                if ((arcConfig.pwr & 32) != 0)
                {
                    data.append_float_be(avg_Pminus2);
                }
            }
            if ((arcConfig.pwr & 4) != 0)
            {
                data.append_float_be(avg_P3);
                if ((arcConfig.pwr & 32) != 0)
                {
                    data.append_float_be(avg_Pminus3);
                }
            }
            if ((arcConfig.pwr & 8) != 0)
            {
                data.append_float_be(avg_P4);
                if ((arcConfig.pwr & 32) != 0)
                {
                    data.append_float_be(avg_Pminus4);
                }
            }
            // P extremes under bit 16: all max values for the enabled indexes come first, then all
            // min values.
            if ((arcConfig.pwr & 16) != 0)
            {
                if ((arcConfig.pwr & 1) != 0)
                {
                    data.append_float_be(max_P1);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(max_Pminus1);
                    }
                }
                if ((arcConfig.pwr & 2) != 0)
                {
                    data.append_float_be(max_P2);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(max_Pminus2);
                    }
                }
                if ((arcConfig.pwr & 4) != 0)
                {
                    data.append_float_be(max_P3);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(max_Pminus3);
                    }
                }
                if ((arcConfig.pwr & 8) != 0)
                {
                    data.append_float_be(max_P4);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(max_Pminus4);
                    }
                }
                // The min row follows the complete max row, which is the order fromByteArray
                // expects.
                if ((arcConfig.pwr & 1) != 0)
                {
                    data.append_float_be(min_P1);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(min_Pminus1);
                    }
                }
                if ((arcConfig.pwr & 2) != 0)
                {
                    data.append_float_be(min_P2);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(min_Pminus2);
                    }
                }
                if ((arcConfig.pwr & 4) != 0)
                {
                    data.append_float_be(min_P3);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(min_Pminus3);
                    }
                }
                if ((arcConfig.pwr & 8) != 0)
                {
                    data.append_float_be(min_P4);
                    if ((arcConfig.pwr & 32) != 0)
                    {
                        data.append_float_be(min_Pminus4);
                    }
                }
            }
            // The Pfh block is appended after P and gated by arcConfig.pwrfh. Example: pwrfh = 9
            // (1 + 8) writes avg_Pfh1 and then avg_Pfh4, two floats.
            if ((arcConfig.pwrfh & 1) != 0)
            {
                data.append_float_be(avg_Pfh1);
                if ((arcConfig.pwrfh & 32) != 0)
                {
                    data.append_float_be(avg_Pfhminus1);
                }
            }
            if ((arcConfig.pwrfh & 2) != 0)
            {
                data.append_float_be(avg_Pfh2);
                if ((arcConfig.pwrfh & 32) != 0)
                {
                    data.append_float_be(avg_Pfhminus2);
                }
            }
            if ((arcConfig.pwrfh & 4) != 0)
            {
                data.append_float_be(avg_Pfh3);
                if ((arcConfig.pwrfh & 32) != 0)
                {
                    data.append_float_be(avg_Pfhminus3);
                }
            }
            if ((arcConfig.pwrfh & 8) != 0)
            {
                data.append_float_be(avg_Pfh4);
                if ((arcConfig.pwrfh & 32) != 0)
                {
                    data.append_float_be(avg_Pfhminus4);
                }
            }
            // Pfh extremes under bit 16 of pwrfh, with the max row before the min row.
            if ((arcConfig.pwrfh & 16) != 0)
            {
                if ((arcConfig.pwrfh & 1) != 0)
                {
                    data.append_float_be(max_Pfh1);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(max_Pfhminus1);
                    }
                }
                if ((arcConfig.pwrfh & 2) != 0)
                {
                    data.append_float_be(max_Pfh2);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(max_Pfhminus2);
                    }
                }
                if ((arcConfig.pwrfh & 4) != 0)
                {
                    data.append_float_be(max_Pfh3);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(max_Pfhminus3);
                    }
                }
                if ((arcConfig.pwrfh & 8) != 0)
                {
                    data.append_float_be(max_Pfh4);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(max_Pfhminus4);
                    }
                }
                // Pfh min row, including partners when bit 32 of pwrfh is set.
                if ((arcConfig.pwrfh & 1) != 0)
                {
                    data.append_float_be(min_Pfh1);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(min_Pfhminus1);
                    }
                }
                if ((arcConfig.pwrfh & 2) != 0)
                {
                    data.append_float_be(min_Pfh2);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(min_Pfhminus2);
                    }
                }
                if ((arcConfig.pwrfh & 4) != 0)
                {
                    data.append_float_be(min_Pfh3);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(min_Pfhminus3);
                    }
                }
                if ((arcConfig.pwrfh & 8) != 0)
                {
                    data.append_float_be(min_Pfh4);
                    if ((arcConfig.pwrfh & 32) != 0)
                    {
                        data.append_float_be(min_Pfhminus4);
                    }
                }
            }

            // The Q block is gated by arcConfig.var and written in the same order as on the read
            // side, averages first.
            if ((arcConfig.var & 1) != 0)
            {
                data.append_float_be(avg_Q1);
                if ((arcConfig.var & 32) != 0)
                {
                    data.append_float_be(avg_Qminus1);
                }
            }
            if ((arcConfig.var & 2) != 0)
            {
                data.append_float_be(avg_Q2);
                if ((arcConfig.var & 32) != 0)
                {
                    data.append_float_be(avg_Qminus2);
                }
            }
            if ((arcConfig.var & 4) != 0)
            {
                data.append_float_be(avg_Q3);
                if ((arcConfig.var & 32) != 0)
                {
                    data.append_float_be(avg_Qminus3);
                }
            }
            if ((arcConfig.var & 8) != 0)
            {
                data.append_float_be(avg_Q4);
                if ((arcConfig.var & 32) != 0)
                {
                    data.append_float_be(avg_Qminus4);
                }
            }
            // Q extremes under bit 16 of var, with the max row first.
            if ((arcConfig.var & 16) != 0)
            {
                if ((arcConfig.var & 1) != 0)
                {
                    data.append_float_be(max_Q1);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(max_Qminus1);
                    }
                }
                if ((arcConfig.var & 2) != 0)
                {
                    data.append_float_be(max_Q2);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(max_Qminus2);
                    }
                }
                if ((arcConfig.var & 4) != 0)
                {
                    data.append_float_be(max_Q3);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(max_Qminus3);
                    }
                }
                if ((arcConfig.var & 8) != 0)
                {
                    data.append_float_be(max_Q4);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(max_Qminus4);
                    }
                }
                // Q min row, mirroring the max row and its partners.
                if ((arcConfig.var & 1) != 0)
                {
                    data.append_float_be(min_Q1);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(min_Qminus1);
                    }
                }
                if ((arcConfig.var & 2) != 0)
                {
                    data.append_float_be(min_Q2);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(min_Qminus2);
                    }
                }
                if ((arcConfig.var & 4) != 0)
                {
                    data.append_float_be(min_Q3);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(min_Qminus3);
                    }
                }
                if ((arcConfig.var & 8) != 0)
                {
                    data.append_float_be(min_Q4);
                    if ((arcConfig.var & 32) != 0)
                    {
                        data.append_float_be(min_Qminus4);
                    }
                }
            }

            // The Qfh block is gated by arcConfig.varfh, the last mask whose bit 32 adds partners.
            if ((arcConfig.varfh & 1) != 0)
            {
                data.append_float_be(avg_Qfh1);
                if ((arcConfig.varfh & 32) != 0)
                {
                    data.append_float_be(avg_Qfhminus1);
                }
            }
            if ((arcConfig.varfh & 2) != 0)
            {
                data.append_float_be(avg_Qfh2);
                if ((arcConfig.varfh & 32) != 0)
                {
                    data.append_float_be(avg_Qfhminus2);
                }
            }
            if ((arcConfig.varfh & 4) != 0)
            {
                data.append_float_be(avg_Qfh3);
                if ((arcConfig.varfh & 32) != 0)
                {
                    data.append_float_be(avg_Qfhminus3);
                }
            }
            if ((arcConfig.varfh & 8) != 0)
            {
                data.append_float_be(avg_Qfh4);
                if ((arcConfig.varfh & 32) != 0)
                {
                    data.append_float_be(avg_Qfhminus4);
                }
            }
            // Qfh extremes under bit 16 of varfh, with the max row first.
            if ((arcConfig.varfh & 16) != 0)
            {
                if ((arcConfig.varfh & 1) != 0)
                {
                    data.append_float_be(max_Qfh1);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(max_Qfhminus1);
                    }
                }
                if ((arcConfig.varfh & 2) != 0)
                {
                    data.append_float_be(max_Qfh2);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(max_Qfhminus2);
                    }
                }
                if ((arcConfig.varfh & 4) != 0)
                {
                    data.append_float_be(max_Qfh3);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(max_Qfhminus3);
                    }
                }
                if ((arcConfig.varfh & 8) != 0)
                {
                    data.append_float_be(max_Qfh4);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(max_Qfhminus4);
                    }
                }
                // Qfh min row, which ends the partnered groups.
                if ((arcConfig.varfh & 1) != 0)
                {
                    data.append_float_be(min_Qfh1);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(min_Qfhminus1);
                    }
                }
                if ((arcConfig.varfh & 2) != 0)
                {
                    data.append_float_be(min_Qfh2);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(min_Qfhminus2);
                    }
                }
                if ((arcConfig.varfh & 4) != 0)
                {
                    data.append_float_be(min_Qfh3);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(min_Qfhminus3);
                    }
                }
                if ((arcConfig.varfh & 8) != 0)
                {
                    data.append_float_be(min_Qfh4);
                    if ((arcConfig.varfh & 32) != 0)
                    {
                        data.append_float_be(min_Qfhminus4);
                    }
                }
            }

            // The S block is gated by arcConfig.VA and has no bit 32 partner. Example: VA = 17 (1
            // + 16) writes avg_S1, max_S1 and min_S1.
            if ((arcConfig.VA & 1) != 0)
            {
                data.append_float_be(avg_S1);
            }
            if ((arcConfig.VA & 2) != 0)
            {
                data.append_float_be(avg_S2);
            }
            if ((arcConfig.VA & 4) != 0)
            {
                data.append_float_be(avg_S3);
            }
            if ((arcConfig.VA & 8) != 0)
            {
                data.append_float_be(avg_S4);
            }
            // S extremes under bit 16 of VA, with the max row first.
            if ((arcConfig.VA & 16) != 0)
            {
                if ((arcConfig.VA & 1) != 0)
                {
                    data.append_float_be(max_S1);
                }
                if ((arcConfig.VA & 2) != 0)
                {
                    data.append_float_be(max_S2);
                }
                if ((arcConfig.VA & 4) != 0)
                {
                    data.append_float_be(max_S3);
                }
                if ((arcConfig.VA & 8) != 0)
                {
                    data.append_float_be(max_S4);
                }
                // S min row, following the full S max row.
                if ((arcConfig.VA & 1) != 0)
                {
                    data.append_float_be(min_S1);
                }
                if ((arcConfig.VA & 2) != 0)
                {
                    data.append_float_be(min_S2);
                }
                if ((arcConfig.VA & 4) != 0)
                {
                    data.append_float_be(min_S3);
                }
                if ((arcConfig.VA & 8) != 0)
                {
                    data.append_float_be(min_S4);
                }
            }
            // The D block is gated by arcConfig.D and is the last section written.
            if ((arcConfig.D & 1) != 0)
            {
                data.append_float_be(avg_D1);
            }
            if ((arcConfig.D & 2) != 0)
            {
                data.append_float_be(avg_D2);
            }
            if ((arcConfig.D & 4) != 0)
            {
                data.append_float_be(avg_D3);
            }
            if ((arcConfig.D & 8) != 0)
            {
                data.append_float_be(avg_D4);
            }
            // D extremes under bit 16 of D, with the max row first.
            if ((arcConfig.D & 16) != 0)
            {
                if ((arcConfig.D & 1) != 0)
                {
                    data.append_float_be(max_D1);
                }
                if ((arcConfig.D & 2) != 0)
                {
                    data.append_float_be(max_D2);
                }
                if ((arcConfig.D & 4) != 0)
                {
                    data.append_float_be(max_D3);
                }
                if ((arcConfig.D & 8) != 0)
                {
                    data.append_float_be(max_D4);
                }
                // D min row. These are the final floats appended, so the block ends here.
                if ((arcConfig.D & 1) != 0)
                {
                    data.append_float_be(min_D1);
                }
                if ((arcConfig.D & 2) != 0)
                {
                    data.append_float_be(min_D2);
                }
                if ((arcConfig.D & 4) != 0)
                {
                    data.append_float_be(min_D3);
                }
                if ((arcConfig.D & 8) != 0)
                {
                    data.append_float_be(min_D4);
                }
            }
        }
    }
}
