/*
 * Stores one archive record's lazily loaded power references and its voltage and current THD
 * figures, and moves the THD figures between a big-endian byte buffer and persistent objects.
 * setTHD reads and THDtoBA writes from the same starting counter and in the same sequence: voltage
 * average, then voltage max and min, then current average, max and min. Each group holds up to
 * four 16-bit values, chosen by the low four bits of the uTHD or iTHD mask, and bit 0x10 adds the
 * max and min groups. The float wrapper properties treat the stored values as hundredths and
 * return NaN for any phase the mask leaves out. Both the wrappers and THDtoBA read conf.arcConfig
 * when they run, so the config must match the one in force when setTHD filled the record.
 */
using DevExpress.Xpo;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;

namespace Syletix.Model {
    public partial class SmpArchiveMainDB : SmpArchiveBase {

        /// <summary>
        /// Each [Delayed] property below keeps its SmpArchiveMainPDB reference out of the initial
        /// object load. XPO fetches it by name on first get, so the string passed to
        /// GetDelayedPropertyValue and SetDelayedPropertyValue must equal the property name, or the
        /// value is stored under a different member.
        /// </summary>
        [Delayed] public SmpArchiveMainPDB min_D {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_D"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("min_D", value); }
        }

        /// <summary>
        /// The avg, max and min of one quantity are three separate references, each loaded on its
        /// own first access, so a caller that needs all three triggers three loads.
        /// </summary>
        [Delayed]
        public SmpArchiveMainPDB avg_S {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_S"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("avg_S", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_S {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_S"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("max_S", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_S {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_S"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("min_S", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB avg_P {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_P"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("avg_P", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_P {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_P"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("max_P", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_P {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_P"); }
            set { SetDelayedPropertyValue<SmpArchiveMainPDB>("min_P", value); }
        }

        /// <summary>
        /// From here on the setters omit the type argument. It is inferred from value as
        /// SmpArchiveMainPDB, so the call is the same as the explicit generic form used above.
        /// </summary>
        [Delayed]
        public SmpArchiveMainPDB avg_Pfh {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_Pfh"); }
            set { SetDelayedPropertyValue("avg_Pfh", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_Pfh {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_Pfh"); }
            set { SetDelayedPropertyValue("max_Pfh", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_Pfh {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_Pfh"); }
            set { SetDelayedPropertyValue("min_Pfh", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB avg_Pminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_Pminus"); }
            set { SetDelayedPropertyValue("avg_Pminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_Pminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_Pminus"); }
            set { SetDelayedPropertyValue("max_Pminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_Pminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_Pminus"); }
            set { SetDelayedPropertyValue("min_Pminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB avg_Pfhminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_Pfhminus"); }
            set { SetDelayedPropertyValue("avg_Pfhminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_Pfhminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_Pfhminus"); }
            set { SetDelayedPropertyValue("max_Pfhminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_Pfhminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_Pfhminus"); }
            set { SetDelayedPropertyValue("min_Pfhminus", value); }
        }

        /// <summary>
        /// The same avg, max and min triple repeats for each remaining quantity. Every getter and
        /// setter pair must use the same name string, or a value that is set will not be read back.
        /// </summary>
        [Delayed]
        public SmpArchiveMainPDB avg_Q {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_Q"); }
            set { SetDelayedPropertyValue("avg_Q", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_Q {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_Q"); }
            set { SetDelayedPropertyValue("max_Q", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_Q {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_Q"); }
            set { SetDelayedPropertyValue("min_Q", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB avg_Qfh {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_Qfh"); }
            set { SetDelayedPropertyValue("avg_Qfh", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_Qfh {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_Qfh"); }
            set { SetDelayedPropertyValue("max_Qfh", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_Qfh {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_Qfh"); }
            set { SetDelayedPropertyValue("min_Qfh", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB avg_Qminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_Qminus"); }
            set { SetDelayedPropertyValue("avg_Qminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_Qminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_Qminus"); }
            set { SetDelayedPropertyValue("max_Qminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_Qminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_Qminus"); }
            set { SetDelayedPropertyValue("min_Qminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB avg_Qfhminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("avg_Qfhminus"); }
            set { SetDelayedPropertyValue("avg_Qfhminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB max_Qfhminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("max_Qfhminus"); }
            set { SetDelayedPropertyValue("max_Qfhminus", value); }
        }

        [Delayed]
        public SmpArchiveMainPDB min_Qfhminus {
            get { return GetDelayedPropertyValue<SmpArchiveMainPDB>("min_Qfhminus"); }
            set { SetDelayedPropertyValue("min_Qfhminus", value); }
        }

        /// <summary>
        /// Fills the six THD objects from data in a fixed order that must stay in step with
        /// THDtoBA: voltage avg, voltage max, voltage min, then the same three for current.
        /// Example: with uTHD 0x13 it reads avg t1 and t2, then max t1 and t2, then min t1 and t2,
        /// six values in all; with iTHD 0x05 it then reads avg t1 and t3 only, because bit 0x10 is
        /// clear.
        /// </summary>
        private void setTHD(ref ByteArray data, Session session) {
            // Reading starts at 15 plus the voltage and current block lengths from the archive
            // config. Changing either length method moves where every value below is read from.
            data.counter = (ushort)(15 + conf.arcConfig.getULength() + conf.arcConfig.getILength());
            // A zero low nibble means no voltage phases are present. The object is set to null
            // rather than left empty, and no bytes are read for it.
            if ((conf.arcConfig.uTHD & 0x0F) != 0) {
                avg_uTHD = new SmpArchiveMainTHDDB(session);
                if ((conf.arcConfig.uTHD & 1) != 0) {
                    avg_uTHD.t1 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 2) != 0) {
                    avg_uTHD.t2 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 4) != 0) {
                    avg_uTHD.t3 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 8) != 0) {
                    avg_uTHD.t4 = data.read_u16_BE();
                }
            } else {
                avg_uTHD = null;
            }

            // Max and min are read only when bit 0x10 and at least one phase bit are set. A mask
            // of 0x10 alone would produce empty objects, so both are set to null instead. In the
            // buffer, all max values come before all min values.
            if (((conf.arcConfig.uTHD & 0x0F) != 0) && ((conf.arcConfig.uTHD & 0x10) != 0)) {
                // Each call creates new objects bound to session and replaces any earlier
                // references instead of updating them.
                min_uTHD = new SmpArchiveMainTHDDB(session);
                max_uTHD = new SmpArchiveMainTHDDB(session);
                if ((conf.arcConfig.uTHD & 1) != 0) {
                    max_uTHD.t1 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 2) != 0) {
                    max_uTHD.t2 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 4) != 0) {
                    max_uTHD.t3 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 8) != 0) {
                    max_uTHD.t4 = data.read_u16_BE();
                }

                // Min values follow the last max value, one for each selected phase, in the same
                // t1 to t4 order.
                if ((conf.arcConfig.uTHD & 1) != 0) {
                    min_uTHD.t1 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 2) != 0) {
                    min_uTHD.t2 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 4) != 0) {
                    min_uTHD.t3 = data.read_u16_BE();
                }

                if ((conf.arcConfig.uTHD & 8) != 0) {
                    min_uTHD.t4 = data.read_u16_BE();
                }
            } else {
                min_uTHD = null;
                max_uTHD = null;
            }

            // Current THD uses iTHD with the same layout. It starts right after the last voltage
            // value read above, so a change to the voltage reads shifts every current value.
            if ((conf.arcConfig.iTHD & 0x0F) != 0) {
                avg_iTHD = new SmpArchiveMainTHDDB(session);
                if ((conf.arcConfig.iTHD & 1) != 0) {
                    avg_iTHD.t1 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 2) != 0) {
                    avg_iTHD.t2 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 4) != 0) {
                    avg_iTHD.t3 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 8) != 0) {
                    avg_iTHD.t4 = data.read_u16_BE();
                }
            } else {
                avg_iTHD = null;
            }

            // This is the same max and min rule as for voltage, tested against iTHD. When it
            // fails, both current objects are set to null.
            if (((conf.arcConfig.iTHD & 0x0F) != 0) && ((conf.arcConfig.iTHD & 0x10) != 0)) {
                min_iTHD = new SmpArchiveMainTHDDB(session);
                max_iTHD = new SmpArchiveMainTHDDB(session);
                if ((conf.arcConfig.iTHD & 1) != 0) {
                    max_iTHD.t1 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 2) != 0) {
                    max_iTHD.t2 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 4) != 0) {
                    max_iTHD.t3 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 8) != 0) {
                    max_iTHD.t4 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 1) != 0) {
                    min_iTHD.t1 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 2) != 0) {
                    min_iTHD.t2 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 4) != 0) {
                    min_iTHD.t3 = data.read_u16_BE();
                }

                if ((conf.arcConfig.iTHD & 8) != 0) {
                    min_iTHD.t4 = data.read_u16_BE();
                }
            } else {
                min_iTHD = null;
                max_iTHD = null;
            }
        }

        /// <summary>
        /// Writes the THD values back in the exact layout setTHD reads. Each append tests only a
        /// single phase bit, so whenever that bit is set, the matching avg, max or min object must
        /// be non-null. Otherwise the dereference throws NullReferenceException. A record last
        /// filled by setTHD under the same config meets this rule.
        /// </summary>
        private void THDtoBA(ref ByteArray data) {
            // This uses the same starting counter as setTHD, so a record written here reads back
            // into the same fields.
            data.counter = (ushort)(15 + conf.arcConfig.getULength() + conf.arcConfig.getILength());
            if ((conf.arcConfig.uTHD & 1) != 0) {
                data.append_u16_BE(avg_uTHD.t1);
            }

            if ((conf.arcConfig.uTHD & 2) != 0) {
                data.append_u16_BE(avg_uTHD.t2);
            }

            if ((conf.arcConfig.uTHD & 4) != 0) {
                data.append_u16_BE(avg_uTHD.t3);
            }

            if ((conf.arcConfig.uTHD & 8) != 0) {
                data.append_u16_BE(avg_uTHD.t4);
            }

            // Unlike setTHD, this tests 0x10 without checking the low nibble. With no phase bits
            // set, every inner test fails and nothing is appended, so the layout still matches
            // what setTHD expects.
            if ((conf.arcConfig.uTHD & 0x10) != 0) {
                if ((conf.arcConfig.uTHD & 1) != 0) {
                    data.append_u16_BE(max_uTHD.t1);
                }

                if ((conf.arcConfig.uTHD & 2) != 0) {
                    data.append_u16_BE(max_uTHD.t2);
                }

                if ((conf.arcConfig.uTHD & 4) != 0) {
                    data.append_u16_BE(max_uTHD.t3);
                }

                if ((conf.arcConfig.uTHD & 8) != 0) {
                    data.append_u16_BE(max_uTHD.t4);
                }

                if ((conf.arcConfig.uTHD & 1) != 0) {
                    data.append_u16_BE(min_uTHD.t1);
                }

                if ((conf.arcConfig.uTHD & 2) != 0) {
                    data.append_u16_BE(min_uTHD.t2);
                }

                if ((conf.arcConfig.uTHD & 4) != 0) {
                    data.append_u16_BE(min_uTHD.t3);
                }

                if ((conf.arcConfig.uTHD & 8) != 0) {
                    data.append_u16_BE(min_uTHD.t4);
                }
            }

            // Current values are appended right after the last voltage value, matching the read
            // order in setTHD.
            if ((conf.arcConfig.iTHD & 1) != 0) {
                data.append_u16_BE(avg_iTHD.t1);
            }

            if ((conf.arcConfig.iTHD & 2) != 0) {
                data.append_u16_BE(avg_iTHD.t2);
            }

            if ((conf.arcConfig.iTHD & 4) != 0) {
                data.append_u16_BE(avg_iTHD.t3);
            }

            if ((conf.arcConfig.iTHD & 8) != 0) {
                data.append_u16_BE(avg_iTHD.t4);
            }

            // Current max values precede current min values, as in the voltage block and in
            // setTHD.
            if ((conf.arcConfig.iTHD & 0x10) != 0) {
                if ((conf.arcConfig.iTHD & 1) != 0) {
                    data.append_u16_BE(max_iTHD.t1);
                }

                if ((conf.arcConfig.iTHD & 2) != 0) {
                    data.append_u16_BE(max_iTHD.t2);
                }

                if ((conf.arcConfig.iTHD & 4) != 0) {
                    data.append_u16_BE(max_iTHD.t3);
                }

                if ((conf.arcConfig.iTHD & 8) != 0) {
                    data.append_u16_BE(max_iTHD.t4);
                }

                if ((conf.arcConfig.iTHD & 1) != 0) {
                    data.append_u16_BE(min_iTHD.t1);
                }

                if ((conf.arcConfig.iTHD & 2) != 0) {
                    data.append_u16_BE(min_iTHD.t2);
                }

                if ((conf.arcConfig.iTHD & 4) != 0) {
                    data.append_u16_BE(min_iTHD.t3);
                }

                if ((conf.arcConfig.iTHD & 8) != 0) {
                    data.append_u16_BE(min_iTHD.t4);
                }
            }
        }
        /// <summary>
        /// These hold the voltage THD groups. setTHD sets them to null when the uTHD mask excludes
        /// them, so a record read under such a config loads null here.
        /// </summary>
        [Delayed]
        public SmpArchiveMainTHDDB avg_uTHD {
            get { return GetDelayedPropertyValue<SmpArchiveMainTHDDB>("avg_uTHD"); }
            set { SetDelayedPropertyValue("avg_uTHD", value); }
        }
        [Delayed]
        public SmpArchiveMainTHDDB max_uTHD {
            get { return GetDelayedPropertyValue<SmpArchiveMainTHDDB>("max_uTHD"); }
            set { SetDelayedPropertyValue("max_uTHD", value); }
        }
        [Delayed]
        public SmpArchiveMainTHDDB min_uTHD {
            get { return GetDelayedPropertyValue<SmpArchiveMainTHDDB>("min_uTHD"); }
            set { SetDelayedPropertyValue("min_uTHD", value); }
        }
        /// <summary>
        /// These are the current THD counterparts, filled and nulled by setTHD according to iTHD.
        /// </summary>
        [Delayed]
        public SmpArchiveMainTHDDB avg_iTHD {
            get { return GetDelayedPropertyValue<SmpArchiveMainTHDDB>("avg_iTHD"); }
            set { SetDelayedPropertyValue("avg_iTHD", value); }
        }
        [Delayed]
        public SmpArchiveMainTHDDB max_iTHD {
            get { return GetDelayedPropertyValue<SmpArchiveMainTHDDB>("max_iTHD"); }
            set { SetDelayedPropertyValue("max_iTHD", value); }
        }

        [Delayed]
        public SmpArchiveMainTHDDB min_iTHD {
            get { return GetDelayedPropertyValue<SmpArchiveMainTHDDB>("min_iTHD"); }
            set { SetDelayedPropertyValue("min_iTHD", value); }
        }

        #region Dynamic values wraper
        #region Voltage
        // AVG
        [NonPersistent, ArcConfigAtr("uTHD", 1u), QuantityDescript("uTHD1", "%(THD)", "uTHD", "avg")]
        public float avg_uTHD1c {
            // Stored values are hundredths, so a t1 of 253 reads back as 2.53. When bit 0 of uTHD
            // is clear, the phase was never read, and NaN is returned without touching avg_uTHD,
            // which may be null.
            get {
                if ((conf.arcConfig.uTHD & 1) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_uTHD.t1) / 100;
            }
            set {
                // The setter scales by 100 and truncates toward zero, so 1.239 is stored as 123.
                // It has no mask check, so avg_uTHD must already exist. Values below 0 or above
                // 655.35 do not fit in a ushort.
                this.avg_uTHD.t1 = (ushort)(value * 100);
            }
        }

        /// <summary>
        /// The ArcConfigAtr mask is the same bit the getter tests. The t2 to t4 wrappers differ
        /// only in bit and field.
        /// </summary>
        [NonPersistent, ArcConfigAtr("uTHD", 2u), QuantityDescript("uTHD2", "%(THD)", "uTHD", "avg")]
        public float avg_uTHD2c {
            get {
                if ((conf.arcConfig.uTHD & 2) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_uTHD.t2) / 100;
            }
            set {
                this.avg_uTHD.t2 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("uTHD", 4u), QuantityDescript("uTHD3", "%(THD)", "uTHD", "avg")]
        public float avg_uTHD3c {
            get {
                if ((conf.arcConfig.uTHD & 4) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_uTHD.t3) / 100;
            }
            set {
                this.avg_uTHD.t3 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("uTHD", 8u), QuantityDescript("uTHD4", "%(THD)", "uTHD", "avg")]
        public float avg_uTHD4c {
            get {
                if ((conf.arcConfig.uTHD & 8) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_uTHD.t4) / 100;
            }
            set {
                this.avg_uTHD.t4 = (ushort)(value * 100);
            }
        }

        // MIN
        [NonPersistent, ArcConfigAtr("uTHD", 17u), QuantityDescript("uTHD1", "%(THD)", "uTHD", "min")]
        public float min_uTHD1c {
            // 17 is 0x10 plus bit 0. A min value exists only when both the phase bit and the
            // max/min bit are set, the same condition setTHD reads it under. With uTHD 0x01, this
            // returns NaN even though avg_uTHD1c has a value.
            get {
                if ((conf.arcConfig.uTHD & 17) != 17)
                    return float.NaN;
                else
                    return ((float)this.min_uTHD.t1) / 100;
            }
            set {
                this.min_uTHD.t1 = (ushort)(value * 100);
            }
        }

        /// <summary>
        /// 18 is 0x10 plus bit 1. The masks 20 and 24 below pair 0x10 with bits 2 and 3.
        /// </summary>
        [NonPersistent, ArcConfigAtr("uTHD", 18u), QuantityDescript("uTHD2", "%(THD)", "uTHD", "min")]
        public float min_uTHD2c {
            get {
                if ((conf.arcConfig.uTHD & 18) != 18)
                    return float.NaN;
                else
                    return ((float)this.min_uTHD.t2) / 100;
            }
            set {
                this.min_uTHD.t2 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("uTHD", 20u), QuantityDescript("uTHD3", "%(THD)", "uTHD", "min")]
        public float min_uTHD3c {
            get {
                if ((conf.arcConfig.uTHD & 20) != 20)
                    return float.NaN;
                else
                    return ((float)this.min_uTHD.t3) / 100;
            }
            set {
                this.min_uTHD.t3 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("uTHD", 24u), QuantityDescript("uTHD4", "%(THD)", "uTHD", "min")]
        public float min_uTHD4c {
            get {
                if ((conf.arcConfig.uTHD & 24) != 24)
                    return float.NaN;
                else
                    return ((float)this.min_uTHD.t4) / 100;
            }
            set {
                this.min_uTHD.t4 = (ushort)(value * 100);
            }
        }

        // MAX
        [NonPersistent, ArcConfigAtr("uTHD", 17u), QuantityDescript("uTHD1", "%(THD)", "uTHD", "max")]
        public float max_uTHD1c {
            // Max uses the same masks as min, because setTHD reads the max and min groups under
            // one condition.
            get {
                if ((conf.arcConfig.uTHD & 17) != 17)
                    return float.NaN;
                else
                    return ((float)this.max_uTHD.t1) / 100;
            }
            // Same scaling and truncation as the avg setter. This writes into max_uTHD, which must
            // be non-null.
            set {
                this.max_uTHD.t1 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("uTHD", 18u), QuantityDescript("uTHD2", "%(THD)", "uTHD", "max")]
        public float max_uTHD2c {
            get {
                if ((conf.arcConfig.uTHD & 18) != 18)
                    return float.NaN;
                else
                    return ((float)this.max_uTHD.t2) / 100;
            }
            set {
                this.max_uTHD.t2 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("uTHD", 20u), QuantityDescript("uTHD3", "%(THD)", "uTHD", "max")]
        public float max_uTHD3c {
            get {
                if ((conf.arcConfig.uTHD & 20) != 20)
                    return float.NaN;
                else
                    return ((float)this.max_uTHD.t3) / 100;
            }
            set {
                this.max_uTHD.t3 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("uTHD", 24u), QuantityDescript("uTHD4", "%(THD)", "uTHD", "max")]
        public float max_uTHD4c {
            get {
                if ((conf.arcConfig.uTHD & 24) != 24)
                    return float.NaN;
                else
                    return ((float)this.max_uTHD.t4) / 100;
            }
            set {
                this.max_uTHD.t4 = (ushort)(value * 100);
            }
        }
        #endregion
        #region Current

        #region AVG
        /// <summary>
        /// Current wrappers mirror the voltage ones but test iTHD, so voltage and current phases
        /// can be enabled independently.
        /// </summary>
        [NonPersistent, ArcConfigAtr("iTHD", 1u), QuantityDescript("iTHD1", "%(THD)", "iTHD", "avg")]
        public float avg_iTHD1c {
            get {
                if ((conf.arcConfig.iTHD & 1) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_iTHD.t1) / 100;
            }
            set {
                this.avg_iTHD.t1 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("iTHD", 2u), QuantityDescript("iTHD2", "%(THD)", "iTHD", "avg")]
        public float avg_iTHD2c {
            get {
                if ((conf.arcConfig.iTHD & 2) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_iTHD.t2) / 100;
            }
            set {
                this.avg_iTHD.t2 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("iTHD", 4u), QuantityDescript("iTHD3", "%(THD)", "iTHD", "avg")]
        public float avg_iTHD3c {
            get {
                if ((conf.arcConfig.iTHD & 4) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_iTHD.t3) / 100;
            }
            set {
                this.avg_iTHD.t3 = (ushort)(value * 100);
            }
        }
        [NonPersistent, ArcConfigAtr("iTHD", 8u), QuantityDescript("iTHD4", "%(THD)", "iTHD", "avg")]
        public float avg_iTHD4c {
            get {
                if ((conf.arcConfig.iTHD & 8) == 0)
                    return float.NaN;
                else
                    return ((float)this.avg_iTHD.t4) / 100;
            }
            set {
                this.avg_iTHD.t4 = (ushort)(value * 100);
            }
        }
        #endregion

        #region MIN
        /// <summary>
        /// As with voltage, each min wrapper requires bit 0x10 together with its phase bit in iTHD,
        /// and otherwise returns NaN.
        /// </summary>
        [NonPersistent, ArcConfigAtr("iTHD", 17u), QuantityDescript("iTHD1", "%(THD)", "iTHD", "min")]
        public float min_iTHD1c {
            get {
                if ((conf.arcConfig.iTHD & 17) != 17)
                    return float.NaN;
                else
                    return ((float)this.min_iTHD.t1) / 100;
            }
            set {
                this.min_iTHD.t1 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("iTHD", 18u), QuantityDescript("iTHD2", "%(THD)", "iTHD", "min")]
        public float min_iTHD2c {
            get {
                if ((conf.arcConfig.iTHD & 18) != 18)
                    return float.NaN;
                else
                    return ((float)this.min_iTHD.t2) / 100;
            }
            set {
                this.min_iTHD.t2 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("iTHD", 20u), QuantityDescript("iTHD3", "%(THD)", "iTHD", "min")]
        public float min_iTHD3c {
            get {
                if ((conf.arcConfig.iTHD & 20) != 20)
                    return float.NaN;
                else
                    return ((float)this.min_iTHD.t3) / 100;
            }
            set {
                this.min_iTHD.t3 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("iTHD", 24u), QuantityDescript("iTHD4", "%(THD)", "iTHD", "min")]
        public float min_iTHD4c {
            get {
                if ((conf.arcConfig.iTHD & 24) != 24)
                    return float.NaN;
                else
                    return ((float)this.min_iTHD.t4) / 100;
            }
            set {
                this.min_iTHD.t4 = (ushort)(value * 100);
            }
        }
        #endregion

        #region MAX
        /// <summary>
        /// Current max wrappers use the same combined masks, 17 and 18, as the min ones.
        /// </summary>
        [NonPersistent, ArcConfigAtr("iTHD", 17u), QuantityDescript("iTHD1", "%(THD)", "iTHD", "max")]
        public float max_iTHD1c {
            get {
                if ((conf.arcConfig.iTHD & 17) != 17)
                    return float.NaN;
                else
                    return ((float)this.max_iTHD.t1) / 100;
            }
            set {
                this.max_iTHD.t1 = (ushort)(value * 100);
            }
        }

        [NonPersistent, ArcConfigAtr("iTHD", 18u), QuantityDescript("iTHD2", "%(THD)", "iTHD", "max")]
        public float max_iTHD2c {
            get {
                if ((conf.arcConfig.iTHD & 18) != 18)
                    return float.NaN;
                else
                    return ((float)this.max_iTHD.t2) / 100;
            }
            // This writes hundredths into max_iTHD.t2, truncating like the other setters. max_iTHD
            // must exist, which setTHD guarantees only when iTHD has 0x10 and at least one phase
            // bit set.
            set {
                this.max_iTHD.t2 = (ushort)(value * 100);
            }
        }
        #endregion
        #endregion

        #endregion

    }
}
