/*
 * Maps the SMY-Z device configuration block between a ByteArray and typed fields. fromByteArray
 * reads each field in turn from offset 0, and toByteArray appends the same fields in the same
 * order, so the two methods must always change together. The three member blocks are handed to
 * SmyzMemberConfig as 32-byte slices. Properties write through SetPropertyValue, while
 * ConvPercentInt is a standalone static helper for percentage values.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    public class SmyzConfig : TimedSampledMeasurement
    {
        protected byte[] _res1;
        protected UInt16 _ifg;             //Product identifier
        protected UInt16 _signature;
        protected byte[] _channel1offset;
        protected byte[] _channel2offset;
        protected byte[] _currsensmeas;    // [0]=3f,[1]=3g,[2]=3h,[3]=3i resolution to rated curr[]
        protected byte[] _slowmeas;        //U[V/10000],I[A/1000],P[VA],freq[Hz/1000] resolution to rated values[]
        protected byte[] _powered;         //[0]=15,[1]=14,[2]=13,[3]=12
        
        protected byte[] _res1b;
        protected byte _devaddr;
        protected byte _intervallenght;    //avearaging period from 1 - 60, 0=10
        protected UInt16[] _ratedcurr;     //rated current for input 3f,3g,3h,3i

        protected UInt16 _period_memb;
        protected byte _channels;
        protected byte _res2;
        protected UInt32 _endpointer;
        protected UInt32 _endproginstr;
        protected UInt16 _version;
        protected byte[] _relays;
        protected byte _tariff;
        protected UInt16[] _rated;

        protected UInt16 _rated_memb;
        /// <summary>
        /// The array starts as three null slots; fromByteArray fills them and toByteArray calls
        /// toByteArray on all three, so each must be set before writing.
        /// </summary>
        protected SmyzMemberConfig[] _memb = new SmyzMemberConfig[3];
        protected UInt16 _configcrc;  //Check value


        #region Constructors, conversions
        /// <summary>
        /// Only ifg and signature are set here; the arrays stay null, so toByteArray throws until
        /// fromByteArray or the property setters supply them.
        /// </summary>
        public SmyzConfig()
            : base()
        {
            _ifg = 11;
            _signature = 1;
        }

        public SmyzConfig(Types.ByteArray structure)
        {
            fromByteArray(structure);
        }

        #endregion
        /// <summary>
        /// Converts integer [mUA/100] to YZ percentage format.
        /// true=right to left
        /// </summary>
        /// <param name="percentint"></param>
        /// <returns></returns>
        public static double ConvPercentInt(bool bright, int percentint)
        {
            // Multiplying by 4 and dividing by 10000 scales the input, so 2500 gives 1.0, which is
            // returned as is when bright is false.
            var percentoctal = (double)((double)percentint * 4.0 / 10000.0);
            
            if (bright == false)
                return percentoctal;
            // With bright true, the result comes from a fixed 16-element pattern with only index
            // 14 set, which is passed to BoolArr2PercInt and then negated.
            var percentboolarray = new bool[16];
            for (int i = 0; i < 16; i++)
                switch (i)
                {
                    case 14:
                        percentboolarray[i] = true;
                        break;
                    default:
                        percentboolarray[i] = false;
                        break;
                }
            
            double ret = BoolArr2PercInt(percentboolarray);
            return -ret;
        }
        #region Implementace QuadetorStructure

        public override QUADETOR.Types.ByteArray toByteArray()
        {
            QUADETOR.Types.ByteArray str = new QUADETOR.Types.ByteArray(152);
            str.counter = 0;
            // The fixed loop counts decide how many elements are written, so an array shorter than
            // its count throws and any extra elements are left out.
            for (int i = 0; i < 4; i++)
            {
                str.append_u8(_res1[i]);
            }

            // ifg and signature follow the four reserved bytes at offsets 4 and 6, matching the
            // read order in fromByteArray.
            str.append_u16(_ifg);
            str.append_u16(_signature);

            for (int i = 0; i < 16; i++)
            {
                str.append_u8(_channel1offset[i]);
            }
            for (int i = 0; i < 16; i++)
            {
                str.append_u8(_channel2offset[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                str.append_u8(_currsensmeas[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                str.append_u8(_slowmeas[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                str.append_u8(_powered[i]);
            }
            str.append_u8(_res1b[0]);
            str.append_u8(_res1b[1]);
            str.append_u8(_devaddr);
            str.append_u8(_intervallenght);
            // Each rated current is written as a 16-bit word, so offsets 56 to 63 hold the four
            // values.
            str.append_u16(_ratedcurr[0]);
            str.append_u16(_ratedcurr[1]);
            str.append_u16(_ratedcurr[2]);
            str.append_u16(_ratedcurr[3]);

            str.append_u16(_period_memb);
            str.append_u8(_channels);
            str.append_u8(_res2);
            str.append_u32(_endpointer);
            str.append_u32(_endproginstr);
            str.append_u16(_version);
            str.append_u8(_relays[0]);
            str.append_u8(_relays[1]);
            str.append_u8(_tariff);
            str.append_u16(_rated[0]);
            str.append_u16(_rated[1]);
            str.append_u16(_rated[2]);
            str.append_u16(_rated[3]);

            str.append_u16(_rated_memb);
            // Because += assigns str = str + block, str refers to the combined result after each
            // member is added.
            str += _memb[0].toByteArray();
            str += _memb[1].toByteArray();
            str += _memb[2].toByteArray();
            
            // The check value is written as stored and is not computed from the other fields here.
            str.append_u16(_configcrc);

            return str;
        }

        public override void fromByteArray(QUADETOR.Types.ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmyzConfig", 152);
            // Resetting the counter anchors every read at offset 0, so the offsets are absolute:
            // the channel offsets start at 8 and 24, devaddr is at 54, intervallenght is at 55,
            // and the member blocks start at 91, 123 and 155.
            structure.counter = 0;

            _res1 = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                _res1[i] = structure.read_u8();
            }
            // These reads overwrite the ifg and signature values that the parameterless
            // constructor sets.
            _ifg = structure.read_u16();
            _signature = structure.read_u16();

            _channel1offset = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                _channel1offset[i] = structure.read_u8();
            }
            _channel2offset = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                _channel2offset[i] = structure.read_u8();
            }
            _currsensmeas = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                _currsensmeas[i] = structure.read_u8();
            }
            _slowmeas = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                _slowmeas[i] = structure.read_u8();
            }
            _powered = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                _powered[i] = structure.read_u8();
            }
            _res1b = new byte[2];
            _res1b[0] = structure.read_u8();
            _res1b[1] = structure.read_u8();

            _devaddr = structure.read_u8();
            _intervallenght = structure.read_u8();

            _ratedcurr = new UInt16[4];
            _ratedcurr[0] = structure.read_u16();
            _ratedcurr[1] = structure.read_u16();
            _ratedcurr[2] = structure.read_u16();
            _ratedcurr[3] = structure.read_u16();

            _period_memb = structure.read_u16();
            _channels = structure.read_u8();
            _res2 = structure.read_u8();
            _endpointer = structure.read_u32();
            _endproginstr = structure.read_u32();
            _version = structure.read_u16();
            _relays = new byte[2];
            _relays[0] = structure.read_u8();
            _relays[1] = structure.read_u8();
            _tariff = structure.read_u8();

            _rated = new UInt16[4];
            _rated[0] = structure.read_u16();
            _rated[1] = structure.read_u16();
            _rated[2] = structure.read_u16();
            _rated[3] = structure.read_u16();

            _rated_memb = structure.read_u16();

            // read_ByteArray(32) takes the next 32 bytes for each member and advances the counter,
            // so the next member and then the check value follow directly.
            _memb[0] = new SmyzMemberConfig(structure.read_ByteArray(32));
            _memb[1] = new SmyzMemberConfig(structure.read_ByteArray(32));
            _memb[2] = new SmyzMemberConfig(structure.read_ByteArray(32));

            // configcrc is read as stored; nothing here compares it with the other fields.
            _configcrc = structure.read_u16();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Array getters return the stored array itself, so changing an element through them
        /// bypasses SetPropertyValue.
        /// </summary>
        public byte[] res1
        {
            get { return _res1; }
            set { SetPropertyValue("res1", ref _res1, value); }
        }
        public UInt16 ifg
        {
            get
            { return _ifg; }
            set { SetPropertyValue("ifg", ref _ifg, value); }
        }
        public UInt16 signature
        {
            get { return _signature; }
            set { SetPropertyValue("signature", ref _signature, value); }
        }
        public byte[] channel1offset
        {
            get { return _channel1offset; }
            set { SetPropertyValue("channel1offset", ref _channel1offset, value); }
        }
        public byte[] channel2offset
        {
            get { return _channel2offset; }
            set { SetPropertyValue("channel2offset", ref _channel2offset, value); }
        }
        public byte[] currsensmeas
        {
            get { return _currsensmeas; }
            set { SetPropertyValue("currsensmeas", ref _currsensmeas, value); }
        }
        public byte[] slowmeas
        {
            get { return _slowmeas; }
            set { SetPropertyValue("slowmeas", ref _slowmeas, value); }
        }
        public byte[] powered
        {
            get { return _powered; }
            set { SetPropertyValue("powered", ref _powered, value); }
        }
        public byte[] res1b
        {
            get { return _res1b; }
            set { SetPropertyValue("res1b", ref _res1b, value); }
        }
        public byte devaddr
        {
            get { return _devaddr; }
            set { SetPropertyValue("devaddr", ref _devaddr, value); }
        }
        public byte intervallenght
        {
            get { return _intervallenght; }
            set { SetPropertyValue("intervallenght", ref _intervallenght, value); }
        }
        public UInt16[] ratedcurr
        {
            get { return _ratedcurr; }
            set { SetPropertyValue("ratedcurr", ref _ratedcurr, value); }
        }

        public UInt16 period_memb
        {
            get { return _period_memb; }
            set { SetPropertyValue("period_memb", ref _period_memb, value); }
        }
        public byte channels
        {
            get { return _channels; }
            set { SetPropertyValue("channels", ref _channels, value); }
        }
        public byte res2
        {
            get { return _res2; }
            set { SetPropertyValue("res2", ref _res2, value); }
        }
        public UInt32 endpointer
        {
            get { return _endpointer; }
            set { SetPropertyValue("endpointer", ref _endpointer, value); }
        }
        public UInt32 endproginstr
        {
            get { return _endproginstr; }
            set { SetPropertyValue("endproginstr", ref _endproginstr, value); }
        }
        public UInt16 version
        {
            get { return _version; }
            set { SetPropertyValue("version", ref _version, value); }
        }
        public byte[] relays
        {
            get { return _relays; }
            set { SetPropertyValue("relays", ref _relays, value); }
        }
        public byte tariff
        {
            get { return _tariff; }
            set { SetPropertyValue("tariff", ref _tariff, value); }
        }
        public UInt16[] rated
        {
            get { return _rated; }
            set { SetPropertyValue("rated", ref _rated, value); }
        }

        public UInt16 rated_memb
        {
            get { return _rated_memb; }
            set { SetPropertyValue("rated_memb", ref _rated_memb, value); }
        }

        /// <summary>
        /// The getter returns the same array reference; toByteArray indexes 0 to 2, so a
        /// replacement array needs at least three non-null entries.
        /// </summary>
        public SmyzMemberConfig[] memb
        {
            get { return _memb; }
            set { SetPropertyValue("memb", ref _memb, value); }
        }
        #endregion
    }
}
