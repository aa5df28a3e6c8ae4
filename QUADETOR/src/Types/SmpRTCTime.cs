/*
 * Holds a device clock reading as a 10-byte buffer: a big-endian UInt16 marker equal to 1, then an
 * 8-byte big-endian DateTime. The buffer is the only state; the properties rebuild it on set and
 * parse it again on get.
 */
using System;
using QUADETOR.Structures;
using DevExpress.Xpo;

namespace QUADETOR.Types
{
    public class SmpRTCTime : QuadetorStructure
    {

        public SmpRTCTime(ByteArray structure, Session session)
            : base(session)
        {
            fromByteArray(structure);
        }
        public SmpRTCTime(ByteArray structure)
        {
            fromByteArray(structure);
        }

        private Byte[] _deviceDate;

        public override void fromByteArray(ByteArray structure)
        {
            // Reads from the buffer's current position and throws InvalidStructureException unless
            // the marker is 1.
            if (structure.read_u16_BE() != 0x1)
                throw new QUADETOR.Communication.InvalidStructureException("QUADETOR time", structure);

            deviceDateUTC = structure.read_DateTime_BE(0x2);

        }

        public DateTime deviceDateUTC
        {
            get
            {
                return new ByteArray(_deviceDate).read_DateTime_BE(0x2); ;
            }
            set
            {
                ByteArray ba = new ByteArray((ushort)(2 + 8));
                ba.counter = 0x0;

                ba.append_u16_BE(0x1);
                ba.append_DateTime_BE(value);

                _deviceDate = ba.bytes;
            }
        }
        public DateTime deviceDateLocal
        {
            get
            {
                // ToLocalTime treats a value of Unspecified kind as UTC.
                return deviceDateUTC.ToLocalTime();
            }
        }
        /// <summary>
        /// Exports the quadetor structure as bytearray
        /// </summary>
        /// <returns></returns>
        public override ByteArray toByteArray()
        {
            // Returns the stored buffer, marker included.
            return new ByteArray(_deviceDate);
        }

    }
}
