/*
 * Provides scaled, configuration-gated float views over the raw per-phase components _p1 to _p4
 * held by members such as min_Qfh, avg_Qfhminus, avg_S and max_D, and derives two ratios from
 * those views. Each getter first tests a bitmask in conf.arcConfig and returns float.NaN unless
 * every bit of that mask is set. It then multiplies the raw component by a pair of factors from
 * conf.installConfig. Each setter divides by the same pair without testing the mask, so a setter
 * undoes its getter. The cos and PF properties combine the scaled getters of this class, so a
 * disabled input arrives as NaN. The helpers then treat NaN power terms as zero.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Structures.SMP;

namespace Syletix.Model
{
    public partial class SmpArchiveMainDB : SmpArchiveBase
    {
        #region min_qfh c

        /// <summary>
        /// The mask 18 is bit 16 plus the phase-2 bit 2, and the test passes only when both are set
        /// in varfh. With varfh 19 the AND gives 18 and the scaled value is returned. With varfh 2
        /// the AND gives 2 and NaN comes back. The attribute names the same field and mask that the
        /// getter tests.
        /// </summary>
        [QuantityDescript("Qfh2", "VAr", "Qfh", "min")]
        [ArcConfigAtr("varfh", 18)]
        [NonPersistent()]
        public float min_Qfh2c
        {
            get
            {
                if ((conf.arcConfig.varfh & 18) != 18)
                    return float.NaN;
                // The raw component is multiplied by both phase 1 to 3 factors. For example, a
                // stored 5 with MTNc 20 and MTPc 3 reads as 300.
                return this.min_Qfh._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // This is the inverse of the getter: 300 divided by 20 and then by 3 stores 5
                // again. The mask is not checked, so a write reaches min_Qfh._p2 even while the
                // getter would answer NaN.
                this.min_Qfh._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// The mask 20 is 16 + 4, the min/max bit plus the phase-3 bit. Varfh 19 fails here because
        /// 19 &amp; 20 is 16.
        /// </summary>
        [ArcConfigAtr("varfh", 20)]
        [QuantityDescript("Qfh3", "VAr", "Qfh", "min")]
        [NonPersistent()]
        public float min_Qfh3c
        {
            get
            {
                if ((conf.arcConfig.varfh & 20) != 20)
                    return float.NaN;
                return this.min_Qfh._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_Qfh._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// Phase 4 takes the min/max bit with bit 8, giving 24. This phase also switches to its own
        /// factor pair.
        /// </summary>
        [ArcConfigAtr("varfh", 24)]
        [QuantityDescript("Qfh4", "VAr", "Qfh", "min")]
        [NonPersistent()]
        public float min_Qfh4c
        {
            get
            {
                if ((conf.arcConfig.varfh & 24) != 24)
                    return float.NaN;
                // Phase 4 scales by MTNNc and MTPNc rather than MTNc and MTPc. Changing the phase
                // 1 to 3 factors therefore never alters a phase-4 reading, and the reverse also
                // holds.
                return this.min_Qfh._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                // The division uses the same phase-4 pair as the getter, so a read after a write
                // returns the written value up to float rounding.
                this.min_Qfh._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        #endregion
        #region max_qfh c
        /// <summary>
        /// Max views use exactly the masks of the min views for the same phase. One varfh pattern
        /// therefore enables or disables both extremes together. 17 is bit 16 plus the phase-1 bit.
        /// </summary>
        [ArcConfigAtr("varfh", 17)]
        [QuantityDescript("Qfh1", "VAr", "Qfh", "max")]
        [NonPersistent()]
        public float max_Qfh1c
        {
            get
            {
                // Varfh 1 alone fails here: 1 & 17 is 1, so without bit 16 even the phase-1
                // maximum is NaN.
                if ((conf.arcConfig.varfh & 17) != 17)
                    return float.NaN;
                return this.max_Qfh._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_Qfh._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// Same mask 18 as min_Qfh2c, but it reads and writes max_Qfh._p2.
        /// </summary>
        [ArcConfigAtr("varfh", 18)]
        [QuantityDescript("Qfh2", "VAr", "Qfh", "max")]
        [NonPersistent()]
        public float max_Qfh2c
        {
            get
            {
                if ((conf.arcConfig.varfh & 18) != 18)
                    return float.NaN;
                return this.max_Qfh._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_Qfh._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("varfh", 20)]
        [QuantityDescript("Qfh3", "VAr", "Qfh", "max")]
        [NonPersistent()]
        public float max_Qfh3c
        {
            get
            {
                if ((conf.arcConfig.varfh & 20) != 20)
                    return float.NaN;
                return this.max_Qfh._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_Qfh._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// Mask 24 with the phase-4 factor pair, mirroring min_Qfh4c on max_Qfh._p4.
        /// </summary>
        [ArcConfigAtr("varfh", 24)]
        [QuantityDescript("Qfh4", "VAr", "Qfh", "max")]
        [NonPersistent()]
        public float max_Qfh4c
        {
            get
            {
                if ((conf.arcConfig.varfh & 24) != 24)
                    return float.NaN;
                return this.max_Qfh._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.max_Qfh._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }

        #endregion
        #region avg_Qfhminus c
        /// <summary>
        /// Qfh- averages need bit 32 instead of bit 16: 33 is 32 + 1. Varfh 17 fails here because
        /// 17 &amp; 33 is 1, while varfh 33 passes.
        /// </summary>
        [QuantityDescript("Qfh-1", "VAr", "Qfh-", "avg")]
        [ArcConfigAtr("varfh", 33)]
        [NonPersistent()]
        public float avg_Qfhminus1c
        {
            get
            {
                if ((conf.arcConfig.varfh & 33) != 33)
                    return float.NaN;
                return this.avg_Qfhminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Qfhminus._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// 34 is 32 + 2, the Qfh- bit with the phase-2 bit.
        /// </summary>
        [ArcConfigAtr("varfh", 34)]
        [QuantityDescript("Qfh-2", "VAr", "Qfh-", "avg")]
        [NonPersistent()]
        public float avg_Qfhminus2c
        {
            get
            {
                if ((conf.arcConfig.varfh & 34) != 34)
                    return float.NaN;
                return this.avg_Qfhminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Qfhminus._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// 36 is 32 + 4, the Qfh- bit with the phase-3 bit.
        /// </summary>
        [ArcConfigAtr("varfh", 36)]
        [QuantityDescript("Qfh-3", "VAr", "Qfh-", "avg")]
        [NonPersistent()]
        public float avg_Qfhminus3c
        {
            get
            {
                if ((conf.arcConfig.varfh & 36) != 36)
                    return float.NaN;
                return this.avg_Qfhminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_Qfhminus._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// 40 is 32 + 8. Like every phase-4 view here, it scales by MTNNc and MTPNc.
        /// </summary>
        [ArcConfigAtr("varfh", 40)]
        [QuantityDescript("Qfh-4", "VAr", "Qfh-", "avg")]
        [NonPersistent()]
        public float avg_Qfhminus4c
        {
            get
            {
                if ((conf.arcConfig.varfh & 40) != 40)
                    return float.NaN;
                return this.avg_Qfhminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.avg_Qfhminus._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        #endregion
        #region min_qfhminus c
        /// <summary>
        /// Qfh- minima need bit 32, bit 16 and the phase bit together: 49 is 32 + 16 + 1. Varfh 51
        /// passes for phases 1 and 2. Varfh 17 and varfh 33 both fail.
        /// </summary>
        [ArcConfigAtr("varfh", 49)]
        [QuantityDescript("Qfh-1", "VAr", "Qfh-", "min")]
        [NonPersistent()]
        public float min_Qfhminus1c
        {
            get
            {
                if ((conf.arcConfig.varfh & 49) != 49)
                    return float.NaN;
                return this.min_Qfhminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_Qfhminus._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// 50 is 32 + 16 + 2. Varfh 51 gives 50 here and passes.
        /// </summary>
        [ArcConfigAtr("varfh", 50)]
        [QuantityDescript("Qfh-2", "VAr", "Qfh-", "min")]
        [NonPersistent()]
        public float min_Qfhminus2c
        {
            get
            {
                if ((conf.arcConfig.varfh & 50) != 50)
                    return float.NaN;
                return this.min_Qfhminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_Qfhminus._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// 52 is 32 + 16 + 4. Varfh 51 gives 48 here and returns NaN.
        /// </summary>
        [ArcConfigAtr("varfh", 52)]
        [QuantityDescript("Qfh-3", "VAr", "Qfh-", "min")]
        [NonPersistent()]
        public float min_Qfhminus3c
        {
            get
            {
                if ((conf.arcConfig.varfh & 52) != 52)
                    return float.NaN;
                return this.min_Qfhminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_Qfhminus._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// 56 is 32 + 16 + 8, read through the phase-4 factor pair.
        /// </summary>
        [ArcConfigAtr("varfh", 56)]
        [QuantityDescript("Qfh-4", "VAr", "Qfh-", "min")]
        [NonPersistent()]
        public float min_Qfhminus4c
        {
            get
            {
                if ((conf.arcConfig.varfh & 56) != 56)
                    return float.NaN;
                return this.min_Qfhminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.min_Qfhminus._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        #endregion
        #region max_qfhminus c
        /// <summary>
        /// Qfh- maxima reuse the masks of the matching min_Qfhminus properties, so the same varfh
        /// bits gate both.
        /// </summary>
        [ArcConfigAtr("varfh", 49)]
        [QuantityDescript("Qfh-1", "VAr", "Qfh-", "max")]
        [NonPersistent()]
        public float max_Qfhminus1c
        {
            get
            {
                if ((conf.arcConfig.varfh & 49) != 49)
                    return float.NaN;
                // Reads max_Qfhminus._p1 with the phase 1 to 3 factors. A NaN from this getter's
                // mask is not used by the cos helper, which reads the average views.
                return this.max_Qfhminus._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_Qfhminus._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("varfh", 50)]
        [QuantityDescript("Qfh-2", "VAr", "Qfh-", "max")]
        [NonPersistent()]
        public float max_Qfhminus2c
        {
            get
            {
                if ((conf.arcConfig.varfh & 50) != 50)
                    return float.NaN;
                return this.max_Qfhminus._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_Qfhminus._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("varfh", 52)]
        [QuantityDescript("Qfh-3", "VAr", "Qfh-", "max")]
        [NonPersistent()]
        public float max_Qfhminus3c
        {
            get
            {
                if ((conf.arcConfig.varfh & 52) != 52)
                    return float.NaN;
                return this.max_Qfhminus._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_Qfhminus._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// Phase-4 maximum of Qfh-. It uses mask 56 and the MTNNc and MTPNc pair.
        /// </summary>
        [ArcConfigAtr("varfh", 56)]
        [QuantityDescript("Qfh-4", "VAr", "Qfh-", "max")]
        [NonPersistent()]
        public float max_Qfhminus4c
        {
            get
            {
                if ((conf.arcConfig.varfh & 56) != 56)
                    return float.NaN;
                return this.max_Qfhminus._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.max_Qfhminus._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        #endregion
        #region S
        /// <summary>
        /// Average S views test a single bit of VA: (1 &lt;&lt; 0) is 1, and the comparison holds
        /// only when that bit is set. No bit 16 or bit 32 takes part.
        /// </summary>
        [ArcConfigAtr("VA", 1)]
        [QuantityDescript("S1", "VA", "S", "avg")]
        [NonPersistent()]
        public float avg_S1c
        {
            get
            {
                // VA 17 still passes here because only bit 0 is examined. The min and max S views
                // for phase 1 also pass with that value.
                if ((conf.arcConfig.VA & (1 << 0)) != 1)
                    return float.NaN;
                return this.avg_S._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_S._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("VA", 2)]
        [QuantityDescript("S2", "VA", "S", "avg")]
        [NonPersistent()]
        public float avg_S2c
        {
            get
            {
                // (1 << 1) is 2, so only the phase-2 bit of VA matters.
                if ((conf.arcConfig.VA & (1 << 1)) != 2)
                    return float.NaN;
                return this.avg_S._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_S._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("VA", 4)]
        [QuantityDescript("S3", "VA", "S", "avg")]
        [NonPersistent()]
        public float avg_S3c
        {
            get
            {
                if ((conf.arcConfig.VA & (1 << 2)) != 4)
                    return float.NaN;
                return this.avg_S._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_S._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// The phase-4 average S uses bit 8 and the phase-4 factor pair.
        /// </summary>
        [ArcConfigAtr("VA", 8)]
        [QuantityDescript("S4", "VA", "S", "avg")]
        [NonPersistent()]
        public float avg_S4c
        {
            get
            {
                // (1 << 3) is 8. VA 8 returns the scaled value, and VA 7 returns NaN.
                if ((conf.arcConfig.VA & (1 << 3)) != 8)
                    return float.NaN;
                return this.avg_S._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.avg_S._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        /// <summary>
        /// S minima apply the same 16-plus-phase masks as the Qfh minima, but to the VA field
        /// instead of varfh.
        /// </summary>
        [ArcConfigAtr("VA", 17)]
        [QuantityDescript("S1", "VA", "S", "min")]
        [NonPersistent()]
        public float min_S1c
        {
            get
            {
                // VA 1 fails here because 1 & 17 is 1. The average S for phase 1 still works with
                // that value.
                if ((conf.arcConfig.VA & 17) != 17)
                    return float.NaN;
                return this.min_S._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_S._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("VA", 18)]
        [QuantityDescript("S2", "VA", "S", "min")]
        [NonPersistent()]
        public float min_S2c
        {
            get
            {
                if ((conf.arcConfig.VA & 18) != 18)
                    return float.NaN;
                return this.min_S._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_S._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("VA", 20)]
        [QuantityDescript("S3", "VA", "S", "min")]
        [NonPersistent()]
        public float min_S3c
        {
            get
            {
                if ((conf.arcConfig.VA & 20) != 20)
                    return float.NaN;
                return this.min_S._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_S._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// Mask 24 on VA, scaled by MTNNc and MTPNc.
        /// </summary>
        [ArcConfigAtr("VA", 24)]
        [QuantityDescript("S4", "VA", "S", "min")]
        [NonPersistent()]
        public float min_S4c
        {
            get
            {
                if ((conf.arcConfig.VA & 24) != 24)
                    return float.NaN;
                return this.min_S._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.min_S._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        /// <summary>
        /// S maxima share masks with the S minima of the same phase.
        /// </summary>
        [ArcConfigAtr("VA", 17)]
        [QuantityDescript("S1", "VA", "S", "max")]
        [NonPersistent()]
        public float max_S1c
        {
            get
            {
                if ((conf.arcConfig.VA & 17) != 17)
                    return float.NaN;
                return this.max_S._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_S._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("VA", 18)]
        [QuantityDescript("S2", "VA", "S", "max")]
        [NonPersistent()]
        public float max_S2c
        {
            get
            {
                if ((conf.arcConfig.VA & 18) != 18)
                    return float.NaN;
                return this.max_S._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_S._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("VA", 20)]
        [QuantityDescript("S3", "VA", "S", "max")]
        [NonPersistent()]
        public float max_S3c
        {
            get
            {
                if ((conf.arcConfig.VA & 20) != 20)
                    return float.NaN;
                return this.max_S._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_S._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("VA", 24)]
        [QuantityDescript("S4", "VA", "S", "max")]
        [NonPersistent()]
        public float max_S4c
        {
            get
            {
                if ((conf.arcConfig.VA & 24) != 24)
                    return float.NaN;
                return this.max_S._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.max_S._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        #endregion
        #region D 
        /// <summary>
        /// The D views follow the S layout on the D field. Averages test the phase bit only, and
        /// minima and maxima add bit 16.
        /// </summary>
        [QuantityDescript("D1", "VA", "D", "avg")]
        [ArcConfigAtr("D", 1)]
        [NonPersistent()]
        public float avg_D1c
        {
            get
            {
                if ((conf.arcConfig.D & (1 << 0)) != 1)
                    return float.NaN;
                // avg_D is a delayed property, so this read goes through GetDelayedPropertyValue.
                // The first access loads the object whose _p1 is scaled.
                return this.avg_D._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                // The write goes to the object held by avg_D. Reading that property in the setter
                // also goes through the delayed load.
                this.avg_D._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 2)]
        [QuantityDescript("D2", "VA", "D", "avg")]
        [NonPersistent()]
        public float avg_D2c
        {
            get
            {
                if ((conf.arcConfig.D & (1 << 1)) != 2)
                    return float.NaN;
                return this.avg_D._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_D._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 4)]
        [QuantityDescript("D3", "VA", "D", "avg")]
        [NonPersistent()]
        public float avg_D3c
        {
            get
            {
                if ((conf.arcConfig.D & (1 << 2)) != 4)
                    return float.NaN;
                return this.avg_D._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.avg_D._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        /// <summary>
        /// The phase-4 average D uses bit 8 and the phase-4 factor pair.
        /// </summary>
        [ArcConfigAtr("D", 8)]
        [QuantityDescript("D4", "VA", "D", "avg")]
        [NonPersistent()]
        public float avg_D4c
        {
            get
            {
                if ((conf.arcConfig.D & (1 << 3)) != 8)
                    return float.NaN;
                return this.avg_D._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.avg_D._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        /// <summary>
        /// Minimum D for phase 1: bit 16 plus bit 1 of the D field.
        /// </summary>
        [ArcConfigAtr("D", 17)]
        [QuantityDescript("D1", "VA", "D", "min")]
       [NonPersistent()]
        public float min_D1c
        {
            get
            {
                if ((conf.arcConfig.D & 17) != 17)
                    return float.NaN;
                return this.min_D._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_D._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 18)]
        [QuantityDescript("D2", "VA", "D", "min")]
        [NonPersistent()]
        public float min_D2c
        {
            get
            {
                if ((conf.arcConfig.D & 18) != 18)
                    return float.NaN;
                return this.min_D._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_D._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 20)]
        [QuantityDescript("D3", "VA", "D", "min")]
        [NonPersistent()]
        public float min_D3c
        {
            get
            {
                if ((conf.arcConfig.D & 20) != 20)
                    return float.NaN;
                return this.min_D._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.min_D._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 24)]
        [QuantityDescript("D4", "VA", "D", "min")]
        [NonPersistent()]
        public float min_D4c
        {
            get
            {
                if ((conf.arcConfig.D & 24) != 24)
                    return float.NaN;
                return this.min_D._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.min_D._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        /// <summary>
        /// The D maxima reuse the D minimum masks and read the delayed max_D object.
        /// </summary>
        [ArcConfigAtr("D", 17)]
        [QuantityDescript("D1", "VA", "D", "max")]
        [NonPersistent()]
        public float max_D1c
        {
            get
            {
                if ((conf.arcConfig.D & 17) != 17)
                    return float.NaN;
                // The first read of max_D triggers its delayed load before _p1 is scaled.
                return this.max_D._p1 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_D._p1 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 18)]
        [QuantityDescript("D2", "VA", "D", "max")]
        [NonPersistent()]
        public float max_D2c
        {
            get
            {
                if ((conf.arcConfig.D & 18) != 18)
                    return float.NaN;
                return this.max_D._p2 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_D._p2 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 20)]
        [QuantityDescript("D3", "VA", "D", "max")]
        [NonPersistent()]
        public float max_D3c
        {
            get
            {
                if ((conf.arcConfig.D & 20) != 20)
                    return float.NaN;
                return this.max_D._p3 * conf.installConfig.MTNc * conf.installConfig.MTPc;
            }
            set
            {
                this.max_D._p3 = value / conf.installConfig.MTNc / conf.installConfig.MTPc;
            }

        }
        [ArcConfigAtr("D", 24)]
        [QuantityDescript("D4", "VA", "D", "max")]
        [NonPersistent()]
        public float max_D4c
        {
            get
            {
                if ((conf.arcConfig.D & 24) != 24)
                    return float.NaN;
                // The phase-4 maximum D uses the MTNNc and MTPNc pair like every other phase-4
                // view.
                return this.max_D._p4 * conf.installConfig.MTNNc * conf.installConfig.MTPNc;
            }
            set
            {
                this.max_D._p4 = value / conf.installConfig.MTNNc / conf.installConfig.MTPNc;
            }

        }
        #endregion

        #region  cosfi

        /// <summary>
        /// Returns the cosine of the angle of the vector (dP, dQ): net forward-minus-reverse P
        /// divided by the vector's length. For example, Pfh 300, Pfhm 0, Qfh 400 and Qfhm 0 give
        /// 300 / 500 = 0.6. Swapping Pfh and Pfhm gives -0.6, so the sign of dP survives.
        /// </summary>
        private float CosFi(float Pfh, float Pfhm, float Qfh, float Qfhm)
        {
            // NaN inputs count as zero. A term whose getter is masked off therefore drops out
            // instead of turning the whole result into NaN.
            float dP = (float.IsNaN(Pfh) ? 0 : Pfh) - (float.IsNaN(Pfhm) ? 0 : Pfhm);
            // The same zero substitution applies to the reactive pair. With Qfh NaN and Qfhm 0, dQ
            // is 0 and the result is 1 or -1 whenever dP is non-zero.
            float dQ = (float.IsNaN(Qfh) ? 0 : Qfh) - (float.IsNaN(Qfhm) ? 0 : Qfhm);

            // When dP and dQ are both zero the expression is 0/0, which in float gives NaN. When
            // only dP is zero the result is 0.
            return dP / (float)Math.Sqrt(dP * dP + dQ * dQ);

        }


        /// <summary>
        /// The gate uses the non-short-circuit &amp; on two bools, so both tests always run. It
        /// needs bit 0 in both pwrfh and varfh. The four inputs keep their own getter masks, so a
        /// masked-out reverse term simply becomes zero inside CosFi.
        /// </summary>
        [ArcConfigAtr("pwrfh", 1)]
        [QuantityDescript("cosFi1", "COS", "cosFi")]
        public float cos1 { get { return ((conf.arcConfig.pwrfh & (1 << 0)) == 1 & (conf.arcConfig.varfh & (1 << 0)) == 1) ? CosFi(this.avg_Pfh1c, this.avg_Pfhminus1c, this.avg_Qfh1c, this.avg_Qfhminus1c) : float.NaN; } }

        /// <summary>
        /// Phase 2 needs bit 2 in both pwrfh and varfh before CosFi receives the phase-2 average
        /// views.
        /// </summary>
        [ArcConfigAtr("pwrfh", 2)]
        [QuantityDescript("cosFi2", "COS", "cosFi")]
        public float cos2 { get { return ((conf.arcConfig.pwrfh & (1 << 1)) == 2 & (conf.arcConfig.varfh & (1 << 1)) == 2) ? CosFi(this.avg_Pfh2c, this.avg_Pfhminus2c, this.avg_Qfh2c, this.avg_Qfhminus2c) : float.NaN; } }

        /// <summary>
        /// Phase 3 needs bit 4 in both fields. With pwrfh 4 and varfh 0 the gate fails and NaN is
        /// returned without calling CosFi.
        /// </summary>
        [ArcConfigAtr("pwrfh", 4)]
        [QuantityDescript("cosFi3", "COS", "cosFi")]
        public float cos3 { get { return ((conf.arcConfig.pwrfh & (1 << 2)) == 4 & (conf.arcConfig.varfh & (1 << 2)) == 4) ? CosFi(this.avg_Pfh3c, this.avg_Pfhminus3c, this.avg_Qfh3c, this.avg_Qfhminus3c) : float.NaN; } }

        /// <summary>
        /// Phase 4 needs bit 8 in both fields and combines the four phase-4 average views.
        /// </summary>
        [ArcConfigAtr("pwrfh", 8)]
        [QuantityDescript("cosFi4", "COS", "cosFi")]
        public float cos4 { get { return ((conf.arcConfig.pwrfh & (1 << 3)) == 8 & (conf.arcConfig.varfh & (1 << 3)) == 8) ? CosFi(this.avg_Pfh4c, this.avg_Pfhminus4c, this.avg_Qfh4c, this.avg_Qfhminus4c) : float.NaN; } }

        #endregion

        #region  PowerFactor 

        /// <summary>
        /// Divides the absolute net of P and Pm by S. Unlike CosFi, it drops the sign of the net P.
        /// For example, P 800, Pm 0 and S 1000 give 0.8, and P 0, Pm 800 and S 1000 also give 0.8.
        /// </summary>
        private float PFcomp(float P, float Pm, float S)
        {

            // Only the two P terms are substituted with zero when NaN. A masked reverse term
            // therefore leaves the forward value alone.
            float d = Math.Abs((float.IsNaN(P) ? 0 : P) - (float.IsNaN(Pm) ? 0 : Pm));
            // S is used as given. In the avg_PF properties the VA bit in the gate is the same bit
            // that avg_S1c to avg_S4c test, so S never comes back NaN from its own mask there. In
            // float arithmetic, an S of zero yields infinity when d is positive, and NaN when d is
            // zero.
            return d / S;
        }

        /// <summary>
        /// PF is read-only. It is computed on each get from the average P and S views and has no
        /// stored component.
        /// </summary>
        [ArcConfigAtr("pwr", 1)]
        [QuantityDescript("PF1", "PF", "PF")]
        public float avg_PF1
        {
            get
            {
                // Both the pwr bit and the VA bit for phase 1 must be set. The non-short-circuit &
                // evaluates both comparisons before the ternary picks PFcomp or NaN.
                return ((conf.arcConfig.pwr & (1 << 0)) == 1 & (conf.arcConfig.VA & (1 << 0)) == 1) ? PFcomp(this.avg_P1c, this.avg_Pminus1c, this.avg_S1c) : float.NaN;
            }
        }

        [ArcConfigAtr("pwr", 2)]
        [QuantityDescript("PF2", "PF", "PF")]
        public float avg_PF2
        {
            get
            {
                // The phase-2 gate uses bit 2 of pwr and of VA. The phase-2 views then pass
                // through their own masks and the phase 1 to 3 factors.
                return ((conf.arcConfig.pwr & (1 << 1)) == 2 & (conf.arcConfig.VA & (1 << 1)) == 2) ? PFcomp(this.avg_P2c, this.avg_Pminus2c, this.avg_S2c) : float.NaN;
            }
        }

        [ArcConfigAtr("pwr", 4)]
        [QuantityDescript("PF3", "PF", "PF")]
        public float avg_PF3
        {
            get
            {
                return ((conf.arcConfig.pwr & (1 << 2)) == 4 & (conf.arcConfig.VA & (1 << 2)) == 4) ? PFcomp(this.avg_P3c, this.avg_Pminus3c, this.avg_S3c) : float.NaN;
            }
        }

        [ArcConfigAtr("pwr", 8)]
        [QuantityDescript("PF4", "PF", "PF")]
        public float avg_PF4
        {
            get
            {
                // The phase-4 gate uses bit 8 of pwr and VA. The avg_S4c view that serves as
                // divisor is scaled by MTNNc and MTPNc.
                return ((conf.arcConfig.pwr & (1 << 3)) == 8 & (conf.arcConfig.VA & (1 << 3)) == 8) ? PFcomp(this.avg_P4c, this.avg_Pminus4c, this.avg_S4c) : float.NaN;
            }
        }

        #endregion

        /// <summary>
        /// avg_D is marked Delayed, so its SmpArchiveMainPDB value is fetched separately from the
        /// rest of the record, on first access. The four average D views read through this
        /// property.
        /// </summary>
        [DelayedAttribute()]
        public SmpArchiveMainPDB avg_D
        {
            // The key string "avg_D" matches the property name, and the getter and setter both use
            // it.
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_D"); }
            // Storing goes through SetDelayedPropertyValue under the same name the getter reads,
            // so the value is cached for later reads.
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("avg_D", value); }
        }
        /// <summary>
        /// Delayed holder for the maximum D components that max_D1c to max_D4c scale.
        /// </summary>
        [DelayedAttribute()]
        public SmpArchiveMainPDB max_D
        {
            // It is keyed by "max_D", the same name the setter below uses.
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_D"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("max_D", value); }
        }

    }
}
