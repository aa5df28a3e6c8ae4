using System;
using QUADETOR.Communication;
using QUADETOR.Structures.SMP;

namespace QUADETOR.Types
{
    /// <summary>
    /// Parameters for one archive download run over a communication channel.
    /// </summary>
    public class WorkerInput
    {
        /// <summary>
        /// This parameter is required.
        /// </summary>

        public byte deviceAddress;
        /// <summary>
        /// This parameter is required. Never set to null.
        /// </summary>

        public ArchiveInterval interval;
        /// <summary>
        /// This parameter is required. 
        /// </summary>
        public Byte archiveType;

        public DateTime startDate;

        /// <summary>
        /// This parameter is required.
        /// </summary>
        public UInt16 archiveCount;
        
        /// <summary>
        /// This parameter is required.
        /// </summary>
        public Byte replyCount;

        /// <summary>
        /// This parameter is required. Never set to null.
        /// </summary>
        public QUADETOR.Communication.AbstractChannel communication;

        public string fileName;
        public bool toFile;

        public int filterIndex;

        public SmpArcConfig userArcConfig;

       
        public WorkerInput(QUADETOR.Communication.AbstractChannel commIO, byte arcType, byte deviceAddress, 
                                                        ArchiveInterval interval, UInt16 archiveCount, byte replyCount, 
                                                        bool toFile, string fileName, int filterIndex, SmpArcConfig userArc)
        {
            startDate = DateTime.Now;
            this.deviceAddress = deviceAddress;
            communication = commIO;
            archiveType = arcType;
            this.interval = interval;
            startDate = DateTime.Now;
            this.archiveCount = archiveCount;
            
            this.replyCount = replyCount;
            this.fileName = fileName;
            this.toFile = toFile;
            this.filterIndex = filterIndex;
            this.userArcConfig = userArc;
        }
        /// <summary>
        /// If the reply interval is longer than true reply interval, the replyCount and archiveCOunt
        /// are updated automatically, so that only minimal count of messages is needed.
        /// </summary>
        /// <returns>Returns lastReplyCount, hence the number of records that exceeds the stopAddress </returns>
        public UInt16 adjustCountersToValidRecords(UInt32 firstAddress)
        {
            UInt16 lastReadCount = 0;
            if ((long)firstAddress + archiveCount * replyCount > interval.stopAddress)
            {
                if ((interval.stopAddress - firstAddress)/archiveCount > 255)
                {
                    replyCount = 255;
                }
                else 
                {
                    replyCount = (byte)((interval.stopAddress - firstAddress) / archiveCount);
                    if (replyCount > 0)
                        lastReadCount = (UInt16)((interval.stopAddress - firstAddress) % archiveCount);
                }


            }
            // Fewer records remain than one message holds, so a single reply is sent that carries
            // exactly the remaining count.
            if (replyCount == 0)
            {
                replyCount = 1;
                archiveCount = (UInt16)(interval.stopAddress - firstAddress);
            }
            return lastReadCount;
        }
    }
}
