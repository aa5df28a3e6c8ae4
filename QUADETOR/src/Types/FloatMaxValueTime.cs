/*
 * Two small value-and-time pairs, one for a float and one for a UInt16, each read from and written
 * to a byte buffer as the big-endian value followed by an 8-byte count of milliseconds since 1
 * January 2000. The time conversion goes through QUADETORTime, which maps times before 2000 to
 * ulong.MaxValue and that value back to invalidTime.
 */
using System;
using QUADETOR.Structures;
using DevExpress.Xpo;

namespace QUADETOR.Types
{
    public class FloatMaxValueTime
    {

        public FloatMaxValueTime(float value, DateTime time)
        {
            _value = value; _Time = time;
        }
        /// <summary>
        /// Defaults to value 0 stamped with the current local time.
        /// </summary>
        public FloatMaxValueTime()
            : this(0, DateTime.Now)
        {
        }
        public FloatMaxValueTime(ByteArray structure)
        {
            // Resets the buffer position so the value is always read from byte 0, followed by the
            // 8-byte time.
            structure.counter = 0;
            value = structure.read_float_be();
            Time = QUADETORTime.milisecondsToTime(structure.read_u64_BE());
        }

        /// <summary>
        /// maximum float value
        /// </summary>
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

        public ByteArray toByteArray()
        {
            // A 4-byte float plus an 8-byte millisecond time, 12 bytes.
            ByteArray ba = new ByteArray(12);
            ba.counter = 0;
            ba.append_float_be(value);
            ba.append_u64_BE(QUADETORTime.timeToMiliseconds(Time));
            return ba;
        }

        float _value;
        DateTime _Time;

    }
    public class UInt16MaxValueTime
    {

        public UInt16MaxValueTime(UInt16 value, DateTime time)
        {
            _value = value; _Time = time;
        }
        public UInt16MaxValueTime()
            : this(0, DateTime.Now)
        {
        }
        public UInt16MaxValueTime(ByteArray structure)
        {
            structure.counter = 0;
            // Reads a 2-byte value, so the millisecond time starts at byte 2 here instead of byte
            // 4.
            value = structure.read_u16_BE();
            Time = QUADETORTime.milisecondsToTime(structure.read_u64_BE());
        }

        /// <summary>
        /// maximum UInt16 value
        /// </summary>
        public UInt16 value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        public ByteArray toByteArray()
        {
            ByteArray ba = new ByteArray(12);
            ba.counter = 0;
            ba.append_u16_BE(value);
            ba.append_u64_BE(QUADETORTime.timeToMiliseconds(Time));
            return ba;
        }

        UInt16 _value;
        DateTime _Time;
    }
}
