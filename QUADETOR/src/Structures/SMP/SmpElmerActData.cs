/*
 * Decodes a fixed 369-byte big-endian record into a measurement object and can encode part of it
 * again. The ByteArray constructors pass the buffer straight to fromByteArray. fromByteArray
 * rewinds the buffer's counter and reads the fields in one fixed order: a one-byte record address,
 * four 16-bit values, two groups of eight three-element 32-bit arrays, two millisecond timestamps,
 * a 4×3 table of float-and-time pairs, and a closing timestamp. Every property setter goes through
 * XPO's SetPropertyValue, so each assignment made while parsing raises change notification.
 * toByteArray builds a shorter sequence from the same properties.
 */
using System;

using QUADETOR.Communication;
using QUADETOR.Types;
using DevExpress.Xpo;


namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// NonPersistent tells XPO not to map this class to a database table, so instances only carry
    /// the parsed record in memory, even when a Session is supplied.
    /// </summary>
    [NonPersistent]
    public class SmpElmerActData : QuadetorStructure
    {
        public SmpElmerActData()
        {
        }

        /// <summary>
        /// Binds the object to an XPO Session through the base constructor before parsing. Any
        /// exception thrown by fromByteArray escapes this constructor, so the caller gets no partly
        /// filled object.
        /// </summary>
        public SmpElmerActData(ByteArray structure, Session session)
            :base(session)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// Parses the same way but without a Session, using the base class's parameterless
        /// constructor.
        /// </summary>
        public SmpElmerActData(ByteArray structure)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// Each field backs the property of the same name. Once fromByteArray has run, every UInt32
        /// array holds exactly three values and _PavgMax holds four rows of three.
        /// </summary>
        private byte _recordAddress;
        private UInt16 _MTN;
        private UInt16 _MTNN;
        private UInt16 _MTP;
        private UInt16 _MTPN;
        private UInt32[] _I;
        private UInt32[] _E;
        private UInt32[] _L;
        private UInt32[] _C;
        private UInt32[] _IT;
        private UInt32[] _ET;
        private UInt32[] _LT;
        private UInt32[] _CT;
        private UInt32[] _LM_I;
        private UInt32[] _LM_E;
        private UInt32[] _LM_L;
        private UInt32[] _LM_C;
        private UInt32[] _LM_IT;
        private UInt32[] _LM_ET;
        private UInt32[] _LM_LT;
        private UInt32[] _LM_CT;
        private DateTime _Time;
        private DateTime _TimeClearElmer;
        /// <summary>
        /// Jagged table indexed [row][column]: four rows of three entries, filled row by row during
        /// parsing.
        /// </summary>
        private QUADETOR.Types.FloatMaxValueTime[][] _PavgMax;
        private DateTime _TimeClearPavgMax;

        /// <summary>
        /// Each setter stores the value through SetPropertyValue under its own property name, which
        /// raises XPO's change notification for that name.
        /// </summary>
        public byte recordAddress { get { return _recordAddress; } set { SetPropertyValue<byte>("recordAddress", ref _recordAddress, value); } }
        public UInt16 MTN { get { return _MTN; } set { SetPropertyValue<UInt16>("MTN", ref _MTN, value); } }
        public UInt16 MTNN { get { return _MTNN; } set { SetPropertyValue<UInt16>("MTNN", ref _MTNN, value); } }
        public UInt16 MTP { get { return _MTP; } set { SetPropertyValue<UInt16>("MTP", ref _MTP, value); } }
        public UInt16 MTPN { get { return _MTPN; } set { SetPropertyValue<UInt16>("MTPN", ref _MTPN, value); } }
        /// <summary>
        /// The getter returns the stored array itself. Changing one element in place never passes
        /// through SetPropertyValue, so it raises no notification.
        /// </summary>
        public UInt32[] I { get { return _I; } set { SetPropertyValue<UInt32[]>("I", ref _I, value); } }
        public UInt32[] E { get { return _E; } set { SetPropertyValue<UInt32[]>("E", ref _E, value); } }
        public UInt32[] L { get { return _L; } set { SetPropertyValue<UInt32[]>("L", ref _L, value); } }
        public UInt32[] C { get { return _C; } set { SetPropertyValue<UInt32[]>("C", ref _C, value); } }
        public UInt32 [] IT { get { return _IT; } set { SetPropertyValue<UInt32[]>("IT", ref _IT, value); } }
        public UInt32[] ET { get { return _ET; } set { SetPropertyValue<UInt32[]>("ET", ref _ET, value); } }
        public UInt32[] LT { get { return _LT; } set { SetPropertyValue<UInt32[]>("LT", ref _LT, value); } }
        public UInt32[] CT { get { return _CT; } set { SetPropertyValue<UInt32[]>("CT", ref _CT, value); } }
        public UInt32[] LM_I { get { return _LM_I; } set { SetPropertyValue<UInt32[]>("LM_I", ref _LM_I, value); } }
        public UInt32[] LM_E { get { return _LM_E; } set { SetPropertyValue<UInt32[]>("LM_E", ref _LM_E, value); } }
        public UInt32[] LM_L { get { return _LM_L; } set { SetPropertyValue<UInt32[]>("LM_L", ref _LM_L, value); } }
        public UInt32[] LM_C { get { return _LM_C; } set { SetPropertyValue<UInt32[]>("LM_C", ref _LM_C, value); } }
        public UInt32[] LM_IT { get { return _LM_IT; } set { SetPropertyValue<UInt32[]>("LM_IT", ref _LM_IT, value); } }
        public UInt32[] LM_ET { get { return _LM_ET; } set { SetPropertyValue<UInt32[]>("LM_ET", ref _LM_ET, value); } }
        public UInt32[] LM_LT { get { return _LM_LT; } set { SetPropertyValue<UInt32[]>("LM_LT", ref _LM_LT, value); } }
        public UInt32[] LM_CT { get { return _LM_CT; } set { SetPropertyValue<UInt32[]>("LM_CT", ref _LM_CT, value); } }
        public DateTime Time { get { return _Time; } set { SetPropertyValue<DateTime>("Time", ref _Time, value); } }
        public DateTime TimeClearElmer { get { return _TimeClearElmer; } set { SetPropertyValue<DateTime>("TimeClearElmer", ref _TimeClearElmer, value); } }
        public FloatMaxValueTime[][] PavgMax { get { return _PavgMax; } set { SetPropertyValue<FloatMaxValueTime[][]>("PavgMax", ref _PavgMax, value); } }
        public DateTime TimeClearPavgMax { get { return _TimeClearPavgMax; } set { SetPropertyValue<DateTime>("TimeClearPavgMax", ref _TimeClearPavgMax, value); } }

        /// <summary>
        /// Overwrites every property from the buffer. Each read advances the buffer's counter, so
        /// the order of the reads is the wire layout and must not be rearranged.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            // 369 is exactly the total of the reads below: 1 + 4×2 + 24×4 + 24×4 + 2×8 + 12×(4+8)
            // + 8 = 369. Adding or removing a field means changing this number as well.
            structure.checkNullAndLength(
                structure,
                "SmpElmerActData",
                369
             );

            // Rewinds to the first byte, so a buffer that was already read or written from is
            // still parsed from its start.
            structure.counter = 0;
            this.recordAddress = structure.read_u8();
            this.MTN = structure.read_u16_BE();
            this.MTNN = structure.read_u16_BE();
            this.MTP = structure.read_u16_BE();
            this.MTPN = structure.read_u16_BE();
            this.I = new UInt32[3];
            this.I[0] = structure.read_u32_BE();
            this.I[1] = structure.read_u32_BE();
            this.I[2] = structure.read_u32_BE();
            this.E = new UInt32[3];
            this.E[0] = structure.read_u32_BE();
            this.E[1] = structure.read_u32_BE();
            this.E[2] = structure.read_u32_BE();
            this.L = new UInt32[3];
            this.L[0] = structure.read_u32_BE();
            this.L[1] = structure.read_u32_BE();
            this.L[2] = structure.read_u32_BE();
            this.C = new UInt32[3];
            this.C[0] = structure.read_u32_BE();
            this.C[1] = structure.read_u32_BE();
            this.C[2] = structure.read_u32_BE();
            this.IT = new UInt32[3];
            this.IT[0] = structure.read_u32_BE();
            this.IT[1] = structure.read_u32_BE();
            this.IT[2] = structure.read_u32_BE();
            this.ET = new UInt32[3];
            this.ET[0] = structure.read_u32_BE();
            this.ET[1] = structure.read_u32_BE();
            this.ET[2] = structure.read_u32_BE();
            this.LT = new UInt32[3];
            this.LT[0] = structure.read_u32_BE();
            this.LT[1] = structure.read_u32_BE();
            this.LT[2] = structure.read_u32_BE();
            this.CT = new UInt32[3];
            this.CT[0] = structure.read_u32_BE();
            this.CT[1] = structure.read_u32_BE();
            this.CT[2] = structure.read_u32_BE();
            //--------
            this.LM_I = new UInt32[3];
            // The LM_ groups repeat the same eight-by-three layout in the same group order and
            // take bytes 105 to 200.
            this.LM_I[0] = structure.read_u32_BE();
            this.LM_I[1] = structure.read_u32_BE();
            this.LM_I[2] = structure.read_u32_BE();
            this.LM_E = new UInt32[3];
            this.LM_E[0] = structure.read_u32_BE();
            this.LM_E[1] = structure.read_u32_BE();
            this.LM_E[2] = structure.read_u32_BE();
            this.LM_L = new UInt32[3];
            this.LM_L[0] = structure.read_u32_BE();
            this.LM_L[1] = structure.read_u32_BE();
            this.LM_L[2] = structure.read_u32_BE();
            this.LM_C = new UInt32[3];
            this.LM_C[0] = structure.read_u32_BE();
            this.LM_C[1] = structure.read_u32_BE();
            this.LM_C[2] = structure.read_u32_BE();
            this.LM_IT = new UInt32[3];
            this.LM_IT[0] = structure.read_u32_BE();
            this.LM_IT[1] = structure.read_u32_BE();
            this.LM_IT[2] = structure.read_u32_BE();
            this.LM_ET = new UInt32[3];
            this.LM_ET[0] = structure.read_u32_BE();
            this.LM_ET[1] = structure.read_u32_BE();
            this.LM_ET[2] = structure.read_u32_BE();
            this.LM_LT = new UInt32[3];
            this.LM_LT[0] = structure.read_u32_BE();
            this.LM_LT[1] = structure.read_u32_BE();
            this.LM_LT[2] = structure.read_u32_BE();
            this.LM_CT = new UInt32[3];
            this.LM_CT[0] = structure.read_u32_BE();
            this.LM_CT[1] = structure.read_u32_BE();
            this.LM_CT[2] = structure.read_u32_BE();
            //-------------
            this.Time = QUADETORTime.milisecondsToTime(structure.read_u64_BE());
            this.TimeClearElmer = QUADETORTime.milisecondsToTime(structure.read_u64_BE());

            // The rows are allocated before any read, so the nested loop below can assign
            // PavgMax[i][j] directly.
            PavgMax = new FloatMaxValueTime[4][];
            for (int i = 0; i < 4; i++)
            {
                PavgMax[i] = new FloatMaxValueTime[3];
            }

            // Each entry is a 4-byte float followed by an 8-byte millisecond time. Entry [i][j]
            // starts at byte 217 + (i×3 + j)×12; for example, [1][2] is entry 5 and starts at byte
            // 277.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // C# evaluates constructor arguments left to right, so the float is consumed
                    // before its timestamp, which matches the wire order.
                    PavgMax[i][j] = new FloatMaxValueTime(structure.read_float_be(), QUADETORTime.milisecondsToTime(structure.read_u64_BE()));
                }
            }

            // The last 8 bytes, 361 to 368, end the record exactly at the checked length of 369.
            TimeClearPavgMax = QUADETORTime.milisecondsToTime(structure.read_u64_BE());
        }

        /// <summary>
        /// Writes MTN through MTPN, the 48 array values and three timestamps, all big-endian.
        /// recordAddress and the PavgMax table are not written, so the content is 8 + 192 + 24 =
        /// 224 bytes.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray array = new ByteArray(104);

            array.append_u16_BE(this.MTN);
            array.append_u16_BE(this.MTNN);
            array.append_u16_BE(this.MTP);
            array.append_u16_BE(this.MTPN);

            // Indexing [0] to [2] requires every array to be non-null with at least three
            // elements. An object made by the parameterless constructor fails at this point.
            array.append_u32_BE(this.I[0]);
            array.append_u32_BE(this.I[1]);
            array.append_u32_BE(this.I[2]);
            array.append_u32_BE(this.E[0]);
            array.append_u32_BE(this.E[1]);
            array.append_u32_BE(this.E[2]);
            array.append_u32_BE(this.L[0]);
            array.append_u32_BE(this.L[1]);
            array.append_u32_BE(this.L[2]);
            array.append_u32_BE(this.C[0]);
            array.append_u32_BE(this.C[1]);
            array.append_u32_BE(this.C[2]);
            array.append_u32_BE(this.IT[0]);
            array.append_u32_BE(this.IT[1]);
            array.append_u32_BE(this.IT[2]);
            array.append_u32_BE(this.ET[0]);
            array.append_u32_BE(this.ET[1]);
            array.append_u32_BE(this.ET[2]);
            array.append_u32_BE(this.LT[0]);
            array.append_u32_BE(this.LT[1]);
            array.append_u32_BE(this.LT[2]);
            array.append_u32_BE(this.CT[0]);
            array.append_u32_BE(this.CT[1]);
            array.append_u32_BE(this.CT[2]);

            array.append_u32_BE(this.LM_I[0]);
            array.append_u32_BE(this.LM_I[1]);
            array.append_u32_BE(this.LM_I[2]);
            array.append_u32_BE(this.LM_E[0]);
            array.append_u32_BE(this.LM_E[1]);
            array.append_u32_BE(this.LM_E[2]);
            array.append_u32_BE(this.LM_L[0]);
            array.append_u32_BE(this.LM_L[1]);
            array.append_u32_BE(this.LM_L[2]);
            array.append_u32_BE(this.LM_C[0]);
            array.append_u32_BE(this.LM_C[1]);
            array.append_u32_BE(this.LM_C[2]);
            array.append_u32_BE(this.LM_IT[0]);
            array.append_u32_BE(this.LM_IT[1]);
            array.append_u32_BE(this.LM_IT[2]);
            array.append_u32_BE(this.LM_ET[0]);
            array.append_u32_BE(this.LM_ET[1]);
            array.append_u32_BE(this.LM_ET[2]);
            array.append_u32_BE(this.LM_LT[0]);
            array.append_u32_BE(this.LM_LT[1]);
            array.append_u32_BE(this.LM_LT[2]);
            array.append_u32_BE(this.LM_CT[0]);
            array.append_u32_BE(this.LM_CT[1]);
            array.append_u32_BE(this.LM_CT[2]);

            // timeToMiliseconds turns each DateTime back into a millisecond count before the
            // 8-byte write. TimeClearPavgMax follows TimeClearElmer directly.
            array.append_u64_BE(QUADETORTime.timeToMiliseconds(this.Time));
            array.append_u64_BE(QUADETORTime.timeToMiliseconds(this.TimeClearElmer));
            array.append_u64_BE(QUADETORTime.timeToMiliseconds(this.TimeClearPavgMax));

            return array;
        }
    }
}
