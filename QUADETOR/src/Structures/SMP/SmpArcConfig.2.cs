/*
 * Holds one SMP archive configuration record as typed fields and converts it in both directions.
 * fromByteArray walks the buffer from offset 0, reading each field in wire order. toByteArray
 * passes the current property values to the static ByteArrayFromDataTypesValue, which appends them
 * in the same order into a fresh buffer. The two directions must stay in step: adding, removing or
 * resizing a field in one needs the same change in the other. The embedded message block is
 * handled by SmpMsgCfgConttype, whose FIELDS constant sets how many bytes both directions copy for
 * it. Property setters go through the base class's SetPropertyValue instead of assigning the field
 * directly.
 */
using System;
using System.Data.SqlTypes;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Different byte array, different start addresses - this constructor is a workaround.
    /// </summary>
    public class SmpArcConfig : SmpConfig
    {
        /// <summary>
        /// Eight signed 16-bit values come first in the record.
        /// </summary>
        protected Int16[] _q; // bod behu v pásmech 
        protected UInt16 _ucs;
        protected UInt16 _ics;
        protected UInt16 _pvs;
        protected byte _tv;
        protected byte _aw;
        protected byte _nv;
        protected byte _smc;
        protected byte[] _resm;
        protected byte _msgcfg_ext;
        protected byte _msgcfgrms;
        protected QUADETOR.Structures.SmpMsgCfgConttype _msgcfgcnt;
        protected UInt16 _manufct; // výrobní číslo
        protected byte _res;
        protected byte[] _gps;

        /// <summary>
        /// Leaves every field at its default, so q, resm, gps and msgcfgcnt stay null until they
        /// are set or parsed; toByteArray fails on them before that.
        /// </summary>
        public SmpArcConfig() { }

        /// <summary>
        /// Konstruktor ze struktury
        /// </summary>
        /// <param name="structure"></param>
        public SmpArcConfig(QUADETOR.Types.ByteArray structure)
        {
            // Parses at once, so a buffer shorter than 162 bytes fails the length check inside
            // this constructor.
            fromByteArray(structure);
        }



        #region Implementace QuadetorStructure

        public override QUADETOR.Types.ByteArray toByteArray()
        {
            // All fields read in fromByteArray are serialised, in the same order.
            return SmpArcConfig.ByteArrayFromDataTypesValue(q, ucs, ics, pvs, tv, aw, nv, smc, resm, msgcfg_ext, msgcfgrms, msgcfgcnt, manufct, res, gps);
        }

        /// <summary>
        /// Konstruuje bytearray ze zadaných položek
        /// </summary>
        /// <returns></returns>
        public static QUADETOR.Types.ByteArray ByteArrayFromDataTypesValue(Int16[] _q, UInt16 _ucs, UInt16 _ics, UInt16 _pvs, byte _tv, byte _aw, byte _nv, byte _smc, byte[] _resm, byte _msgcfg_ext, byte _msgcfgrms, QUADETOR.Structures.SmpMsgCfgConttype _msgcfgcnt, UInt16 _manufct, byte _res, byte[] _gps)
        {
            // The buffer is sized for the full 162-byte record.
            QUADETOR.Types.ByteArray structure = new QUADETOR.Types.ByteArray(162);

            // Appends start at offset 0, which gives the same layout fromByteArray expects.
            structure.counter = 0;
            QUADETOR.Types.ByteArray ba;

            // q must hold at least eight entries and resm at least four, or this throws.
            for (int i = 0; i < 8; i++)
            {
                structure.append_s16(_q[i]);
            }

            structure.append_u16(_ucs);
            structure.append_u16(_ics);
            structure.append_u16(_pvs);

            structure.append_u8(_tv);
            structure.append_u8(_aw);
            structure.append_u8(_nv);
            structure.append_u8(_smc);

            for (int i = 0; i < 4; i++)
            {
                structure.append_u8(_resm[i]);
            }

            structure.append_u8(_msgcfg_ext);
            structure.append_u8(_msgcfgrms);

            ba = _msgcfgcnt.toByteArray();
            // ba's counter is rewound because read_u8 reads from the current position. Exactly
            // FIELDS * 2 bytes are copied, the same count fromByteArray consumes for this block.
            ba.counter = 0;
            for (int i = 0; i < SmpMsgCfgConttype.FIELDS * 2; i++)
            {
                structure.append_u8(ba.read_u8());
            }

            // Writes the fields after the message block in the order fromByteArray reads them: two
            // bytes, then one byte, then five.
            structure.append_u16(_manufct);
            structure.append_u8(_res);

            for (int i = 0; i < 5; i++)
            {
                structure.append_u8(_gps[i]);
            }
            // Returns the 162-byte record read from the start of this buffer.
            structure.counter = 0;
            ba = structure.read_ByteArray(162);
            return ba;
        }

        public override void fromByteArray(QUADETOR.Types.ByteArray structure)
        {
            // The whole record is at least 162 bytes, and fields are read in wire order from
            // offset 0.
            structure.checkNullAndLength(structure, "SmpArcConfig", 162);
            // Rewinding means parsing ignores wherever the caller left the counter; the reads
            // below advance the caller's buffer, which ends just past the GPS bytes.
            structure.counter = 0;

            _q = new Int16[8];
            for (int i = 0; i < 8; i++)
            {
                _q[i] = structure.read_s16();
            }

            // After eight two-byte values, ucs starts at offset 16, ics at 18 and pvs at 20; tv,
            // aw, nv and smc then take one byte each at offsets 22 to 25.
            _ucs = structure.read_u16();
            _ics = structure.read_u16();
            _pvs = structure.read_u16();
            _tv = structure.read_u8();
            _aw = structure.read_u8();
            _nv = structure.read_u8();

            _smc = structure.read_u8();

            // resm occupies offsets 26 to 29, msgcfg_ext is at 30 and msgcfgrms is at 31, so the
            // message block starts at offset 32.
            _resm = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                _resm[i] = structure.read_u8();
            }

            _msgcfg_ext = structure.read_u8();
            _msgcfgrms = structure.read_u8();

            // The message block is SmpMsgCfgConttype.FIELDS 16-bit values, so its size follows
            // that constant.
            _msgcfgcnt = new SmpMsgCfgConttype(structure.read_ByteArray(SmpMsgCfgConttype.FIELDS * 2));

            // manufct starts right after the message block, at offset 32 + FIELDS * 2, and res is
            // one byte later.
            _manufct = structure.read_u16();
            _res = structure.read_u8();

            // Five GPS bytes end the parsed part of the record.
            _gps = new byte[5];

            // The GPS bytes end the parsed fields at offset 40 + FIELDS * 2.
            for (int i = 0; i < 5; i++)
            {
                _gps[i] = structure.read_u8();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The array getters return the stored array itself, so changing elements of q, resm or gps
        /// edits this object without passing through SetPropertyValue.
        /// </summary>
        public Int16[] q
        {
            get { return _q; }
            set { SetPropertyValue("q", ref _q, value); }
        }
        public UInt16 ucs
        {
            get { return _ucs; }
            set { SetPropertyValue("ucs", ref _ucs, value); }
        }
        public UInt16 ics
        {
            get { return _ics; }
            set { SetPropertyValue("ics", ref _ics, value); }
        }
        public UInt16 pvs
        {
            get { return _pvs; }
            set { SetPropertyValue("pvs", ref _pvs, value); }
        }
        public byte tv
        {
            get { return _tv; }
            set { SetPropertyValue("tv", ref _tv, value); }
        }
        public byte aw
        {
            get { return _aw; }
            set { SetPropertyValue("aw", ref _aw, value); }
        }
        public byte nv
        {
            get { return _nv; }
            set { SetPropertyValue("nv", ref _nv, value); }
        }
        public byte smc
        {
            get { return _smc; }
            set { SetPropertyValue("smc", ref _smc, value); }
        }
        public byte[] resm
        {
            get { return _resm; }
            set { SetPropertyValue("resm", ref _resm, value); }
        }
        public byte msgcfg_ext
        {
            get { return _msgcfg_ext; }
            set { SetPropertyValue("msgcfg_ext", ref _msgcfg_ext, value); }
        }
        public byte msgcfgrms
        {
            get { return _msgcfgrms; }
            set { SetPropertyValue("msgcfgrms", ref _msgcfgrms, value); }
        }
        public QUADETOR.Structures.SmpMsgCfgConttype msgcfgcnt
        {
            get { return _msgcfgcnt; }
            set { SetPropertyValue("msgcfgcnt", ref _msgcfgcnt, value); }
        }
        public UInt16 manufct
        {
            get { return _manufct; }
            set { SetPropertyValue("manufct", ref _manufct, value); }
        }
        public byte res
        {
            get { return _res; }
            set { SetPropertyValue("res", ref _res, value); }
        }
        /// <summary>
        /// Assigning an array shorter than five entries makes toByteArray throw when it copies the
        /// GPS bytes.
        /// </summary>
        public byte[] gps
        {
            get { return _gps; }
            set { SetPropertyValue("gps", ref _gps, value); }
        }
        #endregion

    }
}
