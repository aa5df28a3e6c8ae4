/*
 * Holds the uTHD and iTHD section of one archive record, with avg, max and min values for up to
 * four channels each, and converts it to and from a ByteArray. The SmpArcConfig masks uTHD and
 * iTHD decide which values are on the wire. Bits 0x01 to 0x08 select channels 1 to 4, and bit 0x10
 * adds a max block and a min block for those channels. fromByteArray(data, ac) and toByteArray(ref
 * data, ac) start at the same offset and walk the values in the same order. Data must therefore be
 * read with the config it was written with. The overrides without a config always throw.
 */
using System;
using QUADETOR.Communication;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpArchiveMainTHD : QuadetorStructure
    {


        /// <summary>
        /// uTHD backing fields for channels 1 to 4. When parsing, a channel or block not selected
        /// by the mask is skipped and keeps its previous value, which is 0 on a fresh instance.
        /// </summary>
        ushort _avg_uTHD1;
        ushort _avg_uTHD2;
        ushort _avg_uTHD3;
        ushort _avg_uTHD4;
        ushort _min_uTHD1;
        ushort _min_uTHD2;
        ushort _min_uTHD3;
        ushort _min_uTHD4;
        ushort _max_uTHD1;
        ushort _max_uTHD2;
        ushort _max_uTHD3;
        ushort _max_uTHD4;

        /// <summary>
        /// iTHD counterparts of the fields above, filled under the iTHD mask by the same rules.
        /// </summary>
        ushort _avg_iTHD1;
        ushort _avg_iTHD2;
        ushort _avg_iTHD3;
        ushort _avg_iTHD4;
        ushort _min_iTHD1;
        ushort _min_iTHD2;
        ushort _min_iTHD3;
        ushort _min_iTHD4;
        ushort _max_iTHD1;
        ushort _max_iTHD2;
        ushort _max_iTHD3;
        ushort _max_iTHD4;

        /// <summary>
        /// Always throws NotImplementedException, because the layout depends on an SmpArcConfig;
        /// callers use toByteArray(ref data, arcConfig) instead.
        /// </summary>
        public override ByteArray toByteArray()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Always throws; fromByteArray(data, ac) is the overload that knows which values are
        /// present.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            throw new NotImplementedException("This method needs additional parameters");
        }

        /// <summary>
        /// Delegates to ac.getTHDLength(). The number of bytes fromByteArray reads follows from the
        /// masks instead, at 2 bytes per selected value.
        /// </summary>
        public ushort getArcLen(SmpArcConfig ac)
        {
            return (ac.getTHDLength());
        }

        /// <summary>
        /// XPO session constructor; every value starts at 0 until parsed or set.
        /// </summary>
        public SmpArchiveMainTHD(Session session)
            : base(session)
        { }

        public SmpArchiveMainTHD()
            : base()
        {
        }

        /// <summary>
        /// Parses immediately. No session is given, so the parameterless base constructor runs
        /// first.
        /// </summary>
        public SmpArchiveMainTHD(ByteArray structure, SmpArcConfig ac)
        {
            fromByteArray(structure, ac);
        }

        /// <summary>
        /// Binds the object to an XPO session, then parses exactly as the constructor above does.
        /// </summary>
        public SmpArchiveMainTHD(ByteArray data, SmpArcConfig ac, Session session)
            : base(session)
        {
            fromByteArray(data, ac);
        }

        /// <summary>
        /// Reads only the values the config selects, each as a big-endian 16-bit word: uTHD avg,
        /// then max, then min, then the same for iTHD. Example: uTHD = 0x13 and iTHD = 0x01 read
        /// uTHD avg1, avg2, max1, max2, min1, min2 and then iTHD avg1, which is 7 words or 14
        /// bytes.
        /// </summary>
        public void fromByteArray(ByteArray data, SmpArcConfig ac)
        {
            data.counter = (ushort)(15 + ac.getULength() + ac.getILength());

            // Each bit from 0x01 to 0x08 selects one channel's avg word. An unselected channel
            // reads nothing, which moves every later value two bytes forward.
            if ((ac.uTHD & 0x01) != 0)
            {
                avg_uTHD1 = data.read_u16_BE();
            }

            if ((ac.uTHD & 0x02) != 0)
            {
                avg_uTHD2 = data.read_u16_BE();
            }

            if ((ac.uTHD & 0x04) != 0)
            {
                avg_uTHD3 = data.read_u16_BE();
            }

            if ((ac.uTHD & 0x08) != 0)
            {
                avg_uTHD4 = data.read_u16_BE();
            }

            // Bit 0x10 adds the max and min blocks, but only for channels whose own bit is also
            // set. A mask of 0x10 alone reads no values.
            if ((ac.uTHD & 0x10) != 0)
            {
                if ((ac.uTHD & 0x01) != 0)
                {
                    max_uTHD1 = data.read_u16_BE();
                }
                if ((ac.uTHD & 0x02) != 0)
                {
                    max_uTHD2 = data.read_u16_BE();
                }
                if ((ac.uTHD & 0x04) != 0)
                {
                    max_uTHD3 = data.read_u16_BE();
                }
                if ((ac.uTHD & 0x08) != 0)
                {
                    max_uTHD4 = data.read_u16_BE();
                }

                // All max words come before all min words; they are not interleaved per channel.
                if ((ac.uTHD & 0x01) != 0)
                {
                    min_uTHD1 = data.read_u16_BE();
                }
                if ((ac.uTHD & 0x02) != 0)
                {
                    min_uTHD2 = data.read_u16_BE();
                }
                if ((ac.uTHD & 0x04) != 0)
                {
                    min_uTHD3 = data.read_u16_BE();
                }
                if ((ac.uTHD & 0x08) != 0)
                {
                    min_uTHD4 = data.read_u16_BE();
                }
            }

            // The iTHD values start right after the last uTHD word and follow the same rules under
            // the iTHD mask.
            if ((ac.iTHD & 0x01) != 0)
            {
                avg_iTHD1 = data.read_u16_BE();
            }

            if ((ac.iTHD & 0x02) != 0)
            {
                avg_iTHD2 = data.read_u16_BE();
            }

            if ((ac.iTHD & 0x04) != 0)
            {
                avg_iTHD3 = data.read_u16_BE();
            }

            if ((ac.iTHD & 0x08) != 0)
            {
                avg_iTHD4 = data.read_u16_BE();
            }

            // Same as the uTHD block: max and min for selected iTHD channels only, max block
            // first.
            if ((ac.iTHD & 0x10) != 0)
            {
                if ((ac.iTHD & 0x01) != 0)
                {
                    max_iTHD1 = data.read_u16_BE();
                }
                if ((ac.iTHD & 0x02) != 0)
                {
                    max_iTHD2 = data.read_u16_BE();
                }
                if ((ac.iTHD & 0x04) != 0)
                {
                    max_iTHD3 = data.read_u16_BE();
                }
                if ((ac.iTHD & 0x08) != 0)
                {
                    max_iTHD4 = data.read_u16_BE();
                }

                if ((ac.iTHD & 0x01) != 0)
                {
                    min_iTHD1 = data.read_u16_BE();
                }
                if ((ac.iTHD & 0x02) != 0)
                {
                    min_iTHD2 = data.read_u16_BE();
                }
                if ((ac.iTHD & 0x04) != 0)
                {
                    min_iTHD3 = data.read_u16_BE();
                }
                if ((ac.iTHD & 0x08) != 0)
                {
                    min_iTHD4 = data.read_u16_BE();
                }
            }
        }

        #region Properties

        /// <summary>
        /// Plain accessors over the backing fields. Unlike the SetPropertyValue setters in
        /// SmpConfig, they raise no change notification.
        /// </summary>
        public ushort avg_uTHD1
        {
            get { return this._avg_uTHD1; }
            set { this._avg_uTHD1 = value; }
        }

        public ushort avg_uTHD2
        {
            get { return this._avg_uTHD2; }
            set { this._avg_uTHD2 = value; }
        }
        public ushort avg_uTHD3
        {
            get { return this._avg_uTHD3; }
            set { this._avg_uTHD3 = value; }
        }

        public ushort avg_uTHD4
        {
            get { return this._avg_uTHD4; }
            set { this._avg_uTHD4 = value; }
        }

        public ushort min_uTHD1
        {
            get { return this._min_uTHD1; }
            set { this._min_uTHD1 = value; }
        }

        public ushort min_uTHD2
        {
            get { return this._min_uTHD2; }
            set { this._min_uTHD2 = value; }
        }
        public ushort min_uTHD3
        {
            get { return this._min_uTHD3; }
            set { this._min_uTHD3 = value; }
        }

        public ushort min_uTHD4
        {
            get { return this._min_uTHD4; }
            set { this._min_uTHD4 = value; }
        }

        public ushort max_uTHD1
        {
            get { return this._max_uTHD1; }
            set { this._max_uTHD1 = value; }
        }

        public ushort max_uTHD2
        {
            get { return this._max_uTHD2; }
            set { this._max_uTHD2 = value; }
        }
        public ushort max_uTHD3
        {
            get { return this._max_uTHD3; }
            set { this._max_uTHD3 = value; }
        }

        public ushort max_uTHD4
        {
            get { return this._max_uTHD4; }
            set { this._max_uTHD4 = value; }
        }

        /// <summary>
        /// The iTHD accessors follow the same plain pattern as the uTHD ones above.
        /// </summary>
        public ushort avg_iTHD1
        {
            get { return this._avg_iTHD1; }
            set { this._avg_iTHD1 = value; }
        }

        public ushort avg_iTHD2
        {
            get { return this._avg_iTHD2; }
            set { this._avg_iTHD2 = value; }
        }
        public ushort avg_iTHD3
        {
            get { return this._avg_iTHD3; }
            set { this._avg_iTHD3 = value; }
        }

        public ushort avg_iTHD4
        {
            get { return this._avg_iTHD4; }
            set { this._avg_iTHD4 = value; }
        }

        public ushort min_iTHD1
        {
            get { return this._min_iTHD1; }
            set { this._min_iTHD1 = value; }
        }

        public ushort min_iTHD2
        {
            get { return this._min_iTHD2; }
            set { this._min_iTHD2 = value; }
        }
        public ushort min_iTHD3
        {
            get { return this._min_iTHD3; }
            set { this._min_iTHD3 = value; }
        }

        public ushort min_iTHD4
        {
            get { return this._min_iTHD4; }
            set { this._min_iTHD4 = value; }
        }

        public ushort max_iTHD1
        {
            get { return this._max_iTHD1; }
            set { this._max_iTHD1 = value; }
        }

        public ushort max_iTHD2
        {
            get { return this._max_iTHD2; }
            set { this._max_iTHD2 = value; }
        }
        public ushort max_iTHD3
        {
            get { return this._max_iTHD3; }
            set { this._max_iTHD3 = value; }
        }

        public ushort max_iTHD4
        {
            get { return this._max_iTHD4; }
            set { this._max_iTHD4 = value; }
        }

        #endregion Properties

        /// <summary>
        /// Writes exactly the values fromByteArray reads, in the same order and from the same start
        /// offset, so any change to one method must be repeated in the other. This method only
        /// positions the counter and appends; it writes nothing for the bytes before that offset.
        /// </summary>
        public void toByteArray(ref ByteArray data, SmpArcConfig arcConfig)
        {
            // Same offset formula as in fromByteArray, including the ushort cast.
            data.counter = (ushort)(15 + arcConfig.getULength() + arcConfig.getILength());

            // Avg words for the channels selected by bits 0x01 to 0x08, in channel order.
            if ((arcConfig.uTHD & 0x01) != 0)
            {
                data.append_u16_BE(avg_uTHD1);
            }

            if ((arcConfig.uTHD & 0x02) != 0)
            {
                data.append_u16_BE(avg_uTHD2);
            }

            if ((arcConfig.uTHD & 0x04) != 0)
            {
                data.append_u16_BE(avg_uTHD3);
            }

            if ((arcConfig.uTHD & 0x08) != 0)
            {
                data.append_u16_BE(avg_uTHD4);
            }

            // Max block and then min block, only for selected channels, matching the read order.
            if ((arcConfig.uTHD & 0x10) != 0)
            {
                if ((arcConfig.uTHD & 0x01) != 0)
                {
                    data.append_u16_BE(max_uTHD1);
                }
                if ((arcConfig.uTHD & 0x02) != 0)
                {
                    data.append_u16_BE(max_uTHD2);
                }
                if ((arcConfig.uTHD & 0x04) != 0)
                {
                    data.append_u16_BE(max_uTHD3);
                }
                if ((arcConfig.uTHD & 0x08) != 0)
                {
                    data.append_u16_BE(max_uTHD4);
                }

                if ((arcConfig.uTHD & 0x01) != 0)
                {
                    data.append_u16_BE(min_uTHD1);
                }
                if ((arcConfig.uTHD & 0x02) != 0)
                {
                    data.append_u16_BE(min_uTHD2);
                }
                if ((arcConfig.uTHD & 0x04) != 0)
                {
                    data.append_u16_BE(min_uTHD3);
                }
                if ((arcConfig.uTHD & 0x08) != 0)
                {
                    data.append_u16_BE(min_uTHD4);
                }
            }

            // The iTHD words follow under the iTHD mask, with the same avg, max, min order.
            if ((arcConfig.iTHD & 0x01) != 0)
            {
                data.append_u16_BE(avg_iTHD1);
            }

            if ((arcConfig.iTHD & 0x02) != 0)
            {
                data.append_u16_BE(avg_iTHD2);
            }

            if ((arcConfig.iTHD & 0x04) != 0)
            {
                data.append_u16_BE(avg_iTHD3);
            }

            if ((arcConfig.iTHD & 0x08) != 0)
            {
                data.append_u16_BE(avg_iTHD4);
            }

            // The iTHD max and min blocks are likewise gated by bit 0x10 together with each
            // channel bit.
            if ((arcConfig.iTHD & 0x10) != 0)
            {
                if ((arcConfig.iTHD & 0x01) != 0)
                {
                    data.append_u16_BE(max_iTHD1);
                }
                if ((arcConfig.iTHD & 0x02) != 0)
                {
                    data.append_u16_BE(max_iTHD2);
                }
                if ((arcConfig.iTHD & 0x04) != 0)
                {
                    data.append_u16_BE(max_iTHD3);
                }
                if ((arcConfig.iTHD & 0x08) != 0)
                {
                    data.append_u16_BE(max_iTHD4);
                }

                if ((arcConfig.iTHD & 0x01) != 0)
                {
                    data.append_u16_BE(min_iTHD1);
                }
                if ((arcConfig.iTHD & 0x02) != 0)
                {
                    data.append_u16_BE(min_iTHD2);
                }
                if ((arcConfig.iTHD & 0x04) != 0)
                {
                    data.append_u16_BE(min_iTHD3);
                }
                if ((arcConfig.iTHD & 0x08) != 0)
                {
                    data.append_u16_BE(min_iTHD4);
                }
            }
        }
    }
}
