/*
 * Decodes and re-encodes a fixed-layout binary record of per-phase voltages, currents, powers,
 * angles, distortion values, reactive values, temperature, frequency and two status bytes.
 * fromByteArray checks the length, remembers whether the longer form was seen, and reads every
 * field in a fixed order from offset 0. toByteArray writes the same fields in the same order and
 * uses that remembered flag to choose the length. The converted properties read the raw arrays;
 * the voltage and current ones also scale by values from the config, so they need the two-argument
 * constructor.
 */
namespace QUADETOR.Structures.SML_M_N
{
    #region SML M.N Actual Data
    /// <summary>
    /// Actual-data record of 90 bytes, or 94 bytes when a fourth current value is present.
    /// </summary>
    public class SmlmnAllActData : QuadetorStructure
    {
        #region properties


        /// <summary>
        /// Controls whether toByteArray writes the fourth current; fromByteArray sets it from the
        /// record's length.
        /// </summary>
        bool extension;


        /// <summary>
        /// Three big-endian floats at offsets 0, 4 and 8 of the record.
        /// </summary>
        private float[] _uLN;

        /// <summary>
        /// Only assigning a whole array goes through SetPropertyValue; writing a single element, as
        /// fromByteArray does after creating the array, does not.
        /// </summary>
        public float[] uLN
        {
            get
            {
                return _uLN;
            }
            set
            {
                this.SetPropertyValue<float[]>("uLN", ref _uLN, value);
            }
        }
        private float[] _uLL;

        public float[] uLL
        {
            get
            {
                return _uLL;
            }
            set
            {
                this.SetPropertyValue<float[]>("uLL", ref _uLL, value);
            }
        }
        private float[] _p;

        public float[] p
        {
            get
            {
                return _p;
            }
            set
            {
                this.SetPropertyValue<float[]>("p", ref _p, value);
            }
        }
        /// <summary>
        /// Holds unsigned 16-bit values in ints; toByteArray casts each back to ushort, so a value
        /// outside 0 to 65535 wraps, e.g. 65536 is written as 0.
        /// </summary>
        private int[] _fi;

        public int[] fi
        {
            get
            {
                return _fi;
            }
            set
            {
                this.SetPropertyValue<int[]>("fi", ref _fi, value);
            }
        }
        /// <summary>
        /// Always four elements after parsing; index 3 is read and written only in the 94-byte
        /// form.
        /// </summary>
        private float[] _i;

        public float[] i
        {
            get
            {
                return _i;
            }
            set
            {
                this.SetPropertyValue<float[]>("i", ref _i, value);
            }
        }
        private int[] _uTHD;

        public int[] uTHD
        {
            get
            {
                return _uTHD;
            }
            set
            {
                this.SetPropertyValue<int[]>("uTHD", ref _uTHD, value);
            }
        }
        private int[] _iTHD;

        public int[] iTHD
        {
            get
            {
                return _iTHD;
            }
            set
            {
                this.SetPropertyValue<int[]>("iTHD", ref _iTHD, value);
            }
        }
        private int[] _uTHDA;

        public int[] uTHDA
        {
            get
            {
                return _uTHDA;
            }
            set
            {
                this.SetPropertyValue<int[]>("uTHDA", ref _uTHDA, value);
            }
        }
        private float[] _var;

        public float[] var
        {
            get
            {
                return _var;
            }
            set
            {
                this.SetPropertyValue<float[]>("var", ref _var, value);
            }
        }
        /// <summary>
        /// Raw 16-bit value; temperaturec gives the scaled reading.
        /// </summary>
        private int _temperature;

        public int temperature
        {
            get
            {
                return _temperature;
            }
            set
            {
                this.SetPropertyValue<int>("temperature", ref _temperature, value);
            }
        }
        private int _frequency;

        public int frequency
        {
            get
            {
                return _frequency;
            }
            set
            {
                this.SetPropertyValue<int>("frequency", ref _frequency, value);
            }
        }
        private byte _CFGChng;

        public byte CFGChng
        {
            get
            {
                return _CFGChng;
            }
            set
            {
                this.SetPropertyValue<byte>("CFGChng", ref _CFGChng, value);
            }
        }

        private byte _ErrStat;

        public byte ErrStat
        {
            get
            {
                return _ErrStat;
            }
            set
            {
                this.SetPropertyValue<byte>("ErrStat", ref _ErrStat, value);
            }
        }


        /// <summary>
        /// Needed by the converted properties; the single-argument constructor leaves it null.
        /// </summary>
        private SmlmnConfig conf;
        #endregion



