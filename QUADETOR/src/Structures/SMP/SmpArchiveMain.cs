/*
 * Decodes main history records from device replies and encodes one back. getRangeBase takes the
 * leading header bytes of each long reply as base data shared by every record in it, and cuts the
 * rest into fixed-length records sized by the archive config. A record skips its first byte, reads
 * a header of time, status bytes, flags and IO, then seven sub-blocks in a fixed order through one
 * shared read counter; toByteArray appends the same fields in the same order. ChangeArcConfig
 * rebuilds the harmonic block for another config.
 */
using QUADETOR.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using QUADETOR.Communication;
using QUADETOR.Structures.SMP;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    ///     <para> Main history archive structure. </para>
    /// </summary>
    [NonPersistent]
    public class SmpArchiveMain : SmpArchiveBase
    {
        /// <summary>
        ///     Get base class from received answers.
        ///     Method also verifies CRC of all downloaded values.
        /// </summary>
        /// <param name="answers">Answers from device.</param>
        /// <param name="summary">Summary contains information about archive block archunks with faulty CRC.</param>
        /// <param name="archiveStartAddress">Address in device memory where the archive starts.</param>
        /// <param name="ac">Archive configuration.</param>
        public static List<SmpArchiveBase> getRangeBase(List<MessageQuadetorLong> answers, DownloadProgressSummary summary, UInt32 archiveStartAddress, SmpArcConfig ac)
        {
            List<SmpArchiveBase> list = new List<SmpArchiveBase>();
            UInt16 arrayLength = ac.getArchiveLength();
            for (int i = 0; i < answers.Count; i++)
            {
                MessageQuadetorLong temporaryMessage = answers[i];

                // These bytes are the base data for every record cut from this message; record
                // data starts at offset 19, where the counter is set next.
                ByteArray array = temporaryMessage.read_ByteArray(4, 19);
                temporaryMessage.counter = 19;

                // Only whole records count, and any remainder is ignored: messageLength 215 gives
                // 215 + 4 - 19 = 200 bytes, which with a record length of 96 makes 2 records and 8
                // unused bytes.
                int archivesInMessage = (temporaryMessage.messageLength + 4 - 19) / arrayLength;
                for (int j = 0; j < archivesInMessage; j++)
                {
                    try
                    {
                        // read_ByteArray(arrayLength) takes no offset and reads on from the
                        // counter, so records are taken one after another.
                        list.Add(new SmpArchiveMain(array, temporaryMessage.read_ByteArray(arrayLength), ac));
                    }
                    catch (InvalidStructureException ex)
                    {
                        // Records failing with the message EMPTY are dropped silently, so list
                        // positions need not match device addresses.
                        if (ex.Message != "EMPTY")
                        {
                            // The address is start plus message index times this message's record
                            // count plus j; start 1000, two per message, i = 2, j = 1 gives 1005.
                            log.Error("Invalid archive structure nr.: " + (archiveStartAddress + (i * archivesInMessage) + j));
                            summary.AddBadCrc((UInt32)(archiveStartAddress + (i * archivesInMessage) + j));
                        }
                    }
                }
            }
            return list;
        }
        private SmpArchiveMainI _I;
        private SmpArchiveMainU _U;
        private SmpArchiveMainP _P;
        private SmpArchiveMainf _f;
        private SmpArchiveMainHarm _Harm;
        private SmpArchiveMainFlickerAndUnbalance _Flicker_Unbalance;
        private SmpArchiveMainTHD _THD;
        private SmpArcConfig _arcConfig;
        private DateTime _Time;
        private byte _OverflowStatus;
        private byte _UnderflowStatus;
        private UInt16 _flags;
        private UInt16 _IO;

        public SmpArchiveMain() { }

        public SmpArchiveMain(ByteArray baseStatus, ByteArray data, SmpArcConfig ac, Session session) : base(baseStatus, session)
        {
            fromByteArray(data, ac);
        }

        private void fromByteArray(ByteArray data, SmpArcConfig ac)
        {
            // A block whose length differs from the config's record length is rejected before any
            // field is read.
            if (data.bytes.Length != ac.getArchiveLength()) throw new InvalidStructureException("Incorect data lenght in " + (this.ToString()));
            checkZeroAndCRC(data);

            // Byte 0 is skipped and toByteArray writes it as zero; the header then takes 8 + 1 + 1
            // + 2 + 2 = 14 bytes, so sub-blocks start at offset 15.
            data.counter = 1;
            ReadProperties(data, ac);

            // All sub-blocks read from one counter, so this order must match the append order in
            // toByteArray or every later block lands at the wrong offset.
            U = new SmpArchiveMainU(data, ac);
            I = new SmpArchiveMainI(data, ac);
            THD = new SmpArchiveMainTHD(data, ac);
            P = new SmpArchiveMainP(data, ac);
            f = new SmpArchiveMainf(data, ac);
            Harm = new SmpArchiveMainHarm(data, ac);
            Flicker_Unbalance = new SmpArchiveMainFlickerAndUnbalance(data, ac);
        }
        public SmpArchiveMain(ByteArray baseData, ByteArray data, SmpArcConfig ac) : base(baseData)
        {
            fromByteArray(data, ac);
        }
        public override ByteArray toByteArray()
        {
            ByteArray data = new ByteArray(arcConfig.getArchiveLength());
            data.counter = 0;
            //First byte should be always zero
            data.append_u8(0);
            PropertiesToByteArray(ref data);
            //Append all
            U.toByteArray(ref data, arcConfig);
            I.toByteArray(ref data, arcConfig);
            THD.toByteArray(ref data, arcConfig);
            P.toByteArray(ref data, arcConfig);
            f.toByteArray(ref data, arcConfig);
            Harm.toByteArray(ref data, arcConfig);
            Flicker_Unbalance.toByteArray(ref data, arcConfig);

            // genCrc runs only after every field is appended; the sub-blocks are written with
            // arcConfig, so it must hold the config the record was decoded with or converted to.
            data.genCrc();
            return data;
        }

        public void ReadProperties(ByteArray data, SmpArcConfig ac)
        {
            // Big-endian fields, read in the order PropertiesToByteArray writes them; time is a
            // 64-bit millisecond count. arcConfig is set here, which getArcLen and toByteArray
            // depend on.
            Time = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            OverflowStatus = data.read_u8();
            UnderflowStatus = data.read_u8();
            flags = data.read_u16_BE();
            IO = data.read_u16_BE();
            arcConfig = ac;
        }
        public void PropertiesToByteArray(ref ByteArray data)
        {
            data.append_u64_BE(QUADETORTime.timeToMiliseconds(Time));
            data.append_u8(OverflowStatus);
            data.append_u8(UnderflowStatus);
            data.append_u16_BE(flags);
            data.append_u16_BE(IO);
        }
        public void ChangeArcConfig(SmpArcConfig newArcConfig)
        {
            // Each value is read from the old block when the old layout holds it and written when
            // the new layout holds it; 0xFFFF fills slots only the new layout has.
            ByteArray oldData = new ByteArray(Harm.HarmBA);
            ByteArray newData = new ByteArray(newArcConfig.getHarmLength());
            UInt16 oldDegree, oldArcDegree, newDegree, newArcDegree;
            bool oldOdd, oldEven, newOdd, newEven;
            UInt16 maxDegree;
            UInt16 tempValue;

            // The low 6 bits of harm_degree hold the highest degree (0 to 63), bit 7 the odd flag
            // and bit 6 the even flag; 0x85 gives degree 5 with odd set.
            oldDegree = (UInt16)(arcConfig.harm_degree & 0x3F);
            oldOdd = (!((arcConfig.harm_degree & 0x80) == 0));
            oldEven = (!((arcConfig.harm_degree & 0x40) == 0));
            newDegree = (UInt16)(newArcConfig.harm_degree & 0x3F);
            newOdd = (!((newArcConfig.harm_degree & 0x80) == 0));
            newEven = (!((newArcConfig.harm_degree & 0x40) == 0));
            maxDegree = Math.Max(oldDegree, newDegree);

            // Values are read in sequence with no offsets, so the read conditions must match the
            // old layout exactly, section by section: harm, interharm, DC.
            oldData.counter = 0;
            #region Copy harm
            for (int i = 0; i < 8; i++) //From 8 channels
            {
                for (int j = 0; j <= maxDegree; j++) //(harm_degree) channels
                {
                    // Without the odd flag only even j are kept: with old 0x85 and new 0x03 on a
                    // channel selected in both, j 0 to 5 are read but only j 0 and 2 written.
                    if (((arcConfig.harm & (1 << i)) != 0) && //if selected and
                    (oldOdd || ((j % 2) == 0)) && (j <= oldDegree)) //according to odd, even choices
                    {
                        tempValue = oldData.read_u16_BE();
                    }
                    else
                    {
                        tempValue = 0xFFFF;
                    }

                    if (((newArcConfig.harm & (1 << i)) != 0) && //if selected and
                    (newOdd || ((j % 2) == 0)) && (j <= newDegree)) //according to odd, even choices
                    {
                        newData.append_u16_BE(tempValue);
                    }
                }
            }
            #endregion

            #region Copy interharm
            for (int i = 0; i < 8; i++) //From 8 channels
            {
                for (int j = 0; j <= maxDegree; j++) //(harm_degree) channels
                {
                    // Same degree and odd rules as the harmonics, but gated by the interharm
                    // channel mask.
                    if (((arcConfig.interharm & (1 << i)) != 0) && //if selected and
                    (oldOdd || ((j % 2) == 0)) && (j <= oldDegree)) //according to odd, even choices
                    {
                        tempValue = oldData.read_u16_BE();
                    }
                    else
                    {
                        tempValue = 0xFFFF;
                    }

                    if (((newArcConfig.interharm & (1 << i)) != 0) && //if selected and
                     (newOdd || ((j % 2) == 0)) && (j <= newDegree)) //according to odd, even choices
                    {
                        newData.append_u16_BE(tempValue);
                    }
                }
            }
            #endregion
            #region Copy DC
            for (int i = 0; i < 4; i++) //From 4 channels
            {
                for (int j = 0; j <= maxDegree; j++) //(harm_degree) channels
                {
                    // DC uses the upper four bits of harm (16 << i is bits 4 to 7) and exists only
                    // when the even flag is also set.
                    if (((arcConfig.harm & (16 << i)) != 0) && //if selected and
                    (oldOdd || ((j % 2) == 0)) && (j <= oldDegree) && oldEven) //according to odd, even choices
                    {
                        tempValue = oldData.read_u16_BE();
                    }
                    else
                    {
                        tempValue = 0xFFFF;
                    }

                    if (((newArcConfig.harm & (16 << i)) != 0) && //if selected and
                     (newOdd || ((j % 2) == 0)) && (j <= newDegree) && newEven) //according to odd, even choices
                    {
                        newData.append_u16_BE(tempValue);
                    }
                }
            }
            #endregion

            // Only the harmonic bytes are rebuilt; arcConfig is replaced last because the loops
            // above read the old config through it.
            Harm.HarmBA = newData.bytes;
            arcConfig = newArcConfig;
        }
        /// <summary>
        /// NonPersistent keeps the sub-blocks, config and time out of XPO storage; the status,
        /// flags and IO properties lack it.
        /// </summary>
        [NonPersistent]
        public SmpArchiveMainI I
        {
            get { return _I; }
            set { _I = value; }
        }
        [NonPersistent]
        public SmpArchiveMainU U
        {
            get { return _U; }
            set { _U = value; }
        }
        [NonPersistent]
        public SmpArchiveMainP P
        {
            get { return _P; }
            set { _P = value; }
        }
        [NonPersistent]
        public SmpArchiveMainf f
        {
            get { return _f; }
            set { _f = value; }
        }
        [NonPersistent]
        public SmpArchiveMainHarm Harm
        {
            get { return _Harm; }
            set { _Harm = value; }
        }
        [NonPersistent]
        public SmpArchiveMainFlickerAndUnbalance Flicker_Unbalance
        {
            get { return _Flicker_Unbalance; }
            set { _Flicker_Unbalance = value; }
        }
        [NonPersistent]
        public SmpArchiveMainTHD THD
        {
            get { return _THD; }
            set { _THD = value; }
        }
        [NonPersistent]
        public SmpArcConfig arcConfig
        {
            get { return _arcConfig; }
            set { _arcConfig = value; }
        }
        [NonPersistent]
        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        public byte OverflowStatus
        {
            get { return _OverflowStatus; }
            set { _OverflowStatus = value; }
        }
        public byte UnderflowStatus
        {
            get { return _UnderflowStatus; }
            set { _UnderflowStatus = value; }
        }
        public UInt16 flags
        {
            get { return _flags; }
            set { _flags = value; }
        }
        public UInt16 IO
        {
            get { return _IO; }
            set { _IO = value; }
        }

        /// <summary>
        /// arcConfig is null on an instance made by the parameterless constructor until one is
        /// assigned.
        /// </summary>
        public override ushort getArcLen()
        {
            return arcConfig.getArchiveLength();
        }
    }
}
