/*
 * Parses a bad-block list from a buffer. It skips 4 bytes, reads a 16-bit count, rejects any count
 * not divisible by 4, and collects count/2 16-bit values two at a time. Encoding throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using QUADETOR.Communication;
using QUADETOR.Types;
using DevExpress.Xpo;


namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpInfoBlocks : QuadetorStructure
    {
        public SmpInfoBlocks(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public SmpInfoBlocks(ByteArray structure, Session session)
            : base(session) {
            fromByteArray(structure);
        }

        #region Variables

        private UInt16 _count;
        private List<UInt16> _blockRecord;

        #endregion

        #region Properties

        public UInt16 count { get { return this._count; } set { this._count = value; } }
        public int BadBlockCounter { get { return this._count / 4; } }
        public List<UInt16> blockRecord { get { return this._blockRecord; } set { this._blockRecord = value; } }

        #endregion

        #region Methods

        public override void fromByteArray(ByteArray structure)
        {
            // Skips the first 4 bytes. No length check is made, and the reads below consume 6 +
            // count bytes in total.
            structure.counter = 4;

            this.count = structure.read_u16_BE();

            this.blockRecord = new List<UInt16>(this.count / 4);

            // Example: a count of 8 passes, runs two loop passes, adds four list entries and gives
            // a BadBlockCounter of 2. A count of 6 throws.
            if (this.count % 4 != 0) {
                throw new QUADETOR.Communication.InvalidStructureException("Number of BadBlock data is not divisible by 4.");
            }

            for (int i = 0; i < this.count / 4; i++)
            {
                blockRecord.Add(structure.read_u16_BE());
                blockRecord.Add(structure.read_u16_BE());
            }
        }

        public override ByteArray toByteArray()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
