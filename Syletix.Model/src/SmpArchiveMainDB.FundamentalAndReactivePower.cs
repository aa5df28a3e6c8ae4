/*
 * Exposes archived watt (W) and VAr quantities as calculated float properties that convert between
 * raw per-channel values held in backing structs and scaled values. Each getter tests bits of a
 * mask field in conf.arcConfig (pwrfh, var or varfh) and returns float.NaN when the required bits
 * are absent. Otherwise it multiplies the raw member _p1 to _p4 of the matching avg_, min_ or max_
 * struct by two conf.installConfig factors. Each setter divides by the same pair, so a value
 * round-trips up to float rounding, and it writes without checking the mask. Channels 1 to 3 use
 * MTNc and MTPc, channel 4 uses MTNNc and MTPNc, and all of these are read on every call, so
 * changing conf changes reported values without touching stored data.
 */
using DevExpress.Xpo;
using QUADETOR.Structures.SMP;

namespace Syletix.Model
{
    public partial class SmpArchiveMainDB : SmpArchiveBase
    {
        #region avg_Pfh
        /// <summary>
        /// NonPersistent keeps XPO from mapping this calculated property to a column. The
        /// ArcConfigAtrAttribute arguments repeat the field and mask that the getter tests, so the
        /// two must be edited together.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x08), QuantityDescriptAttribute("Pfh4", "W", "Pfh", "avg")]
        public float avg_Pfh4c
        {
            get
            {
                // Averages need only their channel bit, so any pwrfh with bit 0x08 set passes, for
                // example 0x08, 0x0F or 0x18.
                if ((conf.arcConfig.pwrfh & 0x08) == 0)
                    return float.NaN;
                // Channel 4 scales by MTNNc and MTPNc, not by the MTNc/MTPc pair of channels 1 to
                // 3. Raw 0.5 with MTNNc 200 and MTPNc 1 returns 100.
                return avg_Pfh._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Inverse of the getter: dividing by both factors in turn restores the raw value,
                // so writing 100 with the factors above stores 0.5.
                avg_Pfh._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        /// <summary>
        /// Min and max share masks: 0x11 joins bit 0x10 to channel bit 0x01, and max_Pfh1c is gated
        /// by the same 0x11.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x11), QuantityDescriptAttribute("Pfh1", "W", "Pfh", "min")]
        public float min_Pfh1c
        {
            get
            {
                // Both bits are required, so the masked value is compared with the full mask
                // rather than with zero. pwrfh 0x01 masks to 0x01 and yields NaN, while 0x11 or
                // 0x1F pass.
                if ((conf.arcConfig.pwrfh & 0x11) != 0x11)
                    return float.NaN;
                // Raw 1.2 with MTNc 50 and MTPc 10 returns 600.
                return min_Pfh._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // The setter does not consult pwrfh, so a value written while the bits are clear
                // is stored but reads back as NaN until the mask enables it.
                min_Pfh._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        /// <summary>
        /// Mask 0x12 is also used by max_Pfh2c, so one pwrfh setting enables or hides both extremes
        /// of channel 2 together.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x12), QuantityDescriptAttribute("Pfh2", "W", "Pfh", "min")]
        public float min_Pfh2c
        {
            get
            {
                // pwrfh 0x13 masks to 0x12 here and enables this value, but the same 0x13 masks to
                // 0x10 against 0x14 and leaves channel 3 as NaN.
                if ((conf.arcConfig.pwrfh & 0x12) != 0x12)
                    return float.NaN;
                return min_Pfh._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // With MTNc 20 and MTPc 5, writing 300 stores 300 / 20 / 5 = 3.
                min_Pfh._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x14), QuantityDescriptAttribute("Pfh3", "W", "Pfh", "min")]
        public float min_Pfh3c
        {
            get
            {
                // pwrfh 0x04 alone masks to 0x04, which differs from 0x14, so this minimum stays
                // NaN until bit 0x10 is added.
                if ((conf.arcConfig.pwrfh & 0x14) != 0x14)
                    return float.NaN;
                return min_Pfh._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // The division order does not affect the result beyond rounding: with MTNc 4 and
                // MTPc 25, writing 50 stores 0.5 either way.
                min_Pfh._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        /// <summary>
        /// Uses the channel 4 minimum mask 0x18 together with the channel 4 factor pair, like
        /// avg_Pfh4c.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x18), QuantityDescriptAttribute("Pfh4", "W", "Pfh", "min")]
        public float min_Pfh4c
        {
            get
            {
                // pwrfh 0x08 passes the avg_Pfh4c test but masks to 0x08 here, so the minimum
                // reads NaN until 0x10 is also set.
                if ((conf.arcConfig.pwrfh & 0x18) != 0x18)
                    return float.NaN;
                // Raw 0.25 with MTNNc 400 and MTPNc 2 returns 200. A change to MTNc or MTPc has no
                // effect on this channel.
                return min_Pfh._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                min_Pfh._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        /// <summary>
        /// Reads max_Pfh instead of min_Pfh but is gated by the same 0x11 mask as min_Pfh1c, so
        /// both report NaN or both report values.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x11), QuantityDescriptAttribute("Pfh1", "W", "Pfh", "max")]
        public float max_Pfh1c
        {
            get
            {
                if ((conf.arcConfig.pwrfh & 0x11) != 0x11)
                    return float.NaN;
                // Same scaling as min_Pfh1c; only the source struct differs.
                return max_Pfh._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Pfh._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        /// <summary>
        /// Channel 2 maximum, enabled by the same pwrfh bits 0x10 and 0x02 as min_Pfh2c.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x12), QuantityDescriptAttribute("Pfh2", "W", "Pfh", "max")]
        public float max_Pfh2c
        {
            get
            {
                if ((conf.arcConfig.pwrfh & 0x12) != 0x12)
                    return float.NaN;
                return max_Pfh._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Stores into max_Pfh, leaving min_Pfh._p2 untouched even though both share one
                // gate.
                max_Pfh._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x14), QuantityDescriptAttribute("Pfh3", "W", "Pfh", "max")]
        public float max_Pfh3c
        {
            get
            {
                // pwrfh 0x1B has bits 0x10, 0x08, 0x02 and 0x01; it masks to 0x10 here and yields
                // NaN because bit 0x04 is missing.
                if ((conf.arcConfig.pwrfh & 0x14) != 0x14)
                    return float.NaN;
                return max_Pfh._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Writing NaN stores NaN, since dividing NaN gives NaN.
                max_Pfh._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x18), QuantityDescriptAttribute("Pfh4", "W", "Pfh", "max")]
        public float max_Pfh4c
        {
            get
            {
                // pwrfh 0x18 enables this maximum and min_Pfh4c, and also avg_Pfh4c because its
                // single-bit test sees 0x08.
                if ((conf.arcConfig.pwrfh & 0x18) != 0x18)
                    return float.NaN;
                return max_Pfh._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Channel 4 divides by MTNNc and MTPNc, matching its getter; mixing in MTNc here
                // would break the round trip.
                max_Pfh._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }
        #endregion
        #region avg_Pfhminus
        /// <summary>
        /// The minus groups add bit 0x20 to every mask: averages use 0x21 to 0x28, and min/max use
        /// 0x31 to 0x38, which also include 0x10.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x21), QuantityDescriptAttribute("Pfh-1", "W", "Pfh-", "avg")]
        public float avg_Pfhminus1c
        {
            get
            {
                // Unlike avg_Pfh4c, this average needs two bits. pwrfh 0x01 masks to 0x01 and
                // gives NaN, while 0x21 passes.
                if ((conf.arcConfig.pwrfh & 0x21) != 0x21)
                    return float.NaN;
                // Raw -2 with MTNc 30 and MTPc 4 returns -240; the sign passes through unchanged.
                return avg_Pfhminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Writes avg_Pfhminus, a separate struct from avg_Pfh, so the plain and minus
                // values of one channel are stored independently.
                avg_Pfhminus._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x22), QuantityDescriptAttribute("Pfh-2", "W", "Pfh-", "avg")]
        public float avg_Pfhminus2c
        {
            get
            {
                // pwrfh 0x22 passes here but masks to 0x22 against min_Pfhminus2c's 0x32 and gives
                // NaN there.
                if ((conf.arcConfig.pwrfh & 0x22) != 0x22)
                    return float.NaN;
                return avg_Pfhminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // With MTNc 8 and MTPc 2, writing 64 stores 4.
                avg_Pfhminus._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x24), QuantityDescriptAttribute("Pfh-3", "W", "Pfh-", "avg")]
        public float avg_Pfhminus3c
        {
            get
            {
                // pwrfh 0x3F has every bit from 0x01 to 0x20 and therefore passes each pwrfh mask
                // used in this class.
                if ((conf.arcConfig.pwrfh & 0x24) != 0x24)
                    return float.NaN;
                return avg_Pfhminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Setting this property while pwrfh lacks 0x20 still updates avg_Pfhminus._p3.
                avg_Pfhminus._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x28), QuantityDescriptAttribute("Pfh-4", "W", "Pfh-", "avg")]
        public float avg_Pfhminus4c
        {
            get
            {
                // pwrfh 0x08 masks to 0x08 and pwrfh 0x20 masks to 0x20; only when both bits are
                // present does this read a value.
                if ((conf.arcConfig.pwrfh & 0x28) != 0x28)
                    return float.NaN;
                // Channel 4 of the minus average still uses the MTNNc/MTPNc pair.
                return avg_Pfhminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                avg_Pfhminus._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        /// <summary>
        /// Mask 0x31 needs three bits at once: 0x10, 0x20 and channel bit 0x01.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x31), QuantityDescriptAttribute("Pfh-1", "W", "Pfh-", "min")]
        public float min_Pfhminus1c
        {
            get
            {
                // pwrfh 0x21 masks to 0x21 and reads NaN here although avg_Pfhminus1c reads a
                // value; 0x11 fails too because 0x20 is missing.
                if ((conf.arcConfig.pwrfh & 0x31) != 0x31)
                    return float.NaN;
                return min_Pfhminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Stored raw value is value / MTNc / MTPc, for example 90 / 3 / 10 = 3.
                min_Pfhminus._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x32), QuantityDescriptAttribute("Pfh-2", "W", "Pfh-", "min")]
        public float min_Pfhminus2c
        {
            get
            {
                // pwrfh 0x32 passes; 0x30 masks to 0x30 and gives NaN because channel bit 0x02 is
                // clear.
                if ((conf.arcConfig.pwrfh & 0x32) != 0x32)
                    return float.NaN;
                return min_Pfhminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                min_Pfhminus._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x34), QuantityDescriptAttribute("Pfh-3", "W", "Pfh-", "min")]
        public float min_Pfhminus3c
        {
            get
            {
                // pwrfh 0x3B has bits 0x20, 0x10, 0x08, 0x02 and 0x01; it masks to 0x30 and yields
                // NaN because 0x04 is missing.
                if ((conf.arcConfig.pwrfh & 0x34) != 0x34)
                    return float.NaN;
                return min_Pfhminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                min_Pfhminus._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x38), QuantityDescriptAttribute("Pfh-4", "W", "Pfh-", "min")]
        public float min_Pfhminus4c
        {
            get
            {
                // The full three-bit test applies to channel 4 as well, so pwrfh 0x28 alone leaves
                // this minimum NaN.
                if ((conf.arcConfig.pwrfh & 0x38) != 0x38)
                    return float.NaN;
                return min_Pfhminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Channel 4 of min_Pfhminus divides by MTNNc and MTPNc.
                min_Pfhminus._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        /// <summary>
        /// Maximum counterpart of min_Pfhminus1c, gated by the same 0x31.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x31), QuantityDescriptAttribute("Pfh-1", "W", "Pfh-", "max")]
        public float max_Pfhminus1c
        {
            get
            {
                if ((conf.arcConfig.pwrfh & 0x31) != 0x31)
                    return float.NaN;
                // Raw 7 with MTNc 1 and MTPc 1 returns 7 unchanged.
                return max_Pfhminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Pfhminus._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x32), QuantityDescriptAttribute("Pfh-2", "W", "Pfh-", "max")]
        public float max_Pfhminus2c
        {
            get
            {
                // pwrfh 0x32 enables this and min_Pfhminus2c together; there is no mask bit that
                // separates min from max.
                if ((conf.arcConfig.pwrfh & 0x32) != 0x32)
                    return float.NaN;
                return max_Pfhminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Writes max_Pfhminus only.
                max_Pfhminus._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x34), QuantityDescriptAttribute("Pfh-3", "W", "Pfh-", "max")]
        public float max_Pfhminus3c
        {
            get
            {
                // pwrfh 0x34 masks to 0x34 and enables this maximum.
                if ((conf.arcConfig.pwrfh & 0x34) != 0x34)
                    return float.NaN;
                return max_Pfhminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Pfhminus._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("pwrfh", 0x38), QuantityDescriptAttribute("Pfh-4", "W", "Pfh-", "max")]
        public float max_Pfhminus4c
        {
            get
            {
                if ((conf.arcConfig.pwrfh & 0x38) != 0x38)
                    return float.NaN;
                // Raw 1.5 with MTNNc 10 and MTPNc 3 returns 45.
                return max_Pfhminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Writing 45 with those factors stores 1.5 again.
                max_Pfhminus._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }
        #endregion
        #region avg_Q
        /// <summary>
        /// VAr quantities are gated by the var field instead of pwrfh, with the same bit layout.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("var", 0x01), QuantityDescriptAttribute("Q1", "VAr", "Q", "avg")]
        public float avg_Q1c
        {
            get
            {
                // Single-bit test: var 0x01, 0x11 or 0x31 all enable this average, since only bit
                // 0x01 is examined.
                if ((conf.arcConfig.var & 0x01) == 0)
                    return float.NaN;
                // Raw 0.8 with MTNc 100 and MTPc 5 returns 400.
                return avg_Q._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // The setter ignores var, so a stored value becomes visible as soon as bit 0x01 is
                // set.
                avg_Q._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x02), QuantityDescriptAttribute("Q2", "VAr", "Q", "avg")]
        public float avg_Q2c
        {
            get
            {
                // var 0x20 alone leaves this average NaN even though it is a bit used by the
                // Q-minus masks.
                if ((conf.arcConfig.var & 0x02) == 0)
                    return float.NaN;
                return avg_Q._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                avg_Q._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x04), QuantityDescriptAttribute("Q3", "VAr", "Q", "avg")]
        public float avg_Q3c
        {
            get
            {
                // var 0x0B has bits 0x08, 0x02 and 0x01 but not 0x04, so it tests to zero and
                // gives NaN.
                if ((conf.arcConfig.var & 0x04) == 0)
                    return float.NaN;
                return avg_Q._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                avg_Q._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x08), QuantityDescriptAttribute("Q4", "VAr", "Q", "avg")]
        public float avg_Q4c
        {
            get
            {
                if ((conf.arcConfig.var & 0x08) == 0)
                    return float.NaN;
                // Channel 4 scales by MTNNc and MTPNc, so raw 2 with MTNNc 60 and MTPNc 1 returns
                // 120.
                return avg_Q._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                avg_Q._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        /// <summary>
        /// Same min/max mask layout as the pwrfh group, applied to var.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("var", 0x11), QuantityDescriptAttribute("Q1", "VAr", "Q", "min")]
        public float min_Q1c
        {
            get
            {
                // var 0x01 masks to 0x01, not 0x11, so the minimum is NaN while avg_Q1c reads a
                // value.
                if ((conf.arcConfig.var & 0x11) != 0x11)
                    return float.NaN;
                return min_Q._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // With MTNc 2 and MTPc 2, writing 10 stores 2.5.
                min_Q._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x12), QuantityDescriptAttribute("Q2", "VAr", "Q", "min")]
        public float min_Q2c
        {
            get
            {
                // var 0x12 masks to 0x12 and enables this minimum.
                if ((conf.arcConfig.var & 0x12) != 0x12)
                    return float.NaN;
                return min_Q._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                min_Q._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x14), QuantityDescriptAttribute("Q3", "VAr", "Q", "min")]
        public float min_Q3c
        {
            get
            {
                // var 0x14 passes; var 0x10 masks to 0x10 and gives NaN.
                if ((conf.arcConfig.var & 0x14) != 0x14)
                    return float.NaN;
                return min_Q._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                min_Q._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x18), QuantityDescriptAttribute("Q4", "VAr", "Q", "min")]
        public float min_Q4c
        {
            get
            {
                // var 0x18 is needed for this value; var 0x08 alone only enables avg_Q4c.
                if ((conf.arcConfig.var & 0x18) != 0x18)
                    return float.NaN;
                return min_Q._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Channel 4 divides by MTNNc and MTPNc.
                min_Q._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x11), QuantityDescriptAttribute("Q1", "VAr", "Q", "max")]
        public float max_Q1c
        {
            get
            {
                // Shares mask 0x11 with min_Q1c.
                if ((conf.arcConfig.var & 0x11) != 0x11)
                    return float.NaN;
                return max_Q._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Stored in max_Q, independent of min_Q._p1.
                max_Q._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x12), QuantityDescriptAttribute("Q2", "VAr", "Q", "max")]
        public float max_Q2c
        {
            get
            {
                // var 0x16 masks to 0x12 here and passes, and it also passes the channel 3 mask
                // 0x14.
                if ((conf.arcConfig.var & 0x12) != 0x12)
                    return float.NaN;
                return max_Q._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Q._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x14), QuantityDescriptAttribute("Q3", "VAr", "Q", "max")]
        public float max_Q3c
        {
            get
            {
                // Shares mask 0x14 with min_Q3c.
                if ((conf.arcConfig.var & 0x14) != 0x14)
                    return float.NaN;
                return max_Q._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Q._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x18), QuantityDescriptAttribute("Q4", "VAr", "Q", "max")]
        public float max_Q4c
        {
            get
            {
                // var 0x1F passes every min and max mask of the Q group but none of the Q-minus
                // masks, which need 0x20.
                if ((conf.arcConfig.var & 0x18) != 0x18)
                    return float.NaN;
                return max_Q._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Writing 120 with MTNNc 60 and MTPNc 1 stores 2.
                max_Q._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }
        #endregion
        #region avg_Qminus
        /// <summary>
        /// Q-minus averages need bit 0x20 and the channel bit, as in the pwrfh minus group.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("var", 0x21), QuantityDescriptAttribute("Q-1", "VAr", "Q-", "avg")]
        public float avg_Qminus1c
        {
            get
            {
                // var 0x21 passes; var 0x01 masks to 0x01 and gives NaN.
                if ((conf.arcConfig.var & 0x21) != 0x21)
                    return float.NaN;
                return avg_Qminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Writes avg_Qminus, a struct separate from avg_Q.
                avg_Qminus._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x22), QuantityDescriptAttribute("Q-2", "VAr", "Q-", "avg")]
        public float avg_Qminus2c
        {
            get
            {
                // var 0x2A masks to 0x22 here and enables channel 2; it also enables channel 4
                // through 0x28.
                if ((conf.arcConfig.var & 0x22) != 0x22)
                    return float.NaN;
                return avg_Qminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                avg_Qminus._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x24), QuantityDescriptAttribute("Q-3", "VAr", "Q-", "avg")]
        public float avg_Qminus3c
        {
            get
            {
                // var 0x24 is required; 0x04 alone enables only avg_Q3c.
                if ((conf.arcConfig.var & 0x24) != 0x24)
                    return float.NaN;
                return avg_Qminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                avg_Qminus._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x28), QuantityDescriptAttribute("Q-4", "VAr", "Q-", "avg")]
        public float avg_Qminus4c
        {
            get
            {
                // Channel 4 keeps the two-bit rule: var 0x28 passes.
                if ((conf.arcConfig.var & 0x28) != 0x28)
                    return float.NaN;
                // Raw 0.1 with MTNNc 500 and MTPNc 2 returns 100.
                return avg_Qminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                avg_Qminus._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x31), QuantityDescriptAttribute("Q-1", "VAr", "Q-", "min")]
        public float min_Qminus1c
        {
            get
            {
                // Three bits are required: var 0x31 passes, 0x21 masks to 0x21 and fails, and 0x11
                // masks to 0x11 and fails.
                if ((conf.arcConfig.var & 0x31) != 0x31)
                    return float.NaN;
                return min_Qminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                min_Qminus._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x32), QuantityDescriptAttribute("Q-2", "VAr", "Q-", "min")]
        public float min_Qminus2c
        {
            get
            {
                // var 0x32 masks to 0x32 and enables this minimum.
                if ((conf.arcConfig.var & 0x32) != 0x32)
                    return float.NaN;
                return min_Qminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                min_Qminus._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x34), QuantityDescriptAttribute("Q-3", "VAr", "Q-", "min")]
        public float min_Qminus3c
        {
            get
            {
                // var 0x3F enables every var-gated property in this class.
                if ((conf.arcConfig.var & 0x34) != 0x34)
                    return float.NaN;
                return min_Qminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                min_Qminus._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x38), QuantityDescriptAttribute("Q-4", "VAr", "Q-", "min")]
        public float min_Qminus4c
        {
            get
            {
                // Channel 4 minimum: var 0x38 needed, with MTNNc/MTPNc scaling.
                if ((conf.arcConfig.var & 0x38) != 0x38)
                    return float.NaN;
                return min_Qminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                min_Qminus._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x31), QuantityDescriptAttribute("Q-1", "VAr", "Q-", "max")]
        public float max_Qminus1c
        {
            get
            {
                // Shares 0x31 with min_Qminus1c.
                if ((conf.arcConfig.var & 0x31) != 0x31)
                    return float.NaN;
                return max_Qminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Qminus._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x32), QuantityDescriptAttribute("Q-2", "VAr", "Q-", "max")]
        public float max_Qminus2c
        {
            get
            {
                // var 0x32 enables both extremes of channel 2.
                if ((conf.arcConfig.var & 0x32) != 0x32)
                    return float.NaN;
                return max_Qminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Qminus._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x34), QuantityDescriptAttribute("Q-3", "VAr", "Q-", "max")]
        public float max_Qminus3c
        {
            get
            {
                // var 0x30 masks to 0x30 and gives NaN because channel bit 0x04 is clear.
                if ((conf.arcConfig.var & 0x34) != 0x34)
                    return float.NaN;
                return max_Qminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                max_Qminus._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("var", 0x38), QuantityDescriptAttribute("Q-4", "VAr", "Q-", "max")]
        public float max_Qminus4c
        {
            get
            {
                // var 0x38 enables this and min_Qminus4c.
                if ((conf.arcConfig.var & 0x38) != 0x38)
                    return float.NaN;
                return max_Qminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Writing 100 with MTNNc 500 and MTPNc 2 stores 0.1.
                max_Qminus._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }
        #endregion
        #region avg_Qfh
        /// <summary>
        /// The Qfh group reads its gate from varfh, a separate field, so a var setting has no
        /// effect on these properties.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("varfh", 0x01), QuantityDescriptAttribute("Qfh1", "VAr", "Qfh", "avg")]
        public float avg_Qfh1c
        {
            get
            {
                // Single-bit test against varfh: varfh 0x01 or 0x11 enables this average.
                if ((conf.arcConfig.varfh & 0x01) == 0)
                    return float.NaN;
                // Raw 3 with MTNc 40 and MTPc 2 returns 240.
                return avg_Qfh._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Writes avg_Qfh, independent of avg_Q and avg_Qminus.
                avg_Qfh._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("varfh", 0x02), QuantityDescriptAttribute("Qfh2", "VAr", "Qfh", "avg")]
        public float avg_Qfh2c
        {
            get
            {
                // varfh 0x02 enables this average even when var is zero.
                if ((conf.arcConfig.varfh & 0x02) == 0)
                    return float.NaN;
                return avg_Qfh._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                avg_Qfh._p2 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("varfh", 0x04), QuantityDescriptAttribute("Qfh3", "VAr", "Qfh", "avg")]
        public float avg_Qfh3c
        {
            get
            {
                // varfh 0x0B has no bit 0x04 and gives NaN.
                if ((conf.arcConfig.varfh & 0x04) == 0)
                    return float.NaN;
                return avg_Qfh._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                avg_Qfh._p3 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }

        [NonPersistent, ArcConfigAtrAttribute("varfh", 0x08), QuantityDescriptAttribute("Qfh4", "VAr", "Qfh", "avg")]
        public float avg_Qfh4c
        {
            get
            {
                // Channel 4 of Qfh scales by MTNNc and MTPNc like the other channel 4 properties.
                if ((conf.arcConfig.varfh & 0x08) == 0)
                    return float.NaN;
                return avg_Qfh._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // Writing 240 with MTNNc 40 and MTPNc 2 stores 3.
                avg_Qfh._p4 = (value / conf.installConfig.MTNNc / conf.installConfig.MTPNc);
            }
        }

        /// <summary>
        /// Minimum uses mask 0x11 against varfh, following the same layout as the var group.
        /// </summary>
        [NonPersistent, ArcConfigAtrAttribute("varfh", 0x11), QuantityDescriptAttribute("Qfh1", "VAr", "Qfh", "min")]
        public float min_Qfh1c
        {
            get
            {
                // varfh 0x01 enables avg_Qfh1c but masks to 0x01 here, so this minimum stays NaN
                // until 0x10 is also set.
                if ((conf.arcConfig.varfh & 0x11) != 0x11)
                    return float.NaN;
                // Raw 0.5 with MTNc 10 and MTPc 4 returns 20.
                return min_Qfh._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // Stores into min_Qfh regardless of varfh.
                min_Qfh._p1 = (value / conf.installConfig.MTNc / conf.installConfig.MTPc);
            }
        }
        #endregion

    }
}
