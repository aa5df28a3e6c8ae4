/*
 * Reads and writes a 9-byte maximum value record: a big-endian float, a 4-byte packed date and
 * time to the minute, and one seconds byte.
 */
using System;
using QUADETOR.Structures;
using System.ComponentModel;

namespace QUADETOR.Types
{
    [Description("Expand to see the property types.")]
    [TypeConverter(typeof(SmuMaxValueArrayConverter))]

    public class SmuMaxValue
    {
        public float value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private float _value;
        private DateTime _Time;
        
        public static readonly UInt16 Length = 9;

        public SmuMaxValue(ByteArray structure)
        {
            structure.counter = 0;

            value = structure.read_float_be();
            // The seconds byte is read but not used, so Time comes back with seconds 0; an
            // all-0xFF packed time yields invalidTime.
            Time = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes,0); 
            structure.read_u8();
  

        }

        public ByteArray toByteArray()
        {
            ByteArray ba = new ByteArray( Length);
            ba.counter = 0;
            ba.append_float_be(value);
            ba.append_ByteArray(QUADETORTime.dateTimeToPackedTime(Time, false));
            // The ninth byte carries Time's seconds.
            ba.append_u8((byte)Time.Second);
            return ba;
        }

    }
}