        /// <summary>
        /// conf stays null here, so uLNc, uLLc and ic cannot be used on such an object; the THD and
        /// temperature conversions do not read conf.
        /// </summary>
        public SmlmnAllActData(ByteArray structure)
        {
            this.fromByteArray(structure);
        }
        /// <summary>
        /// The raw THD values stay as read; the converted properties scale them.
        /// </summary>
        public SmlmnAllActData(ByteArray structure,SmlmnConfig conf)
        { 
            // fromByteArray does not read conf, so parsing gives the same fields with either
            // constructor.
            this.conf = conf;
            this.fromByteArray(structure);
        }

        /// <summary>
        /// Only the 90 or 94-byte layouts are accepted; any other length, or null, throws.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            bool isExtended = false;

            // The 94-byte form carries one extra 4-byte float, the fourth current.
            if (structure == null || (structure.bytes.Length != 90 && structure.bytes.Length != 94))
                throw new Communication.InvalidStructureException("Invalid SmpStatus structure", structure);


            // Nothing in the object is written before the length check passes, so a rejected
            // record leaves every field and the extension flag as they were.
            if (structure.bytes.Length == 94)
                isExtended = true;
            // Kept for toByteArray, so a record read as 94 bytes is written back as 94 bytes.
            extension = isExtended;



            // Reading restarts at offset 0 whatever position the caller left.
            structure.counter = 0;

            this.uLN = new float[3];
            this.uLN[0] = structure.read_float_be();
            this.uLN[1] = structure.read_float_be();
            this.uLN[2] = structure.read_float_be();
            // Four slots are created always; in the 90-byte form i[3] stays 0.
            this.i = new float[4];
            // i[0] starts at offset 12; the optional i[3] follows i[2] directly.
            this.i[0] = structure.read_float_be();
            this.i[1] = structure.read_float_be();
            this.i[2] = structure.read_float_be();
            if (isExtended)
                this.i[3] = structure.read_float_be();
            // uLL starts at offset 24 in the 90-byte form and at 28 in the 94-byte form; every
            // later field shifts by the same 4 bytes.
            this.uLL = new float[3];
            this.uLL[0] = structure.read_float_be();
            this.uLL[1] = structure.read_float_be();
            this.uLL[2] = structure.read_float_be();
            this.p = new float[3];
            this.p[0] = structure.read_float_be();
            this.p[1] = structure.read_float_be();
            this.p[2] = structure.read_float_be();
            // In the 90-byte form the four 16-bit groups fill offsets 48 to 71: fi, uTHD, iTHD,
            // then uTHDA, three values each.
            this.fi = new int[3];
            // Unlike the float fields, these 16-bit values use read_u16, not a _BE read.
            this.fi[0] = structure.read_u16();
            this.fi[1] = structure.read_u16();
            this.fi[2] = structure.read_u16();
            this.uTHD = new int[3];
            this.uTHD[0] = structure.read_u16();
            this.uTHD[1] = structure.read_u16();
            this.uTHD[2] = structure.read_u16();
            this.iTHD = new int[3];
            this.iTHD[0] = structure.read_u16();
            this.iTHD[1] = structure.read_u16();
            this.iTHD[2] = structure.read_u16();
            this.uTHDA = new int[3];
            this.uTHDA[0] = structure.read_u16();
            this.uTHDA[1] = structure.read_u16();
            this.uTHDA[2] = structure.read_u16();
            // Three big-endian floats at offsets 72, 76 and 80 (76, 80 and 84 when extended).
            this.var = new float[3];
            this.var[0] = structure.read_float_be();
            this.var[1] = structure.read_float_be();
            this.var[2] = structure.read_float_be();
            // temperature and frequency take offsets 84 and 86; the two status bytes take 88 and
            // 89, which ends the 90-byte record exactly.
            this.temperature = structure.read_u16();
            this.frequency = structure.read_u16();
            this.CFGChng = structure.read_u8();
            this.ErrStat = structure.read_u8();

        }




        #region CONV




        /// <summary>
        /// Scaled copies are returned only when MTN is not uint.MaxValue; otherwise the stored
        /// array itself is returned, so a change to the result changes the object.
        /// </summary>
        public float[] uLNc
        {
            get
            {

                float[] val = new float[3];
                // With MTN 100 and a raw value of 2.3, the result element is 230; the raw array
                // itself stays unchanged.
                if (conf.MTN != uint.MaxValue)
                {
                    val[0] = _uLN[0] * conf.MTN;
                    val[1] = _uLN[1] * conf.MTN;
                    val[2] = _uLN[2] * conf.MTN;
                    return val;
                }
                return _uLN;

            }
        }


        /// <summary>
        /// Same rule as uLNc, applied to uLL with MTN.
        /// </summary>
        public float[] uLLc
        {
            get
            {

                float[] val = new float[3];
                if (conf.MTN != uint.MaxValue)
                {
                    val[0] = _uLL[0] * conf.MTN;
                    val[1] = _uLL[1] * conf.MTN;
                    val[2] = _uLL[2] * conf.MTN;
                    return val;
                }
                return _uLL;

            }
        }

