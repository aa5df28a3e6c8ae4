/*
 * Converts one member configuration block between a ByteArray and fields, which are read and
 * written in the same fixed order from offset 0. SmyzConfig builds three of these from 32-byte
 * slices. Unlike the other structures here, the properties assign their fields directly rather
 * than through SetPropertyValue.
 */
using System;
using System.Data.SqlTypes;

namespace QUADETOR.Structures.SMY_Z
{
    /// <summary>
    /// Member configuration.
    /// </summary>
    public class SmyzMemberConfig : QuadetorStructure
    {
        protected UInt16 _code;
        protected UInt16 _color;
        protected UInt16 _recordlength;
        protected byte _multiplier;
        protected byte _siknum;
        protected byte[] _emptspac;
        protected UInt16 _interbufmemb;
        protected UInt32 _sikheadpos;
        protected UInt32 _sikendpos;
        protected byte[] _siknames;

        public SmyzMemberConfig()
        {
        }

        /// <summary>
        /// Decodes at once; the parameterless constructor leaves emptspac and siknames null, so
        /// toByteArray throws until they are set.
        /// </summary>
        public SmyzMemberConfig(Types.ByteArray structure)
        {
            fromByteArray(structure);
        }

        #region Props

        public UInt16 code
        {
            get { return _code; }
            set { _code = value; }
        }
        public UInt16 color
        {
            get { return _color; }
            set { _color = value; }
        }
        public UInt16 recordlength
        {
            get { return _recordlength; }
            set { _recordlength = value; }
        }
        public byte multiplier
        {
            get { return _multiplier; }
            set { _multiplier = value; }
        }
        public byte siknum
        {
            get { return _siknum; }
            set { _siknum = value; }
        }
        public byte[] emptspac
        {
            get { return _emptspac; }
            set { _emptspac = value; }
        }
        public UInt16 interbufmemb
        {
            get { return _interbufmemb; }
            set { _interbufmemb = value; }
        }
        public UInt32 sikheadpos
        {
            get { return _sikheadpos; }
            set { _sikheadpos = value; }
        }
        public UInt32 sikendpos
        {
            get { return _sikendpos; }
            set { _sikendpos = value; }
        }
        public byte[] siknames
        {
            get { return _siknames; }
            set { _siknames = value; }
        }
        #endregion

        #region Implementace QuadetorStructure
        public override QUADETOR.Types.ByteArray toByteArray()
        {
            QUADETOR.Types.ByteArray str = new Types.ByteArray(32);
            str.counter = 0;
            str.append_u16(_code);
            str.append_u16(_color);
            str.append_u16(_recordlength);
            
            str.append_u8(_multiplier);
            str.append_u8(_siknum);

            // Exactly four bytes are written from emptspac and from siknames; shorter arrays throw
            // and later elements are left out.
            for (int i = 0; i < 4; i++)
            {
                str.append_u8(_emptspac[i]);
            }

            // The offsets follow from the order: interbufmemb at 12, sikheadpos at 14, sikendpos
            // at 18 and siknames at 22.
            str.append_u16(_interbufmemb);
            str.append_u32(_sikheadpos);
            str.append_u32(_sikendpos);
            
            for (int i = 0; i < 4; i++)
            {
                str.append_u8(_siknames[i]);
            }

            return str;
        }

        public override void fromByteArray(QUADETOR.Types.ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmyzMemberConfig", 32);
            // Reading starts at offset 0 of whatever ByteArray is passed in, so the block must
            // begin there.
            structure.counter = 0;
            _code = structure.read_u16();
            _color = structure.read_u16();
            _recordlength = structure.read_u16();
            _multiplier = structure.read_u8();
            _siknum = structure.read_u8();
            
             // Each decode allocates new arrays, so arrays that callers got earlier from the
             // getters are not changed.
             _emptspac = new byte[4];
            for (int i = 0; i < 4; i++)
             {
                 _emptspac[i] = structure.read_u8();
             }

            _interbufmemb = structure.read_u16();
            _sikheadpos = structure.read_u32();
            _sikendpos = structure.read_u32();
            
            _siknames = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                _siknames[i] = structure.read_u8();
            }
        }
        #endregion
    }
}
