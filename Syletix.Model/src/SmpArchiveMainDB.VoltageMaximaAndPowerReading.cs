/*
 * Turns stored voltage extrema and the power section of an archive record into values the rest of
 * the model can use, with every decision driven by bit masks in this.conf.arcConfig and scale
 * factors in this.conf.installConfig. The float properties convert raw ushort counts held in
 * min_uLL, max_uLN and max_uLL to scaled values and back. They report NaN when the configuration
 * lacks the matching bits. setP rebuilds the SmpArchiveMainPDB children in two passes over the
 * same masks: it first creates or nulls each object, then fills the created ones with big-endian
 * floats read from a ByteArray. The reads never touch an object the first pass left null, because
 * each read is gated by the same bits that caused that object to be created.
 */
namespace Syletix.Model
{
    using DevExpress.Xpo;
    using QUADETOR.Structures;
    using QUADETOR.Structures.SMP;

    public partial class SmpArchiveMainDB : SmpArchiveBase
    {
        /// <summary>
        /// The mask 20 is 0x14, the 0x10 bit together with the 0x04 bit, and the getter tests
        /// exactly this value. max_uLL3c uses the same mask, so a configuration that enables one of
        /// them enables both. NonPersistent stops XPO from mapping this computed property to a
        /// column; the stored value lives in min_uLL.u3.
        /// </summary>
        [ArcConfigAtr("uLL", 20U), NonPersistent, QuantityDescript("uLL3", "V", "U", "min")]
        public float min_uLL3c
        {
            get
            {
                // Both bits must be present. With uLL = 0x04 alone, 0x04 & 20 gives 4, not 20, so
                // the getter returns NaN instead of scaling a slot the archive was not configured
                // to fill.
                if ((this.conf.arcConfig.uLL & 20) != 20)
                {
                    return float.NaN;
                }
                // A raw count is multiplied by MTNc and divided by 40. A raw u3 of 9200 with MTNc
                // = 1 reads as 230, and the result is 0 for any raw value while MTNc is zero.
                return ((((float) this.min_uLL.u3) * this.conf.installConfig.MTNc) / 40f);
            }
            set
            {
                // This is the inverse of the getter, but it runs without the mask check, so it
                // writes min_uLL.u3 even when the getter would return NaN. The cast drops the
                // fraction: 230.01 with MTNc = 1 gives 9200.4, which is stored as 9200 and reads
                // back as 230. Results outside 0 to 65535 do not fit the ushort field.
                this.min_uLL.u3 = (ushort) ((value / this.conf.installConfig.MTNc) * 40f);
            }
        }

        /// <summary>
        /// 0x11 pairs the 0x10 bit with 0x01 for the first uLN value. The uLN properties below use
        /// 0x12, 0x14 (written as 20) and 0x18 in the same way for u2, u3 and u4.
        /// </summary>
        [ArcConfigAtr("uLN", 0x11U), NonPersistent, QuantityDescript("uLN1", "V", "U", "max")]
        public float max_uLN1c
        {
            get
            {
                if ((this.conf.arcConfig.uLN & 0x11) != 0x11)
                {
                    return float.NaN;
                }
                // The scaling is the same as in the uLL properties, but it is applied to
                // max_uLN.u1 and gated by arcConfig.uLN rather than uLL.
                return ((((float) this.max_uLN.u1) * this.conf.installConfig.MTNc) / 40f);
            }
            set
            {
                // The setter writes without consulting arcConfig.uLN, and it truncates toward zero
                // exactly as min_uLL3c does.
                this.max_uLN.u1 = (ushort) ((value / this.conf.installConfig.MTNc) * 40f);
            }
        }

        /// <summary>
        /// 0x12 requires both 0x10 and the 0x02 bit; either bit alone leaves max_uLN2c reading NaN.
        /// </summary>
        [ArcConfigAtr("uLN", 0x12U), QuantityDescript("uLN2", "V", "U", "max"), NonPersistent]
        public float max_uLN2c
        {
            get
            {
                if ((this.conf.arcConfig.uLN & 0x12) != 0x12)
                {
                    return float.NaN;
                }
                // For example, a raw u2 of 9000 with MTNc = 1 gives 9000 / 40 = 225.
                return ((((float) this.max_uLN.u2) * this.conf.installConfig.MTNc) / 40f);
            }
            set
            {
                this.max_uLN.u2 = (ushort) ((value / this.conf.installConfig.MTNc) * 40f);
            }
        }

