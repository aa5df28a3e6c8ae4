/*
 * Reads and writes fixed 107-byte archive records: a format byte, an 8-byte big-endian millisecond
 * timestamp, then 24 big-endian 32-bit counters, followed by a checksum. getRangeBase cuts long
 * answers into these records and gives every record in an answer that answer's status block.
 * fromByteArray checks each record and fills the fields. toByteArray writes the same fields back
 * in the same order and then appends the checksum. The properties are plain get/set wrappers over
 * private fields, so the two byte methods are the only place where the wire layout is defined.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;

using QUADETOR.Communication;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Архив канала нагрузки для счетчика Элмер
    /// </summary>
    [NonPersistent]
    public class SmpArchiveElmer : SmpArchiveBase
    {
        /// <summary>
        /// Filled from the 8-byte big-endian millisecond value through
        /// QUADETORTime.milisecondsToTime. toByteArray turns it back with timeToMiliseconds.
        /// </summary>
        private DateTime _TimeZaznamu;


        /// <summary>
        /// The 24 counter fields are declared in wire order. fromByteArray and toByteArray must
        /// list them in the same sequence. Moving one counter in only one of the methods shifts
        /// every later counter by four bytes.
        /// </summary>
        private uint _I0;
        private uint _I1;
        private uint _I2;

        private uint _E0;
        private uint _E1;
        private uint _E2;
        private uint _L0;
        private uint _L1;
        private uint _L2;

        private uint _C0;
        private uint _C1;
        private uint _C2;

        private uint _IT0;
        private uint _IT1;
        private uint _IT2;

        private uint _ET0;
        private uint _ET1;
        private uint _ET2;

        private uint _LT0;
        private uint _LT1;
        private uint _LT2;
        private uint _CT0;
        private uint _CT1;
        private uint _CT2;

        /// <summary>
        /// 1 format byte + 8 time bytes + 24 four-byte counters = 105. That leaves 2 bytes of the
        /// 107 for the checksum added by genCrc.
        /// </summary>
        public override ushort getArcLen()
        {
            // getRangeBase uses this value as the stride between records, so changing it also
            // changes how answers are split.
            return 107;
        }

        public SmpArchiveElmer(Session session) : base(session) { }

        /// <summary>
        /// getRangeBase builds one of these only to read getArcLen, because that value comes from
        /// an instance override.
        /// </summary>
        public SmpArchiveElmer() : base() { }

        /// <summary>
        /// Parsing runs inside the constructor. A record that fails its checks throws out of the
        /// constructor, so the caller never receives a partly filled object.
        /// </summary>
        public SmpArchiveElmer(ByteArray baseStatus, ByteArray data)
            : base(baseStatus) { fromByteArray(data); }

        /// <summary>
        /// Same as the constructor above, except the object is also bound to the given session.
        /// </summary>
        public SmpArchiveElmer(ByteArray baseStatus, ByteArray data, Session session)
            : base(baseStatus, session) { fromByteArray(data); }



        /// <summary>
        /// Splits each long answer into fixed 107-byte records. Every record in one answer shares
        /// the same status block, which is taken from that answer.
        /// </summary>
        public static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers)
        {
            List<SmpArchiveBase> BArchList = new List<SmpArchiveBase>();

            // The record length is read once, before the loop, and used for every answer in the
            // list.
            ushort alen = new SmpArchiveElmer().getArcLen();

            foreach (MessageQuadetorLong answ in answers)
            {
                ByteArray baseStatus_ = answ.read_ByteArray(4, 11+8);
                // The payload starts after the 19-byte status block.
                answ.counter = 11+8; //move to Data
                // Example: with messageLength 229, (229 + 4 - 19) / 107 = 2 records. Integer
                // division drops any trailing partial record.
                for (int i = 0; i < (answ.messageLength+4-19) / alen; i++)
                {
                    try
                    {
                        // The bytes are read before parsing, so a record that fails still advances
                        // the position and the next record stays aligned.
                        ByteArray arch = answ.read_ByteArray(alen);
                        BArchList.Add(new SmpArchiveElmer(baseStatus_, arch));
                    }
                    catch (InvalidStructureException e)
                    {
                        // The logged index counts records within the current answer, not across
                        // the whole list.
                        log.Error(@"invalid archive structure " + i);
                        log.Debug("\n" + e.StackTrace);
                        // A bad record is logged and skipped. The rest of the answer is still
                        // returned.
                        continue;
                    }
                }
            }

            // An empty answers list gives an empty list. An answer whose payload is shorter than
            // one record adds nothing: with messageLength 100, (100 + 4 - 19) / 107 = 0.
            return BArchList;
        }

        public override void fromByteArray(ByteArray data)
        {
            // Zero and checksum checks run before any field is taken. A failure throws
            // InvalidStructureException, which getRangeBase catches.
            SmpArchiveBase.checkZeroAndCRC(data);
            // Byte 0 is the format byte, so parsing starts at offset 1.
            data.counter = 1;
            // The timestamp occupies offsets 1 to 8 and is read as one big-endian 64-bit
            // millisecond count.
            TimeZaznamu = QUADETORTime.milisecondsToTime(data.read_u64_BE());

            // The counters start at offset 9, four bytes each. I0 is at 9–12 and CT2 is at
            // 101–104, so reading stops at offset 105. The last two bytes are not read here.
            I0 = data.read_u32_BE();
            I1 = data.read_u32_BE();
            I2 = data.read_u32_BE();

            E0 = data.read_u32_BE();
            E1 = data.read_u32_BE();
            E2 = data.read_u32_BE();
            L0 = data.read_u32_BE();
            L1 = data.read_u32_BE();
            L2 = data.read_u32_BE();

            C0 = data.read_u32_BE();
            C1 = data.read_u32_BE();
            C2 = data.read_u32_BE();

            IT0 = data.read_u32_BE();
            IT1 = data.read_u32_BE();
            IT2 = data.read_u32_BE();

            ET0 = data.read_u32_BE();
            ET1 = data.read_u32_BE();
            ET2 = data.read_u32_BE();

            LT0 = data.read_u32_BE();
            LT1 = data.read_u32_BE();
            LT2 = data.read_u32_BE();
            
            CT0 = data.read_u32_BE();
            CT1 = data.read_u32_BE();
            CT2 = data.read_u32_BE();
        }



        /// <summary>
        /// Only this property carries [NonPersistent]. The counter properties have no attribute of
        /// their own.
        /// </summary>
        [NonPersistent]
        public DateTime TimeZaznamu
        {
            get { return _TimeZaznamu; }
            set { _TimeZaznamu = value; }
        }
        /// <summary>
        /// The setters do no checking. Any value set after parsing is written out unchanged by
        /// toByteArray.
        /// </summary>
        public uint I0
        {
            get { return _I0; }
            set { _I0 = value; }
        }
        public uint I1
        {
            get { return _I1; }
            set { _I1 = value; }
        }
        public uint I2
        {
            get { return _I2; }
            set { _I2 = value; }
        }
        public uint E0
        {
            get { return _E0; }
            set { _E0 = value; }
        }
        public uint E1
        {
            get { return _E1; }
            set { _E1 = value; }
        }
        public uint E2
        {
            get { return _E2; }
            set { _E2 = value; }
        }
        public uint L0
        {
            get { return _L0; }
            set { _L0 = value; }
        }
        public uint L1
        {
            get { return _L1; }
            set { _L1 = value; }
        }
        public uint L2
        {
            get { return _L2; }
            set { _L2 = value; }
        }
        public uint C0
        {
            get { return _C0; }
            set { _C0 = value; }
        }
        public uint C1
        {
            get { return _C1; }
            set { _C1 = value; }
        }
        public uint C2
        {
            get { return _C2; }
            set { _C2 = value; }
        }
        public uint IT0
        {
            get { return _IT0; }
            set { _IT0 = value; }
        }
        public uint IT1
        {
            get { return _IT1; }
            set { _IT1 = value; }
        }
        public uint IT2
        {
            get { return _IT2; }
            set { _IT2 = value; }
        }
        public uint ET0
        {
            get { return _ET0; }
            set { _ET0 = value; }
        }
        public uint ET1
        {
            get { return _ET1; }
            set { _ET1 = value; }
        }
        public uint ET2
        {
            get { return _ET2; }
            set { _ET2 = value; }
        }
        public uint LT0
        {
            get { return _LT0; }
            set { _LT0 = value; }
        }
        public uint LT1
        {
            get { return _LT1; }
            set { _LT1 = value; }
        }
        public uint LT2
        {
            get { return _LT2; }
            set { _LT2 = value; }
        }
        public uint CT0
        {
            get { return _CT0; }
            set { _CT0 = value; }
        }
        public uint CT1
        {
            get { return _CT1; }
            set { _CT1 = value; }
        }
        public uint CT2
        {
            get { return _CT2; }
            set { _CT2 = value; }
        }

        /// <summary>
        /// Mirrors fromByteArray field for field. A parsed record written back keeps the same
        /// offsets, except that the format byte is always written as 0.
        /// </summary>
        public override ByteArray toByteArray()
        {
            // 107 bytes, matching getArcLen. The counters fill up to offset 105, and genCrc
            // appends the checksum.
            ByteArray arc = new ByteArray(getArcLen());

            // The counter is reset to 0 so appending starts at the first byte of the 107-byte
            // buffer.
            arc.counter = 0;

            // Written as 0. fromByteArray skips this byte without checking it.
            arc.append_u8(0x00); //format 

            // This is the inverse of the conversion used in fromByteArray, so the timestamp goes
            // back into offsets 1 to 8.
            arc.append_u64_BE(QUADETORTime.timeToMiliseconds(this.TimeZaznamu));

            arc.append_u32_BE(I0);
            arc.append_u32_BE(I1);
            arc.append_u32_BE(I2);

            arc.append_u32_BE(E0);
            arc.append_u32_BE(E1);
            arc.append_u32_BE(E2);
            arc.append_u32_BE(L0);
            arc.append_u32_BE(L1);
            arc.append_u32_BE(L2);

            arc.append_u32_BE(C0);
            arc.append_u32_BE(C1);
            arc.append_u32_BE(C2);

            arc.append_u32_BE(IT0);
            arc.append_u32_BE(IT1);
            arc.append_u32_BE(IT2);

            arc.append_u32_BE(ET0);
            arc.append_u32_BE(ET1);
            arc.append_u32_BE(ET2);

            arc.append_u32_BE(LT0);
            arc.append_u32_BE(LT1);
            arc.append_u32_BE(LT2);
            
            arc.append_u32_BE(CT0);
            arc.append_u32_BE(CT1);
            arc.append_u32_BE(CT2);

            // genCrc runs only after the last counter is appended, so the checksum is added once
            // all 105 data bytes are in place.
            arc.genCrc();

            return arc;
        }



    }

}
