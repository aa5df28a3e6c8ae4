/*
 * Wraps archive record structures built from a device byte array as DevExpress XPO persistent
 * objects, and adds display properties that turn raw bit masks and integer readings into text or
 * scaled floats. Each record class passes the byte array to its base constructor, then fills a
 * composite key from the inherited fields together with the measurement name it is given. Event
 * and log records look up their type object in the session by number and create a placeholder type
 * when none is found. The Elmer record scales its values with factors read through its config
 * object, and the log key forwards its time and extra-data fields to the log object it points at.
 */
using System;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using DevExpress.Xpo;

namespace Syletix.Model
{
    /// <summary>
    /// Plain holder pairing a record count with a date range; nothing in this file reads or writes
    /// it.
    /// </summary>
    public class ArchiveInfo
    {
        private int m_recordCount;
        public int RecordCount
        {
            get { return m_recordCount; }
            set { m_recordCount = value; }
        }

        private DateRange m_dateRange;
        public DateRange DateRange
        {
            get { return m_dateRange; }
            set { m_dateRange = value; }
        }
    }

    /// <summary>
    /// Main power-quality archive record; its text properties report which monitored items are
    /// flagged out of limits.
    /// </summary>
    public class SmpArchivePQMainDB: SmpArchivePQMain
    {
        /// <summary>
        /// Filled field by field in the constructor. Because the key is a struct, the property
        /// getter hands out a copy, so writes through `key.x` would not reach this field.
        /// </summary>
        private SmpArchiveDBKey _key;
        /// <summary>
        /// The composite key struct is the XPO primary key; the setter goes through
        /// SetPropertyValue so XPO sees the whole-key change.
        /// </summary>
        [Persistent][QUADETOR.Structures.SMP.QuantityDescriptAttribute()][Key]
        public SmpArchiveDBKey key
        {
            get { return _key; }
            set { SetPropertyValue("key", ref _key, value); }
        }

