/*
 * Holds one fixed big-endian record and converts it to and from a ByteArray. fromByteArray rewinds
 * the cursor and reads, in order: four uLN floats, four i floats, three uLL floats, unbal and four
 * pwr floats. Then come the fi, uTHD and iTHD groups of four big-endian u16 values each, four var
 * floats, temperature and frequency as u16, and two single bytes. toByteArray appends the same
 * fields in the same order, so the two methods must change together. Every property setter goes
 * through SetPropertyValue with the property's name.
 */
using DevExpress.Xpo;
using QUADETOR.Communication;

namespace QUADETOR.Structures.SMU
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. The conf passed to the second
    /// constructor is only stored, and neither conversion method reads it.
    /// </summary>
    class SmuActData : QuadetorStructure
    {
        private float[] _uLN;
        private float[] _i;
        private float[] _uLL;
        private float _unbal;
        private float[] _pwr;
        private int[] _fi;
        private int[] _uTHD;
        private int[] _iTHD;
        private float[] _var;
        private int _temperature;
        private int _frequency;
        private byte _CFGChng;
        private byte _ErrStat;
        private SmuConfig conf;
        public SmuActData(ByteArray structure)
        {
            fromByteArray(structure);
        }
        public SmuActData(ByteArray structure, SmuConfig conf)
        {
            this.conf = conf;
            this.fromByteArray(structure);
        }
        public override ByteArray toByteArray()
        {
            // Created without a size, unlike the other structures, and filled by appends. Each int
            // group is cast to ushort, so a value read as 0 to 65535 round-trips unchanged, while
            // a negative one, such as -1, is written as 65535.
            ByteArray retval = new ByteArray();
            retval.counter = 0;

            for (int i = 0; i <= 3; i++)
            {
                retval.append_float_be(this.uLN[i]);
            }
            // In these loops, as in fromByteArray, the bare i is the loop index and hides the
            // property i, so the property must be reached as this.i.
            for (int i = 0; i <= 3; i++)
            {
                retval.append_float_be(this.i[i]);
            }
            for (int i = 0; i <= 2; i++)
            {
                retval.append_float_be(this.uLL[i]);
            }
            retval.append_float_be(this.unbal);

            for (int i = 0; i <= 3; i++)
            {
                retval.append_float_be(this.pwr[i]);
            }
            for (int i = 0; i <= 3; i++)
            {
                retval.append_u16_BE((ushort)this.fi[i]);
            }

            for (int i = 0; i <= 3; i++)
            {
                retval.append_u16_BE((ushort)this.uTHD[i]);
            }
            for (int i = 0; i <= 3; i++)
            {
                retval.append_u16_BE((ushort)this.iTHD[i]);
            }
            for (int i = 0; i <= 3; i++)
            {
                retval.append_float_be(this.var[i]);
            }

            retval.append_u16_BE((ushort)this.temperature);
            retval.append_u16_BE((ushort)this.frequency);
            retval.append_u8(this.CFGChng);
            retval.append_u8(this.ErrStat);
            return retval;
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Reading starts at offset 0 and consumes 110 bytes. That is 64 bytes of floats (uLN
            // 16, i 16, uLL 12, unbal 4, pwr 16), 24 of u16 groups, 16 of var floats, 4 for
            // temperature and frequency, and 2 single bytes.
            structure.counter = 0;

            this.uLN = new float[4];
            for (int i = 0; i <= 3; i++)
            {
                this.uLN[i] = structure.read_float_be();
            }
            this.i = new float[4];
            for (int i = 0; i <= 3; i++)
            {
                this.i[i] = structure.read_float_be();
            }
            this.uLL = new float[3];
            for (int i = 0; i <= 2; i++)
            {
                this.uLL[i] = structure.read_float_be();
            }
            this.unbal = structure.read_float_be();

            this.pwr = new float[4];
            for (int i = 0; i <= 3; i++)
            {
                this.pwr[i] = structure.read_float_be();
            }
            this.fi = new int[4];
            for (int i = 0; i <= 3; i++)
            {
                // These values are read as unsigned big-endian 16-bit numbers. After parsing, fi,
                // uTHD, iTHD, temperature and frequency therefore only hold 0 to 65535, and a
                // negative value cannot arrive through this path.
                this.fi[i] = structure.read_u16_BE();
            }
            this.uTHD = new int[4];
            for (int i = 0; i <= 3; i++)
            {
                this.uTHD[i] = structure.read_u16_BE();
            }
            this.iTHD = new int[4];
            for (int i = 0; i <= 3; i++)
            {
                this.iTHD[i] = structure.read_u16_BE();
            }
            this.var = new float[4];
            for (int i = 0; i <= 3; i++)
            {
                this.var[i] = structure.read_float_be();
            }

            this.temperature = structure.read_u16_BE();
            this.frequency = structure.read_u16_BE();
            this.CFGChng = structure.read_u8();
            this.ErrStat = structure.read_u8();
        }

        public float[] uLN
        {
            get { return _uLN; }
            set
            {
                SetPropertyValue("uLN", ref _uLN, value);
            }
        }
        public float[] i
        {
            get { return _i; }
            set
            {
                SetPropertyValue("i", ref _i, value);
            }
        }
        public float[] uLL
        {
            get { return _uLL; }
            set
            {
                SetPropertyValue("uLL", ref _uLL, value);
            }
        }
        public float unbal
        {
            get { return _unbal; }
            set
            {
                SetPropertyValue("unbal", ref _unbal, value);
            }
        }
        public float[] pwr
        {
            get { return _pwr; }
            set
            {
                SetPropertyValue("pwr", ref _pwr, value);
            }
        }
        public int[] fi
        {
            get { return _fi; }
            set
            {
                SetPropertyValue("fi", ref _fi, value);
            }
        }
        public int[] uTHD
        {
            get { return _uTHD; }
            set
            {
                SetPropertyValue("uTHD", ref _uTHD, value);
            }
        }

        public int[] iTHD
        {
            get { return _iTHD; }
            set
            {
                SetPropertyValue("iTHD", ref _iTHD, value);
            }
        }

        public float[] var
        {
            get { return _var; }
            set
            {
                SetPropertyValue("var", ref _var, value);
            }
        }

        public int temperature
        {
            get { return _temperature; }
            set
            {
                SetPropertyValue("temperature", ref _temperature, value);
            }
        }
        public int frequency
        {
            get { return _frequency; }
            set
            {
                SetPropertyValue("frequency", ref _frequency, value);
            }
        }
        public byte CFGChng
        {
            get { return _CFGChng; }
            set
            {
                SetPropertyValue("CFGChng", ref _CFGChng, value);
            }
        }
        public byte ErrStat
        {
            get { return _ErrStat; }
            set
            {
                SetPropertyValue("ErrStat", ref _ErrStat, value);
            }
        }



    }
}
