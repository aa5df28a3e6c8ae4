/*
 * Decodes the device status block into archive status properties, and provides a binary codec for
 * the flicker and unbalance part of a main archive record. SmpStatus.fromByteArray first reads the
 * error code. It then reads, for each archive (main, S and M profiles, system log, PQ main, PQ
 * event, electricity meter), its record capacity, current record number and two times, and finally
 * an embedded SmpArcConfig taken from the bytes that follow. toByteArray writes back only the
 * error code, the main archive group and that configuration. SmpArchiveMainFlickerAndUnbalance
 * needs an SmpArcConfig both to find where its block starts inside a record and to decide which
 * values are present. Its single-argument fromByteArray and toByteArray throw, so callers use the
 * overloads that take the configuration.
 */
using System;
using QUADETOR.Types;
using System.ComponentModel;
using System.Xml.Serialization;
using DevExpress.Xpo;
using QUADETOR.Structures.SMP;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Holds one decoded status block; NonPersistent keeps XPO from giving it a table, and the
    /// Category attributes group the properties in a property grid.
    /// </summary>
    [NonPersistent]
    public class SmpStatus : QuadetorStructure
    {
        /// <summary>
        /// Both decoding constructors run fromByteArray immediately, so its length check and
        /// reading rules apply at construction time.
        /// </summary>
        public SmpStatus(ByteArray structure) : base() 
        {
            this.fromByteArray(structure);
        }
        public SmpStatus(ByteArray structure, Session session) : base(session) 
        {
            this.fromByteArray(structure);
        }
        /// <summary>
        /// Needed by XmlSerializer, which creates instances through a public parameterless
        /// constructor before filling their properties.
        /// </summary>
        public SmpStatus() : base() { }
        #region Device Status

        ushort _ErrCode;
        [Category("Device Status")]
        public ushort ErrCode
        {
            get
            {
                return _ErrCode;
            }
            set
            {
                // SetPropertyValue stores the value and raises XPO's change notification, unlike
                // the plain field assignments used by the MaxRec and CurRec properties of the
                // other archive groups.
                SetPropertyValue<ushort>("ErrCode", ref _ErrCode, value);
            }
        }

        #endregion

        #region Main Archive Status

        /// <summary>
        /// Backing field names here differ from the properties they serve (_MaxRecs for
        /// MainMaxRecs, _CurRecNo for MainCurRecNo); the SetPropertyValue calls pass the property
        /// names.
        /// </summary>
        uint _MaxRecs;
        [Category("Main Archive Status")]
        public uint MainMaxRecs
        {
            get
            {
                return _MaxRecs;
            }
            set
            {
                SetPropertyValue<uint>("MainMaxRecs", ref _MaxRecs, value);
            }
        }

        /// <summary>
        /// Filled from an unsigned 32-bit wire value through an int cast, so values above
        /// int.MaxValue appear negative; for example 0xFFFFFFFF reads as -1.
        /// </summary>
        int _CurRecNo;
        [Category("Main Archive Status")]
        public int MainCurRecNo
        {
            get
            {
                return _CurRecNo;
            }
            set
            {
                SetPropertyValue<int>("MainCurRecNo", ref _CurRecNo, value);
            }
        }

        DateTime _LastRecTime;
        [Category("Main Archive Status")]
        public DateTime MainLastRecTime
        {
            get
            {
                return _LastRecTime;
            }
            set
            {
                // Every time setter in this class stores the value returned by
                // QUADETORTime.dateTimeToSQL, not the raw argument. A value read back can
                // therefore differ from the one that was set.
                SetPropertyValue<DateTime>("MainLastRecTime", ref _LastRecTime, QUADETORTime.dateTimeToSQL(value));
            }
        }

        DateTime _MainStartRecTime;
        [Category("Main Archive Status")]
        public DateTime MainStartRecTime
        {
            get
            {
                return _MainStartRecTime;
            }
            set
            {
                SetPropertyValue<DateTime>("MainStartRecTime", ref _MainStartRecTime, QUADETORTime.dateTimeToSQL(value));
            }
        }



        #endregion
        #region PQ main archive status

        /// <summary>
        /// This and the other MaxRec and CurRec setters outside the main group assign the field
        /// directly, so XPO gets no change notification for them. Their time setters still go
        /// through SetPropertyValue and the dateTimeToSQL conversion.
        /// </summary>
        uint _PQMainMaxRec;
        [Category("PQ Main Archive Status")]
        public uint PQMainMaxRec
        {
            get { return _PQMainMaxRec; }
            set { _PQMainMaxRec = value; }
        }
        int _PQMainCurRec;
        [Category("PQ Main Archive Status")]
        public int PQMainCurRec
        {
            get { return _PQMainCurRec; }
            set { _PQMainCurRec = value; }
        }
        DateTime _PQMainStartRecTime;
        [Category("PQ Main Archive Status")]
        public DateTime PQMainStartRecTime
        {
            get { return _PQMainStartRecTime; }
            set { SetPropertyValue<DateTime>("PQMainStartRecTime", ref _PQMainStartRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        DateTime _PQMainLastRecTime;
        [Category("PQ Main Archive Status")]
        public DateTime PQMainLastRecTime
        {
            get { return _PQMainLastRecTime; }
            set { SetPropertyValue<DateTime>("PQMainLastRecTime", ref _PQMainLastRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }

        #endregion

        #region System LOG Archive Status

        /// <summary>
        /// Although declared after the PQ main group, the log group comes before it in the byte
        /// layout read by fromByteArray.
        /// </summary>
        uint _LogMaxRec;
        [Category("System LOG Archive Status")]
        public uint LogMaxRec
        {
            get { return _LogMaxRec; }
            set { _LogMaxRec = value; }
        }
        int _LogCurRec;
        [Category("System LOG Archive Status")]
        public int LogCurRec
        {
            get { return _LogCurRec; }
            set { _LogCurRec = value; }
        }
        DateTime _LogStartRecTime;
        [Category("System LOG Archive Status")]
        public DateTime LogStartRecTime
        {
            get { return _LogStartRecTime; }
            set { SetPropertyValue<DateTime>("LogStartRecTime", ref _LogStartRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        DateTime _LogLastRecTime;
        [Category("System LOG Archive Status")]
        public DateTime LogLastRecTime
        {
            get { return _LogLastRecTime; }
            set { SetPropertyValue<DateTime>("LogLastRecTime", ref _LogLastRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        #endregion
        #region PQ event archive status

        uint _PQEventMaxRec;
        [Category("PQ Event Archive Status")]
        public uint PQEventMaxRec
        {
            get { return _PQEventMaxRec; }
            set { _PQEventMaxRec = value; }
        }
        int _PQEventCurRec;
        [Category("PQ Event Archive Status")]
        public int PQEventCurRec
        {
            get { return _PQEventCurRec; }
            set { _PQEventCurRec = value; }
        }
        DateTime _PQEventStartRecTime;
        [Category("PQ Event Archive Status")]
        public DateTime PQEventStartRecTime
        {
            get { return _PQEventStartRecTime; }
            set { SetPropertyValue<DateTime>("PQEventStartRecTime", ref _PQEventStartRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        DateTime _PQEventLastRecTime;
        [Category("PQ Event Archive Status")]
        public DateTime PQEventLastRecTime
        {
            get { return _PQEventLastRecTime; }
            set { SetPropertyValue<DateTime>("PQEventLastRecTime", ref _PQEventLastRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }

        #endregion

        #region Electricity Meter archive status

        uint _ElmerMaxRec;
        [Category("Electricity Meter Archive Status")]
        public uint ElmerMaxRec
        {
            get { return _ElmerMaxRec; }
            set { _ElmerMaxRec = value; }
        }
        int _ElmerCurRec;
        [Category("Electricity Meter Archive Status")]
        public int ElmerCurRec
        {
            get { return _ElmerCurRec; }
            set { _ElmerCurRec = value; }
        }
        DateTime _ElmerStartRecTime;
        [Category("Electricity Meter Archive Status")]
        public DateTime ElmerStartRecTime
        {
            get { return _ElmerStartRecTime; }
            set { SetPropertyValue<DateTime>("ElmerStartRecTime", ref _ElmerStartRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        DateTime _ElmerLastRecTime;
        [Category("Electricity Meter Archive Status")]
        public DateTime ElmerLastRecTime
        {
            get { return _ElmerLastRecTime; }
            set { SetPropertyValue<DateTime>("ElmerLastRecTime", ref _ElmerLastRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }

        #endregion

        #region Profiles status

        uint _S_ProfileMaxRec;
        [Category("Profiles Archive Status")]
        public uint S_ProfileMaxRec
        {
            get { return _S_ProfileMaxRec; }
            set { _S_ProfileMaxRec = value; }
        }
        int _S_ProfileCurRec;
        [Category("Profiles Archive Status")]
        public int S_ProfileCurRec
        {
            get { return _S_ProfileCurRec; }
            set { _S_ProfileCurRec = value; }
        }
        DateTime _S_ProfileStartRecTime;
        [Category("Profiles Archive Status")]
        public DateTime S_ProfileStartRecTime
        {
            get { return _S_ProfileStartRecTime; }
            set { SetPropertyValue<DateTime>("S_ProfileStartRecTime", ref _S_ProfileStartRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        DateTime _S_ProfileLastRecTime;
        [Category("Profiles Archive Status")]
        public DateTime S_ProfileLastRecTime
        {
            get { return _S_ProfileLastRecTime; }
            set { SetPropertyValue<DateTime>("S_ProfileLastRecTime", ref _S_ProfileLastRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        // - M - 
        uint _M_ProfileMaxRec;
        [Category("Profiles Archive Status")]
        public uint M_ProfileMaxRec
        {
            get { return _M_ProfileMaxRec; }
            set { _M_ProfileMaxRec = value; }
        }
        int _M_ProfileCurRec;
        [Category("Profiles Archive Status")]
        public int M_ProfileCurRec
        {
            get { return _M_ProfileCurRec; }
            set { _M_ProfileCurRec = value; }
        }
        DateTime _M_ProfileStartRecTime;
        [Category("Profiles Archive Status")]
        public DateTime M_ProfileStartRecTime
        {
            get { return _M_ProfileStartRecTime; }
            set { SetPropertyValue<DateTime>("M_ProfileStartRecTime", ref _M_ProfileStartRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }
        DateTime _M_ProfileLastRecTime;
        [Category("Profiles Archive Status")]
        public DateTime M_ProfileLastRecTime
        {
            get { return _M_ProfileLastRecTime; }
            set { SetPropertyValue<DateTime>("M_ProfileLastRecTime", ref _M_ProfileLastRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }

        #endregion
        #region Archive Configuration

        /// <summary>
        /// Decoded from the bytes that follow the six archive groups, and written back after the
        /// main group by toByteArray, which calls into it and so needs it to be set.
        /// </summary>
        SmpArcConfig _ArcConfig;
        [Category("Archive Configuration")]
        public SmpArcConfig ArcConfig
        {
            get
            {
                return _ArcConfig;
            }
            set
            {
                SetPropertyValue<SmpArcConfig>("ArcConfig", ref _ArcConfig, value);
            }
        }

        #endregion

        /// <summary>
        /// Reads every field strictly in wire order as big-endian values, so reordering these lines
        /// changes which bytes land in which property.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            // Passes 203 as the length for the SmpStatus layout, with the name string identifying
            // the structure to the check.
            structure.checkNullAndLength(structure, "SmpStatus", 203);

            // Resets the read position to the start of the buffer. The ArcConfig slice at the end
            // is taken from wherever this position stands after the last archive group, so it
            // relies on every read below advancing it.
            structure.counter = 0;
            this.ErrCode = structure.read_u16_BE();
            this.MainMaxRecs = structure.read_u32_BE();
            this.MainCurRecNo = (int)structure.read_u32_BE();
            // The main group carries its last record time before its start time, the reverse of
            // the start-then-last order every other group uses; toByteArray writes them in the
            // same reversed order.
            this.MainLastRecTime = structure.read_DateTime_BE();
            this.MainStartRecTime = structure.read_DateTime_BE();

            // Both profile groups follow the main group on the wire, ahead of the system log, PQ
            // and electricity meter groups, whatever the order of the property declarations.
            this.S_ProfileMaxRec = structure.read_u32_BE();
            this.S_ProfileCurRec = (int)structure.read_u32_BE();
            this.S_ProfileStartRecTime = structure.read_DateTime_BE();
            this.S_ProfileLastRecTime = structure.read_DateTime_BE();
            this.M_ProfileMaxRec = structure.read_u32_BE();
            this.M_ProfileCurRec = (int)structure.read_u32_BE();
            this.M_ProfileStartRecTime = structure.read_DateTime_BE();
            this.M_ProfileLastRecTime = structure.read_DateTime_BE();

            this.LogMaxRec = structure.read_u32_BE();
            this.LogCurRec = (int)structure.read_u32_BE();
            this.LogStartRecTime = structure.read_DateTime_BE();
            this.LogLastRecTime = structure.read_DateTime_BE();

            this.PQMainMaxRec = structure.read_u32_BE();
            this.PQMainCurRec = (int)structure.read_u32_BE();
            this.PQMainStartRecTime = structure.read_DateTime_BE();
            this.PQMainLastRecTime = structure.read_DateTime_BE();

            this.PQEventMaxRec = structure.read_u32_BE();
            this.PQEventCurRec = (int)structure.read_u32_BE();
            this.PQEventStartRecTime = structure.read_DateTime_BE();
            this.PQEventLastRecTime = structure.read_DateTime_BE();

            // The electricity meter group is the last of the six archive groups before the
            // configuration bytes.
            this.ElmerMaxRec = structure.read_u32_BE();
            this.ElmerCurRec = (int)structure.read_u32_BE();
            this.ElmerStartRecTime = structure.read_DateTime_BE();
            this.ElmerLastRecTime = structure.read_DateTime_BE();

            // Slices from the current position up to position plus SmpArcConfig.GetLength() and
            // hands the slice to the SmpArcConfig constructor; the end index is cast to ushort, so
            // a sum above 65535 wraps around.
            this.ArcConfig = new SmpArcConfig(structure.read_ByteArray(structure.counter, (ushort)(structure.counter + SmpArcConfig.GetLength())));

        }

        /// <summary>
        /// Encodes the error code and the main archive group as 2+4+4+8+8 = 26 bytes, sized up
        /// front, then appends the archive configuration bytes. Times are written as 64-bit
        /// millisecond values via QUADETORTime.timeToMiliseconds.
        /// </summary>
        public override ByteArray toByteArray()
        {
            // The capacity of 26 covers only the fields appended here; the configuration bytes are
            // joined afterwards with the ByteArray + operator.
            ByteArray back = new ByteArray((ushort)26);
            back.counter = 0;

            back.append_u16_BE(this.ErrCode);
            back.append_u32_BE(this.MainMaxRecs);
            // Casting back to uint restores the original 32-bit pattern, so a negative
            // MainCurRecNo from fromByteArray encodes as the same wire value it came from.
            back.append_u32_BE((uint)this.MainCurRecNo);
            back.append_u64_BE(QUADETORTime.timeToMiliseconds(this.MainLastRecTime));
            back.append_u64_BE(QUADETORTime.timeToMiliseconds(this.MainStartRecTime));



            // Only the fields above and the configuration are encoded; the profile, log, PQ and
            // electricity meter groups are not written.
            return back + this.ArcConfig.toByteArray();
        }

    }
	#region data archives

        /// <summary>
        /// Carries the flicker and unbalance values of one main archive record, read from or
        /// written to a position inside that record which SmpArcConfig determines.
        /// </summary>
        [NonPersistent]
        public class SmpArchiveMainFlickerAndUnbalance : QuadetorStructure
        {
            /// <summary>
            /// Fields not selected by the configuration flags are left untouched when decoding, so
            /// on a new object they stay 0.
            /// </summary>
            ushort _flikr_Pst1;
            ushort _flikr_Pst2;
            ushort _flikr_Pst3;
            ushort _flikr_Plt1;
            ushort _flikr_Plt2;
            ushort _flikr_Plt3;
            ushort _U1f;
            ushort _U2f;
            ushort _U3f;
            ushort _U4f;
            ushort _I1f;
            ushort _I2f;
            ushort _I3f;
            ushort _I4f;
            short _fiU1f;
            short _fiU2f;
            short _fiU3f;
            short _fiU4f;
            short _fiI1f;
            short _fiI2f;
            short _fiI3f;
            short _fiI4f;

            /// <summary>
            /// The configuration-free overrides throw; use toByteArray(ref data, ac) and
            /// fromByteArray(data, ac), which know the offset and the flags.
            /// </summary>
            public override ByteArray toByteArray()
            {
                throw new NotImplementedException("The method or operation is not implemented.");
            }


            public override void fromByteArray(ByteArray structure)
            {
                throw new NotImplementedException("This method needs additional parameters");
            }

            /// <summary>
            /// The block length is whatever the configuration reports; this class does not compute
            /// it itself.
            /// </summary>
            public ushort getArcLen(SmpArcConfig ac)
            {
                return ac.getFlicker_and_UnbalanceLength();
            }

            public SmpArchiveMainFlickerAndUnbalance(Session session)
                : base(session)
            { }

            public SmpArchiveMainFlickerAndUnbalance()
                : base()
            { }

            /// <summary>
            /// Decodes immediately through the configuration-aware overload, so ac must describe
            /// the layout that data was produced with.
            /// </summary>
            public SmpArchiveMainFlickerAndUnbalance(ByteArray data, SmpArcConfig ac)
                : base()
            {
                this.fromByteArray(data, ac);
            }

            public SmpArchiveMainFlickerAndUnbalance(ByteArray data, SmpArcConfig ac, Session session)
                : base(session)
            {
                this.fromByteArray(data, ac);
            }

            public void fromByteArray(ByteArray data, SmpArcConfig ac)
            {
                // Skips a 15-byte prefix plus the U, I, THD, powers, f and harmonics sections that
                // precede this block; with all six lengths zero, for example, reading starts at
                // byte 15. The sum is cast to ushort and wraps above 65535.
                data.counter = (ushort)(15 + ac.getULength() + ac.getILength() + ac.getTHDLength() + ac.getPowersLength() + ac.getfLength() + ac.getHarmLength());
                // Bits 0 to 2 of flicker select Pst1 to Pst3 and bits 4 to 6 select Plt1 to Plt3,
                // each set bit consuming two bytes in this order; bits 3 and 7 are not tested.
                // With flicker 0x11 only Pst1 and then Plt1 are read, four bytes in total.
                if ((ac.flicker & (byte)1) != 0)
                {
                    this.flikr_Pst1 = data.read_u16_BE();
                }
                if ((ac.flicker & (byte)2) != 0)
                {
                    this.flikr_Pst2 = data.read_u16_BE();
                }
                if ((ac.flicker & (byte)4) != 0)
                {
                    this.flikr_Pst3 = data.read_u16_BE();
                }
                if ((ac.flicker & (byte)(1 << 4)) != 0)
                {
                    this.flikr_Plt1 = data.read_u16_BE();
                }
                if ((ac.flicker & (byte)(1 << 5)) != 0)
                {
                    this.flikr_Plt2 = data.read_u16_BE();
                }
                if ((ac.flicker & (byte)(1 << 6)) != 0)
                {
                    this.flikr_Plt3 = data.read_u16_BE();
                }
                // Only bit 0 of unbalance is tested; when it is set, all sixteen values are read
                // as one 32-byte run, eight unsigned values followed by eight signed ones.
                if ((ac.unbalance & (byte)(1)) != 0)
                {
                    this.U1f = data.read_u16_BE();
                    this.U2f = data.read_u16_BE();
                    this.U3f = data.read_u16_BE();
                    this.U4f = data.read_u16_BE();
                    this.I1f = data.read_u16_BE();
                    this.I2f = data.read_u16_BE();
                    this.I3f = data.read_u16_BE();
                    this.I4f = data.read_u16_BE();
                    // The short casts reinterpret the 16-bit pattern as signed, so 0xFFFF becomes
                    // -1; toByteArray casts back to ushort to write the same bits.
                    this.fiU1f = (short)data.read_u16_BE();
                    this.fiU2f = (short)data.read_u16_BE();
                    this.fiU3f = (short)data.read_u16_BE();
                    this.fiU4f = (short)data.read_u16_BE();
                    this.fiI1f = (short)data.read_u16_BE();
                    this.fiI2f = (short)data.read_u16_BE();
                    this.fiI3f = (short)data.read_u16_BE();
                    this.fiI4f = (short)data.read_u16_BE();
                }
            }

            #region Properties

            public ushort flikr_Pst1
            {
                get { return _flikr_Pst1; }
                set { _flikr_Pst1 = value; }
            }

            public ushort flikr_Pst2
            {
                get { return _flikr_Pst2; }
                set { _flikr_Pst2 = value; }
            }

            public ushort flikr_Pst3
            {
                get { return _flikr_Pst3; }
                set { _flikr_Pst3 = value; }
            }

            public ushort flikr_Plt1
            {
                get { return _flikr_Plt1; }
                set { _flikr_Plt1 = value; }
            }

            public ushort flikr_Plt2
            {
                get { return _flikr_Plt2; }
                set { _flikr_Plt2 = value; }
            }

            public ushort flikr_Plt3
            {
                get { return _flikr_Plt3; }
                set { _flikr_Plt3 = value; }
            }

            public ushort U1f
            {
                get { return _U1f; }
                set { _U1f = value; }
            }

            public ushort U2f
            {
                get { return _U2f; }
                set { _U2f = value; }
            }

            public ushort U3f
            {
                get { return _U3f; }
                set { _U3f = value; }
            }

            public ushort U4f
            {
                get { return _U4f; }
                set { _U4f = value; }
            }

            public ushort I1f
            {
                get { return _I1f; }
                set { _I1f = value; }
            }

            public ushort I2f
            {
                get { return _I2f; }
                set { _I2f = value; }
            }

            public ushort I3f
            {
                get { return _I3f; }
                set { _I3f = value; }
            }

            public ushort I4f
            {
                get { return _I4f; }
                set { _I4f = value; }
            }

            public short fiU1f
            {
                get { return _fiU1f; }
                set { _fiU1f = value; }
            }

            public short fiU2f
            {
                get { return _fiU2f; }
                set { _fiU2f = value; }
            }

            public short fiU3f
            {
                get { return _fiU3f; }
                set { _fiU3f = value; }
            }

            public short fiU4f
            {
                get { return _fiU4f; }
                set { _fiU4f = value; }
            }

            public short fiI1f
            {
                get { return _fiI1f; }
                set { _fiI1f = value; }
            }

            public short fiI2f
            {
                get { return _fiI2f; }
                set { _fiI2f = value; }
            }

            public short fiI3f
            {
                get { return _fiI3f; }
                set { _fiI3f = value; }
            }

            public short fiI4f
            {
                get { return _fiI4f; }
                set { _fiI4f = value; }
            }
            #endregion

            /// <summary>
            /// Mirrors fromByteArray with the same starting offset, flag tests and order, so values
            /// written here read back into the same properties when the same configuration is used.
            /// </summary>
            public void toByteArray(ref ByteArray data, SmpArcConfig ac)
            {
                // Any change to this offset formula or to the flag handling must be made here and
                // in fromByteArray(data, ac) alike, or the two stop agreeing on the layout.
                data.counter = (ushort)(15 + ac.getULength() + ac.getILength() + ac.getTHDLength() + ac.getPowersLength() + ac.getfLength() + ac.getHarmLength());
                if ((ac.flicker & (byte)1) != 0)
                {
                    data.append_u16_BE(this.flikr_Pst1);
                }
                if ((ac.flicker & (byte)2) != 0)
                {
                    data.append_u16_BE(this.flikr_Pst2);
                }
                if ((ac.flicker & (byte)4) != 0)
                {
                    data.append_u16_BE(this.flikr_Pst3);
                }
                if ((ac.flicker & (byte)(1 << 4)) != 0)
                {
                    data.append_u16_BE(this.flikr_Plt1);
                }
                if ((ac.flicker & (byte)(1 << 5)) != 0)
                {
                    data.append_u16_BE(this.flikr_Plt2);
                }
                if ((ac.flicker & (byte)(1 << 6)) != 0)
                {
                    data.append_u16_BE(this.flikr_Plt3);
                }
                if ((ac.unbalance & (byte)(1)) != 0)
                {
                    data.append_u16_BE(this.U1f);
                    data.append_u16_BE(this.U2f);
                    data.append_u16_BE(this.U3f);
                    data.append_u16_BE(this.U4f);
                    data.append_u16_BE(this.I1f);
                    data.append_u16_BE(this.I2f);
                    data.append_u16_BE(this.I3f);
                    data.append_u16_BE(this.I4f);
                    data.append_u16_BE((ushort)this.fiU1f);
                    data.append_u16_BE((ushort)this.fiU2f);
                    data.append_u16_BE((ushort)this.fiU3f);
                    data.append_u16_BE((ushort)this.fiU4f);
                    data.append_u16_BE((ushort)this.fiI1f);
                    data.append_u16_BE((ushort)this.fiI2f);
                    data.append_u16_BE((ushort)this.fiI3f);
                    data.append_u16_BE((ushort)this.fiI4f);
                }
            }
        }
        #endregion
}
