/*
 * Parses and writes 29-byte log archive records and splits a batch of downloaded messages into
 * them. Every record in a message shares that message's status header. Records that fail
 * checkZeroAndCRC are logged and skipped, and the rest of the batch is still read.
 */
using System;
using System.Collections.Generic;
using QUADETOR.Communication;
using DevExpress.Xpo;
using log4net;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpArchiveLog : SmpArchiveBase
    {

        [NonPersistent]
        ushort _EventType;
        DateTime _StartTime;
        DateTime _EndTime;
        ulong _Additional;

        /// <summary>
        /// Layout: a zero byte, then EventType as u16 at 1, StartTime at 3, EndTime at 11 and
        /// Additional at 19, all big-endian, so the fields fill 27 of the 29 bytes.
        /// </summary>
        public override ushort getArcLen()
        {
            return 29;
        }

        public SmpArchiveLog(Session session) : base(session) { }
        public SmpArchiveLog()
        {

        }
        public SmpArchiveLog(ByteArray baseStatus, ByteArray data, Session session)
            : base(baseStatus, session)
        {
            fromByteArray(data);
        }

        public SmpArchiveLog(ByteArray baseArray, ByteArray structure) : base(baseArray)
        {
            fromByteArray(structure);
        }

        [NonPersistent]
        public ushort EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }

        [NonPersistent]
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        [NonPersistent]
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        [NonPersistent]
        public ulong Additional
        {
            get { return _Additional; }
            set { _Additional = value; }
        }


        public override void fromByteArray(ByteArray data)
        {
            SmpArchiveBase.checkZeroAndCRC(data);
            // Starting at 1 skips the zero byte that checkZeroAndCRC has already verified.
            data.counter = 1;
            EventType = data.read_u16_BE();
            StartTime = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            EndTime = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            Additional = data.read_u64_BE();
        }

        public override ByteArray toByteArray()
        {
            ByteArray tmp = new ByteArray(new SmpArchiveLog().getArcLen());
            tmp.counter = 0;
            // The leading zero is what checkZeroAndCRC requires when the record is read back, and
            // genCrc runs only after all fields are written.
            tmp.append_u8(0);
            tmp.append_u16_BE(EventType);
            tmp.append_u64_BE(QUADETORTime.timeToMiliseconds(StartTime));
            tmp.append_u64_BE(QUADETORTime.timeToMiliseconds(EndTime));
            tmp.append_u64_BE(Additional);
            tmp.genCrc();
            return tmp;
        }

        public static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers)
        {
            List<SmpArchiveBase> ret = new List<SmpArchiveBase>();
            ushort SmpArchiveLogSize = (new SmpArchiveLog()).getArcLen();
            foreach (MessageQuadetorLong ml in answers)
            {
                // The status header is shared by every record of this message, and the records
                // start at offset 0x13.
                ByteArray baseStatus = ml.read_ByteArray((UInt16)4, (UInt16)(0x13));
                ml.counter = 0x13;
                // Only whole records are read: with messageLength 73, (73 + 4 - 19) / 29 = 2
                // records, and any remainder is ignored.
                for (int i = 0; i < (ml.messageLength + 4 - 0x13) / SmpArchiveLogSize; i++)
                {
                    try
                    {
                        ret.Add(new SmpArchiveLog(baseStatus, ml.read_ByteArray(SmpArchiveLogSize)));
                    }
                    catch (InvalidStructureException e)
                    {
                        // Only InvalidStructureException is caught, so a bad record is dropped and
                        // the loop goes on. The returned list can therefore be shorter than the
                        // record count.
                        log.Error("invalid archive structure " + i);
                        log.Debug("\n" + e.StackTrace);
                    }
                }
            }
            return ret;
        }
    }
}
