/*
 * Holds the power-quality limit settings as properties and converts them to and from one flat
 * 310-byte big-endian block. fromByteArray checks the buffer, rewinds its read position and reads
 * each field in turn. toByteArray appends the same fields in the same sequence into a new buffer
 * sized by GetLength. The read sequence, the append sequence and GetLength describe one layout, so
 * a field that is added, removed or retyped in one place must be changed in all three. The array
 * properties start out null and need their 4, 64 and 64 entries, from fromByteArray or a caller,
 * before toByteArray can run.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Communication;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Quality limit settings block of exactly 310 bytes, in big-endian order with no offsets:
    /// everything is sequential.
    /// </summary>
    [NonPersistent]
    public class SmpPqSettings : QuadetorStructure
    {
        /// <summary>
        /// Total of 4 + 12*2 + 4*2 + 3*2 + 64*2 + 64*2 + 6*2 = 310 bytes. This must change together
        /// with the read and append sequences.
        /// </summary>
        public static ushort GetLength()
        {
            // Static, so callers can size or check a buffer before any instance exists;
            // fromByteArray passes it as the required length and toByteArray uses it as the
            // capacity of the new buffer.
            return 310;
        }

        /// <summary>
        /// Binds the object to the given XPO session without reading any data, so every property
        /// keeps its default and the arrays stay null.
        /// </summary>
        public SmpPqSettings(Session session) : base(session)
        {
        }

        /// <summary>
        /// Leaves all fields at their defaults; calling toByteArray on such an instance fails at
        /// dU_diffClasses until the arrays are assigned.
        /// </summary>
        public SmpPqSettings() 
        {
            ;
        }

        /// <summary>
        /// Fills all properties from the buffer during construction, through the same parsing path
        /// as a later fromByteArray call.
        /// </summary>
        public SmpPqSettings(ByteArray structure)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// The base constructor attaches the session before fromByteArray runs, so the values read
        /// here are set on an object that already belongs to that session.
        /// </summary>
        public SmpPqSettings(ByteArray structure, Session session) : base(session)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Rejects buffers that are null or of the wrong length before any field is touched.
            structure.checkNullAndLength(structure, "SmpPqSettings", GetLength());
            // Rewinds the read position so parsing starts at offset 0 even if the caller has
            // already read from this buffer; without it every field would shift.
            structure.counter = 0;

            // pqSetup takes bytes 0 to 3, and f_allLowBand starts the run of twelve u16 values at
            // offset 4.
            pqSetup = structure.read_u32_BE();
            f_allLowBand = structure.read_u16_BE();
            f_allHighBand = structure.read_u16_BE();
            f_mostLowBand = structure.read_u16_BE();
            f_mostHighBand = structure.read_u16_BE();
            U_allLowBand = structure.read_u16_BE();
            U_allHighBand = structure.read_u16_BE();
            U_mostLowBand = structure.read_u16_BE();
            U_mostHighBand = structure.read_u16_BE();
            // dU_minSpeed, dU_minDifference, dU_hysteresis and dU_endTime are read from offsets
            // 20, 22, 24 and 26, the last four of that run.
            dU_minSpeed = structure.read_u16_BE();
            dU_minDifference = structure.read_u16_BE();
            dU_hysteresis = structure.read_u16_BE();
            dU_endTime = structure.read_u16_BE();
            // A fresh array is created on every read, so earlier arrays held by callers are not
            // modified.
            dU_diffClasses = new UInt16[4];
            // The four classes occupy bytes 28 to 35.
            dU_diffClasses[0] = structure.read_u16_BE();
            dU_diffClasses[1] = structure.read_u16_BE();
            dU_diffClasses[2] = structure.read_u16_BE();
            dU_diffClasses[3] = structure.read_u16_BE();

            // These three limits sit at offsets 36, 38 and 40, so the harmonic table begins at 42.
            Pst_mostLimit = structure.read_u16_BE();
            Plt_mostLimit = structure.read_u16_BE();
            THDU_Limit = structure.read_u16_BE();
            // 64 limit values are read in a row, followed directly by another 64 for
            // interharmonics.
            harm_Limit = new UInt16[64];
            // Entry i is read from offset 42 + 2*i, so harm_Limit spans bytes 42 to 169 and
            // interharm_Limit spans bytes 170 to 297.
            for (int i = 0; i < 64; i++) {
                harm_Limit[i] = structure.read_u16_BE();
            }
            interharm_Limit = new UInt16[64];
            for (int i = 0; i < 64; i++) {
                interharm_Limit[i] = structure.read_u16_BE();
            }
            // The six closing values take offsets 298 to 309; for example, powerFailLimit is read
            // from bytes 306 and 307.
            UNB_U_allLimit = structure.read_u16_BE();
            UNB_U_mostLimit = structure.read_u16_BE();
            dipLimit = structure.read_u16_BE();
            swellLimit = structure.read_u16_BE();
            powerFailLimit = structure.read_u16_BE();

            // The final u16 ends the 310-byte block.
            hysteresis = structure.read_u16_BE();
        }

        #region zvl. hodnoty
        //pqSetup
        public UInt32 pqSetup
        {
            get { return _pqSetup; }
            set
            {
                // Each setter passes its own property name as a string literal to
                // SetPropertyValue, so renaming a property means updating that literal as well.
                SetPropertyValue<UInt32>("pqSetup", ref _pqSetup, value);
            }
        }
        //f_allLowBand
        public UInt16 f_allLowBand
        {
            get { return _f_allLowBand; }
            set
            {
                SetPropertyValue<UInt16>("f_allLowBand", ref _f_allLowBand, value);
            }
        }
        //f_allHighBand
        public UInt16 f_allHighBand
        {
            get { return _f_allHighBand; }
            set
            {
                SetPropertyValue<UInt16>("f_allHighBand", ref _f_allHighBand, value);
            }
        }
        //f_mostLowBand
        public UInt16 f_mostLowBand
        {
            get { return _f_mostLowBand; }
            set
            {
                SetPropertyValue<UInt16>("f_mostLowBand", ref _f_mostLowBand, value);
            }
        }
        //f_mostHighBand
        public UInt16 f_mostHighBand
        {
            get { return _f_mostHighBand; }
            set
            {
                SetPropertyValue<UInt16>("f_mostHighBand", ref _f_mostHighBand, value);
            }
        }
        //U_allLowBand
        public UInt16 U_allLowBand
        {
            get { return _U_allLowBand; }
            set
            {
                SetPropertyValue<UInt16>("U_allLowBand", ref _U_allLowBand, value);
            }
        }
        //U_allHighBand
        public UInt16 U_allHighBand
        {
            get { return _U_allHighBand; }
            set
            {
                SetPropertyValue<UInt16>("U_allHighBand", ref _U_allHighBand, value);
            }
        }
        //U_mostLowBand
        public UInt16 U_mostLowBand
        {
            get { return _U_mostLowBand; }
            set
            {
                SetPropertyValue<UInt16>("U_mostLowBand", ref _U_mostLowBand, value);
            }
        }
        //U_mostHighBand
        public UInt16 U_mostHighBand
        {
            get { return _U_mostHighBand; }
            set
            {
                SetPropertyValue<UInt16>("U_mostHighBand", ref _U_mostHighBand, value);
            }
        }
        //dU_minSpeed
        public UInt16 dU_minSpeed
        {
            get { return _dU_minSpeed; }
            set
            {
                SetPropertyValue<UInt16>("dU_minSpeed", ref _dU_minSpeed, value);
            }
        }
        //dU_minDifference
        public UInt16 dU_minDifference
        {
            get { return _dU_minDifference; }
            set
            {
                SetPropertyValue<UInt16>("dU_minDifference", ref _dU_minDifference, value);
            }
        }
        //dU_hysteresis
        public UInt16 dU_hysteresis
        {
            get { return _dU_hysteresis; }
            set
            {
                SetPropertyValue<UInt16>("dU_hysteresis", ref _dU_hysteresis, value);
            }
        }
        //dU_endTime
        public UInt16 dU_endTime
        {
            get { return _dU_endTime; }
            set
            {
                SetPropertyValue<UInt16>("dU_endTime", ref _dU_endTime, value);
            }
        }
        //dU_diffClasses
        [NonPersistent]
        public UInt16[] dU_diffClasses
        {
            // The getter returns the stored array itself, so writing an element through it changes
            // this object's data without going through the setter.
            get { return _dU_diffClasses; }
            set
            {
                SetPropertyValue<UInt16[]>("dU_diffClasses", ref _dU_diffClasses, value);
            }
        }
        //Pst_mostLimit
        public UInt16 Pst_mostLimit
        {
            get { return _Pst_mostLimit; }
            set
            {
                SetPropertyValue<UInt16>("Pst_mostLimit", ref _Pst_mostLimit, value);
            }
        }
        //Plt_mostLimit
        public UInt16 Plt_mostLimit
        {
            get { return _Plt_mostLimit; }
            set
            {
                SetPropertyValue<UInt16>("Plt_mostLimit", ref _Plt_mostLimit, value);
            }
        }
        //THDU_Limit
        public UInt16 THDU_Limit
        {
            get { return _THDU_Limit; }
            set
            {
                SetPropertyValue<UInt16>("THDU_Limit", ref _THDU_Limit, value);
            }
        }
        /// <summary>
        /// Like dU_diffClasses and interharm_Limit, this array property carries NonPersistent,
        /// which none of the scalar properties do.
        /// </summary>
        [NonPersistent]
        public UInt16[] harm_Limit
        {
            get { return _harm_Limit; }
            set
            {
                SetPropertyValue<UInt16[]>("harm_Limit", ref _harm_Limit, value);
            }
        }
        [NonPersistent]
        public UInt16[] interharm_Limit
        {
            get { return _interharm_Limit; }
            set
            {
                SetPropertyValue<UInt16[]>("interharm_Limit", ref _interharm_Limit, value);
            }
        }
        //UNB_U_allLimit
        public UInt16 UNB_U_allLimit
        {
            get { return _UNB_U_allLimit; }
            set
            {
                SetPropertyValue<UInt16>("UNB_U_allLimit", ref _UNB_U_allLimit, value);
            }
        }
        //UNB_U_mostLimit
        public UInt16 UNB_U_mostLimit
        {
            get { return _UNB_U_mostLimit; }
            set
            {
                SetPropertyValue<UInt16>("UNB_U_mostLimit", ref _UNB_U_mostLimit, value);
            }
        }
        //dipLimit
        public UInt16 dipLimit
        {
            get { return _dipLimit; }
            set
            {
                SetPropertyValue<UInt16>("dipLimit", ref _dipLimit, value);
            }
        }
        //swellLimit
        public UInt16 swellLimit
        {
            get { return _swellLimit; }
            set
            {
                SetPropertyValue<UInt16>("swellLimit", ref _swellLimit, value);
            }
        }
        //powerFailLimit
        public UInt16 powerFailLimit
        {
            get { return _powerFailLimit; }
            set
            {
                SetPropertyValue<UInt16>("powerFailLimit", ref _powerFailLimit, value);
            }
        }
        //hysteresis
        public UInt16 hysteresis
        {
            get { return _hysteresis; }
            set
            {
                SetPropertyValue<UInt16>("hysteresis", ref _hysteresis, value);
            }
        }


        /// <summary>
        /// Backing fields for the properties above. Their declaration order has no effect on the
        /// wire layout, which only the read and append sequences determine.
        /// </summary>
        private UInt32 _pqSetup;
        private UInt16 _f_allLowBand;
        private UInt16 _f_allHighBand;
        private UInt16 _f_mostLowBand;
        private UInt16 _f_mostHighBand;
        private UInt16 _U_allLowBand;
        private UInt16 _U_allHighBand;
        private UInt16 _U_mostLowBand;
        private UInt16 _U_mostHighBand;
        private UInt16 _dU_minSpeed;
        private UInt16 _dU_minDifference;
        private UInt16 _dU_hysteresis;
        private UInt16 _dU_endTime;
        private UInt16[] _dU_diffClasses;
        private UInt16 _Pst_mostLimit;
        private UInt16 _Plt_mostLimit;
        private UInt16 _THDU_Limit;
        private UInt16[] _harm_Limit;
        private UInt16[] _interharm_Limit;
        private UInt16 _UNB_U_allLimit;
        private UInt16 _UNB_U_mostLimit;
        private UInt16 _dipLimit;
        private UInt16 _swellLimit;
        private UInt16 _powerFailLimit;
        private UInt16 _hysteresis;
        #endregion

        /// <summary>
        /// Appends in exactly the fromByteArray order. dU_diffClasses needs 4 entries, and
        /// harm_Limit and interharm_Limit need 64 each, or the indexing below throws. No CRC is
        /// added to this block.
        /// </summary>
        public override ByteArray toByteArray()
        {
            // The appends below follow the read sequence one for one, so each value is written in
            // the position fromByteArray reads it from.
            ByteArray ret = new ByteArray(GetLength());
            ret.append_u32_BE(pqSetup);
            ret.append_u16_BE(f_allLowBand);
            ret.append_u16_BE(f_allHighBand);
            ret.append_u16_BE(f_mostLowBand);
            ret.append_u16_BE(f_mostHighBand);
            ret.append_u16_BE(U_allLowBand);
            ret.append_u16_BE(U_allHighBand);
            ret.append_u16_BE(U_mostLowBand);
            ret.append_u16_BE(U_mostHighBand);
            ret.append_u16_BE(dU_minSpeed);
            ret.append_u16_BE(dU_minDifference);
            ret.append_u16_BE(dU_hysteresis);
            ret.append_u16_BE(dU_endTime);

            // Only indices 0 to 3 are written, so any entries past the fourth are left out of the
            // output.
            ret.append_u16_BE(dU_diffClasses[0]);
            ret.append_u16_BE(dU_diffClasses[1]);
            ret.append_u16_BE(dU_diffClasses[2]);
            ret.append_u16_BE(dU_diffClasses[3]);

            ret.append_u16_BE(Pst_mostLimit);
            ret.append_u16_BE(Plt_mostLimit);
            ret.append_u16_BE(THDU_Limit);

            // In the same way, only the first 64 entries of each table are written, which keeps
            // each of the two tables at 128 bytes.
            for (int i = 0; i < 64; i++) {
                ret.append_u16_BE(harm_Limit[i]);
            }
            for (int i = 0; i < 64; i++) {
                ret.append_u16_BE(interharm_Limit[i]);
            }

            // These six u16 values mirror the last six reads and bring the total to 310 bytes.
            ret.append_u16_BE(UNB_U_allLimit);
            ret.append_u16_BE(UNB_U_mostLimit);
            ret.append_u16_BE(dipLimit);
            ret.append_u16_BE(swellLimit);
            ret.append_u16_BE(powerFailLimit);
            ret.append_u16_BE(hysteresis);

            return ret;
        }
    }
}