        private SmpConfigDB _config;
        /// <summary>
        /// The setter assigns the field directly, without SetPropertyValue, so XPO gets no change
        /// notice when only this property changes.
        /// </summary>
        public SmpConfigDB config
        {
            get { return _config; }
            set
            {
                _config = value;
            }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("flags", "", "")]
        public string flagsc {
            // A new converter is created on each read, so the text always reflects the current
            // value of flags.
            get { return (new QUADETOR.Types.FlagsConverter()).ConvertToString(flags);}
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("U", "", "U")]
        public string Uc {
            get { return (new QUADETOR.Types.UConverter()).ConvertToString(this.U); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("THD", "", "Veliciny mimo meze")]
        public string THDc {
            // A cleared bit marks an item. For example, THD = 0x5 leaves bit 0x2 clear and yields
            // "THD2", and THD = 0 yields "THD1,THD2,THD3". Bits above 0x4 are ignored.
            get {
                string tmp="";
                if ((THD & 0x1) == 0 ) tmp += "THD1,";
                if ((THD & 0x2) == 0 ) tmp += "THD2,";
                if ((THD & 0x4) == 0 ) tmp += "THD3,";
                // Any remaining text has a trailing comma, which is removed. An empty result means
                // every checked bit was set and becomes "OK".
                if (tmp.Length == 0)
                    tmp = "OK";
                else
                    tmp = tmp.Remove(tmp.Length-1);
                return tmp;
            }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("flicker", "", "Veliciny mimo meze")]
        public string flickerc {
            // Bits 0x1–0x4 map to Pst1–Pst3 and bits 0x10–0x40 map to Plt1–Plt3. Bit 0x8 and bits
            // above 0x40 are not checked. For example, 0x37 has only 0x40 clear and gives "Plt3".
            get {
                string tmp = "";
                if ((flicker & 0x1) == 0) tmp += "Pst1,";
                if ((flicker & 0x2) == 0) tmp += "Pst2,";
                if ((flicker & 0x4) == 0) tmp += "Pst3,";
                if ((flicker & 0x10) == 0) tmp += "Plt1,";
                if ((flicker & 0x20) == 0) tmp += "Plt2,";
                if ((flicker & 0x40) == 0) tmp += "Plt3,";
                if (tmp.Length == 0)
                    tmp = "OK";
                else
                    tmp = tmp.Remove(tmp.Length - 1);
                return tmp;                
            }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("unbalance", "", "Veliciny mimo meze")]
        public string unbalancec {
            get {
                // Only the exact value 2 counts as OK; 0, 1, 3 or any other value reports "UNB".
                if (unbalance != 2) return "UNB";
                else return "OK";
            }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("HarmU1", "", "Veliciny mimo meze")]
        public string HarmU1c
        {
            get { return HarmToStr(HarmU1); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("HarmU2", "", "Veliciny mimo meze")]
        public string HarmU2c
        {
            get { return HarmToStr(HarmU2); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("HarmU3", "", "Veliciny mimo meze")]
        public string HarmU3c
        {
            get { return HarmToStr(HarmU3); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("HarmU4", "", "Veliciny mimo meze")]
        public string HarmU4c
        {
            get { return HarmToStr(HarmU4); }
        }
        /// <summary>
        /// Turns each run of cleared bits into a harmonic number or range, where bit i stands for
        /// harmonic i+2. For example, 0xFFFFFFF9 has bits 1–2 clear and gives "3.-4."; 0 gives
        /// "2.-33."; all bits set gives "OK".
        /// </summary>
        private string HarmToStr(UInt32 harm)
        {
            Byte offset = 0;
            Boolean find = false;
            String res = "";
            for (Byte i = 0; i < 32; i++)
            {
                // Opens a run at the first cleared bit after a set bit. The `&` is a
                // non-short-circuit logical AND on the two bools, so both sides are always
                // evaluated.
                if ((harm & ((UInt32)0x1 << i)) == 0 & (!find)) { offset = i; find = true; }
                // A set bit closes the open run, which spans offset..i-1. That is a single
                // harmonic when offset equals i-1; otherwise it is the range offset+2 to (i-1)+2.
                if ((harm & ((UInt32)0x1 << i)) != 0 & find)
                {
                    if (offset == (i - 1))
                        res += (offset + 2).ToString() + ".,";
                    else
                        res += (offset + 2).ToString() + ".-" + (i + 1).ToString() + ".,";
                    find = false;
                }
                // A run still open at bit 31 is closed here with its upper end at harmonic 33. If
                // bit 31 was set, the check above has already cleared find, so this branch does
                // not run.
                if (i == 31 && find){
                    if (offset == i)
                        res += (offset + 2).ToString() + ".,";
                    else
                        res += (offset + 2).ToString() + ".-" + (i + 2).ToString() + ".,";
                }
            }
            if (res.Length == 0) res = "OK";
            else res = res.Remove(res.Length - 1);
            return res;
        }
        /// <summary>
        /// The key fields are copied after the base constructor has run, so this.time already holds
        /// the value the base set from the structure. The config is stored only after the key is
        /// filled.
        /// </summary>
        public SmpArchivePQMainDB(ByteArray structure, Session session, SmpMeasNameDB measName, SmpConfigDB config)
            : base(null, structure, session)
        {
            _key.measName = measName;
            _key.Time = this.time;
            this.config = config;
        }

        /// <summary>
        /// Constructor for XPO when it loads or creates the object in a given session.
        /// </summary>
        public SmpArchivePQMainDB(Session session) : base(session)
        { }

        /// <summary>
        /// Calls the parameterless base constructor, unlike the other record classes, which pass
        /// Session.DefaultSession.
        /// </summary>
        public SmpArchivePQMainDB()
            : base()
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        
    }

    /// <summary>
    /// Profile record whose float properties divide the raw integers by fixed scale factors to give
    /// volts, amps and hertz.
    /// </summary>
    public class SmpArchiveSMProfileRecDB : SmpArchiveSMProfileRec
    {
        private SmpArchiveDBKey _key;
        [Persistent][QUADETOR.Structures.SMP.QuantityDescriptAttribute()][Key]
        public SmpArchiveDBKey key
        {
            get { return _key; }
            set { SetPropertyValue("key", ref _key, value); }
        }

        
        /// <summary>
        /// Raw value divided by 40. For example, a raw 9200 reads as 230.0 V. The float literal
        /// forces float division, so fractions are kept.
        /// </summary>
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ULN1", "V", "ULN")]
        public float ULN1c { get { return ULN1/40f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ULN2", "V", "ULN")]
        public float ULN2c { get { return ULN2 / 40f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ULN3", "V", "ULN")]
        public float ULN3c { get { return ULN3 / 40f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ULN4", "V", "ULN")]
        public float ULN4c { get { return ULN4 / 40f; } }



        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ULL1", "V", "ULL")]
        public float ULL1c { get { return ULL1 / 40f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ULL2", "V", "ULL")]
        public float ULL2c { get { return ULL2 / 40f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ULL3", "V", "ULL")]
        public float ULL3c { get { return ULL3 / 40f; } }

        /// <summary>
        /// Currents are divided by 5000, so a raw 12500 reads as 2.5 A.
        /// </summary>
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("I1", "A", "I")]
        public float I1c { get { return I1 / 5000f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("I2", "A", "I")]
        public float I2c { get { return I2 / 5000f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("I3", "A", "I")]
        public float I3c { get { return I3 / 5000f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("I4", "A", "I")]
        public float I4c { get { return I4 / 5000f; } }

        /// <summary>
        /// Frequency and the analog input are divided by 100. For example, a raw 5000 reads as
        /// 50.00 Hz.
        /// </summary>
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("f", "Hz", "")]
        public float fc { get { return f / 100f; } }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("analog", "V", "")]
        public float analogc { get { return analog / 100f; } }

        /// <summary>
        /// The SxMProfile flag goes to the base constructor with the structure. The key time is
        /// then taken from the inherited Time.
        /// </summary>
        public SmpArchiveSMProfileRecDB(ByteArray structure, SmpMeasNameDB measName, bool SxMProfile, Session session)
            : base(null, structure, SxMProfile, session)
        {
            _key.measName = measName;
            _key.Time = this.Time;
        }

        public SmpArchiveSMProfileRecDB(Session session)
            : base(session)
        { }

        public SmpArchiveSMProfileRecDB()
            : base()
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Event-type lookup row keyed by a one-byte number; SmpArchivePQEventDB looks it up by that
    /// number.
    /// </summary>
    public class PqEventTypeDB:XPLiteObject
    {
        private byte _Id;
        [Key]
        public byte Id
        {
            get { return _Id; }
            set { SetPropertyValue("Id", ref _Id, value); }
        }
        
        private string _Name;
        /// <summary>
        /// The Size attribute sets the XPO column length for the name to 150 characters.
        /// </summary>
        [Size(150)]
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("type", "", "")]
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue("Name", ref _Name, value); }
        }
        /// <summary>
        /// Used by SmpArchivePQEventDB to create a placeholder type for an event number not yet in
        /// the session.
        /// </summary>
        public PqEventTypeDB(string name, byte Id, Session session)
            : base(session)
        {
            this.Name = name;
            this.Id = Id;
        }

        public PqEventTypeDB(Session session)
            : base(session)
        { }

        /// <summary>
        /// The parameterless constructor binds the row to Session.DefaultSession.
        /// </summary>
        public PqEventTypeDB()
            : base(Session.DefaultSession)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Power-quality event record with a start/stop/type/phase key, a duration and a scaled extreme
    /// value.
    /// </summary>
    public class SmpArchivePQEventDB : SmpArchivePqEvent
    {
        private SmpArchivePQEventDBKey _key;
        [Persistent][QUADETOR.Structures.SMP.QuantityDescriptAttribute()][Key()]
        public SmpArchivePQEventDBKey key
        {
            get { return _key; }
            set { SetPropertyValue("key", ref _key, value); }
        }

        /// <summary>
        /// Supplies the nominal voltage that MinMaxProc divides by; it must be set before that
        /// property is read.
        /// </summary>
        private SmpInstallConfigDB _smpInstallConfig;
        public SmpInstallConfigDB smpInstallConfig
        {
            get { return _smpInstallConfig; }
            set { _smpInstallConfig = value; }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Duration", "ms", "Time")]
        public TimeSpan Trvani
        {
            // Stop time minus start time; the result is negative if the stop time precedes the
            // start time.
            get { return this.key.stopTime - this.key.Time; }
            
        }

        public long TrvaniTicks
        {
            // Same duration in 100-nanosecond ticks, for code that needs a plain number.
            get { return this.Trvani.Ticks; }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Extreme", "V", "")]
        public float extremec {
            // Square root of the raw value, divided by 8 and multiplied by two constants. For
            // example, a raw 64 gives sqrt 8, then 1.0, then about 0.03754.
            get { return (float)(Math.Sqrt(extreme) /8.0 * 0.036224*1.03625); }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Min/Max", "%", "")]
        public float MinMaxProc
        {
            // Extreme value as a percentage of nominal voltage. extremec is a float, so this is
            // float division: a zero NomU gives infinity or NaN rather than an exception, and a
            // null smpInstallConfig throws.
            get { return extremec / smpInstallConfig.NomU * 100f; }

        }

        public SmpArchivePQEventDB(ByteArray structure, Session session, SmpMeasNameDB measName, SmpInstallConfigDB installConfig)
            : base(null, structure, session)
        {

            // The inherited type number is the key for the lookup. When no row exists, a new
            // placeholder row named with that number is created in the same session, so the key
            // never holds a null type here.
            _key.PQEventTypeId = session.GetObjectByKey<PqEventTypeDB>(type);
            if (_key.PQEventTypeId == null)
                _key.PQEventTypeId = new PqEventTypeDB("Undefined typ:" + type.ToString(), this.type, session);
            // The remaining key parts come from the measurement name argument and the start, stop
            // and phase values the base constructor has set.
            _key.measName = measName;
            _key.Time = this.Time;
            _key.stopTime = this.stopTime;
            _key.phase = this.phase;
            this.smpInstallConfig = installConfig;
            
        }

        public SmpArchivePQEventDB(Session session)
            : base(session)
        { }

        public SmpArchivePQEventDB()
            : base(Session.DefaultSession)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Composite key for power-quality events: measurement, start, stop, event type and phase
    /// together identify one row. It is a value type, so every read of `key` returns a copy.
    /// </summary>
    public struct SmpArchivePQEventDBKey
    {
        private SmpMeasNameDB _measName;
        public SmpMeasNameDB measName
        {
            get { return _measName; }
            set { _measName = value; }
        }
        private DateTime _Time;
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Start time", "ms", "Time")]
        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private DateTime _stopTime;
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Stop time", "ms", "Time")]
        public DateTime stopTime
        {
            get { return _stopTime; }
            set { _stopTime = value; }
        }
        private PqEventTypeDB _PQEventTypeId;
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute()]
        public PqEventTypeDB PQEventTypeId
        {
            get { return _PQEventTypeId; }
            set { _PQEventTypeId = value; }
        }

        private byte _phase;
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Phase", "", "")]
        public byte phase
        {
            get { return _phase; }
            set { _phase = value; }
        }
        
        
    }

    /// <summary>
    /// Log record whose key links back to the record itself, so the key's times and extra data are
    /// read from this object.
    /// </summary>
    public class SmpArchiveLogDB : SmpArchiveLog
    {
        private SmpArchiveLOGDBKey _key;
        [Persistent][QUADETOR.Structures.SMP.QuantityDescriptAttribute()][Key]
        public SmpArchiveLOGDBKey key
        {
            get { return _key; }
            set { SetPropertyValue("key", ref _key, value); }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("info", "", "Log")]
        public string Additionalc
        {
            // Chooses how to show the 64-bit extra value from the event type number. This needs
            // key.EventTypeId and key.log to be non-null.
            get {
                String tmp = "";
                switch (key.EventTypeId.Num)
                {
                    case (0x200):
                    case (0x201):
                    case (0x202):
                    case (0x203):
                    case (0x204):
                    case (0x205):
                    case (0x206):
                        // Types 0x200–0x206 show the value as a decimal address.
                        tmp = "adr: " + key.Additional.ToString();
                    break;
                    case (0x6f):
                        // The top 16 bits form the error code and the low 48 bits are shown as
                        // text, with no separator between them. For example, 0x0005000000004142
                        // gives "ErrCode: 5AB".
                        tmp = "ErrCode: " + (key.Additional >> 48).ToString() + this.ULongToStr(key.Additional &0xFFFFFFFFFFFF);
                    break;
                    case 0x4:
                        tmp = "Version: " + key.Additional.ToString();
                    break;
                    default:
                        // Every other type number shows the whole value as text.
                        tmp = this.ULongToStr(key.Additional); break;
                }
                return tmp;
            }
        }

        /// <summary>
        /// Reads the value's 8 bytes from most to least significant and turns each into a char.
        /// Leading zero bytes are skipped, but a zero byte after the first non-zero one is kept as
        /// a '\0' char. An input of 0 gives an empty string.
        /// </summary>
        public String ULongToStr(ulong ul)
        {
            ulong tmp = ul;
            string restmp="";
            bool firstFound = false;
            for (int i = 0; i < 8; i++)
            {
                if (((tmp >> 56) != 0)) firstFound = true;
                if (firstFound)
                    restmp += ((char)(tmp >> 56));
                // Shifts the next byte into the top position; the loop reads only the top 8 bits
                // on each pass.
                tmp = (tmp << 8);
            }
            return restmp;
        }
        
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Duration", "ms", "Time")]
        public TimeSpan Trvani {
            // End minus start, both read through key.log.
            get { return this.key.endTime - this.key.Time; }
        }
        public SmpArchiveLogDB(ByteArray structure, Session session, SmpMeasNameDB measName)
            : base(null, structure, session)
        {
            // Same lookup-or-placeholder pattern as the PQ event record, keyed by the inherited
            // EventType number.
            _key.EventTypeId = session.GetObjectByKey<EventTypeDB>(this.EventType);
            if (_key.EventTypeId == null)
                _key.EventTypeId = new EventTypeDB("Undefined typ:" + this.EventType.ToString(), this.EventType, session);
            _key.measName = measName;
            // Pointing the key at this object lets key.Time, key.endTime and key.Additional read
            // and write this record's own fields.
            _key.log = this;
        }

        public SmpArchiveLogDB(Session session)
            : base(session) {
            // Objects created through this path also get the back-link, so key properties can be
            // read without a null log.
            _key.log = this;
        }

        /// <summary>
        /// Chains to the session constructor, so the back-link is set here as well.
        /// </summary>
        public SmpArchiveLogDB()
            : this(Session.DefaultSession)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        public override string ToString()
        {
            // Tab-separated start, end and type name, followed by ": info" only when Additionalc
            // is non-empty. For example: "start\tend\tname: adr: 5". Additionalc is computed
            // twice.
            return key.Time.ToString() + "\t" + key.endTime.ToString() + "\t" + key.EventTypeId.Name + (Additionalc.Length > 0 ? ": " : "") + Additionalc;
        }
    }

    /// <summary>
    /// Log key. Time, endTime and Additional have no storage in the struct; they forward to the
    /// referenced log object. Copies of the key share that object, and a null log makes these
    /// properties throw.
    /// </summary>
    public struct SmpArchiveLOGDBKey
    {
        /// <summary>
        /// Marked NonPersistent so XPO does not map the back-reference as a column.
        /// </summary>
        [NonPersistentAttribute()]
        public SmpArchiveLog log;
        private SmpMeasNameDB _measName;
        public SmpMeasNameDB measName
        {
            get { return _measName; }
            set { _measName = value; }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("Start time", "ms", "Time")]
        public DateTime Time
        {
            get { return log.StartTime; }
            set { 
                log.StartTime = value;
            }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("End time", "ms", "Time")]
        public DateTime endTime
        {
            get { return log.EndTime; }
            set { 
                log.EndTime = value;
            }
        }
        private EventTypeDB _EventTypeId;
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute()]
        public EventTypeDB EventTypeId
        {
            get { return _EventTypeId; }
            set { _EventTypeId = value; }
        }
        public ulong Additional {
            get { return log.Additional; }
            set { log.Additional=value; }
        }
        
    }
    
    /// <summary>
    /// Elmer archive record whose float properties multiply each raw counter by MTNc and MTPc from
    /// config.installConfig. Config and its installConfig must be non-null before any of them is
    /// read or written.
    /// </summary>
    public class SmpArchiveElmerDB : SmpArchiveElmer
    {
        private SmpArchiveDBKey _key;
        [Persistent][QUADETOR.Structures.SMP.QuantityDescriptAttribute()][Key]
        public SmpArchiveDBKey key
        {
            get { return _key; }
            set { SetPropertyValue("key", ref _key, value); }
        }

        /// <summary>
        /// Assigned directly, without SetPropertyValue. The constructor sets it first, before the
        /// key.
        /// </summary>
        private SmpConfigsDB _config;
        public SmpConfigsDB config
        {
            get { return _config; }
            set
            {
                _config = value;
            }
        }
        
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("I0", "Wh", "I")]
        [NonPersistent()]
        public Single I0c {
            // Raw counter times both factors. For example, with MTNc 2, MTPc 3 and I0 10, the
            // value is 60.
            get { return (Single)(I0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            // Divides by the product and casts to UInt32, dropping the fraction. For example,
            // setting 61 with factors 2 and 3 stores 10, and reading it back gives 60.
            set { I0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("I1", "Wh", "I")]
        [NonPersistent()]
        public Single I1c {
            get { return (Single)(I1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { I1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("I2", "Wh", "I")]
        [NonPersistent()]
        public Single I2c {
            get { return (Single)(I2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { I2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("E0", "Wh", "E")]
        [NonPersistent()]
        public Single E0c {
            get { return (Single)(E0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { E0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("E1", "Wh", "E")]
        [NonPersistent()]
        public Single E1c {
            get { return (Single)(E1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { E1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("E2", "Wh", "E")]
        [NonPersistent()]
        public Single E2c {
            get { return (Single)(E2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { E2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("L0", "Wh", "L")]
        [NonPersistent()]
        public Single L0c {
            get { return (Single)(L0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { L0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("L1", "Wh", "L")]
        [NonPersistent()]
        public Single L1c {
            get { return (Single)(L1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { L1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("L2", "Wh", "L")]
        [NonPersistent()]
        public Single L2c {
            get { return (Single)(L2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { L2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("C0", "Wh", "C")]
        [NonPersistent()]
        public Single C0c {
            get { return (Single)(C0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { C0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("C1", "Wh", "C")]
        [NonPersistent()]
        public Single C1c {
            get { return (Single)(C1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { C1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("C2", "Wh", "C")]
        [NonPersistent()]
        public Single C2c {
            get { return (Single)(C2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { C2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }

        /// <summary>
        /// The counters with T in their names use the same two factors. NonPersistent keeps these
        /// derived values out of the XPO mapping.
        /// </summary>
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("IT0", "Wh", "IT")]
        [NonPersistent()]
        public Single IT0c {
            get { return (Single)(IT0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { IT0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("IT1", "Wh", "IT")]
        [NonPersistent()]
        public Single IT1c {
            get { return (Single)(IT1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { IT1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("IT2", "Wh", "IT")]
        [NonPersistent()]
        public Single IT2c {
            get { return (Single)(IT2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { IT2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ET0", "Wh", "ET")]
        [NonPersistent()]
        public Single ET0c {
            get { return (Single)(ET0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { ET0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ET1", "Wh", "ET")]
        [NonPersistent()]
        public Single ET1c {
            get { return (Single)(ET1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { ET1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("ET2", "Wh", "ET")]
        [NonPersistent()]
        public Single ET2c {
            get { return (Single)(ET2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { ET2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }

        /// <summary>
        /// A write followed by a read can return a smaller value because the cast truncates.
        /// </summary>
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("LT0", "Wh", "LT")]
        [NonPersistent()]
        public Single LT0c {
            get { return (Single)(LT0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { LT0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("LT1", "Wh", "LT")]
        [NonPersistent()]
        public Single LT1c {
            get { return (Single)(LT1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { LT1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("LT2", "Wh", "LT")]
        [NonPersistent()]
        public Single LT2c {
            get { return (Single)(LT2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { LT2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }

        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("CT0", "Wh", "CT")]
        [NonPersistent()]
        public Single CT0c {
            get { return (Single)(CT0 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { CT0 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("CT1", "Wh", "CT")]
        [NonPersistent()]
        public Single CT1c {
            get { return (Single)(CT1 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { CT1 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("CT2", "Wh", "CT")]
        [NonPersistent()]
        public Single CT2c {
            get { return (Single)(CT2 * config.installConfig.MTNc) * config.installConfig.MTPc; }
            set { CT2 = (UInt32)(value / (config.installConfig.MTNc * config.installConfig.MTPc)); }
        }
        
        /// <summary>
        /// Sets config, then the measurement name in the key. The key time comes from the inherited
        /// TimeZaznamu.
        /// </summary>
        public SmpArchiveElmerDB(ByteArray structure, Session session, SmpMeasNameDB measName,SmpConfigsDB config)
            : base(null, structure, session)
        {
            this.config = config;
            _key.measName = measName;

            _key.Time = this.TimeZaznamu;
        }

        public SmpArchiveElmerDB(Session session)
            : base(session)
        { }

        public SmpArchiveElmerDB()
            : base(Session.DefaultSession)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Log event-type lookup row keyed by a 16-bit number. Its Name is what
    /// SmpArchiveLogDB.ToString shows.
    /// </summary>
    public class EventTypeDB : XPLiteObject
    {
        private string _Name;
        [QUADETOR.Structures.SMP.QuantityDescriptAttribute("type", "", "Log")]
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue("Name", ref _Name, value); }
        }

        private ushort _Num;
        [Key]
        public ushort Num
        {
            get { return _Num; }
            set { SetPropertyValue("Num", ref _Num, value); }
        }
        
        
        /// <summary>
        /// Sets Name before Num; SmpArchiveLogDB uses this constructor to create placeholder types.
        /// </summary>
        public EventTypeDB(string name, ushort num, Session session)
            : base(session)
        {
            this.Name = name;
            this.Num = num;
        }

        public EventTypeDB(Session session)
            : base(session)
        { }

        public EventTypeDB()
            : base(Session.DefaultSession)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
    public class SmpArchiveMainUDB : XPLiteObject
    {
        private int _Id;
        /// <summary>
        /// Key(true) lets XPO generate the Id when the row is saved.
        /// </summary>
        [Key(true)]
        public int Id
        {
            get { return _Id; }
            set { SetPropertyValue("Id", ref _Id, value); }
        }
        
        private ushort _u1;
        /// <summary>
        /// u1–u4 assign their fields directly, so XPO gets no change notice when only these
        /// properties change.
        /// </summary>
        public ushort u1
        {
            get { return _u1; }
            set { _u1 = value; }
        }

        private ushort _u2;
        public ushort u2
        {
            get { return _u2; }
            set { _u2 = value; }
        }

        private ushort _u3;
        public ushort u3
        {
            get { return _u3; }
            set { _u3 = value; }
        }

        private ushort _u4;
        public ushort u4
        {
            get { return _u4; }
            set { _u4 = value; }
        }

        public SmpArchiveMainUDB(Session session)
            : base(session)
        { }

        public SmpArchiveMainUDB()
            : base(Session.DefaultSession)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
