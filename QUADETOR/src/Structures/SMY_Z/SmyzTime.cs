/*
 * Wraps one device timestamp as a DateTime and converts it to and from the device's six-byte form
 * through QUADETORTime.
 */
using System;
using System.Data.SqlTypes;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    public class SmyzTime : QuadetorStructure
    {
        private DateTime _time;

        public SmyzTime(Structures.ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(Structures.ByteArray structure)
        {
            // The device time is a 6-byte block decoded by QUADETORTime, which also encodes it
            // back on write.
            structure.checkNullAndLength(structure,"SmyzTime", 6);
            // The reset keeps the six bytes anchored at offset 0.
            structure.counter = 0;
            time = QUADETOR.Types.QUADETORTime.SMYZtimeToDateTime(structure.read_ByteArray(6).bytes);
        }

        public DateTime time 
        { 
            get{ return _time;}
            // The setter stores through SetPropertyValue, and toByteArray re-encodes whatever
            // value is held at that moment.
            set { SetPropertyValue("time", ref _time, value); }
        }

        public override Structures.ByteArray toByteArray()
        {
            Structures.ByteArray str = new Structures.ByteArray(6);
            str.counter = 0;
            // The encoded time is the only content, so the output holds just those bytes.
            str.append_ByteArray(QUADETOR.Types.QUADETORTime.dateTimeToSMYZtime(time));
            return str;
        }

    }
}
