/*
 * Converts a single timestamp to and from a 6-byte record, using the conversion helpers in
 * QUADETORTime.
 */
using System;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    public class SmyzElmerClrTime : QuadetorStructure
    {

        private DateTime _Arr;

        public SmyzElmerClrTime(ByteArray structure)
        {
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Anything other than exactly 6 bytes, or null, throws before the counter is touched.
            structure.checkNullAndLength(structure, "SmyzElmerClrTime", 6);
            structure.counter = 0;
            this.Arr = QUADETORTime.SMYZtimeToDateTime(structure.read_ByteArray(6).bytes);
        }

        public DateTime Arr
        {
            get { return _Arr; }
            set { SetPropertyValue("Arr", ref _Arr, value); }
        }


        public override ByteArray toByteArray()
        {
            ByteArray result = new ByteArray(6);
            // The output is written at counter 0 of a fresh 6-byte array, so the converted time
            // fills the whole result.
            result.append_ByteArray(QUADETORTime.dateTimeToSMYZtime(this.Arr));
            return result;
        }
    }
}
