/*
 * Maps a fixed 24-byte big-endian configuration record to typed, change-tracked properties, and
 * back again. Reading and writing use the same field order: four UInt16 values, defFreq, one byte
 * for MeasureMethod and two big-endian floats. These fill bytes 0 to 18.
 */
using System;
using DevExpress.Xpo;


namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpInstallConfig : QuadetorStructure
    {
        /// <summary>
        /// Each setter goes through SetPropertyValue, so changes are tracked by the base class
        /// instead of being assigned directly.
        /// </summary>
        public UInt16 MTN { get { return _MTN; } set { SetPropertyValue("MTN", ref _MTN, value); } }
        public UInt16 MTNN { get { return _MTNN; } set { SetPropertyValue("MTNN", ref _MTNN, value); } }
        public UInt16 MTP { get { return _MTP; } set { SetPropertyValue("MTP", ref _MTP, value); } }
        public UInt16 MTPN { get { return _MTPN; } set { SetPropertyValue("MTPN", ref _MTPN, value); } }
        public UInt16 defFreq { get { return _defFreq; } set { SetPropertyValue("defFreq", ref _defFreq, value); } }
        public Byte MeasureMethod { get { return _MeasureMethod; } set { SetPropertyValue("MeasureMethod", ref _MeasureMethod, value); } }
        public Single NomU { get { return _NomU; } set { SetPropertyValue("NomU", ref _NomU, value); } }
        public Single NomPwr { get { return _NomPwr; } set { SetPropertyValue("NomPwr", ref _NomPwr, value); } }
        /// <summary>
        /// This flag is true only when MTN holds the all-ones UInt16 value, 65535. It is derived
        /// and never stored.
        /// </summary>
        [NonPersistent]
        public bool isVoltageDirect
        {
            get { return (MTN == 65535); }
        }

        /// <summary>
        /// The record is 24 bytes long, but the fields cover only 19 of them. Bytes 19 to 23 are
        /// skipped on read.
        /// </summary>
        public static UInt16 GetLength()
        {
            return 24;
        }

        protected SmpInstallConfig(Session session) : base(session) { }
        protected SmpInstallConfig() { }
 
        public SmpInstallConfig(ByteArray structure, Session session) : base(session) {
            this.fromByteArray(structure);
        }
        public SmpInstallConfig(ByteArray structure) {
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // The check throws InvalidStructureException if the input is null or is not exactly 24
            // bytes long.
            structure.checkNullAndLength(structure, this.ClassInfo.FullName, GetLength());
            structure.counter = 0;
            // The counter starts at 0, and each read advances it. The offsets follow from this
            // sequence: MTN at 0, MTNN at 2, MTP at 4, MTPN at 6 and defFreq at 8.
            this.MTN = structure.read_u16_BE();
            this.MTNN = structure.read_u16_BE();
            this.MTP = structure.read_u16_BE();
            this.MTPN = structure.read_u16_BE();
            this.defFreq = structure.read_u16_BE();

            this.MeasureMethod = structure.read_u8();
            // MeasureMethod sits at offset 10. The two floats are unaligned, at 11 and 15.
            this.NomU = structure.read_float_be();
            this.NomPwr = structure.read_float_be();
            structure.counter = 4;
            structure.counter = 1;
        }

        public override ByteArray toByteArray()
        {
            // A new 24-byte array starts zero-filled, so bytes 19 to 23 are always 0 in the
            // output.
            ByteArray result = new ByteArray(GetLength());
            result.counter = 0;
            result.append_u16_BE(this.MTN);
            result.append_u16_BE(this.MTNN);
            result.append_u16_BE(this.MTP);
            result.append_u16_BE(this.MTPN);
            result.append_u16_BE(this.defFreq);
            result.append_u8(this.MeasureMethod);
            result.append_float_be(this.NomU);
            result.append_float_be(this.NomPwr);
            result.counter = 4;
            result.counter = 1;
            return result;
        }

        #region private data

        private UInt16 _MTN;
        private UInt16 _MTNN;
        private UInt16 _MTP;
        private UInt16 _MTPN;
        private UInt16 _defFreq;
        private Byte _MeasureMethod;
        private Single _NomU;
        private Single _NomPwr;

        #endregion
    }
}
