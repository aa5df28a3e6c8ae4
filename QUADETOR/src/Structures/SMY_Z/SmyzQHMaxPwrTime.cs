/*
 * Reads a timestamp after checking the buffer holds 6 bytes and rewinding it, and writes it into a
 * new 6-byte ByteArray. Both directions rest entirely on the QUADETORTime SMYZ converters.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    /// <summary>
    /// A single 6-byte time stamp, converted to and from DateTime by the SMY-Z helpers in
    /// QUADETORTime.
    /// </summary>
    public class SmyzQHMaxPwrTime : QuadetorStructure
    {
        private DateTime _Arr;

        public SmyzQHMaxPwrTime(ByteArray structure)
        {
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Rewinding first means the stamp is always taken from offset 0.
            structure.checkNullAndLength(structure, "SmyzQHMaxPwrTime", 6);
            structure.counter = 0;
            Arr = QUADETORTime.SMYZtimeToDateTime(structure.read_ByteArray(6).bytes);
        }

        public DateTime Arr
        {
            get { return _Arr; }
            set { SetPropertyValue<DateTime>("Arr", ref _Arr, value); }
        }

        public override ByteArray toByteArray()
        {
            // Unlike the other structures, the counter is not reset before appending, so the bytes
            // go in at the position a new ByteArray starts with.
            ByteArray ret = new ByteArray(6);
            ret.append_ByteArray(QUADETORTime.dateTimeToSMYZtime(Arr));
            return ret;
        }
    }
}
