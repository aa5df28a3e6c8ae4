/*
 * Parses and builds one 45-byte power-quality archive record. fromByteArray checks the record,
 * skips a leading zero byte and reads a big-endian timestamp followed by flags and measured
 * values, while toByteArray writes the same fields in the same order and finishes with genCrc.
 * getRangeBase cuts each long answer message into consecutive records of that length and pairs
 * each record with status bytes taken from the message header. Properties marked with
 * QuantityDescript carry a name, unit and group.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using QUADETOR.Types;
using QUADETOR.Communication;

namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpArchivePQMain : SmpArchiveBase
    {
        /// <summary>
        /// The fields written by toByteArray fill 43 of the 45 bytes: zero byte 1, time 8, flags 2,
        /// eight single bytes 8, four 16-bit values 8 and four 32-bit values 16. Nothing else is
        /// appended before genCrc.
        /// </summary>
        public override ushort getArcLen()
        {
            return 45;
        }

        public SmpArchivePQMain(DevExpress.Xpo.Session session)
            : base(session)
        {
        }
        /// <summary>
        /// The parameterless constructor lets getRangeBase ask getArcLen without any data.
        /// </summary>
        public SmpArchivePQMain() { }

        public SmpArchivePQMain(ByteArray baseStatus, ByteArray data, DevExpress.Xpo.Session session)
            : base(baseStatus, session)
        {
            fromByteArray(data);
        }

        public SmpArchivePQMain(ByteArray baseStatus, ByteArray structure)
            : base(baseStatus)
        {
            fromByteArray(structure);
        }

        private DateTime _time;
        [NonPersistent]
        public DateTime time { get { return _time; } set { _time = value; } }

        private UInt16 _flags;

        public UInt16 flags { get { return _flags; } set { _flags = value; } }
        private Byte _f_always;
        [QuantityDescript("f_always", "", "frekvence")]
        public Byte f_always { get { return _f_always; } set { _f_always = value; } }

        private Byte _f_usualy;
        [QuantityDescript("f_usualy", "", "frekvence")]
        public Byte f_usualy { get { return _f_usualy; } set { _f_usualy = value; } }

        private Byte _f_below;
        [QuantityDescript("f_below", "", "frekvence")]
        public Byte f_below { get { return _f_below; } set { _f_below = value; } }

        private Byte _f_above;
        [QuantityDescript("f_above", "", "frekvence")]
        public Byte f_above { get { return _f_above; } set { _f_above = value; } }

        private Byte _U;
        public Byte U { get { return _U; } set { _U = value; } }

        private Byte _THD;
        public Byte THD { get { return _THD; } set { _THD = value; } }

        private Byte _flicker;
        public Byte flicker { get { return _flicker; } set { _flicker = value; } }

        private Byte _unbalance;
        public Byte unbalance { get { return _unbalance; } set { _unbalance = value; } }

        private UInt16 _dU1;
        [QuantityDescript("dU1", "", "U")]
        public UInt16 dU1 { get { return _dU1; } set { _dU1 = value; } }
        private UInt16 _dU2;
        [QuantityDescript("dU2", "", "U")]
        public UInt16 dU2 { get { return _dU2; } set { _dU2 = value; } }
        private UInt16 _dU3;
        [QuantityDescript("dU3", "", "U")]
        public UInt16 dU3 { get { return _dU3; } set { _dU3 = value; } }
        private UInt16 _dU4;
        [QuantityDescript("dU4", "", "U")]
        public UInt16 dU4 { get { return _dU4; } set { _dU4 = value; } }

        private UInt32 _HarmU1;
        public UInt32 HarmU1 { get { return _HarmU1; } set { _HarmU1 = value; } }

        private UInt32 _HarmU2;
        public UInt32 HarmU2 { get { return _HarmU2; } set { _HarmU2 = value; } }

        private UInt32 _HarmU3;
        public UInt32 HarmU3 { get { return _HarmU3; } set { _HarmU3 = value; } }

        private UInt32 _HarmU4;
        public UInt32 HarmU4 { get { return _HarmU4; } set { _HarmU4 = value; } }

        public override void  fromByteArray(ByteArray data)
        {
            // The checks run before any property is set from the record.
            checkZeroAndCRC(data);
            // Offset 0 holds the zero byte that toByteArray writes, so reading starts at offset 1.
            data.counter = 1;
            // Time arrives as a big-endian millisecond count and is converted through
            // QUADETORTime. toByteArray uses the inverse call, so the two must stay paired.
            time = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            flags = data.read_u16_BE();
            f_always = data.read_u8();
            f_usualy = data.read_u8();
            f_below = data.read_u8();
            f_above = data.read_u8();
            U = data.read_u8();
            THD = data.read_u8();
            flicker = data.read_u8();
            unbalance = data.read_u8();
            dU1 = data.read_u16_BE();
            dU2 = data.read_u16_BE();
            dU3 = data.read_u16_BE();
            dU4 = data.read_u16_BE();
            // The four harmonic values are 32-bit, so the record's fields end at offset 42.
            HarmU1 = data.read_u32_BE();
            HarmU2 = data.read_u32_BE();
            HarmU3 = data.read_u32_BE();
            HarmU4 = data.read_u32_BE();
        }

        public override ByteArray toByteArray()
        {
            ByteArray result = new ByteArray(getArcLen());
            result.counter = 0;
            //Zero byte
            result.append_u8(0);
            result.append_u64_BE(QUADETORTime.timeToMiliseconds(time));
            result.append_u16_BE(flags);
            result.append_u8(f_always);
            result.append_u8(f_usualy);
            result.append_u8(f_below);
            result.append_u8(f_above);
            result.append_u8(U);
            result.append_u8(THD);
            result.append_u8(flicker);
            result.append_u8(unbalance);
            result.append_u16_BE(dU1);
            result.append_u16_BE(dU2);
            result.append_u16_BE(dU3);
            result.append_u16_BE(dU4);
            result.append_u32_BE(HarmU1);
            result.append_u32_BE(HarmU2);
            result.append_u32_BE(HarmU3);
            result.append_u32_BE(HarmU4);
            result.genCrc();
            return result;
        }

        public static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers) {
            List<SmpArchiveBase> result = new List<SmpArchiveBase>();
            // getArcLen is an instance method, so a throwaway instance supplies the record length
            // of 45.
            ushort calculatedLen = new SmpArchivePQMain().getArcLen();
            foreach(MessageQuadetorLong answer in answers) {
                // Every record cut from this answer shares these same base status bytes.
                ByteArray baseStatus = answer.read_ByteArray(4, 19);
                answer.counter = 19;
                // The record count is (messageLength + 4 - 19) / 45 with integer division. For
                // messageLength 105 that is 90 / 45 = 2 records, and leftover bytes that do not
                // fill a whole record are ignored.
                for(int itt = 0; itt < (answer.messageLength + 4 - 19) / calculatedLen; itt++) {
                    // A record that throws InvalidStructureException is logged with its index and
                    // skipped, and the loop goes on. The read has already moved past that record,
                    // so later records stay aligned.
                    try {
                        result.Add(new SmpArchivePQMain(baseStatus, answer.read_ByteArray(calculatedLen)));
                    }
                    catch(InvalidStructureException e) {
                        log.Error("invalid archive structure " + itt);
                        log.Debug("\n" + e.StackTrace);
                    }
                }
            }
            return result;
        }
    }
}
