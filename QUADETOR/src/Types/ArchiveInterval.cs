using System;
using log4net;

namespace QUADETOR.Types
{
    /// <summary>
    /// An inclusive address range [startAddress, stopAddress] used to record failed archive reads.
    /// </summary>
    public class ArchiveInterval
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(ArchiveInterval));
        
        private UInt32 _startAddress;
        private UInt32 _stopAddress;

        public ArchiveInterval(UInt32 start, UInt32 stop)
        {
            // Bounds given in the wrong order are swapped rather than rejected, so start is never
            // greater than stop after construction.
            if (start > stop)
            {
                log.Debug("invalid parameters: " + start + ">" + stop);
                _startAddress = stop;
                _stopAddress = start;
            }
            else
            {
                _startAddress = start;
                _stopAddress = stop;
            }
        }
        /// <summary>
        /// First missing record to read content at given address
        /// </summary>
        public UInt32 startAddress
        {
            get { return _startAddress; }
            set { _startAddress = value; }
        }
        /// <summary>
        /// Last missing record, top limit of interval
        /// </summary>
        public UInt32 stopAddress
        {
            get { return _stopAddress; }
            set { _stopAddress = value; }
        }
        /// <summary>
        /// total number of records in interval
        /// </summary>
        public UInt32 archiveCount
        {
            get { return stopAddress - startAddress + 1; }
        }

        /// <summary>
        /// This hides object.ToString instead of overriding it, so it runs only when called through
        /// an ArchiveInterval reference.
        /// </summary>
        public string ToString()
        {
            return "<" + startAddress + ", " + stopAddress + ">";
        }



    }
}