        /// <summary>
        /// Here 20 again means 0x14, the 0x10 bit plus the 0x04 bit that selects u3.
        /// </summary>
        [QuantityDescript("uLN3", "V", "U", "max"), ArcConfigAtr("uLN", 20U), NonPersistent]
        public float max_uLN3c
        {
            get
            {
                if ((this.conf.arcConfig.uLN & 20) != 20)
                {
                    return float.NaN;
                }
                return ((((float) this.max_uLN.u3) * this.conf.installConfig.MTNc) / 40f);
            }
            set
            {
                this.max_uLN.u3 = (ushort) ((value / this.conf.installConfig.MTNc) * 40f);
            }
        }

        /// <summary>
        /// 0x18 pairs 0x10 with the 0x08 bit for the fourth uLN value.
        /// </summary>
        [QuantityDescript("uLN4", "V", "U", "max"), NonPersistent, ArcConfigAtr("uLN", 0x18U)]
        public float max_uLN4c
        {
            get
            {
                if ((this.conf.arcConfig.uLN & 0x18) != 0x18)
                {
                    return float.NaN;
                }
                // Unlike u1 to u3, this value is scaled by MTNNc instead of MTNc, so the two
                // factors must stay distinct when the code is edited. With MTNNc = 2, a raw 4600
                // reads as 4600 * 2 / 40 = 230.
                return ((((float) this.max_uLN.u4) * this.conf.installConfig.MTNNc) / 40f);
            }
            set
            {
                // The setter also divides by MTNNc, which keeps the round trip consistent for the
                // fourth value even when MTNNc differs from MTNc.
                this.max_uLN.u4 = (ushort) ((value / this.conf.installConfig.MTNNc) * 40f);
            }
        }

        /// <summary>
        /// The uLL maxima check arcConfig.uLL, not uLN, and store into max_uLL, so enabling
        /// line-to-neutral values does not make these readable.
        /// </summary>
        [NonPersistent, QuantityDescript("uLL1", "V", "U", "max"), ArcConfigAtr("uLL", 0x11U)]
        public float max_uLL1c
        {
            get
            {
                if ((this.conf.arcConfig.uLL & 0x11) != 0x11)
                {
                    return float.NaN;
                }
                // A raw u1 of 16000 with MTNc = 1 yields 400. A zero MTNc makes every reading 0.
                return ((((float) this.max_uLL.u1) * this.conf.installConfig.MTNc) / 40f);
            }
            set
            {
                // The raw count is rebuilt as value / MTNc * 40 and truncated into the ushort; no
                // config bits are checked before the write.
                this.max_uLL.u1 = (ushort) ((value / this.conf.installConfig.MTNc) * 40f);
            }
        }

        /// <summary>
        /// 0x12 selects the second uLL maximum and requires the 0x10 bit as well.
        /// </summary>
        [ArcConfigAtr("uLL", 0x12U), QuantityDescript("uLL2", "V", "U", "max"), NonPersistent]
        public float max_uLL2c
        {
            get
            {
                if ((this.conf.arcConfig.uLL & 0x12) != 0x12)
                {
                    return float.NaN;
                }
                // The same scale factor applies as for u1, so the uLL maxima differ only in which
                // raw field they read.
                return ((((float) this.max_uLL.u2) * this.conf.installConfig.MTNc) / 40f);
            }
            set
            {
                this.max_uLL.u2 = (ushort) ((value / this.conf.installConfig.MTNc) * 40f);
            }
        }

