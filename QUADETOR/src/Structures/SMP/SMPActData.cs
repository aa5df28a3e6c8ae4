/*
 * Decodes a binary actual-data message into typed measurement fields, and encodes those fields
 * back into the same byte layout. Both fromByteArray and toByteArray begin with a fixed 24-byte
 * header whose first four bytes become msgCfgInt. The flags of msgCfgInt then decide which
 * optional blocks follow and, within each block, which phase or channel slots take bytes. So the
 * two methods must walk the blocks in the same order and under the same conditions. Every
 * constructor runs createArrays, directly or through fromByteArray, so the array properties are
 * sized before any index is used.
 */
using System.ComponentModel;
using QUADETOR.Communication;
using QUADETOR.Structures;
using log4net;
using QUADETOR.Types;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    #region SMP Actual Data Structur [NonPersistent]
    /// <summary>
    /// Marks the class as not mapped to a database table by XPO, although it can still be bound to
    /// a Session through the session constructors.
    /// </summary>
    [NonPersistent]
    public class SmpActData : QuadetorStructure
    {
        #region properties 
        /// <summary>
        /// Holds the configuration word read first from every message; its flags govern every
        /// optional block in both conversion methods, so it must be set before toByteArray is
        /// called.
        /// </summary>
        SmpMsgCfgInt _msgCfgInt;
        byte _configChange;
        ushort _errCode;   
        byte _overfl;
        byte _underfl;
        ushort _inputOutput;
        ushort _freq;
        ushort _analogValue;
        ushort _unbU;
        ushort _unbI;
        /// <summary>
        /// Signed, unlike the other header values; it is stored on the wire as an unsigned 16-bit
        /// value and cast in each direction.
        /// </summary>
        short _fiUnbI;
        byte _phaseOrder;

        ushort[] _uLN;
        ushort[] _uLL;
        ushort[] _iL;
        float[] _pwr;
        float[] _pwrfh;
        float[] _var;
        float[] _varfh;
        float[] _pst;
        float[] _plt;
        ushort[] _uTHD;
        ushort[] _iTHD;
        /// <summary>
        /// Jagged arrays of rows, one row per phase index, each row allocated separately by
        /// createArrays.
        /// </summary>
        ushort[][] _HsgU;
        ushort[][] _HsgI;
        ushort[][] _FiHsgUI;
        ushort[][] _IHsgU;
        ushort[][] _IHsgI;
        /// <summary>
        /// Eight rows of 64 values; unlike the harmonic arrays, a row here is selected by
        /// isWavesamples rather than isPhase.
        /// </summary>
        ushort[][] _waveSamples;

        /// <summary>
        /// The Category attributes only group the properties in a property grid and have no effect
        /// on the byte conversion.
        /// </summary>
        [Category("Configuration")]
        public SmpMsgCfgInt msgCfgInt { get { return _msgCfgInt; } set { _msgCfgInt = value; } }
        [Category("General Information")]
        public byte configChange { get { return _configChange; } set { _configChange = value; } }
        [Category("General Information")]
        public ushort errCode { get { return _errCode; } set { _errCode = value; } }
        [Category("General Information")]
        public byte overfl { get { return _overfl; } set { _overfl = value; } }
        [Category("General Information")]
        public byte underfl { get { return _underfl; } set { _underfl = value; } }
        [Category("General Information")]
        public ushort inputOutput { get { return _inputOutput; } set { _inputOutput = value; } }
        [Category("General Information")]
        public ushort freq { get { return _freq; } set { _freq = value; } }
        [Category("General Information")]
        public ushort analogValue { get { return _analogValue; } set { _analogValue = value; } }
        [Category("Unbalance and Flicker")]
        public ushort unbU { get { return _unbU; } set { _unbU = value; } }
        [Category("Unbalance and Flicker")]
        public ushort unbI { get { return _unbI; } set { _unbI = value; } }
        [Category("Unbalance and Flicker")]
        public short fiUnbI { get { return _fiUnbI; } set { _fiUnbI = value; } }
        [Category("General Information")]
        public byte phaseOrder { get { return _phaseOrder; } set { _phaseOrder = value; } }

        [Category("Voltages")]
        public ushort[] uLN // [0 .. 3]
        {
            get { return _uLN; }
            set { _uLN = value; }
        }

        [Category("Voltages")]
        public ushort[] uLL // [0 .. 2]
        {
            get { return _uLL; }
            set { _uLL = value; }
        }

        [Category("Currents")]
        public ushort[] iL // [0 .. 4]
        {
            get { return _iL; }
            set { _iL = value; }
        }

        [Category("Powers")]
        public float[] pwr // [0 .. 4]
        {
            get { return _pwr; }
            set { _pwr = value; }
        }

        [Category("Powers")]
        public float[] pwrfh // [0 .. 4]
        {
            get { return _pwrfh; }
            set { _pwrfh = value; }
        }

        [Category("Powers")]
        public float[] var // [0 .. 4]
        {
            get { return _var; }
            set { _var = value; }
        }

        [Category("Powers")]
        public float[] varfh // [0 .. 4]
        {
            get { return _varfh; }
            set { _varfh = value; }
        }

        [Category("Unbalance and Flicker")]
        public float[] pst // [0 .. 3]
        {
            get { return _pst; }
            set { _pst = value; }
        }

        [Category("Unbalance and Flicker")]
        public float[] plt // [0 .. 3]
        {
            get { return _plt; }
            set { _plt = value; }
        }

        [Category("Harmonics and Interharmonics")]
        public ushort[] uTHD // [0 .. 3]
        {
            get { return _uTHD; }
            set { _uTHD = value; }
        }

        [Category("Harmonics and Interharmonics")]
        public ushort[] iTHD // [0 .. 3]
        {
            get { return _iTHD; }
            set { _iTHD = value; }
        }

        [Category("Harmonics and Interharmonics")]
        public ushort[][] HsgU // [0 .. 3] [0 .. 63]
        {
            get { return _HsgU; }
            set { _HsgU = value; }
        }

        [Category("Harmonics and Interharmonics")]
        public ushort[][] HsgI // [0 .. 3] [0 .. 63]
        {
            get { return _HsgI; }
            set { _HsgI = value; }
        }

        [Category("Harmonics and Interharmonics")]
        public ushort[][] FiHsgUI // [0 .. 3] [0 .. 63]
        {
            get { return _FiHsgUI; }
            set { _FiHsgUI = value; }
        }

        [Category("Harmonics and Interharmonics")]
        public ushort[][] IHsgU // [0 .. 3] [0 .. 63]
        {
            get { return _IHsgU; }
            set { _IHsgU = value; }
        }

        [Category("Harmonics and Interharmonics")]
        public ushort[][] IHsgI // [0 .. 3] [0 .. 63]
        {
            get { return _IHsgI; }
            set { _IHsgI = value; }
        }

        [Category("Wave Samples")]
        public ushort[][] waveSamples // [0 .. 7] [0 .. 63]
        {
            get { return _waveSamples; }
            set { _waveSamples = value; }
        }
        #endregion


        #region constructors
        /// <summary>
        /// creates SmpActData from a ByteArray structure
        /// </summary>
        /// <param name="ba">memory data</param>
        public SmpActData(ByteArray ba)
            : base()
        {
            // No session is passed here, and fromByteArray allocates all arrays itself, so no
            // separate createArrays call is needed.
            fromByteArray(ba);
        }

        /// <summary>
        /// creates SmpActData with empty arrays
        /// </summary>
        public SmpActData()
            : base()
        {
            createArrays();
        }
        #endregion

        /// <summary>
        /// creates SmpActData with empty arrays in the given session
        /// </summary>
        /// <param name="session">connected Session</param>
        public SmpActData(Session session)
            : base(session)
        {
            // Arrays are allocated before any decode, so an object built this way can be filled by
            // hand and then encoded.
            createArrays();
        }
        /// <summary>
        /// Use to convert bianry Data to Objekt
        /// </summary>
        /// <param name="ba">(ByteArray)</param>
        /// <param name="session">(Session)</param>
        public SmpActData(ByteArray ba, Session session)
            : this(session)
        {
            // The arrays from this(session) are replaced again by the createArrays call inside
            // fromByteArray.
            fromByteArray(ba);
        }

        /// <summary>
        /// create new Arrays
        /// </summary>
        private void createArrays()
        {
            // Every call replaces all arrays with new zero-filled ones, so references held from an
            // earlier call no longer see later values.
            uLL = new ushort[4];
            uLN = new ushort[4];
            iL = new ushort[5];
            pwr = new float[5];
            pwrfh = new float[5];
            var = new float[5];
            varfh = new float[5];
            uTHD = new ushort[4];
            iTHD = new ushort[4];
            pst = new float[4];
            plt = new float[4];
            HsgU = new ushort[4][];
            HsgI = new ushort[4][];
            IHsgU = new ushort[4][];
            IHsgI = new ushort[4][];
            FiHsgUI = new ushort[4][];
            waveSamples = new ushort[8][];
            // Each pass fills two wave-sample rows, i and i + 4, so four passes cover all eight
            // rows.
            for (byte i = 0; i < 4; i++)
            {
                HsgU[i] = new ushort[64];
                HsgI[i] = new ushort[64];
                FiHsgUI[i] = new ushort[64];
                IHsgU[i] = new ushort[64];
                IHsgI[i] = new ushort[64];
                waveSamples[i] = new ushort[64];
                waveSamples[i + 4] = new ushort[64];
            }

        }
        #region byte conversion
        /// <summary>
        /// copy form binary structure to property objects
        /// </summary>
        /// <param name="ba">(ByteArray)</param>
        public override void fromByteArray(ByteArray ba)
        {
            // Starting from fresh arrays means any slot the message does not carry reads as zero
            // instead of keeping a value from an earlier decode.
            createArrays();

            // Reading always restarts at offset 0, whatever position the ByteArray was left at.
            ba.counter = 0;
            this.msgCfgInt = new SmpMsgCfgInt(ba.read_u32());
            this.configChange = ba.read_u8();
            this.errCode = ba.read_u16_BE();
            this.overfl = ba.read_u8();
            this.underfl = ba.read_u8();
            this.inputOutput = ba.read_u16_BE();
            this.freq = ba.read_u16_BE();
            this.analogValue = ba.read_u16_BE();
            // Slot 4 of iL is carried in the fixed header, while slots 0 to 3 come from the
            // flag-dependent block further on.
            this.iL[4] = ba.read_u16_BE();
            this.unbU = ba.read_u16_BE();
            this.unbI = ba.read_u16_BE();
            // The cast keeps the 16 bits, so a wire value of 65535 becomes -1.
            this.fiUnbI = (short)(ba.read_u16_BE());
            // Header ends here: 4 + 1 + 2 + 1 + 1 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 1 = 24 bytes.
            this.phaseOrder = ba.read_u8();

            // When this flag is clear, the message carries none of the values below, and they stay
            // zero.
            if (msgCfgInt.isActualData)
            {
                // A phase with isPhase false takes no bytes at all, so the offset of each later
                // value depends on which phases are set; with only phases 0 and 2 set, this loop
                // reads uLN[0] and uLN[2] from 4 bytes.
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.uLN[i] = ba.read_u16_BE();
                }
                // Only phases 0 to 2 are read here, so a set phase 3 flag adds nothing to this
                // loop.
                for (byte i = 0; i < 3; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.uLL[i] = ba.read_u16_BE();
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.iL[i] = ba.read_u16_BE();
                }
                // Phase indices map to slots 0, 1, 2 and 4, so phase 3 is stored in slot 4 and
                // slot 3 is never filled; this holds for pwr, pwrfh, var and varfh alike.
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.pwr[i != 3 ? i : 4] = ba.read_float_be();
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.pwrfh[i != 3 ? i : 4] = ba.read_float_be();
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.var[i != 3 ? i : 4] = ba.read_float_be();
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.varfh[i != 3 ? i : 4] = ba.read_float_be();
                }
                // Only phases 0 to 2 are read for pst and plt, so index 3 of these arrays stays
                // zero.
                for (byte i = 0; i < 3; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.pst[i] = ba.read_float_be();
                }
                for (byte i = 0; i < 3; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.plt[i] = ba.read_float_be();
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.uTHD[i] = ba.read_u16_BE();
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        this.iTHD[i] = ba.read_u16_BE();
                }
            }
            // One count applies to all five harmonic-type blocks and to every enabled phase.
            byte maxHarmonic = msgCfgInt.HarmonicCount;
            // Rows are 64 long, so a count of 65 or more is rejected here, but only when at least
            // one block that uses the count is present; a count of 64 passes.
            if ((msgCfgInt.isHarmonicVoltage || msgCfgInt.isHarmonicCurrent || msgCfgInt.isHarmonicPhaseShift
                || msgCfgInt.isInterharmonicVoltage || msgCfgInt.isInterharmonicCurrent)
                && maxHarmonic > this.HsgU[0].Length)
                throw new Communication.InvalidStructureException("Invalid SmpActData harmonic count", ba);
            // Each enabled phase yields up to maxHarmonic values in index order; for example, with
            // a count of 10 and isOdd false, j = 0, 2, 4, 6 and 8 are read (5 values, 10 bytes),
            // and the odd slots stay zero.
            if (msgCfgInt.isHarmonicVoltage)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            // Even indices are always on the wire, and odd indices only when isOdd
                            // is set.
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                this.HsgU[i][j] = ba.read_u16_BE();
                        }
                    }
                }
            }
            // Same layout as the block above, written into HsgI and read only after that block.
            if (msgCfgInt.isHarmonicCurrent)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                this.HsgI[i][j] = ba.read_u16_BE();
                        }
                    }
                }
            }
            // Same phase and index rules, filling FiHsgUI; its position follows the two earlier
            // blocks.
            if (msgCfgInt.isHarmonicPhaseShift)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                this.FiHsgUI[i][j] = ba.read_u16_BE();
                        }
                    }
                }
            }
            // Same layout again, filling IHsgU.
            if (msgCfgInt.isInterharmonicVoltage)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                this.IHsgU[i][j] = ba.read_u16_BE();
                        }
                    }
                }
            }
            // Last of the five blocks, filling IHsgI with the same phase and index rules.
            if (msgCfgInt.isInterharmonicCurrent)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                this.IHsgI[i][j] = ba.read_u16_BE();
                        }
                    }
                }
            }
            // Each selected row is always a full 64 values (128 bytes), whatever the harmonic
            // count.
            for (byte i = 0; i < 8; i++)
            {
                if (msgCfgInt.isWavesamples(i))
                {
                    for (int j = 0; j < 64; j++)
                        this.waveSamples[i][j] = ba.read_u16_BE();
                }
            }
        }

        /// <summary>
        /// copy form property objects to binary structure
        /// </summary>
        public override ByteArray toByteArray()
        {
            // Output is built in a buffer of the SMP communication length and trimmed at the end;
            // every append advances counter, which gives the final size.
            ByteArray ba = new ByteArray(QUADETOR.Communication.SMP.CommBufLength);
            ba.counter = 0;
            // Fields are appended in exactly the order fromByteArray reads them, so a change to
            // one method needs the same change in the other.
            ba.append_u32(this.msgCfgInt.Value);
            ba.append_u8(this.configChange);
            ba.append_u16_BE(this.errCode);
            ba.append_u8(this.overfl);
            ba.append_u8(this.underfl);
            ba.append_u16_BE(this.inputOutput);
            ba.append_u16_BE(this.freq);
            ba.append_u16_BE(this.analogValue);
            // As in decoding, iL[4] travels in the header and not in the phase block.
            ba.append_u16_BE(this.iL[4]);
            ba.append_u16_BE(this.unbU);
            ba.append_u16_BE(this.unbI);
            // Converts the signed value back to its 16 bits, so -1 is written as 65535.
            ba.append_u16_BE((ushort)(this.fiUnbI));
            ba.append_u8(this.phaseOrder);

            // Blocks are written only when the current msgCfgInt flags are set, so values in
            // disabled slots are dropped and not encoded.
            if (msgCfgInt.isActualData)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_u16_BE(this.uLN[i]);
                }
                for (byte i = 0; i < 3; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_u16_BE(this.uLL[i]);
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_u16_BE(this.iL[i]);
                }
                // Uses the same 0, 1, 2, 4 slot mapping as decoding, so slot 3 is never encoded.
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_float_be(this.pwr[i != 3 ? i : 4]);
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_float_be(this.pwrfh[i != 3 ? i : 4]);
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_float_be(this.var[i != 3 ? i : 4]);
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_float_be(this.varfh[i != 3 ? i : 4]);
                }
                for (byte i = 0; i < 3; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_float_be(this.pst[i]);
                }
                for (byte i = 0; i < 3; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_float_be(this.plt[i]);
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_u16_BE(this.uTHD[i]);
                }
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                        ba.append_u16_BE(this.iTHD[i]);
                }
            }

            // Encoding uses the same count and even/odd rule per block as fromByteArray, so the
            // output length follows the flags alone.
            ushort maxHarmonic = msgCfgInt.HarmonicCount;
            if (msgCfgInt.isHarmonicVoltage)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            // An odd index is skipped unless isOdd is set, which matches the read
                            // side.
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                ba.append_u16_BE(this.HsgU[i][j]);
                        }
                    }
                }
            }
            if (msgCfgInt.isHarmonicCurrent)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                ba.append_u16_BE(this.HsgI[i][j]);
                        }
                    }
                }
            }
            if (msgCfgInt.isHarmonicPhaseShift)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                ba.append_u16_BE(this.FiHsgUI[i][j]);
                        }
                    }
                }
            }
            if (msgCfgInt.isInterharmonicVoltage)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                ba.append_u16_BE(this.IHsgU[i][j]);
                        }
                    }
                }
            }
            if (msgCfgInt.isInterharmonicCurrent)
            {
                for (byte i = 0; i < 4; i++)
                {
                    if (msgCfgInt.isPhase(i))
                    {
                        for (int j = 0; j < maxHarmonic; j++)
                        {
                            if ((j % 2 == 0) || ((j % 2 == 1) && msgCfgInt.isOdd))
                                ba.append_u16_BE(this.IHsgI[i][j]);
                        }
                    }
                }
            }
            // All 64 values of each selected row are written.
            for (byte i = 0; i < 8; i++)
            {
                if (msgCfgInt.isWavesamples(i))
                {
                    for (int j = 0; j < 64; j++)
                        ba.append_u16_BE(this.waveSamples[i][j]);
                }
            }
            // Only the first counter bytes form the result, so the unused tail of the buffer is
            // not part of it.
            return new ByteArray(ba.bytes, 0, ba.counter);
        }
        #endregion byte conversion
    }
    #endregion SMP Actual Data Structur Persistent
}
