/*
 * Holds the raw harmonics block of one archive record as an opaque byte array, without decoding
 * it. Both directions use the same offset: 15 plus the lengths of the U, I, THD, powers and f
 * sections reported by SmpArcConfig. The block length comes from that config too, so a record can
 * only be read or written together with its config.
 */
using System;
using QUADETOR.Types;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpArchiveMainHarm : QuadetorStructure
    {

        public UInt16 getArcLen(SmpArcConfig ac)
        {
            return ac.getHarmLength();
        }
        public SmpArchiveMainHarm(Session session)
            : base(session)
        {
        }

        public SmpArchiveMainHarm()
        {
        }

        public SmpArchiveMainHarm(ByteArray data, SmpArcConfig ac, Session session)
            : base(session)
        {
            // The harmonics block is copied out of data immediately. The structure does not keep a
            // reference to data.
            this.fromByteArray(data,ac);
        }

        public SmpArchiveMainHarm(ByteArray structure, SmpArcConfig ac)
        {
            this.fromByteArray(structure,ac);
        }
        public override void fromByteArray(ByteArray structure)
        {
            // The base-class overload cannot work because the offset and length depend on an
            // SmpArcConfig.
            throw new NotImplementedException("This method needs additional parameters");
        }
        public void fromByteArray(ByteArray data, SmpArcConfig ac)
        {
            // For example, with section lengths of 12, 12, 6, 24 and 4, the harmonics block starts
            // at 15 + 58 = 73.
            data.counter = (UInt16)(15 + ac.getULength() + ac.getILength() + ac.getTHDLength() + ac.getPowersLength() + ac.getfLength());
            this.HarmBA = data.read_ByteArray(ac.getHarmLength()).bytes;
        }
        [NonPersistent]
        public byte[] HarmBA
        {
            get { return _HarmBA; }
            set { _HarmBA = value; }
        }




        public void toByteArray(ref ByteArray data, SmpArcConfig arcConfig)
        {
            data.counter = (UInt16)(15 + arcConfig.getULength() + arcConfig.getILength() + arcConfig.getTHDLength() + arcConfig.getPowersLength() + arcConfig.getfLength());
            // If HarmBA is null, nothing is written and the bytes of data stay as they were.
            // Otherwise the write leaves data.counter just past the block.
            if (this.HarmBA != null) { data.append_ByteArray(this.HarmBA); }
        }


        public override ByteArray toByteArray()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }
        private Byte[] _HarmBA;

    }
}
