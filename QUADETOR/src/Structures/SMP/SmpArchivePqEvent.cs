/*
 * Holds one 29-byte archive record for an event: phase, start and stop times, a type byte and an
 * extreme value. fromByteArray and toByteArray map these fields to and from record bytes, and the
 * static getRangeBase cuts reply datagrams into such records.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using QUADETOR.Structures.SMU;
using QUADETOR.Structures;
using QUADETOR.Types;
using QUADETOR.Communication;

namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpArchivePqEvent:SmpArchiveBase
    {
        private byte _phase;
        private DateTime _Time;
        private DateTime _stopTime;
        [NonPersistent]
		private byte _type;
		private ulong _extreme;
		
		/// <summary>
		/// Used both to size toByteArray's buffer and to step through replies in getRangeBase.
		/// </summary>
		public override ushort getArcLen()
		{
			return 29;
		}

		public SmpArchivePqEvent(Session session) : base(session)
		{
		}
		public SmpArchivePqEvent() : base()
		{
		}
		public SmpArchivePqEvent(ByteArray baseStatus, ByteArray data,Session session) : base(baseStatus,session)
		{
			fromByteArray(data);
		}

		public SmpArchivePqEvent(ByteArray baseStatus, ByteArray structure) : base(baseStatus)
		{
				fromByteArray( structure);
		}


        [NonPersistent]
		public byte phase
		{
			get { return _phase; }
			set { _phase = value; }
		}
        [NonPersistent]
        public DateTime Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
        [NonPersistent]
        public DateTime stopTime
		{
			get { return _stopTime; }
			set { _stopTime = value; }
		}
        [NonPersistent]
		public byte type
		{
			get { return _type; }
			set { _type = value; }
		}
		public ulong extreme
		{
			get { return _extreme; }
			set { _extreme = value; }
		}

		
		public override void fromByteArray(ByteArray data)
		{
				// Validation comes first; reading then starts at offset 1, after the leading byte
				// toByteArray writes as zero.
				checkZeroAndCRC(data);
				//Phase
				data.counter = 1;
				// The wire holds a zero-based phase and the property a one-based one: 0 becomes 1,
				// and toByteArray subtracts 1 again.
				phase = (byte)(data.read_u8() + 1);
				//Start time
				Time = QUADETORTime.milisecondsToTime(data.read_u64_BE());
				//Stop time
				stopTime = QUADETORTime.milisecondsToTime(data.read_u64_BE());
				//Type
				type = data.read_u8();
				//Extreme value
				extreme = data.read_u64_BE();
		}

        /// <summary>
        /// Serializes object to byte array
        /// </summary>
        /// <returns></returns>
		public override ByteArray toByteArray()
		{
			// 27 bytes are written here; genCrc fills the last two of getArcLen's 29 with the checksum.
			ByteArray l = new ByteArray(getArcLen());
			l.counter = 0;
			//Zero
			l.append_u8((byte)0);
			l.append_u8((byte)(phase - 1));
			l.append_u64_BE(QUADETORTime.timeToMiliseconds(Time));
			l.append_u64_BE(QUADETORTime.timeToMiliseconds(stopTime));
			l.append_u8(type);
			l.append_u64_BE(extreme);
			l.genCrc();
			return l;
		}

		/// <summary>
		/// Parses list of datagrams to list of archives
		/// </summary>
		/// <param name="answers">datagrams</param>
		/// <returns>archives</returns>
		public  new static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers)
		{
			List<SmpArchiveBase> archs = new List<SmpArchiveBase>();
			ushort size = new SmpArchivePqEvent().getArcLen();
			ByteArray status;
			foreach (MessageQuadetorLong answ in answers)
			{
				// Bytes from offset 4 up to 19 form a status block shared by each record in this
				// datagram; records start at 19.
				status = answ.read_ByteArray((ushort)4,19);
				answ.counter = 19;
                // Count is the bytes after offset 19 divided by 29, rounded down: messageLength 73
                // gives (77 - 19) / 29 = 2 records, and leftover bytes are ignored.
                for (int i = 0; i < (answ.messageLength + 4 - 19) / size; i++)
				{
					try
					{
						archs.Add(new SmpArchivePqEvent(status , answ.read_ByteArray(size)));
					}
					catch (QUADETOR.Communication.InvalidStructureException e)
					{
                        // A failing record is logged and skipped, so the list may be shorter than
                        // the computed count.
                        log.Error("invalid archive structure " + i);
                        log.Debug("\n" + e.StackTrace);
					}
				}
			}
			return archs;
		}
    }



}
