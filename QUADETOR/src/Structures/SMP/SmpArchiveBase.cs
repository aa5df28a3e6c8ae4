/*
 * Provides the shared archive header state and the entry point that turns downloaded message
 * answers into typed archive records. ArchiveListFactory reads the archive type from each answer's
 * status header, requires all answers to agree, and passes the whole list to the matching
 * subclass's getRangeBase. The curRec and maxRec values from that header drive the cycling test
 * and the two record ranges given by the trueFirst/trueLast properties. checkZeroAndCRC is the
 * shared validity test for single records.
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
    public class SmpArchiveBase : QuadetorStructure
    {

        /// <summary>
        /// The names follow the switch order in ArchiveListFactory, so index n names archive type
        /// n, from 0 Main to 8 PqEventWave.
        /// </summary>
        public static readonly string[] archiveNames = { "Main", "SProfile", "MProfile", "Log", "PqMain", "PqEvent", "Elmer", "Pmax", "PqEventWave" };
        protected static readonly ILog log = LogManager.GetLogger(typeof(AbstractChannel));

        int _curRec;
        uint _maxRec;
        byte _archiveType;

        public override ByteArray toByteArray()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        [NonPersistent]
        public int curRec
        {
            get { return this._curRec; }
            set { this._curRec = value; }
        }

        [NonPersistent]
        public uint maxRec
        {
            get { return this._maxRec; }
            set { this._maxRec = value; }
        }

        public static List<SmpArchiveBase> ArchiveListFactory(List<MessageQuadetorLong> answers, DownloadProgressSummary summary, uint archiveStartAddress, SmpArcConfig ac)
        {
            // Starts at -1 so the first answer sets the type. With no answers it stays -1, reaches
            // the default branch, and the method returns null.
            int marchiveType = -1;
            foreach (MessageQuadetorLong ml in answers)
            {
                // Builds a header-only object from the bytes starting at offset 4, only to read
                // archiveType.
                SmpArchiveBase a = new SmpArchiveBase(ml.read_ByteArray((ushort)4, (UInt16)(ml.messageLength + 4)));
                if (marchiveType >= 0)
                    if (a.archiveType != marchiveType)
                    {
                        log.Error("Mismatched archive types");
                        return null;
                    }
                marchiveType = a.archiveType;
            }
            List<SmpArchiveBase> ret = new List<SmpArchiveBase>();


            switch (marchiveType)
            {
                case 0:
                    ret.AddRange(SmpArchiveMain.getRangeBase(answers, summary, archiveStartAddress, ac));
                    break;
                case 1:
                    // SProfile and MProfile share one parser, and the boolean tells them apart.
                    ret.AddRange(SmpArchiveSMProfileRec.getRangeBase(answers, true));
                    break;
                case 2:
                    ret.AddRange(SmpArchiveSMProfileRec.getRangeBase(answers, false));
                    break;
                case 3:
                    ret.AddRange(SmpArchiveLog.getRangeBase(answers));
                    break;
                case 4:
                    ret.AddRange(SmpArchivePQMain.getRangeBase(answers));
                    break;
                case 5:
                    ret.AddRange(SmpArchivePqEvent.getRangeBase(answers));
                    break;
                case 6:
                    ret.AddRange(SmpArchiveElmer.getRangeBase(answers));
                    break;
                case 7:
                    ret.AddRange(SmpArchivePmax.getRangeBase(answers));
                    break;
                case 8:
                    ret.AddRange(SmpArchivePqEventWave.getRangeBase(answers));
                    break;
                default:
                    log.Fatal("Wrong argument: unknown archive type.");
                    return null;
            }
            return ret;
        }

        /// <summary>
        /// Subclasses return their fixed record size; the base version throws.
        /// </summary>
        public virtual ushort getArcLen()
        {
            throw new NotImplementedException();
        }

        public SmpArchiveBase() { }
        public SmpArchiveBase(Session session) : base(session) { }
        public SmpArchiveBase(ByteArray ba)
        {
            fromBaseStatusArray(ba);
        }
        public SmpArchiveBase(ByteArray ba, Session session) : base(session)
        {
            fromBaseStatusArray(ba);
        }

        /// <summary>
        /// Without a header, type 255 matches no factory case and curRec -1 marks the archive as
        /// cycling. Otherwise the type is byte 0, maxRec is the big-endian u32 at offset 7 and
        /// curRec is the one at offset 11.
        /// </summary>
        public void fromBaseStatusArray(ByteArray ba)
        {
            if (ba == null)
            {
                archiveType = 255;
                maxRec = 65535;
                curRec = -1;
                return;
            }
            archiveType = ba.read_u8((UInt16)0);
            maxRec = ba.read_u32_BE((UInt16)7);
            // The cast to int makes raw values of 0x80000000 and above negative, and isCycling
            // treats those as cycling.
            curRec = (int)ba.read_u32_BE((UInt16)11);
        }

        public override void fromByteArray(ByteArray structure)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Accepts a record only if byte 0 is zero and the CRC check passes. A record made of one
        /// repeated byte is handled on its own path: 0xFF means an empty area and throws with tag
        /// EMPTY and no data, and any other repeated byte throws with the record. A record of mixed
        /// bytes is logged as a hex dump and then throws.
        /// </summary>
        public static void checkZeroAndCRC(ByteArray structure)
        {
            if ((0 != structure.read_u8(0)) || (!structure.checkCrc()))
            {
                bool allOneByte = true;
                byte firstByte = structure.bytes[0];
                foreach (byte b in structure.bytes)
                    if (b != firstByte)
                    {
                        allOneByte = false;
                        break;
                    }
                if (allOneByte)
                {
                    if (firstByte != 0xff)
                        log.Error("Invalid archive bytes");
                    else
                        log.Error("empty area");
                    log.Debug(structure.bytes.Length.ToString() + " x " + String.Format("{0:X2}", firstByte));
                    if (firstByte == 0xff)
                        throw new InvalidStructureException("EMPTY", null);
                    throw new InvalidStructureException("SM Profile", structure);
                }
                else
                    log.Error("Invalid archive bytes");
                log.Debug(structure.toHexString());
                throw new InvalidStructureException("SM Profile", structure);
            }
        }

        [NonPersistent]
        public byte archiveType
        {
            get { return this._archiveType; }
            set { this._archiveType = value; }
        }

        public bool isCycling
        {
            get
            {
                return curRec < 0;
            }
        }

        public bool isEmpty
        {
            get
            {
                // trueFirstRec1 is always 0, so a non-cycling archive is empty exactly when curRec
                // is 0.
                return !isCycling && (trueFirstRec1 == trueLastRec1);
            }
        }

        public uint trueFirstRec1
        {
            get { return 0; }
        }

        public uint trueLastRec1
        {
            // With maxRec=100 and curRec=-30, range 1 is 0..70 and range 2 is 71..100. With
            // curRec=40, range 1 is 0..40 and range 2 collapses to 40..40.
            get { return (uint)(curRec >= 0 ? curRec : maxRec
                + curRec); }
        }

        public uint trueFirstRec2
        {
            get { return (uint)(curRec >= 0 ? curRec : maxRec
                + curRec + 1); }
        }

        public uint trueLastRec2
        {
            get
            {
                if (curRec < 0)
                    return maxRec;
                else
                    return (uint)curRec;
            }
        }



    }

}