        /// <summary>
        /// This shares mask 20 with min_uLL3c; the maximum and minimum for u3 become readable or
        /// NaN together.
        /// </summary>
        [QuantityDescript("uLL3", "V", "U", "max"), ArcConfigAtr("uLL", 20U), NonPersistent]
        public float max_uLL3c
        {
            get
            {
                if ((this.conf.arcConfig.uLL & 20) != 20)
                {
                    return float.NaN;
                }
                // The raw max_uLL.u3 count scales as raw * MTNc / 40, so 8000 with MTNc = 1 gives
                // 200.
                return ((((float) this.max_uLL.u3) * this.conf.installConfig.MTNc) / 40f);
            }
            set
            {
                // Storing 200.03 with MTNc = 1 gives 8001.2, which truncates to 8001 and reads
                // back as 200.025.
                this.max_uLL.u3 = (ushort) ((value / this.conf.installConfig.MTNc) * 40f);
            }
        }

        /// <summary>
        /// setP parses the power section of one archive record into SmpArchiveMainPDB objects
        /// created in the given session. Each call replaces every one of these fields, either with
        /// a new object or with null, so nothing from an earlier record is carried over. Through
        /// ref, the counter that this method sets and that the reads move forward stays visible to
        /// the caller afterwards.
        /// </summary>
        private void setP(ref ByteArray data, Session session)
        {
            data.counter = (ushort) ((0xf + this.conf.arcConfig.getULength()) + this.conf.arcConfig.getILength() + this.conf.arcConfig.getTHDLength());
            // Every group (pwr, pwrfh, var, varfh, VA and D) uses the same bit layout. 0x01, 0x02,
            // 0x04 and 0x08 select p1 to p4, 0x10 adds max and min, and 0x20 adds minus objects in
            // the four groups that have them. An average object exists as soon as any of the low
            // four bits is set.
            if ((this.conf.arcConfig.pwr & 15) == 0)
            {
                this.avg_P = null;
            }
            else
            {
                this.avg_P = new SmpArchiveMainPDB(session);
            }
            // min and max are created together, and only when at least one low bit and 0x10 are
            // both set. A value of 0x10 alone leaves them null, which the reads tolerate because
            // every read under 0x10 is also gated by a low bit.
            if (((this.conf.arcConfig.pwr & 15) == 0) || ((this.conf.arcConfig.pwr & 0x10) == 0))
            {
                this.min_P = null;
                this.max_P = null;
            }
            else
            {
                this.min_P = new SmpArchiveMainPDB(session);
                this.max_P = new SmpArchiveMainPDB(session);
            }
            // The pwrfh, var and varfh groups follow the same creation rules as pwr, each against
            // its own mask.
            if ((this.conf.arcConfig.pwrfh & 15) == 0)
            {
                this.avg_Pfh = null;
            }
            else
            {
                this.avg_Pfh = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.pwrfh & 15) == 0) || ((this.conf.arcConfig.pwrfh & 0x10) == 0))
            {
                this.min_Pfh = null;
                this.max_Pfh = null;
            }
            else
            {
                this.min_Pfh = new SmpArchiveMainPDB(session);
                this.max_Pfh = new SmpArchiveMainPDB(session);
            }
            if ((this.conf.arcConfig.var & 15) == 0)
            {
                this.avg_Q = null;
            }
            else
            {
                this.avg_Q = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.var & 15) == 0) || ((this.conf.arcConfig.var & 0x10) == 0))
            {
                this.min_Q = null;
                this.max_Q = null;
            }
            else
            {
                this.min_Q = new SmpArchiveMainPDB(session);
                this.max_Q = new SmpArchiveMainPDB(session);
            }
            if ((this.conf.arcConfig.varfh & 15) == 0)
            {
                this.avg_Qfh = null;
            }
            else
            {
                this.avg_Qfh = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.varfh & 15) == 0) || ((this.conf.arcConfig.varfh & 0x10) == 0))
            {
                this.min_Qfh = null;
                this.max_Qfh = null;
            }
            else
            {
                this.min_Qfh = new SmpArchiveMainPDB(session);
                this.max_Qfh = new SmpArchiveMainPDB(session);
            }
            // The minus average needs a selected value plus 0x20. It does not need 0x10, unlike
            // the minus extrema below.
            if (((this.conf.arcConfig.pwr & 15) == 0) || ((this.conf.arcConfig.pwr & 0x20) == 0))
            {
                this.avg_Pminus = null;
            }
            else
            {
                this.avg_Pminus = new SmpArchiveMainPDB(session);
            }
            // Minus min and max need 0x10 and 0x20 together, tested as 0x30. With pwr = 0x21,
            // avg_P and avg_Pminus are created while all four P and Pminus extrema stay null.
            if (((this.conf.arcConfig.pwr & 15) == 0) || ((this.conf.arcConfig.pwr & 0x30) != 0x30))
            {
                this.min_Pminus = null;
                this.max_Pminus = null;
            }
            else
            {
                this.min_Pminus = new SmpArchiveMainPDB(session);
                this.max_Pminus = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.pwrfh & 15) == 0) || ((this.conf.arcConfig.pwrfh & 0x20) == 0))
            {
                this.avg_Pfhminus = null;
            }
            else
            {
                this.avg_Pfhminus = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.pwrfh & 15) == 0) || ((this.conf.arcConfig.pwrfh & 0x30) != 0x30))
            {
                this.min_Pfhminus = null;
                this.max_Pfhminus = null;
            }
            else
            {
                this.min_Pfhminus = new SmpArchiveMainPDB(session);
                this.max_Pfhminus = new SmpArchiveMainPDB(session);
            }
            // The var and varfh groups repeat the minus rules of pwr and pwrfh. Each of these four
            // groups can therefore produce up to six objects: avg, min, max and their minus
            // counterparts.
            if (((this.conf.arcConfig.var & 15) == 0) || ((this.conf.arcConfig.var & 0x20) == 0))
            {
                this.avg_Qminus = null;
            }
            else
            {
                this.avg_Qminus = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.var & 15) == 0) || ((this.conf.arcConfig.var & 0x30) != 0x30))
            {
                this.min_Qminus = null;
                this.max_Qminus = null;
            }
            else
            {
                this.min_Qminus = new SmpArchiveMainPDB(session);
                this.max_Qminus = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.varfh & 15) == 0) || ((this.conf.arcConfig.varfh & 0x20) == 0))
            {
                this.avg_Qfhminus = null;
            }
            else
            {
                this.avg_Qfhminus = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.varfh & 15) == 0) || ((this.conf.arcConfig.varfh & 0x30) != 0x30))
            {
                this.min_Qfhminus = null;
                this.max_Qfhminus = null;
            }
            else
            {
                this.min_Qfhminus = new SmpArchiveMainPDB(session);
                this.max_Qfhminus = new SmpArchiveMainPDB(session);
            }
            // VA and D have no 0x20 rule and no minus fields. Their objects depend only on the low
            // bits and 0x10.
            if ((this.conf.arcConfig.VA & 15) == 0)
            {
                this.avg_S = null;
            }
            else
            {
                this.avg_S = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.VA & 15) == 0) || ((this.conf.arcConfig.VA & 0x10) == 0))
            {
                this.min_S = null;
                this.max_S = null;
            }
            else
            {
                this.min_S = new SmpArchiveMainPDB(session);
                this.max_S = new SmpArchiveMainPDB(session);
            }
            // D is created under the same two rules as VA, and its objects are the last ones
            // filled by the reads below.
            if ((this.conf.arcConfig.D & 15) == 0)
            {
                this.avg_D = null;
            }
            else
            {
                this.avg_D = new SmpArchiveMainPDB(session);
            }
            if (((this.conf.arcConfig.D & 15) == 0) || ((this.conf.arcConfig.D & 0x10) == 0))
            {
                this.min_D = null;
                this.max_D = null;
            }
            else
            {
                this.min_D = new SmpArchiveMainPDB(session);
                this.max_D = new SmpArchiveMainPDB(session);
            }
            // Reading starts here, and each read_float_be call takes the next float in sequence.
            // Averages come first, p1 to p4, and when 0x20 is set each value is followed at once
            // by its minus counterpart. Example: pwr = 0x33 reads avg_P.p1, avg_Pminus.p1,
            // avg_P.p2 and avg_Pminus.p2, then the same four pairs of max and then of min values,
            // twelve floats in all.
            if ((this.conf.arcConfig.pwr & 1) != 0)
            {
                this.avg_P.p1 = data.read_float_be();
                // This read needs avg_Pminus to be non-null. The creation pass ensures that, since
                // pwr has a low bit and 0x20 set whenever this line runs.
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    this.avg_Pminus.p1 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.pwr & 2) != 0)
            {
                this.avg_P.p2 = data.read_float_be();
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    this.avg_Pminus.p2 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.pwr & 4) != 0)
            {
                this.avg_P.p3 = data.read_float_be();
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    this.avg_Pminus.p3 = data.read_float_be();
                }
            }
            // Values whose bit is clear are skipped entirely. They are not read from the record,
            // and they keep whatever the newly created object holds.
            if ((this.conf.arcConfig.pwr & 8) != 0)
            {
                this.avg_P.p4 = data.read_float_be();
                if ((this.conf.arcConfig.pwr & 0x20) != 0)
                {
                    this.avg_Pminus.p4 = data.read_float_be();
                }
            }
            // The extrema list every selected max before any min. Reordering these blocks would
            // store each record's maxima in the min objects and the reverse.
            if ((this.conf.arcConfig.pwr & 0x10) != 0)
            {
                if ((this.conf.arcConfig.pwr & 1) != 0)
                {
                    this.max_P.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.max_Pminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwr & 2) != 0)
                {
                    this.max_P.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.max_Pminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwr & 4) != 0)
                {
                    this.max_P.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.max_Pminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwr & 8) != 0)
                {
                    this.max_P.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.max_Pminus.p4 = data.read_float_be();
                    }
                }
                // Min values begin only after the last selected max (and its minus value) has been
                // read.
                if ((this.conf.arcConfig.pwr & 1) != 0)
                {
                    this.min_P.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.min_Pminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwr & 2) != 0)
                {
                    this.min_P.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.min_Pminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwr & 4) != 0)
                {
                    this.min_P.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.min_Pminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwr & 8) != 0)
                {
                    this.min_P.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.pwr & 0x20) != 0)
                    {
                        this.min_Pminus.p4 = data.read_float_be();
                    }
                }
            }
            // The pwrfh group follows straight after the last pwr value, using the same layout of
            // averages, then maxima, then minima. The groups are read in a fixed order (pwr,
            // pwrfh, var, varfh, VA, D), so a change in any earlier group's bits moves every later
            // value.
            if ((this.conf.arcConfig.pwrfh & 1) != 0)
            {
                this.avg_Pfh.p1 = data.read_float_be();
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    this.avg_Pfhminus.p1 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.pwrfh & 2) != 0)
            {
                this.avg_Pfh.p2 = data.read_float_be();
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    this.avg_Pfhminus.p2 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.pwrfh & 4) != 0)
            {
                this.avg_Pfh.p3 = data.read_float_be();
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    this.avg_Pfhminus.p3 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.pwrfh & 8) != 0)
            {
                this.avg_Pfh.p4 = data.read_float_be();
                if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                {
                    this.avg_Pfhminus.p4 = data.read_float_be();
                }
            }
            // Under 0x10, pwrfh maxima are read before minima, with minus values interleaved when
            // 0x20 is set, as for pwr.
            if ((this.conf.arcConfig.pwrfh & 0x10) != 0)
            {
                if ((this.conf.arcConfig.pwrfh & 1) != 0)
                {
                    this.max_Pfh.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.max_Pfhminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 2) != 0)
                {
                    this.max_Pfh.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.max_Pfhminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 4) != 0)
                {
                    this.max_Pfh.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.max_Pfhminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 8) != 0)
                {
                    this.max_Pfh.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.max_Pfhminus.p4 = data.read_float_be();
                    }
                }
                // The pwrfh minima start here and are gated by the same phase bits as the maxima
                // above.
                if ((this.conf.arcConfig.pwrfh & 1) != 0)
                {
                    this.min_Pfh.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.min_Pfhminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 2) != 0)
                {
                    this.min_Pfh.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.min_Pfhminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 4) != 0)
                {
                    this.min_Pfh.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.min_Pfhminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.pwrfh & 8) != 0)
                {
                    this.min_Pfh.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.pwrfh & 0x20) != 0)
                    {
                        this.min_Pfhminus.p4 = data.read_float_be();
                    }
                }
            }
            // The var group starts after the last pwrfh value and interleaves avg_Qminus the same
            // way avg_Pminus is interleaved.
            if ((this.conf.arcConfig.var & 1) != 0)
            {
                this.avg_Q.p1 = data.read_float_be();
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    this.avg_Qminus.p1 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.var & 2) != 0)
            {
                this.avg_Q.p2 = data.read_float_be();
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    this.avg_Qminus.p2 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.var & 4) != 0)
            {
                this.avg_Q.p3 = data.read_float_be();
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    this.avg_Qminus.p3 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.var & 8) != 0)
            {
                this.avg_Q.p4 = data.read_float_be();
                if ((this.conf.arcConfig.var & 0x20) != 0)
                {
                    this.avg_Qminus.p4 = data.read_float_be();
                }
            }
            // The var extrema reuse the layout of the pwr extrema: every max value and its minus
            // partner, then every min value.
            if ((this.conf.arcConfig.var & 0x10) != 0)
            {
                if ((this.conf.arcConfig.var & 1) != 0)
                {
                    this.max_Q.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.max_Qminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.var & 2) != 0)
                {
                    this.max_Q.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.max_Qminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.var & 4) != 0)
                {
                    this.max_Q.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.max_Qminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.var & 8) != 0)
                {
                    this.max_Q.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.max_Qminus.p4 = data.read_float_be();
                    }
                }
                // The var minima are read after every selected var maximum.
                if ((this.conf.arcConfig.var & 1) != 0)
                {
                    this.min_Q.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.min_Qminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.var & 2) != 0)
                {
                    this.min_Q.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.min_Qminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.var & 4) != 0)
                {
                    this.min_Q.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.min_Qminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.var & 8) != 0)
                {
                    this.min_Q.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.var & 0x20) != 0)
                    {
                        this.min_Qminus.p4 = data.read_float_be();
                    }
                }
            }
            // The varfh group is the last one with minus values, and it follows the var layout
            // exactly.
            if ((this.conf.arcConfig.varfh & 1) != 0)
            {
                this.avg_Qfh.p1 = data.read_float_be();
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    this.avg_Qfhminus.p1 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.varfh & 2) != 0)
            {
                this.avg_Qfh.p2 = data.read_float_be();
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    this.avg_Qfhminus.p2 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.varfh & 4) != 0)
            {
                this.avg_Qfh.p3 = data.read_float_be();
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    this.avg_Qfhminus.p3 = data.read_float_be();
                }
            }
            if ((this.conf.arcConfig.varfh & 8) != 0)
            {
                this.avg_Qfh.p4 = data.read_float_be();
                if ((this.conf.arcConfig.varfh & 0x20) != 0)
                {
                    this.avg_Qfhminus.p4 = data.read_float_be();
                }
            }
            // Only here is max_Qfhminus touched, and only when varfh has 0x10, 0x20 and a phase
            // bit, which are the same conditions the 0x30 test used to create it.
            if ((this.conf.arcConfig.varfh & 0x10) != 0)
            {
                if ((this.conf.arcConfig.varfh & 1) != 0)
                {
                    this.max_Qfh.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.max_Qfhminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.varfh & 2) != 0)
                {
                    this.max_Qfh.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.max_Qfhminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.varfh & 4) != 0)
                {
                    this.max_Qfh.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.max_Qfhminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.varfh & 8) != 0)
                {
                    this.max_Qfh.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.max_Qfhminus.p4 = data.read_float_be();
                    }
                }
                // The varfh minima close the section of groups that carry minus values; VA follows
                // next.
                if ((this.conf.arcConfig.varfh & 1) != 0)
                {
                    this.min_Qfh.p1 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.min_Qfhminus.p1 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.varfh & 2) != 0)
                {
                    this.min_Qfh.p2 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.min_Qfhminus.p2 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.varfh & 4) != 0)
                {
                    this.min_Qfh.p3 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.min_Qfhminus.p3 = data.read_float_be();
                    }
                }
                if ((this.conf.arcConfig.varfh & 8) != 0)
                {
                    this.min_Qfh.p4 = data.read_float_be();
                    if ((this.conf.arcConfig.varfh & 0x20) != 0)
                    {
                        this.min_Qfhminus.p4 = data.read_float_be();
                    }
                }
            }
            // Apparent power has one float per selected value and no interleaving. VA = 0x1F reads
            // four averages, four maxima and four minima, twelve floats in all.
            if ((this.conf.arcConfig.VA & 1) != 0)
            {
                this.avg_S.p1 = data.read_float_be();
            }
            if ((this.conf.arcConfig.VA & 2) != 0)
            {
                this.avg_S.p2 = data.read_float_be();
            }
            if ((this.conf.arcConfig.VA & 4) != 0)
            {
                this.avg_S.p3 = data.read_float_be();
            }
            if ((this.conf.arcConfig.VA & 8) != 0)
            {
                this.avg_S.p4 = data.read_float_be();
            }
            // The VA maxima are read p1 to p4 under 0x10, in the same order as the averages.
            if ((this.conf.arcConfig.VA & 0x10) != 0)
            {
                if ((this.conf.arcConfig.VA & 1) != 0)
                {
                    this.max_S.p1 = data.read_float_be();
                }
                if ((this.conf.arcConfig.VA & 2) != 0)
                {
                    this.max_S.p2 = data.read_float_be();
                }
                if ((this.conf.arcConfig.VA & 4) != 0)
                {
                    this.max_S.p3 = data.read_float_be();
                }
                if ((this.conf.arcConfig.VA & 8) != 0)
                {
                    this.max_S.p4 = data.read_float_be();
                }
                // The VA minima are read only after every selected maximum, so the cursor order is
                // max before min here as well.
                if ((this.conf.arcConfig.VA & 1) != 0)
                {
                    this.min_S.p1 = data.read_float_be();
                }
                if ((this.conf.arcConfig.VA & 2) != 0)
                {
                    this.min_S.p2 = data.read_float_be();
                }
                if ((this.conf.arcConfig.VA & 4) != 0)
                {
                    this.min_S.p3 = data.read_float_be();
                }
                if ((this.conf.arcConfig.VA & 8) != 0)
                {
                    this.min_S.p4 = data.read_float_be();
                }
            }
            // D is the last group read. Once its final selected value is read, the counter sits
            // just past it.
            if ((this.conf.arcConfig.D & 1) != 0)
            {
                this.avg_D.p1 = data.read_float_be();
            }
            if ((this.conf.arcConfig.D & 2) != 0)
            {
                this.avg_D.p2 = data.read_float_be();
            }
            if ((this.conf.arcConfig.D & 4) != 0)
            {
                this.avg_D.p3 = data.read_float_be();
            }
            if ((this.conf.arcConfig.D & 8) != 0)
            {
                this.avg_D.p4 = data.read_float_be();
            }
            // Under 0x10, the D maxima are read first and fill max_D, which was created under the
            // same condition.
            if ((this.conf.arcConfig.D & 0x10) != 0)
            {
                if ((this.conf.arcConfig.D & 1) != 0)
                {
                    this.max_D.p1 = data.read_float_be();
                }
                if ((this.conf.arcConfig.D & 2) != 0)
                {
                    this.max_D.p2 = data.read_float_be();
                }
                if ((this.conf.arcConfig.D & 4) != 0)
                {
                    this.max_D.p3 = data.read_float_be();
                }
                if ((this.conf.arcConfig.D & 8) != 0)
                {
                    this.max_D.p4 = data.read_float_be();
                }
                // The D minima are the final reads of setP. When D has no 0x10 bit, the last value
                // read is the final selected D average.
                if ((this.conf.arcConfig.D & 1) != 0)
                {
                    this.min_D.p1 = data.read_float_be();
                }
                if ((this.conf.arcConfig.D & 2) != 0)
                {
                    this.min_D.p2 = data.read_float_be();
                }
                if ((this.conf.arcConfig.D & 4) != 0)
                {
                    this.min_D.p3 = data.read_float_be();
                }
                if ((this.conf.arcConfig.D & 8) != 0)
                {
                    this.min_D.p4 = data.read_float_be();
                }
            }
        }
    }
}
