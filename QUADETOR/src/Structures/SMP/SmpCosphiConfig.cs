/*
 * Converts the SMP cos phi configuration record between a ByteArray and typed fields. The
 * constructor passes the buffer to fromByteArray, which resets the counter to 0 and assigns the
 * protected backing fields in wire order; the public properties expose those fields through
 * SetPropertyValue. toByteArray appends the same fields in the same order into a new buffer,
 * rewinds it and returns a fixed 80-byte slice. The reserved fields res0 to res4 are carried
 * through, so a parse followed by a write keeps them.
 */
using System;
using System.Data.SqlTypes;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// The cos phi configuration record, 80 bytes read and written in the same field order.
    /// </summary>
    public class SmpCosphiConfig : SmpConfig
    {

        #region Datové položky
        /// <summary>
        /// First field of the record, a 16-bit value at offset 0 followed by manufctrev at offset
        /// 2. The fields are protected, so a subclass can assign them directly without going
        /// through SetPropertyValue.
        /// </summary>
        protected UInt16 _manufct;
        protected byte _manufctrev;
        protected byte _pgps;
        protected byte _alrsim;
        protected byte _res0;
        /// <summary>
        /// src sits at offset 6, after manufct and four single bytes.
        /// </summary>
        protected UInt16 _src;
        /// <summary>
        /// The ten single bytes from satim to cilv fill offsets 8 to 17.
        /// </summary>
        protected byte _satim;
        protected byte _fmap;
        protected byte _amap;
        protected byte _smap;
        protected byte _ublind;
        protected byte _ublindt;
        protected byte _ciblind;
        protected byte _ciblindt;
        protected byte _tqilv;
        protected byte _cilv;
        /// <summary>
        /// Four reserved bytes at offsets 18 to 21; toByteArray writes indices 0 to 3 one by one.
        /// </summary>
        protected byte[] _res1;
        protected byte _inst;
        /// <summary>
        /// freqcsc starts at the odd offset 23, right after inst at 22.
        /// </summary>
        protected UInt16 _freqcsc;
        /// <summary>
        /// Two reserved bytes at offsets 25 and 26.
        /// </summary>
        protected byte[] _res2;
        /// <summary>
        /// ddrfmin, intns and res3 fill offsets 27 to 29.
        /// </summary>
        protected byte _ddrfmin;
        protected byte _intns;
        protected byte _res3;
        /// <summary>
        /// utrip and itrip are 16-bit values at offsets 30 and 32.
        /// </summary>
        protected UInt16 _utrip;
        protected UInt16 _itrip;
        /// <summary>
        /// tqiltrip and ciltrip are at offsets 34 and 35, with winld starting at 36.
        /// </summary>
        protected byte _tqiltrip;
        protected byte _ciltrip;
        protected UInt16 _winld;
        protected byte _res4;
        /// <summary>
        /// winlv starts at the odd offset 39, after res4 at 38.
        /// </summary>
        protected UInt16 _winlv;
        protected byte _rqtrip;
        /// <summary>
        /// rqtrip and isnom at offsets 41 and 42 come just before pnom.
        /// </summary>
        protected byte _isnom;
        protected UInt16 _pnom;

        /// <summary>
        /// Parses at once; if checkNullAndLength rejects the buffer, the constructor throws.
        /// </summary>
        public SmpCosphiConfig(Structures.ByteArray structure)
        {
            fromByteArray(structure);
        }
        #endregion

        #region Implementace QuadetorStructure

        /// <summary>
        /// Fields are appended in the same order fromByteArray reads them; res1 must hold four
        /// bytes and res2 two.
        /// </summary>
        public override QUADETOR.Structures.ByteArray toByteArray()
        {
            // A fresh 80-byte buffer, filled from offset 0 by the appends below.
            QUADETOR.Structures.ByteArray str = new QUADETOR.Structures.ByteArray(80);
            str.counter = 0;
            // The append order must match the read order in fromByteArray exactly; a moved field
            // shifts every later offset.
            str.append_u16(manufct);
            str.append_u8(manufctrev);
            str.append_u8(pgps);
            str.append_u8(alrsim);
            str.append_u8(res0);
            str.append_u16(src);
            str.append_u8(satim);
            str.append_u8(fmap);
            str.append_u8(amap);
            str.append_u8(smap);
            str.append_u8(ublind);
            str.append_u8(ublindt);
            str.append_u8(ciblind);
            str.append_u8(ciblindt);
            str.append_u8(tqilv);
            str.append_u8(cilv);
            // The reserved bytes are written back as read, so reserved device data is kept.
            str.append_u8(res1[0]);
            str.append_u8(res1[1]);
            str.append_u8(res1[2]);
            str.append_u8(res1[3]);
            str.append_u8(inst);
            str.append_u16(freqcsc);
            // The same holds for res2: two entries are written, and a shorter array throws.
            str.append_u8(res2[0]);
            str.append_u8(res2[1]);
            str.append_u8(ddrfmin);
            str.append_u8(intns);
            str.append_u8(res3);
            str.append_u16(utrip);
            str.append_u16(itrip);
            str.append_u8(tqiltrip);
            str.append_u8(ciltrip);
            str.append_u16(winld);
            str.append_u8(res4);
            str.append_u16(winlv);
            str.append_u8(rqtrip);
            str.append_u8(isnom);
            // pnom is the last field appended; nothing else is written after it.
            str.append_u16(pnom);

            // Returns 80 bytes read from offset 0.
            str.counter = 0;
            // The rewind above matters: without it read_ByteArray would start where the last
            // append left the counter.
            return str.read_ByteArray(80);
        }

        /// <summary>
        /// Setting the fields directly here skips the change notifications that the property
        /// setters raise.
        /// </summary>
        public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
        {
            // Requires at least 80 bytes; any bytes past the last field are ignored.
            structure.checkNullAndLength(structure, "SmpCosphiConfig", 80);
            // The counter reset makes parsing start at offset 0 even if the buffer was read
            // before; every field offset depends on it.
            structure.counter = 0;

            // Each read_u16 advances the counter by two and each read_u8 by one, so the order of
            // these lines is the record layout.
            _manufct = structure.read_u16();
            _manufctrev = structure.read_u8();
            _pgps = structure.read_u8();
            _alrsim = structure.read_u8();
            _res0 = structure.read_u8();
            _src = structure.read_u16();
            _satim = structure.read_u8();
            _fmap = structure.read_u8();
            _amap = structure.read_u8();
            _smap = structure.read_u8();
            _ublind = structure.read_u8();
            _ublindt = structure.read_u8();
            _ciblind = structure.read_u8();
            _ciblindt = structure.read_u8();
            _tqilv = structure.read_u8();
            _cilv = structure.read_u8();
            // A new array is allocated on each parse, so a res1 array obtained earlier from the
            // property is not changed by reparsing.
            _res1 = new byte[4];
            _res1[0] = structure.read_u8();
            _res1[1] = structure.read_u8();
            _res1[2] = structure.read_u8();
            _res1[3] = structure.read_u8();
            _inst = structure.read_u8();
            // 16-bit fields sit at odd offsets as well as even ones, so the layout does not align
            // them.
            _freqcsc = structure.read_u16();
            // res2 is likewise a fresh two-byte array on each parse.
            _res2 = new byte[2];
            _res2[0] = structure.read_u8();
            _res2[1] = structure.read_u8();
            _ddrfmin = structure.read_u8();
            _intns = structure.read_u8();
            _res3 = structure.read_u8();
            _utrip = structure.read_u16();
            _itrip = structure.read_u16();
            _tqiltrip = structure.read_u8();
            _ciltrip = structure.read_u8();
            _winld = structure.read_u16();
            // res4 is a single reserved byte, kept for write-back, between winld and winlv.
            _res4 = structure.read_u8();
            _winlv = structure.read_u16();
            _rqtrip = structure.read_u8();
            _isnom = structure.read_u8();
            // The last field ends at byte 58, well short of the 80 bytes required.
            _pnom = structure.read_u16();
        }
        #endregion

        #region Properties
        /// <summary>
        /// fromByteArray assigns the backing fields, while toByteArray reads these getters, which
        /// return the same fields.
        /// </summary>
        public UInt16 manufct
        {
            get { return _manufct; }
            set { SetPropertyValue("manufct", ref _manufct, value); }
        }
        public byte manufctrev
        {
            get { return _manufctrev; }
            set { SetPropertyValue("manufctrev", ref _manufctrev, value); }
        }
        public byte pgps
        {
            get { return _pgps; }
            set { SetPropertyValue("pgps", ref _pgps, value); }
        }
        public byte alrsim
        {
            get { return _alrsim; }
            set { SetPropertyValue("alrsim", ref _alrsim, value); }
        }
        public byte res0
        {
            get { return _res0; }
            set { SetPropertyValue("res0", ref _res0, value); }
        }
        public UInt16 src
        {
            get { return _src; }
            set { SetPropertyValue("src", ref _src, value); }
        }
        public byte satim
        {
            get { return _satim; }
            set { SetPropertyValue("satim", ref _satim, value); }
        }
        public byte fmap
        {
            get { return _fmap; }
            set { SetPropertyValue("fmap", ref _fmap, value); }
        }
        public byte amap
        {
            get { return _amap; }
            set { SetPropertyValue("amap", ref _amap, value); }
        }
        public byte smap
        {
            get { return _smap; }
            set { SetPropertyValue("smap", ref _smap, value); }
        }
        public byte ublind
        {
            get { return _ublind; }
            set { SetPropertyValue("ublind", ref _ublind, value); }
        }
        public byte ublindt
        {
            get { return _ublindt; }
            set { SetPropertyValue("ublindt", ref _ublindt, value); }
        }
        public byte ciblind
        {
            get { return _ciblind; }
            set { SetPropertyValue("ciblind", ref _ciblind, value); }
        }
        public byte ciblindt
        {
            get { return _ciblindt; }
            set { SetPropertyValue("ciblindt", ref _ciblindt, value); }
        }
        public byte tqilv
        {
            get { return _tqilv; }
            set { SetPropertyValue("tqilv", ref _tqilv, value); }
        }
        public byte cilv
        {
            get { return _cilv; }
            set { SetPropertyValue("cilv", ref _cilv, value); }
        }
        /// <summary>
        /// The setter accepts any array; toByteArray needs at least four entries in it.
        /// </summary>
        public byte[] res1
        {
            get { return _res1; }
            set { SetPropertyValue("res1", ref _res1, value); }
        }
        public byte inst
        {
            get { return _inst; }
            set { SetPropertyValue("inst", ref _inst, value); }
        }
        public UInt16 freqcsc
        {
            get { return _freqcsc; }
            set { SetPropertyValue("freqcsc", ref _freqcsc, value); }
        }
        /// <summary>
        /// toByteArray needs at least two entries here.
        /// </summary>
        public byte[] res2
        {
            get { return _res2; }
            set { SetPropertyValue("res2", ref _res2, value); }
        }
        public byte ddrfmin
        {
            get { return _ddrfmin; }
            set { SetPropertyValue("ddrfmin", ref _ddrfmin, value); }
        }
        public byte intns
        {
            get { return _intns; }
            set { SetPropertyValue("intns", ref _intns, value); }
        }
        public byte res3
        {
            get { return _res3; }
            set { SetPropertyValue("res3", ref _res3, value); }
        }
        public UInt16 utrip
        {
            get { return _utrip; }
            set { SetPropertyValue("utrip", ref _utrip, value); }
        }
        public UInt16 itrip
        {
            get { return _itrip; }
            set { SetPropertyValue("itrip", ref _itrip, value); }
        }
        public byte tqiltrip
        {
            get { return _tqiltrip; }
            set { SetPropertyValue("tqiltrip", ref _tqiltrip, value); }
        }
        public byte ciltrip
        {
            get { return _ciltrip; }
            set { SetPropertyValue("ciltrip", ref _ciltrip, value); }
        }
        public UInt16 winld
        {
            get { return _winld; }
            set { SetPropertyValue("winld", ref _winld, value); }
        }
        public byte res4
        {
            get { return _res4; }
            set { SetPropertyValue("res4", ref _res4, value); }
        }
        public UInt16 winlv
        {
            get { return _winlv; }
            set { SetPropertyValue("winlv", ref _winlv, value); }
        }
        public byte rqtrip
        {
            get { return _rqtrip; }
            set { SetPropertyValue("rqtrip", ref _rqtrip, value); }
        }
        public byte isnom
        {
            get { return _isnom; }
            set { SetPropertyValue("isnom", ref _isnom, value); }
        }
        public UInt16 pnom
        {
            get { return _pnom; }
            set { SetPropertyValue("pnom", ref _pnom, value); }
        }

        #endregion

    }
}
