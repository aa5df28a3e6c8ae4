/*
 * Represents one 15-byte archive record holding a time stamp and a PmaxMonth value, and splits
 * device answers into such records. A record starts with one byte that fromByteArray skips. That
 * byte is followed by an 8-byte big-endian millisecond count converted by QUADETORTime, then a
 * big-endian float. toByteArray writes a zero byte and the same two fields, then calls genCrc.
 */
using QUADETOR.Communication;
using System;
using System.Collections.Generic;
using QUADETOR.Types;
using DevExpress.Xpo;


namespace QUADETOR.Structures.SMP
{
    
    
    [NonPersistent]
    public class SmpArchivePmax : SmpArchiveBase
    {
        private DateTime _Time;
        private float _PmaxMonth;

        public override ushort getArcLen()
        {
            return 15;
        }   

        public SmpArchivePmax()
        {
        }

        public SmpArchivePmax(DevExpress.Xpo.Session session)
            : base(session)
        { } 

        public SmpArchivePmax(ByteArray baseStatus, ByteArray data, DevExpress.Xpo.Session session)
            : base(baseStatus, session)
        {
            this.fromByteArray(data);
        }

        public SmpArchivePmax(ByteArray baseArray, ByteArray structure)
            : base(baseArray)
        {
            this.fromByteArray(structure);
        }
        [NonPersistent]
        public DateTime Time { get { return _Time; } set { _Time = value; } }

        [QuantityDescript("PmaxMonth", "W", "")]
        public float PmaxMonth { get { return _PmaxMonth; } set { _PmaxMonth  = value; } }

        public override void fromByteArray(ByteArray data)
        {
            SmpArchivePmax.checkZeroAndCRC(data);
            // Reading starts at offset 1, after the leading byte, so 1 + 8 + 4 = 13 bytes are read
            // here and the last two of the 15 are not.
            data.counter = 1;
            this.Time = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            this.PmaxMonth = data.read_float_be();
        }

        public override ByteArray toByteArray()
        {
            ByteArray retval = new ByteArray(this.getArcLen());

            retval.counter = 0;

            retval.append_u8(0);
            retval.append_u64_BE(QUADETORTime.timeToMiliseconds(this.Time));
            retval.append_float_be(this.PmaxMonth);
            retval.genCrc();

            return retval;
        }

        new public static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers)
        {
            List<SmpArchiveBase> arrayListBase = new List<SmpArchiveBase>();

            ushort base_arch_len = new SmpArchivePmax().getArcLen();
            foreach (MessageQuadetorLong answer in answers)
            {
                ByteArray baseStatus = answer.read_ByteArray(4, 19);//4 for startadress 19 for length
                answer.counter = 19;
                // Records follow the first 19 bytes of each answer. With messageLength 75 the
                // count is (75 + 4 - 19) / 15 = 4, and integer division drops a trailing partial
                // record.
                for (int i = 0; i < (answer.messageLength + 4 - 19) / base_arch_len; i++)
                {
                    try
                    {
                        // read_ByteArray runs before the constructor, so the cursor moves past a
                        // record even when that record fails validation, and the following records
                        // stay aligned. A failed record is logged by its index and left out of the
                        // list.
                        arrayListBase.Add(new SmpArchivePmax(baseStatus, answer.read_ByteArray(base_arch_len)));
                    }
                    catch (Communication.InvalidStructureException e)
                    {
                        log.Error("invalid archive structure " + i);
                        log.Debug("\n" + e.StackTrace);
                    }
                }
            }
            return arrayListBase;
        }
    }
}
