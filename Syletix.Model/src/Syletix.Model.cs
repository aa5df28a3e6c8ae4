/*
 * Maps measuring-device archive records and configuration structures onto DevExpress XPO
 * persistent objects. SmpArchiveMainDB parses one main archive record from a ByteArray in a fixed
 * order: properties, U, I, THD, powers, an optional frequency block, the harmonic bytes, then an
 * optional flicker/unbalance block. toByteArray writes the record back in that same order.
 * Harmonic data is kept as a raw byte blob, decoded into per-phase float arrays only when a
 * harmonic property is read after the blob changed. A snapshot of the archive settings,
 * oldArcConfig, records the layout of the stored harmonic bytes, and Save and HarmToBA convert the
 * blob when the current settings differ from it.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Structures;
using QUADETOR.Types;
using QUADETOR.Structures.SMP;

namespace Syletix.Model {
    public partial class SmpArchiveMainDB : SmpArchiveBase {
        /// <summary>
        /// Both bits 4 and 16 of the iTHD setting must be set (20 = 4 + 16), otherwise the value is
        /// NaN; stored in hundredths, so t3 = 1234 reads as 12.34.
        /// </summary>
        [QuantityDescript("iTHD3", "%(THD)", "iTHD", "max"), NonPersistent, ArcConfigAtr("iTHD", 20)]
        public float max_iTHD3c {
            get {
                if ((conf.arcConfig.iTHD & 20) != 20) {
                    return float.NaN;
                }
                return max_iTHD.t3 / 100f;
            }
            // The setter multiplies by 100 and truncates to UInt16, so 12.345 is stored as 1234
            // and values outside 0..655.35 do not fit.
            set { max_iTHD.t3 = (UInt16)(value * 100f); }
        }

        /// <summary>
        /// Needs bits 8 and 16 of the iTHD setting (24 = 8 + 16); same hundredths scaling as
        /// max_iTHD3c.
        /// </summary>
        [ArcConfigAtr("iTHD", 24), NonPersistent, QuantityDescript("iTHD4", "%(THD)", "iTHD", "max")]
        public float max_iTHD4c {
            get {
                if ((conf.arcConfig.iTHD & 24) != 24) {
                    return float.NaN;
                }
                return max_iTHD.t4 / 100f;
            }
            set { max_iTHD.t4 = (UInt16)(value * 100f); }
        }

        /// <summary>
        /// When harm, harm_degree or interharm differ from the snapshot, HarmBA is re-laid to the
        /// current settings before the snapshot is replaced, because newHarmBytesByArcConfig reads
        /// the old layout from oldArcConfig; the new snapshot then matches the bytes now stored.
        /// </summary>
        public void Save() {
            SmpArcConfigDB a = conf.arcConfig;
            if (a.harm != oldArcConfig.harm | a.harm_degree != oldArcConfig.harm_degree | a.interharm != oldArcConfig.interharm) {
                HarmBA = newHarmBytesByArcConfig();
                oldArcConfig = new SmpArcConfigDB(conf.arcConfig.toByteArray(), Session);
            }
            base.Save();
        }

        /// <summary>
        /// Jumps the read position to the harmonic section, which starts after the 15-byte header
        /// and the U, I, THD, power and frequency sections, whose lengths come from the current
        /// settings; it does not depend on where earlier reads stopped.
        /// </summary>
        private void SetHarmDB(ref ByteArray data) {
            SmpArcConfigDB a = conf.arcConfig;
            data.counter = (UInt16)(15 + a.getULength() + a.getILength() + a.getTHDLength() + a.getPowersLength() + a.getfLength());
            HarmBA = data.read_ByteArray(a.getHarmLength()).bytes;
        }
        /// <summary>
        /// Writes at the same computed offset that SetHarmDB reads from; the stored blob is copied
        /// as is when its layout still matches the settings, otherwise it is converted first. When
        /// HarmBA is null, nothing is appended.
        /// </summary>
        private void HarmToBA(ref ByteArray data) {
            SmpArcConfigDB a = conf.arcConfig;
            data.counter = (UInt16)(15 + a.getULength() + a.getILength() + a.getTHDLength() + a.getPowersLength() + a.getfLength());
            if (HarmBA != null) {
                if (a.harm == oldArcConfig.harm & a.harm_degree == oldArcConfig.harm_degree & a.interharm == oldArcConfig.interharm) {
                    data.append_ByteArray(HarmBA);
                }
                else {
                    data.append_ByteArray(newHarmBytesByArcConfig());
                }
            }
        }
        /// <summary>
        /// Converts the blob from the snapshot layout to the current one. harm_degree packs the
        /// highest order in its low 6 bits, 0x80 for "odd orders stored" and 0x40 for the current
        /// section. Every slot of order 0..63 is walked for each phase: a word is read only where
        /// the old layout stored one and written only where the new layout stores one, so dropped
        /// slots are read and discarded and new slots become 0.
        /// </summary>
        private byte[] newHarmBytesByArcConfig() {
            SmpArcConfig ac = conf.arcConfig;
            ByteArray data = new ByteArray(HarmBA);
            ByteArray writedata = new ByteArray(ac.getHarmLength());
            int oldN = (oldArcConfig.harm_degree & 0x3f);
            bool oldodd = (oldArcConfig.harm_degree & 0x80) != 0;
            bool oldi = (oldArcConfig.harm_degree & 0x40) != 0;
            int n = (ac.harm_degree & 0x3f);
            bool odd = (ac.harm_degree & 0x80) != 0;
            bool i = (ac.harm_degree & 0x40) != 0;
            // The old blob is one sequential stream, so the three loops below must follow the
            // order in which the sections were stored.
            data.counter = 0;
            UInt16 wData;
            //harm U
            for (int phase = 0; phase < 8; phase++) {
                // For example, old n = 4 without odd orders stores orders 0, 2 and 4 per phase;
                // with new n = 6 the same words are written followed by a zero for order 6.
                for (int order = 0; order <= 63; order++) {
                    if ((oldArcConfig.harm & (1 << phase)) != 0 && (oldodd || order % 2 == 0) && order <= oldN) {
                        wData = data.read_u16_BE();
                    }
                    else {
                        wData = 0;
                    }
                    if ((ac.harm & (1 << phase)) != 0 && (odd || order % 2 == 0) && order <= n) {
                        writedata.append_u16_BE(wData);
                    }
                }
            }
            //interhram U
            for (int phase = 0; phase < 8; phase++) {
                for (int order = 0; order <= 63; order++) {
                    if ((oldArcConfig.interharm & (1 << phase)) != 0 && (oldodd || order % 2 == 0) && order <= oldN) {
                        wData = data.read_u16_BE();
                    }
                    else {
                        wData = 0;
                    }
                    if ((ac.interharm & (1 << phase)) != 0 && (odd || order % 2 == 0) && order <= n) {
                        writedata.append_u16_BE(wData);
                    }
                }
            }
            //harm I
            for (int phase = 0; phase < 4; phase++) {
                for (int order = 0; order <= 63; order++) {
                    // The current section is read only if the old settings had the 0x40 flag and
                    // written only if the current settings have it.
                    if ((oldArcConfig.harm & (16 << phase)) != 0 && (oldodd || order % 2 == 0) && order <= oldN && oldi) {
                        wData = data.read_u16_BE();
                    }
                    else {
                        wData = 0;
                    }
                    if ((ac.harm & (16 << phase)) != 0 && (odd || order % 2 == 0) && order <= n && i) {
                        writedata.append_u16_BE(wData);
                    }
                }
            }
            return writedata.bytes;
        }

        // Harmoncis
        [Delayed()]
        public byte[] HarmBA {
            get { return GetDelayedPropertyValue<byte[]>("HarmBA"); }
            set { 
                SetDelayedPropertyValue<byte[]>("HarmBA", value);
                harmchanged = true;
            }
        }
        /// <summary>
        /// Finds one voltage word by byte offset. Each enabled phase before the requested one takes
        /// N bytes, (words per phase) × 2. For example, n = 10 without odd orders gives (5 + 1) × 2
        /// = 12 bytes; phase 2 with phases 0 and 1 enabled starts at 24, and order 4 adds 4 to
        /// reach 28. Returns NaN above n or for odd orders that are not stored.
        /// </summary>
        private float GetHarmU(byte phase, byte order) {
            SmpArcConfigDB a = conf.arcConfig;
            bool odd = (a.harm_degree & 0x80) != 0;
            int n = a.harm_degree & 0x3f;
            if (order > n)
                return float.NaN;
            if (!odd && order % 2 != 0)
                return float.NaN;
            int offset = 0;
            int N = ((odd ? n : n / 2) + 1) * 2;
            int i;
            for (i = 0; i < phase; i++) {
                if ((a.harm & (1 << i)) > 0) {
                    offset += N;
                }
            }
            if ((a.harm & (1 << i)) > 0) {
                offset += (odd ? order : order / 2) * 2;
            }
            // Big-endian word scaled by MTNc, or by MTNNc for phase 3, divided by 40.
            return (HarmBA[offset + 1] + HarmBA[offset] * 256) * (phase == 3 ? conf.installConfig.MTNNc : conf.installConfig.MTNc) / 40f;
        }

        /// <summary>
        /// Each harmonic getter calls SetHarm first, so the arrays come from the current HarmBA;
        /// entries for phases whose setting bit is clear stay null.
        /// </summary>
        [NonPersistent, QuantityDescript("U", "V(Harm)", "Harmonics", "HarmU"), ArcConfigAtr("harm", 0x01)]
        public float[][] HarmU {
            get {
                SetHarm();
                return _HarmU;
            }
        }

        [NonPersistent, QuantityDescript("I", "A", "Harmonics", "HarmI"), ArcConfigAtr("harm", 0x10)]
        public float[][] HarmI {
            get {
                SetHarm();
                return _HarmI;
            }
        }
        [NonPersistent, QuantityDescript("Uhel", "°", "Harmonics", "HarmUhel"), ArcConfigAtr("interharm", 0x01)]
        public float[][] HarmUhel {
            get {
                SetHarm();
                return _HarmUhel;
            }
        }
        [NonPersistent, QuantityDescript("U", "V(Harm)", "Harmonics", "InterHarmU"), ArcConfigAtr("interharm", 0x10)]
        public float[][] InterHarmU {
            get {
                SetHarm();
                return _InterHarmU;
            }
        }
        [NonPersistent, QuantityDescript("I", "A", "Harmonics", "InterHarmI"), ArcConfigAtr("harm", 0x10)]
        public float[][] InterHarmI {
            get {
                SetHarm();
                return _InterHarmI;
            }
        }

        /// <summary>
        /// Reads delka big-endian words, one per order. When odd is false, odd indexes get NaN and
        /// consume no bytes, which matches layouts that store even orders only.
        /// </summary>
        private float[] bytesToFloats(ByteArray ba, int delka, float mul, bool odd, bool signed) {
            float[] f = new float[delka];
            for (int i = 0; i < delka; i++) {
                if (!odd && (i % 2) != 0)
                    f[i] = float.NaN;
                else if (signed) {
                    // The word is reinterpreted as two's complement, so 0xFFFF gives -1 × mul.
                    f[i] = (Int16)ba.read_u16_BE() * mul;
                }
                else
                    f[i] = ba.read_u16_BE() * mul;
            }
            return f;
        }
        private void SetHarm() {
            if(!harmchanged) return;
            harmchanged = false;
            SmpArcConfigDB m = conf.arcConfig;
            SmpInstallConfigDB i = conf.installConfig;
            ByteArray d = new ByteArray(HarmBA);
            // One entry per order from 0 to n; for n = 10 without odd orders, 11 entries are built
            // from 6 words, and the 5 odd entries are NaN.
            UInt16 delka = (UInt16)((m.harm_degree&0x3f)+1);
            bool odd = (m.harm_degree & 0x80) != 0;
            _HarmU = new float[4][];
            _HarmI = new float[4][];
            _HarmUhel = new float[4][];
            _InterHarmU = new float[4][];
            _InterHarmI = new float[4][];
            for (int j = 0; j < 4; j++) {
                if ((m.harm & (1 << j)) != 0) {
                    _HarmU[j] = bytesToFloats(d, delka, (j == 3 ? i.MTNNc : i.MTNc) / 40f, odd, false);
                }
            }
            for (int j = 0; j < 4; j++) {
                if ((m.harm & (16 << j)) != 0) {
                    // Current words are scaled by MTPc (MTPNc for phase 3) divided by 5000, so
                    // with MTPc = 100 a word of 5000 gives 100.
                    _HarmI[j] = bytesToFloats(d, delka, (j == 3 ? i.MTPNc : i.MTPc) / 5000f, odd, false);
                }
            }
            for (int j = 0; j < 4; j++) {
                if ((m.interharm & (1 << j)) != 0) {
                    _InterHarmU[j] = bytesToFloats(d, delka, (j == 3 ? i.MTNNc : i.MTNc) / 40f, odd, false);
                }
            }
            for (int j = 0; j < 4; j++) {
                if ((m.interharm & (16 << j)) != 0) {
                    _InterHarmI[j] = bytesToFloats(d, delka, (j == 3 ? i.MTPNc : i.MTPc) / 5000f, odd, false);
                }
            }
            if ((m.harm_degree & 0x40) != 0) {
                for (int j = 0; j < 4; j++) {
                    if ((m.harm & (16 << j)) != 0) {
                        // Signed words times a fixed factor.
                        _HarmUhel[j] = bytesToFloats(d, delka, 0.013988228f, odd, true);
                    }
                }
            }
        }

        [Delayed, QuantityDescript()]
        public SmpArchiveMainfDB fdb {
            // Each read points the child's main back at this record, so an instance loaded lazily
            // from the database also carries the reference.
            get {
                SmpArchiveMainfDB f = GetDelayedPropertyValue<SmpArchiveMainfDB>("fdb");
                if (f != null) {
                    f.main = this;
                }
                return f;
            }
            set { SetDelayedPropertyValue<SmpArchiveMainfDB>("fdb", value); }
        }

		//flicker and Unbalance
        [Delayed,QuantityDescript()]
        public SmpArchiveMainFlickerAndUnbalanceDB Flicker_Unbalancedb {
            get {
                SmpArchiveMainFlickerAndUnbalanceDB f = GetDelayedPropertyValue<SmpArchiveMainFlickerAndUnbalanceDB>("Flicker_Unbalancedb");
                if (f != null) {
                    f.main = this;
                }
                return f;
            }
            set { SetDelayedPropertyValue<SmpArchiveMainFlickerAndUnbalanceDB>("Flicker_Unbalancedb", value); }
        }

        /// <summary>
        /// Takes the settings snapshot first, so the harmonic bytes read here count as being in the
        /// current layout. Reading starts at byte 1 because toByteArray writes a zero in byte 0.
        /// The sections are then read in stored order.
        /// </summary>
        public SmpArchiveMainDB(ByteArray data, SmpConfigsDB configs, Session session, SmpMeasNameDB measName)
            : base(session) {
            conf = configs;
            SmpArcConfigDB arcConf = configs.arcConfig;
            oldArcConfig = new SmpArcConfigDB(arcConf.toByteArray(), session);
            data.counter = 1;
            ReadProperties(ref data);
            _key.measName = measName;
            setU(ref data, session);
            setI(ref data, session);
            setTHD(ref data, session);
            setP(ref data, session);
            // A frequency block exists only when the low nibble of FreqAnal is non-zero; otherwise
            // fdb is null and nothing is read for it.
            if ((arcConf.FreqAnal & 0x0f) == 0) {
                fdb = null;
            }
            else {
                fdb = new SmpArchiveMainfDB(data, arcConf, session, this);
            }

            SetHarmDB(ref data);
            // The flicker/unbalance block follows the harmonics and is built only when either
            // setting is non-zero.
            if ((arcConf.flicker | arcConf.unbalance) == 0) {
                Flicker_Unbalancedb = null;
            }
            else {
                Flicker_Unbalancedb = new SmpArchiveMainFlickerAndUnbalanceDB(data, arcConf, session, this);
            }
        }

        /// <summary>
        /// The buffer is sized from the current settings, and the sections are written in the same
        /// order the constructor reads them; the local conf hides the field of the same name.
        /// </summary>
        public override ByteArray toByteArray() {
            SmpArcConfigDB conf = this.conf.arcConfig;
            ByteArray bytearray = new ByteArray(conf.getArchiveLength());
            bytearray.counter = 0;
            // Fills the byte that the constructor skips.
            bytearray.append_u8(0);
            PropertiesToByteArray(ref bytearray);
            UtoBA(ref bytearray);
            ItoBA(ref bytearray);
            THDtoBA(ref bytearray);
            PtoBA(ref bytearray);
            if (fdb != null) {
                fdb.toByteArray(ref bytearray, conf);
            }
            HarmToBA(ref bytearray);
            if (Flicker_Unbalancedb != null) {
                Flicker_Unbalancedb.toByteArray(ref bytearray, conf);
            }
            return bytearray;
        }

        /// <summary>
        /// The first property change takes the settings snapshot that Save and HarmToBA compare
        /// against; later changes keep it, as it tells the layout of the stored harmonic bytes.
        /// </summary>
        void SmpArchiveMainDB_Changed(object sender, ObjectChangeEventArgs e) {
            if(e.Reason == ObjectChangeReason.PropertyChanged && oldArcConfig == null){
                
				oldArcConfig = new SmpArcConfigDB(conf.arcConfig.toByteArray(), Session);
            }
        }

        /// <summary>
        /// Subscribes the snapshot handler and sets harmchanged so the first harmonic read decodes
        /// the loaded blob; the parameterless constructor below does neither.
        /// </summary>
        public SmpArchiveMainDB(Session session)
            : base(session) {
            this.Changed += new ObjectChangeEventHandler(SmpArchiveMainDB_Changed);
            harmchanged = true;
        }
        public SmpArchiveMainDB()
            : base(Session.DefaultSession) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Pairs a measurement name with a record time.
    /// </summary>
    public struct SmpArchiveDBKey {
        private SmpMeasNameDB _measName;
        public SmpMeasNameDB measName {
            get { return _measName; }
            set { _measName = value; }
        }
        private DateTime _Time;
        [QuantityDescript("record time", "ms", "time")]
        public DateTime Time {
            get { return _Time; }
            set { _Time = value; }
        }
    }

    public class SmpIdentifyDB : SmpIdentify {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { SetPropertyValue<int>("Id", ref _Id, value); }
        }

        private SmpObjectDB _objekt; 
        public SmpObjectDB objekt {
            get { return _objekt; }
            set { _objekt = value; }
        }

        /// <summary>
        /// Exposes the wrapped device type as a raw ushort for storage; the setter replaces it with
        /// a new DeviceType built from that number.
        /// </summary>
        public ushort DeviceTypeDB {
            get { return this.DeviceType.deviceType; }
            set { this.DeviceType = new DeviceType(value); }
        }
        public ushort PropsTypeDB {
            get { return this.PropsType.propsType; }
            set { this.PropsType = new PropsType(value); }
        }

        public SmpIdentifyDB(ByteArray structure, Session session, SmpObjectDB obj)
            : base(structure, session) {
                objekt = obj;
        }
        public SmpIdentifyDB(Session session)
            : base(session) {
        }
        /// <summary>
        /// Device name and channel text followed by " (nr. " and the device number.
        /// </summary>
        public override string ToString() {
            return this.IdentifyString + " (nr. " + this.DeviceNo.ToString() + ")";
        }
        public string IdentifyString {
            get {
                return DeviceType.DeviceNameString() + DeviceType.DeviceChannelsString();
            }
        }
        public SmpIdentifyDB(ByteArray structure, Session session)
            : this(structure, session, null) {
        }
        public SmpIdentifyDB() {
        }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Stores an object name in a 32-wide QuadetorString created in the session constructor; the
    /// string constructor chains to it so the buffer exists before Value is set.
    /// </summary>
    public class SmpObjectDB : XPLiteObject {
        private int _Id;
        QuadetorString _objekt;
        public SmpObjectDB(Session session)
            : base(session) {
            _objekt = new QuadetorString(32);
        }
        public SmpObjectDB()
            : this(Session.DefaultSession) {
        }
        public SmpObjectDB(string obj, Session session)
            : this(session) {
            _objekt.Value = obj;
        }

        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        public string objekt {
            get { return _objekt.Value; }
            set { _objekt.Value = value; }
        }
    }

    /// <summary>
    /// Links a measurement name to a device identification; the name is held in a 32-wide
    /// QuadetorString, as in SmpObjectDB.
    /// </summary>
    public class SmpMeasNameDB : XPLiteObject {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }
        private SmpIdentifyDB _identifyDB;
        public SmpIdentifyDB identifyDB {
            get { return _identifyDB; }
            set { _identifyDB = value; }
        }
        private QuadetorString _measName;
        public string measName {
            get { return _measName.Value; }
            set { _measName.Value = value; }
        }

        public SmpMeasNameDB(Session session)
            : base(session) {
            _measName = new QuadetorString(32);
        }
        public SmpMeasNameDB()
            : this(Session.DefaultSession) {
        }
        public SmpMeasNameDB(string measname, Session session, SmpIdentifyDB ident, SmpArcConfigDB sumArcConfig)
            : this(session) {
            _measName.Value = measname;
            identifyDB = ident;
        }
        public SmpMeasNameDB(string measname, Session session, SmpIdentifyDB ident)
            : this(measname, session, ident, null) {
        }
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SmpMeasNameDB));

        /// <summary>
        /// Joined as object/identification/measurement; returns "-none-" and logs at debug level
        /// when the identification, its object or its PropsType is missing.
        /// </summary>
        public string MeasurementPath {
            get {
                if (identifyDB == null || identifyDB.objekt == null || identifyDB.PropsType == null) {
                    log.Debug("The measurement path can not be constructed.");
                    return "-none-";
                }
                return identifyDB.objekt.objekt + "/" + identifyDB.ToString() + "/" + measName;
            }
        }
        /// <summary>
        /// Same checks and result as MeasurementPath, but the middle part is DeviceType.ToString()
        /// followed by the device number in parentheses.
        /// </summary>
        public string MeasurementPathFull {
            get {
                if (identifyDB == null || identifyDB.objekt == null || identifyDB.PropsType == null) {
                    log.Debug("The measurement path can not be constructed.");
                    return "-none-";
                }
                return identifyDB.objekt.objekt + "/" + identifyDB.DeviceType.ToString() + " (" + (identifyDB.DeviceNo).ToString() + ")/" + measName;
            }
        }
    }
    
    public class SmpConfigDB : SmpConfig {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        public SmpConfigDB(ByteArray structure, Session session)
            : base(structure, session) {
        }
        public SmpConfigDB(Session session)
            : base(session) {
        }
        public SmpConfigDB()
            : base(Session.DefaultSession) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }

    public class SmpElectricityMeterConfigDB : SmpElectricityMeterConfig {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// The nine ConversionRate properties expose the 3×3 ConversionRate array as separate
        /// scalar columns, named by row and column.
        /// </summary>
        public float ConversionRate00 {
            get { return ConversionRate[0][0]; }
            set { ConversionRate[0][0] = value; }
        }
        public float ConversionRate01 {
            get { return ConversionRate[0][1]; }
            set { ConversionRate[0][1] = value; }
        }
        public float ConversionRate02 {
            get { return ConversionRate[0][2]; }
            set { ConversionRate[0][2] = value; }
        }
        public float ConversionRate10 {
            get { return ConversionRate[1][0]; }
            set { ConversionRate[1][0] = value; }
        }
        public float ConversionRate11 {
            get { return ConversionRate[1][1]; }
            set { ConversionRate[1][1] = value; }
        }
        public float ConversionRate12 {
            get { return ConversionRate[1][2]; }
            set { ConversionRate[1][2] = value; }
        }
        public float ConversionRate20 {
            get { return ConversionRate[2][0]; }
            set { ConversionRate[2][0] = value; }
        }
        public float ConversionRate21 {
            get { return ConversionRate[2][1]; }
            set { ConversionRate[2][1] = value; }
        }
        public float ConversionRate22 {
            get { return ConversionRate[2][2]; }
            set { ConversionRate[2][2] = value; }
        }
        /// <summary>
        /// Flattens the 3×6 et array row by row into 18 bytes, so et[1][2] sits at index 8.
        /// </summary>
        [DbType("varbinary(18)")]
        public byte[] etDB {
            get {
                int i = 0;
                byte[] b = new byte[18];
                for (int j = 0; j < 3; j++) {
                    for (int k = 0; k < 6; k++, i++) {
                        b[i] = et[j][k];
                    }
                }
                return b;
            }
            set {
                // A null array or one that is not exactly 18 bytes long is ignored, and et keeps
                // its values.
                if (value != null && value.Length == 18) {
                    int i = 0;
                    for (int j = 0; j < 3; j++) {
                        for (int k = 0; k < 6; k++, i++) {
                            et[j][k] = value[i];
                        }
                    }
                }
            }
        }

        public SmpElectricityMeterConfigDB(ByteArray structure, Session session)
            : base(structure, session) {
        }
        public SmpElectricityMeterConfigDB(Session session)
            : base(session) {
        }
        public SmpElectricityMeterConfigDB()
            : base(Session.DefaultSession) {
        }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }

    public class SmpInstallConfigDB : SmpInstallConfig {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// A stored 0xFFFF reads as ratio 1, and writing 1 stores 0xFFFF; other values pass through
        /// unchanged. MTNNc below uses the same rule.
        /// </summary>
        [NonPersistent, QuantityDescript("MTN","","Config")]
        public UInt16 MTNc {
            get { return MTN==0xffff?(UInt16)1:MTN; }
            set { MTN = (value == 1 ? (UInt16)0xffff : value); }
        }
        [NonPersistent, QuantityDescript("MTP","","Config")]
        public float MTPc {
            // Bit 0x8000 marks a value kept in fifths: 0x8000 | 12 reads as 2.4. Without the bit,
            // the raw number is used.
            get { return (MTP & 0x8000)>0 ? (MTP & 0x7fff)/5f : MTP; }
            set { 
                // Fractional values below 6553 are stored times 5 with the flag, so they fit in 15
                // bits; the product is truncated, so 2.5 becomes 12 and reads back as 2.4. Whole
                // numbers are stored directly.
                if(value != (UInt16)value && value < 6553) {
                    MTP = (UInt16)(0x8000 | (UInt16)(value * 5));
                }
                else {
                    MTP = (UInt16)value;
                }
            }
        }

        [QuantityDescript("MTNN","","Config")]
        [NonPersistent]
        public UInt16 MTNNc {
            get { return MTNN == 0xffff ? (UInt16)1 : MTNN; }
            set { MTNN = (value == 1 ? (UInt16)0xffff : value); }
        }
        /// <summary>
        /// Same encoding as MTPc, applied to MTPN.
        /// </summary>
        [QuantityDescript("MTPN","","Config")]
        [NonPersistent]
        public float MTPNc {
            get { return (MTPN & 0x8000) > 0 ? (MTPN & 0x7fff) / 5f : MTPN; }
            set {
                if (value != (UInt16)value && value < 6553) {
                    MTPN = (UInt16)(0x8000 | (UInt16)(value * 5));
                }
                else {
                    MTPN = (UInt16)value;
                }
            }
        }

        public SmpInstallConfigDB(ByteArray structure, Session session)
            : base(structure, session) {
        }
        public SmpInstallConfigDB(Session session)
            : base(session) {
        }
        public SmpInstallConfigDB()
            : base(Session.DefaultSession) {
        }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
    
    /// <summary>
    /// Adds a key to the device constants and stores the wrapped device type as a raw ushort, as
    /// SmpIdentifyDB does.
    /// </summary>
    public class SmpConstantsDB : SmpConstants {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }
        public ushort DeviceTypeDB {
            get { return this.deviceType.deviceType; }
            set { this.deviceType = new DeviceType(value); }
        }
        
        public SmpConstantsDB(ByteArray structure, Session session)
            : base(structure, session) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }

    public class SmpInputConfigDB : SmpInputConfig {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }
        public SmpInputConfigDB() : base(Session.DefaultSession) { }
        public SmpInputConfigDB(Session session) : base(session) { }
        public SmpInputConfigDB(ByteArray structure, Session session) : base(structure, session) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }

    public class SmpPQSettingsDB : SmpPqSettings {
        private int _Id;
        [Key(true)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }
        public SmpPQSettingsDB(ByteArray structure, Session session) : base(structure, session) { }
        public SmpPQSettingsDB(Session session) : base(session) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
