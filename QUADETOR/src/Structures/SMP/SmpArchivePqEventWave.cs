/*
 * Maps one waveform record of a power-quality event between its fixed 532-byte wire form and typed
 * fields. fromByteArray and toByteArray mirror each other: a status byte, two big-endian
 * millisecond timestamps, a one-byte wave index and 512 raw data bytes. getRangeBase splits a list
 * of range-read replies into records and gives every record the same header slice from its reply.
 * It drops any record whose parsing throws InvalidStructureException.
 */
using System;
using System.Collections.Generic;
using QUADETOR;
using QUADETOR.Structures;
using QUADETOR.Communication;
using QUADETOR.Types;
using log4net;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    // * Archiv 13: SmpArchivePqEventWave
    // * Struktura datove tridy SmpArchivePqEventWave
    // * Zaznam PQ udalosti pro ulozeni do DB klienta
    /// </summary>
    [NonPersistent]
    public class SmpArchivePqEventWave :
        SmpArchiveBase
    {
        private DateTime _TimeOfEvent;
        [NonPersistent]
        public DateTime TimeOfEvent
        {
            get { return _TimeOfEvent; }
            set { _TimeOfEvent = value; }
        }

        private DateTime _StartTime;
        [NonPersistent]
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        private byte _WaveIndex;
        [NonPersistent]
        public byte WaveIndex
        {
            get { return _WaveIndex; }
            set { _WaveIndex = value; }
        }

        private byte[] _Data;
        [DbType("varbinary(512)")]
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public override ushort getArcLen()
        {
            // The fields take 530 bytes (1 + 8 + 8 + 1 + 512), so fromByteArray does not read the
            // last 2 of the 532.
            return 532;
        }

        public SmpArchivePqEventWave() { }

        public SmpArchivePqEventWave(DevExpress.Xpo.Session session) : base(session) { }

        public SmpArchivePqEventWave(ByteArray baseStatus, ByteArray data,
                                     DevExpress.Xpo.Session session)
            : base(baseStatus, session)
        {
            fromByteArray(data);
        }

        public SmpArchivePqEventWave(ByteArray baseArray, ByteArray structure)
            : base(baseArray)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray data)
        {
            // Offset 0 is the status byte, which the read skips; no zero or CRC check runs here.
            data.counter = 1; // pres status

            TimeOfEvent = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            StartTime = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            WaveIndex = data.read_u8();
            Data = data.read_ByteArray(512).bytes;
        }

        public override ByteArray toByteArray()
        {
            ByteArray data = new ByteArray(getArcLen()); // 532
            data.counter = 0;

            data.append_u8(0); // status
            data.append_u64_BE(QUADETORTime.timeToMiliseconds(TimeOfEvent));
            data.append_u64_BE(QUADETORTime.timeToMiliseconds(StartTime));
            data.append_u8(WaveIndex);
            // Data is written as it stands, so it has to hold exactly 512 bytes to keep the
            // 532-byte layout.
            data.append_ByteArray(Data);

            data.genCrc();
            return data;
        }

        /// <summary>
        /// pro znacku odpovedi "odpoved na adresu cteni rozsahu"
        /// </summary>
        /// <param name="answers"></param>
        /// <returns></returns>
        public static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers)
        {
            List<SmpArchiveBase> output = new List<SmpArchiveBase>();
            // getArcLen is an instance method, so a throwaway instance supplies the 532.
            ushort recordLength = new SmpArchivePqEventWave().getArcLen(); // 532

            foreach (MessageQuadetorLong ans in answers)
            {
                // The header slice is taken once per reply and shared by all records in it;
                // reading then resumes at offset 19, where the records begin.
                ByteArray baseArray = ans.read_ByteArray(4, 19);
                ans.counter = 19;

                // Whole records per reply: with messageLength 1079, (1079 + 4 - 19) / 532 = 2, and
                // integer division drops any trailing partial record.
                for (int i = 0; i < (ans.messageLength + 4 - 19) / recordLength; i++)
                {
                    try
                    {
                        // The record bytes are read before the constructor runs, so a record that
                        // throws has already been consumed and the next one stays aligned.
                        output.Add(new SmpArchivePqEventWave(baseArray, ans.read_ByteArray(recordLength)));
                    }
                    catch (InvalidStructureException ex)
                    {
                        log.Error("invalid archive structure " + i);
                        log.Debug("\n" + ex.StackTrace);
                    }
                }
            }

            return output;
        }
    }
}