        /// <summary>
        /// Scales by MTP rather than MTN and covers all four slots; in the 90-byte form i[3] is 0,
        /// so val[3] is 0 too.
        /// </summary>
        public float[] ic
        {
            get
            {
                float[] val = new float[4];
                // When MTP equals uint.MaxValue, the stored array itself is returned, so changes
                // made through the result reach the object.
                if (conf.MTP != uint.MaxValue)
                {
                    val[0] = _i[0] * conf.MTP;
                    val[1] = _i[1] * conf.MTP;
                    val[2] = _i[2] * conf.MTP;
                    val[3] = _i[3] * conf.MTP;
                    return val;
                }
                return _i;

            }
        }


        public float temperaturec
        {
            get
            {
                // Raw hundredths, e.g. 2550 gives 25.5.
                return _temperature / 100f;
            }
        }



        /// <summary>
        /// Unlike the voltage and current conversions, these divisions never depend on conf and
        /// always return a new array.
        /// </summary>
        public float[] uTHDc
        {
            get
            {
                float[] val = new float[3];
                // Raw hundredths of a percent, e.g. 199 gives 1.99.
                val[0] = _uTHD[0] / 100f;
                val[1] = _uTHD[1] / 100f;
                val[2] = _uTHD[2] / 100f;
                return val;

            }
        }

        /// <summary>
        /// Same hundredths scaling as uTHDc, e.g. a raw 450 gives 4.5.
        /// </summary>
        public float[] iTHDc
        {
            get
            {
                float[] val = new float[3];
                val[0] = _iTHD[0] / 100f;
                val[1] = _iTHD[1] / 100f;
                val[2] = _iTHD[2] / 100f;
                return val;

            }
        }
        /// <summary>
        /// Same hundredths scaling, applied to uTHDA.
        /// </summary>
        public float[] uTHDAc
        {
            get
            {
                float[] val = new float[3];
                val[0] = _uTHDA[0] / 100f;
                val[1] = _uTHDA[1] / 100f;
                val[2] = _uTHDA[2] / 100f;
                return val;

            }
        }
        #endregion


        /// <summary>
        /// Mirrors fromByteArray field for field, so parsing a record and writing it back gives the
        /// same length and order. Each array must hold at least the indexed elements (four for i
        /// when extended), or indexing throws.
        /// </summary>
        public override ByteArray toByteArray()
        {
            // The extension adds four bytes, the fourth current.
            ByteArray structure = new ByteArray((ushort)(extension ? 94 : 90));
            // Appending then begins at offset 0 of the new buffer.
            structure.counter = 0;
            structure.append_float_be(this.uLN[0]);
            structure.append_float_be(this.uLN[1]);
            structure.append_float_be(this.uLN[2]);
            structure.append_float_be(this.i[0]);
            structure.append_float_be(this.i[1]);
            structure.append_float_be(this.i[2]);
            // Follows the flag set by the last fromByteArray, not the length of i, which always
            // has four slots after parsing.
            if (extension)
                structure.append_float_be(this.i[3]);
            structure.append_float_be(this.uLL[0]);
            structure.append_float_be(this.uLL[1]);
            structure.append_float_be(this.uLL[2]);
            structure.append_float_be(this.p[0]);
            structure.append_float_be(this.p[1]);
            structure.append_float_be(this.p[2]);
            // Each cast keeps only the low 16 bits of the int.
            structure.append_u16((ushort)this.fi[0]);
            structure.append_u16((ushort)this.fi[1]);
            structure.append_u16((ushort)this.fi[2]);
            structure.append_u16((ushort)this.uTHD[0]);
            structure.append_u16((ushort)this.uTHD[1]);
            structure.append_u16((ushort)this.uTHD[2]);
            structure.append_u16((ushort)this.iTHD[0]);
            structure.append_u16((ushort)this.iTHD[1]);
            structure.append_u16((ushort)this.iTHD[2]);
            structure.append_u16((ushort)this.uTHDA[0]);
            structure.append_u16((ushort)this.uTHDA[1]);
            structure.append_u16((ushort)this.uTHDA[2]);
            structure.append_float_be(this.var[0]);
            structure.append_float_be(this.var[1]);
            structure.append_float_be(this.var[2]);
            // temperature and frequency are written as raw values; the scaled temperaturec is not
            // used here.
            structure.append_u16((ushort)this.temperature);
            structure.append_u16((ushort)this.frequency);
            structure.append_u8(this.CFGChng);
            structure.append_u8(this.ErrStat);
            return structure;
        }

    }
    #endregion uncomment
}
