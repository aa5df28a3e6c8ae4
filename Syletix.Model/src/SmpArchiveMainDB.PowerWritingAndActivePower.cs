/*
 * Serializes configured power quantities into a byte buffer, and exposes scaled per-channel views
 * of the same quantities as non-persisted float properties. PtoBA reads the bitmask fields of
 * conf.arcConfig to decide which values to append, and in what order. Those values are the
 * average, maximum and minimum aggregates and their minus counterparts. The properties test the
 * same masks: each getter returns NaN unless every bit of its mask is set, and otherwise
 * multiplies the stored value by two installConfig factors. Each setter divides by those same
 * factors to get back the stored form. Channel 4 uses a different pair of factors from channels 1
 * to 3.
 */
namespace Syletix.Model
{
    using DevExpress.Xpo;
    using QUADETOR.Structures;
    using QUADETOR.Structures.SMP;

    public partial class SmpArchiveMainDB : SmpArchiveBase
    {
        /// <summary>
        /// Sets data.counter and then appends the selected values as big-endian floats. The masks
        /// are read in this order: pwr, pwrfh, var, varfh, VA, D. The resulting byte layout depends
        /// entirely on the mask values and on this order. Reordering any block or changing any bit
        /// test shifts every later float, so the layout can only be read back with the same masks
        /// and sequence.
        /// </summary>
        private void PtoBA(ref ByteArray data)
        {
            // counter is assigned, not incremented, so any earlier value is replaced. For example,
            // if the three length getters return 6, 6 and 2, counter becomes 15 + 14 = 29. The
            // cast to ushort wraps modulo 65536 in an unchecked context if the sum is larger.
            data.counter = (ushort) (15 + ((this.conf.arcConfig.getULength() + this.conf.arcConfig.getILength()) + this.conf.arcConfig.getTHDLength()));
            // In each mask, bits 1, 2, 4 and 8 select channels p1 to p4. Bit 0x20 makes the
            // matching minus value follow each selected channel immediately, so positive and minus
            // values are interleaved rather than grouped. For example, pwr = 0x25 gives avg_P.p1,
            // avg_Pminus.p1, avg_P.p3, avg_Pminus.p3.
            if ((this.conf.arcConfig.pwr & 1) != 0)
            {
                // The avg value of a channel is appended whether or not 0x10 is set. Only the max
                // and min blocks depend on that bit.
                data.append_float_be(this.avg_P.p1);
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pminus.p1);
                }
            }
            if ((this.conf.arcConfig.pwr & 2) != 0)
            {
                data.append_float_be(this.avg_P.p2);
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pminus.p2);
                }
            }
            if ((this.conf.arcConfig.pwr & 4) != 0)
            {
                data.append_float_be(this.avg_P.p3);
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pminus.p3);
                }
            }
            if ((this.conf.arcConfig.pwr & 8) != 0)
            {
                data.append_float_be(this.avg_P.p4);
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pminus.p4);
                }
            }
            // Bit 0x10 adds a full max block and then a full min block. Both use the same channel
            // bits and the same 0x20 interleaving as the avg block. It adds entries only for
            // channels that are already selected, so 0x10 alone writes nothing. For example, pwr =
            // 0x33 writes 12 floats: p1, p1 minus, p2 and p2 minus for avg, then the same four for
            // max, then for min.
            if ((this.conf.arcConfig.pwr & 0x10) != 0)
            {
                if ((this.conf.arcConfig.pwr & 1) != 0)
                {
                    data.append_float_be(this.max_P.p1);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pminus.p1);
                    }
                }
                if ((this.conf.arcConfig.pwr & 2) != 0)
                {
                    data.append_float_be(this.max_P.p2);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pminus.p2);
                    }
                }
                if ((this.conf.arcConfig.pwr & 4) != 0)
                {
                    data.append_float_be(this.max_P.p3);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pminus.p3);
                    }
                }
                if ((this.conf.arcConfig.pwr & 8) != 0)
                {
                    data.append_float_be(this.max_P.p4);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pminus.p4);
                    }
                }
                // The min entries start only after every max entry has been written. So the max
                // and min of one channel are not next to each other in the buffer.
                if ((this.conf.arcConfig.pwr & 1) != 0)
                {
                    data.append_float_be(this.min_P.p1);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pminus.p1);
                    }
                }
                if ((this.conf.arcConfig.pwr & 2) != 0)
                {
                    data.append_float_be(this.min_P.p2);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pminus.p2);
                    }
                }
                if ((this.conf.arcConfig.pwr & 4) != 0)
                {
                    data.append_float_be(this.min_P.p3);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pminus.p3);
                    }
                }
                if ((this.conf.arcConfig.pwr & 8) != 0)
                {
                    data.append_float_be(this.min_P.p4);
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pminus.p4);
                    }
                }
            }
            // pwrfh applies the avg, max, min pattern to the Pfh and Pfhminus aggregates. Its bit
            // meanings are the same as pwr, and its output is appended after everything pwr
            // produced.
            if ((this.conf.arcConfig.pwrfh & 1) != 0)
            {
                data.append_float_be(this.avg_Pfh.p1);
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pfhminus.p1);
                }
            }
            if ((this.conf.arcConfig.pwrfh & 2) != 0)
            {
                data.append_float_be(this.avg_Pfh.p2);
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pfhminus.p2);
                }
            }
            if ((this.conf.arcConfig.pwrfh & 4) != 0)
            {
                data.append_float_be(this.avg_Pfh.p3);
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pfhminus.p3);
                }
            }
            if ((this.conf.arcConfig.pwrfh & 8) != 0)
            {
                data.append_float_be(this.avg_Pfh.p4);
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Pfhminus.p4);
                }
            }
            // As with pwr, 0x10 on pwrfh adds max and min entries only for the channels selected
            // by bits 1 to 8.
            if ((this.conf.arcConfig.pwrfh & 0x10) != 0)
            {
                if ((this.conf.arcConfig.pwrfh & 1) != 0)
                {
                    data.append_float_be(this.max_Pfh.p1);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pfhminus.p1);
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 2) != 0)
                {
                    data.append_float_be(this.max_Pfh.p2);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pfhminus.p2);
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 4) != 0)
                {
                    data.append_float_be(this.max_Pfh.p3);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pfhminus.p3);
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 8) != 0)
                {
                    data.append_float_be(this.max_Pfh.p4);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Pfhminus.p4);
                    }
                }
                // The Pfh min block follows the complete Pfh max block, matching the ordering used
                // for P.
                if ((this.conf.arcConfig.pwrfh & 1) != 0)
                {
                    data.append_float_be(this.min_Pfh.p1);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pfhminus.p1);
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 2) != 0)
                {
                    data.append_float_be(this.min_Pfh.p2);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pfhminus.p2);
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 4) != 0)
                {
                    data.append_float_be(this.min_Pfh.p3);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pfhminus.p3);
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 8) != 0)
                {
                    data.append_float_be(this.min_Pfh.p4);
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Pfhminus.p4);
                    }
                }
            }
            // var uses the same bit layout for the Q and Qminus aggregates. Its values come after
            // all Pfh output.
            if ((this.conf.arcConfig.var & 1) != 0)
            {
                data.append_float_be(this.avg_Q.p1);
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qminus.p1);
                }
            }
            if ((this.conf.arcConfig.var & 2) != 0)
            {
                data.append_float_be(this.avg_Q.p2);
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qminus.p2);
                }
            }
            if ((this.conf.arcConfig.var & 4) != 0)
            {
                data.append_float_be(this.avg_Q.p3);
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qminus.p3);
                }
            }
            if ((this.conf.arcConfig.var & 8) != 0)
            {
                data.append_float_be(this.avg_Q.p4);
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qminus.p4);
                }
            }
            // With 0x10 set, Q max values for the selected channels are written, each followed by
            // its Qminus max if 0x20 is set. All Q min values come after them.
            if ((this.conf.arcConfig.var & 0x10) != 0)
            {
                if ((this.conf.arcConfig.var & 1) != 0)
                {
                    data.append_float_be(this.max_Q.p1);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qminus.p1);
                    }
                }
                if ((this.conf.arcConfig.var & 2) != 0)
                {
                    data.append_float_be(this.max_Q.p2);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qminus.p2);
                    }
                }
                if ((this.conf.arcConfig.var & 4) != 0)
                {
                    data.append_float_be(this.max_Q.p3);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qminus.p3);
                    }
                }
                if ((this.conf.arcConfig.var & 8) != 0)
                {
                    data.append_float_be(this.max_Q.p4);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qminus.p4);
                    }
                }
                if ((this.conf.arcConfig.var & 1) != 0)
                {
                    data.append_float_be(this.min_Q.p1);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qminus.p1);
                    }
                }
                if ((this.conf.arcConfig.var & 2) != 0)
                {
                    data.append_float_be(this.min_Q.p2);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qminus.p2);
                    }
                }
                if ((this.conf.arcConfig.var & 4) != 0)
                {
                    data.append_float_be(this.min_Q.p3);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qminus.p3);
                    }
                }
                if ((this.conf.arcConfig.var & 8) != 0)
                {
                    data.append_float_be(this.min_Q.p4);
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qminus.p4);
                    }
                }
            }
            // varfh repeats the scheme for Qfh and Qfhminus. It is the last of the four masks
            // whose bit 0x20 is honoured.
            if ((this.conf.arcConfig.varfh & 1) != 0)
            {
                data.append_float_be(this.avg_Qfh.p1);
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qfhminus.p1);
                }
            }
            if ((this.conf.arcConfig.varfh & 2) != 0)
            {
                data.append_float_be(this.avg_Qfh.p2);
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qfhminus.p2);
                }
            }
            if ((this.conf.arcConfig.varfh & 4) != 0)
            {
                data.append_float_be(this.avg_Qfh.p3);
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qfhminus.p3);
                }
            }
            if ((this.conf.arcConfig.varfh & 8) != 0)
            {
                data.append_float_be(this.avg_Qfh.p4);
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    data.append_float_be(this.avg_Qfhminus.p4);
                }
            }
            // A varfh value of 0x10 with no channel bits produces no entries, the same as for the
            // other masks.
            if ((this.conf.arcConfig.varfh & 0x10) != 0)
            {
                if ((this.conf.arcConfig.varfh & 1) != 0)
                {
                    data.append_float_be(this.max_Qfh.p1);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qfhminus.p1);
                    }
                }
                if ((this.conf.arcConfig.varfh & 2) != 0)
                {
                    data.append_float_be(this.max_Qfh.p2);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qfhminus.p2);
                    }
                }
                if ((this.conf.arcConfig.varfh & 4) != 0)
                {
                    data.append_float_be(this.max_Qfh.p3);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qfhminus.p3);
                    }
                }
                if ((this.conf.arcConfig.varfh & 8) != 0)
                {
                    data.append_float_be(this.max_Qfh.p4);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.max_Qfhminus.p4);
                    }
                }
                if ((this.conf.arcConfig.varfh & 1) != 0)
                {
                    data.append_float_be(this.min_Qfh.p1);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qfhminus.p1);
                    }
                }
                if ((this.conf.arcConfig.varfh & 2) != 0)
                {
                    data.append_float_be(this.min_Qfh.p2);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qfhminus.p2);
                    }
                }
                if ((this.conf.arcConfig.varfh & 4) != 0)
                {
                    data.append_float_be(this.min_Qfh.p3);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qfhminus.p3);
                    }
                }
                if ((this.conf.arcConfig.varfh & 8) != 0)
                {
                    data.append_float_be(this.min_Qfh.p4);
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        data.append_float_be(this.min_Qfhminus.p4);
                    }
                }
            }
            // VA has no 0x20 test, so no minus values are written for S, and bit 0x20 in VA does
            // not change the output. For example, VA = 0x13 appends avg_S p1 and p2, then max_S p1
            // and p2, then min_S p1 and p2.
            if ((this.conf.arcConfig.VA & 1) != 0)
            {
                data.append_float_be(this.avg_S.p1);
            }
            if ((this.conf.arcConfig.VA & 2) != 0)
            {
                data.append_float_be(this.avg_S.p2);
            }
            if ((this.conf.arcConfig.VA & 4) != 0)
            {
                data.append_float_be(this.avg_S.p3);
            }
            if ((this.conf.arcConfig.VA & 8) != 0)
            {
                data.append_float_be(this.avg_S.p4);
            }
            // For S, 0x10 adds max values for the selected channels and then min values, with no
            // interleaved entries.
            if ((this.conf.arcConfig.VA & 0x10) != 0)
            {
                if ((this.conf.arcConfig.VA & 1) != 0)
                {
                    data.append_float_be(this.max_S.p1);
                }
                if ((this.conf.arcConfig.VA & 2) != 0)
                {
                    data.append_float_be(this.max_S.p2);
                }
                if ((this.conf.arcConfig.VA & 4) != 0)
                {
                    data.append_float_be(this.max_S.p3);
                }
                if ((this.conf.arcConfig.VA & 8) != 0)
                {
                    data.append_float_be(this.max_S.p4);
                }
                if ((this.conf.arcConfig.VA & 1) != 0)
                {
                    data.append_float_be(this.min_S.p1);
                }
                if ((this.conf.arcConfig.VA & 2) != 0)
                {
                    data.append_float_be(this.min_S.p2);
                }
                if ((this.conf.arcConfig.VA & 4) != 0)
                {
                    data.append_float_be(this.min_S.p3);
                }
                if ((this.conf.arcConfig.VA & 8) != 0)
                {
                    data.append_float_be(this.min_S.p4);
                }
            }
            // D follows the VA pattern: up to four avg values, then, if 0x10 is set, up to four
            // max and four min, with no minus counterparts. These are the last values this method
            // appends.
            if ((this.conf.arcConfig.D & 1) != 0)
            {
                data.append_float_be(this.avg_D.p1);
            }
            if ((this.conf.arcConfig.D & 2) != 0)
            {
                data.append_float_be(this.avg_D.p2);
            }
            if ((this.conf.arcConfig.D & 4) != 0)
            {
                data.append_float_be(this.avg_D.p3);
            }
            if ((this.conf.arcConfig.D & 8) != 0)
            {
                data.append_float_be(this.avg_D.p4);
            }
            // If D has only channel bits set, the buffer ends with the avg values. The max and min
            // of D appear only when 0x10 is also set.
            if ((this.conf.arcConfig.D & 0x10) != 0)
            {
                if ((this.conf.arcConfig.D & 1) != 0)
                {
                    data.append_float_be(this.max_D.p1);
                }
                if ((this.conf.arcConfig.D & 2) != 0)
                {
                    data.append_float_be(this.max_D.p2);
                }
                if ((this.conf.arcConfig.D & 4) != 0)
                {
                    data.append_float_be(this.max_D.p3);
                }
                if ((this.conf.arcConfig.D & 8) != 0)
                {
                    data.append_float_be(this.max_D.p4);
                }
                if ((this.conf.arcConfig.D & 1) != 0)
                {
                    data.append_float_be(this.min_D.p1);
                }
                if ((this.conf.arcConfig.D & 2) != 0)
                {
                    data.append_float_be(this.min_D.p2);
                }
                if ((this.conf.arcConfig.D & 4) != 0)
                {
                    data.append_float_be(this.min_D.p3);
                }
                if ((this.conf.arcConfig.D & 8) != 0)
                {
                    data.append_float_be(this.min_D.p4);
                }
            }
        }

        /// <summary>
        /// The getter returns NaN when bit 1 of pwr is clear, so an unselected quantity reads as
        /// not-a-number rather than zero. NonPersistent keeps XPO from mapping the property to a
        /// column. ArcConfigAtr carries the same field name and mask that the getter tests, so the
        /// two must change together.
        /// </summary>
        [ArcConfigAtr("pwr", 1), QuantityDescript("P1", "W", "P", "avg"), NonPersistent]
        public float avg_P1c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 1) == 0)
                {
                    return float.NaN;
                }
                // The stored avg_P._p1 is multiplied by MTNc and then by MTPc. For example, a
                // stored 2.5 with MTNc 40 and MTPc 3 reads as 300.
                return (this.avg_P._p1 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            // The setter does not check the mask, so it writes the backing field even when the
            // getter would return NaN.
            set
            {
                // The setter reverses the getter by dividing by MTNc and then by MTPc: 300 / 40 /
                // 3 stores 2.5. Float rounding can make a set-then-get round trip differ in the
                // last bits. If either factor is zero, float division gives infinity or NaN
                // instead of throwing.
                this.avg_P._p1 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Same as avg_P1c, except that it tests bit 2 of pwr and scales avg_P._p2 with MTNc and
        /// MTPc.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwr", 2), QuantityDescript("P2", "W", "P", "avg")]
        public float avg_P2c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 2) == 0)
                {
                    return float.NaN;
                }
                return (this.avg_P._p2 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_P._p2 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Tests bit 4 of pwr and scales avg_P._p3 with the channel 1 to 3 factors.
        /// </summary>
        [ArcConfigAtr("pwr", 4), QuantityDescript("P3", "W", "P", "avg"), NonPersistent]
        public float avg_P3c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 4) == 0)
                {
                    return float.NaN;
                }
                return (this.avg_P._p3 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_P._p3 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Channel 4 uses MTNNc and MTPNc instead of MTNc and MTPc in both getter and setter. Every
        /// p4 property in this file does the same, while p1 to p3 use the other pair.
        /// </summary>
        [NonPersistent, QuantityDescript("P4", "W", "P", "avg"), ArcConfigAtr("pwr", 8)]
        public float avg_P4c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 8) == 0)
                {
                    return float.NaN;
                }
                // For example, a stored 1.5 with MTNNc 20 and MTPNc 4 reads as 120. Changing only
                // MTNc leaves this value unchanged.
                return (this.avg_P._p4 * this.conf.installConfig.MTNNc) * this.conf.installConfig.MTPNc;
            }
            set
            {
                this.avg_P._p4 = (value / this.conf.installConfig.MTNNc) / this.conf.installConfig.MTPNc;
            }
        }

        /// <summary>
        /// Min and max getters need both the channel bit and 0x10. The test is (pwr &amp; mask) !=
        /// mask, so a partial match still gives NaN. For example, pwr = 0x15 passes 0x11 because
        /// 0x15 &amp; 0x11 = 0x11, but fails 0x12 because 0x15 &amp; 0x12 = 0x10.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwr", 0x11), QuantityDescript("P1", "W", "P", "min")]
        public float min_P1c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x11) != 0x11)
                {
                    return float.NaN;
                }
                return (this.min_P._p1 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.min_P._p1 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Needs bit 2 together with 0x10. Its setter writes min_P._p2 using the MTNc and MTPc
        /// factors.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwr", 0x12), QuantityDescript("P2", "W", "P", "min")]
        public float min_P2c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x12) != 0x12)
                {
                    return float.NaN;
                }
                return (this.min_P._p2 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.min_P._p2 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// The mask 20 is decimal and equals 0x14, which is 0x10 plus channel bit 4. That matches
        /// the hex masks of the neighbouring properties, and the attribute and the getter use the
        /// same value.
        /// </summary>
        [NonPersistent, QuantityDescript("P3", "W", "P", "min"), ArcConfigAtr("pwr", 20)]
        public float min_P3c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 20) != 20)
                {
                    return float.NaN;
                }
                return (this.min_P._p3 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.min_P._p3 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x18 is 0x10 plus channel bit 8. Because this is channel 4, the value is scaled with
        /// MTNNc and MTPNc.
        /// </summary>
        [ArcConfigAtr("pwr", 0x18), NonPersistent, QuantityDescript("P4", "W", "P", "min")]
        public float min_P4c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x18) != 0x18)
                {
                    return float.NaN;
                }
                return (this.min_P._p4 * this.conf.installConfig.MTNNc) * this.conf.installConfig.MTPNc;
            }
            set
            {
                this.min_P._p4 = (value / this.conf.installConfig.MTNNc) / this.conf.installConfig.MTPNc;
            }
        }

        /// <summary>
        /// Max getters use the same masks as the min getters but read the separate max_P aggregate,
        /// so setting this property leaves min_P unchanged. PtoBA writes max before min, even
        /// though the min properties are declared first here.
        /// </summary>
        [NonPersistent, QuantityDescript("P1", "W", "P", "max"), ArcConfigAtr("pwr", 0x11)]
        public float max_P1c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x11) != 0x11)
                {
                    return float.NaN;
                }
                return (this.max_P._p1 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.max_P._p1 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x12 is 0x10 plus channel bit 2, the same mask used by min_P2c.
        /// </summary>
        [QuantityDescript("P2", "W", "P", "max"), ArcConfigAtr("pwr", 0x12), NonPersistent]
        public float max_P2c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x12) != 0x12)
                {
                    return float.NaN;
                }
                return (this.max_P._p2 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.max_P._p2 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Decimal 20 again stands for 0x14, which is 0x10 plus channel bit 4.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwr", 20), QuantityDescript("P3", "W", "P", "max")]
        public float max_P3c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 20) != 20)
                {
                    return float.NaN;
                }
                return (this.max_P._p3 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.max_P._p3 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Uses the channel 4 factors MTNNc and MTPNc, with mask 0x18.
        /// </summary>
        [ArcConfigAtr("pwr", 0x18), QuantityDescript("P4", "W", "P", "max"), NonPersistent]
        public float max_P4c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x18) != 0x18)
                {
                    return float.NaN;
                }
                return (this.max_P._p4 * this.conf.installConfig.MTNNc) * this.conf.installConfig.MTPNc;
            }
            set
            {
                this.max_P._p4 = (value / this.conf.installConfig.MTNNc) / this.conf.installConfig.MTPNc;
            }
        }

        /// <summary>
        /// Minus getters need the channel bit plus 0x20. These are the same bits under which PtoBA
        /// interleaves a minus value after the positive one. With pwr = 0x01 this returns NaN,
        /// while avg_P1c returns a value.
        /// </summary>
        [QuantityDescript("P-1", "W", "P-", "avg"), ArcConfigAtr("pwr", 0x21), NonPersistent]
        public float avg_Pminus1c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x21) != 0x21)
                {
                    return float.NaN;
                }
                return (this.avg_Pminus._p1 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Pminus._p1 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x22 is 0x20 plus channel bit 2. The value is scaled from avg_Pminus._p2 with MTNc and
        /// MTPc.
        /// </summary>
        [ArcConfigAtr("pwr", 0x22), NonPersistent, QuantityDescript("P-2", "W", "P-", "avg")]
        public float avg_Pminus2c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x22) != 0x22)
                {
                    return float.NaN;
                }
                return (this.avg_Pminus._p2 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Pminus._p2 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x24 is 0x20 plus channel bit 4.
        /// </summary>
        [ArcConfigAtr("pwr", 0x24), QuantityDescript("P-3", "W", "P-", "avg"), NonPersistent]
        public float avg_Pminus3c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x24) != 0x24)
                {
                    return float.NaN;
                }
                return (this.avg_Pminus._p3 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Pminus._p3 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Decimal 40 equals 0x28, which is 0x20 plus channel bit 8. As a channel 4 value it uses
        /// MTNNc and MTPNc.
        /// </summary>
        [QuantityDescript("P-4", "W", "P-", "avg"), NonPersistent, ArcConfigAtr("pwr", 40)]
        public float avg_Pminus4c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 40) != 40)
                {
                    return float.NaN;
                }
                return (this.avg_Pminus._p4 * this.conf.installConfig.MTNNc) * this.conf.installConfig.MTPNc;
            }
            set
            {
                this.avg_Pminus._p4 = (value / this.conf.installConfig.MTNNc) / this.conf.installConfig.MTPNc;
            }
        }

        /// <summary>
        /// Requires all of 0x31: the channel bit, 0x10 for min and max, and 0x20 for minus. For
        /// example, pwr = 0x21 fails because 0x21 &amp; 0x31 = 0x21, which is not 0x31.
        /// </summary>
        [NonPersistent, QuantityDescript("P-1", "W", "P-", "min"), ArcConfigAtr("pwr", 0x31)]
        public float min_Pminus1c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x31) != 0x31)
                {
                    return float.NaN;
                }
                return (this.min_Pminus._p1 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.min_Pminus._p1 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Decimal 50 equals 0x32, which is 0x30 plus channel bit 2.
        /// </summary>
        [ArcConfigAtr("pwr", 50), NonPersistent, QuantityDescript("P-2", "W", "P-", "min")]
        public float min_Pminus2c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 50) != 50)
                {
                    return float.NaN;
                }
                return (this.min_Pminus._p2 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.min_Pminus._p2 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x34 is 0x30 plus channel bit 4. The setter writes min_Pminus._p3.
        /// </summary>
        [QuantityDescript("P-3", "W", "P-", "min"), NonPersistent, ArcConfigAtr("pwr", 0x34)]
        public float min_Pminus3c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x34) != 0x34)
                {
                    return float.NaN;
                }
                return (this.min_Pminus._p3 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.min_Pminus._p3 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x38 is 0x30 plus channel bit 8, scaled with the channel 4 factors.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwr", 0x38), QuantityDescript("P-4", "W", "P-", "min")]
        public float min_Pminus4c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x38) != 0x38)
                {
                    return float.NaN;
                }
                return (this.min_Pminus._p4 * this.conf.installConfig.MTNNc) * this.conf.installConfig.MTPNc;
            }
            set
            {
                this.min_Pminus._p4 = (value / this.conf.installConfig.MTNNc) / this.conf.installConfig.MTPNc;
            }
        }

        /// <summary>
        /// Uses the same 0x31 mask as min_Pminus1c but reads and writes the separate max_Pminus
        /// aggregate.
        /// </summary>
        [ArcConfigAtr("pwr", 0x31), NonPersistent, QuantityDescript("P-1", "W", "P-", "max")]
        public float max_Pminus1c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x31) != 0x31)
                {
                    return float.NaN;
                }
                return (this.max_Pminus._p1 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.max_Pminus._p1 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Decimal 50 is 0x32 here as well, so bit 0x20, bit 0x10 and channel bit 2 must all be
        /// set.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwr", 50), QuantityDescript("P-2", "W", "P-", "max")]
        public float max_Pminus2c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 50) != 50)
                {
                    return float.NaN;
                }
                return (this.max_Pminus._p2 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.max_Pminus._p2 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x34 requires 0x20, 0x10 and channel bit 4 together.
        /// </summary>
        [ArcConfigAtr("pwr", 0x34), QuantityDescript("P-3", "W", "P-", "max"), NonPersistent]
        public float max_Pminus3c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x34) != 0x34)
                {
                    return float.NaN;
                }
                return (this.max_Pminus._p3 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.max_Pminus._p3 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// 0x38 requires 0x20, 0x10 and channel bit 8. Its value is scaled with MTNNc and MTPNc.
        /// </summary>
        [ArcConfigAtr("pwr", 0x38), NonPersistent, QuantityDescript("P-4", "W", "P-", "max")]
        public float max_Pminus4c
        {
            get
            {
                if ((this.conf.arcConfig.pwr & 0x38) != 0x38)
                {
                    return float.NaN;
                }
                return (this.max_Pminus._p4 * this.conf.installConfig.MTNNc) * this.conf.installConfig.MTPNc;
            }
            set
            {
                this.max_Pminus._p4 = (value / this.conf.installConfig.MTNNc) / this.conf.installConfig.MTPNc;
            }
        }

        /// <summary>
        /// Tests pwrfh instead of pwr, but scales with the same MTNc and MTPc factors as the P
        /// properties. Bit 1 of pwrfh is also the bit that makes PtoBA append the channel 1 value
        /// of avg_Pfh.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwrfh", 1), QuantityDescript("Pfh1", "W", "Pfh", "avg")]
        public float avg_Pfh1c
        {
            get
            {
                if ((this.conf.arcConfig.pwrfh & 1) == 0)
                {
                    return float.NaN;
                }
                return (this.avg_Pfh._p1 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Pfh._p1 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Tests bit 2 of pwrfh. The setter writes avg_Pfh._p2 without checking the mask.
        /// </summary>
        [NonPersistent, QuantityDescript("Pfh2", "W", "Pfh", "avg"), ArcConfigAtr("pwrfh", 2)]
        public float avg_Pfh2c
        {
            get
            {
                if ((this.conf.arcConfig.pwrfh & 2) == 0)
                {
                    return float.NaN;
                }
                return (this.avg_Pfh._p2 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Pfh._p2 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }

        /// <summary>
        /// Tests bit 4 of pwrfh and uses the channel 1 to 3 factors, so a zero MTNc or MTPc affects
        /// it the same way as the P properties.
        /// </summary>
        [NonPersistent, ArcConfigAtr("pwrfh", 4), QuantityDescript("Pfh3", "W", "Pfh", "avg")]
        public float avg_Pfh3c
        {
            get
            {
                if ((this.conf.arcConfig.pwrfh & 4) == 0)
                {
                    return float.NaN;
                }
                return (this.avg_Pfh._p3 * this.conf.installConfig.MTNc) * this.conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Pfh._p3 = (value / this.conf.installConfig.MTNc) / this.conf.installConfig.MTPc;
            }
        }
    }
}
