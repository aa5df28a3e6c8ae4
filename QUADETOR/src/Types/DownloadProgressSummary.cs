/*
 * Tracks one archive download: the total number of operations, how many are done, timestamps for a
 * time-to-finish estimate, and four lists of failed record addresses (bad CRC, bad reply, store
 * error, timeout). Each failure list holds ArchiveInterval ranges, and a new failure is merged
 * into the list's last range only when it touches it, so consecutive failures collapse into one
 * range. Setting OperationsCompleted stamps lastOperationTime, whose setter snapshots the
 * completed count that EstimatedTaskTime and estimatedCompletionTime use.
 */
using System;
using System.Collections.Generic;

namespace QUADETOR.Types
{
    public class DownloadProgressSummary
    {
        private DateTime _startTime;
        private DateTime _lastOperationTime;
        private UInt32 _lastOperationCount; //kada izmjerim EstimatedTaskTime, trebam zapamtiti ukupan broj operacija na taj dan
        private UInt32 _operationCount;
        private int _operationsCompleted;

        private List<ArchiveInterval> _BadCrcList;
        private List<ArchiveInterval> _BadReplyList;
        private List<ArchiveInterval> _StoreErrorList;
        private List<ArchiveInterval> _TimeOutList;

        public DownloadProgressSummary(UInt32 operationCount)
        {
            _BadCrcList = new List<ArchiveInterval>();
            _BadReplyList = new List<ArchiveInterval>();
            _StoreErrorList = new List<ArchiveInterval>();
             _TimeOutList = new List<ArchiveInterval>();

            _startTime = _lastOperationTime = DateTime.Now;
            _operationCount = operationCount;
            OperationsCompleted = 0;
        }

        /// <summary>
        /// Joins at most upperLimit intervals as "&lt;start, stop&gt;" separated by ", " and
        /// appends ", ..." when the list has more. Example: three intervals with upperLimit 2 give
        /// "&lt;1, 3&gt;, &lt;7, 7&gt;, ...". With upperLimit 0 and a non-empty list, the result is
        /// ", ..." alone.
        /// </summary>
        private static string intervalsToString(List<ArchiveInterval> list, int upperLimit)
        {
            string sret = "";
            for (int i = 0; i < upperLimit && i < list.Count; i++)
            {
                if (i != 0)
                    sret += ", ";
                sret += list[i].ToString();
               
                   
            }
            if (list.Count > upperLimit)
                sret += ", ...";
            return sret;
        }
        #region general
        /// <summary>
        /// stores an error archive record in given List, joining it with another 
        /// error if it is adjacent.
        /// </summary>
        /// <param name="list">List to add to</param>
        /// <param name="address">Address to add</param>
        public static void AddLastAddress(List<ArchiveInterval> list, uint address)
        {
            // Only the last interval is considered, so merging works for addresses reported in
            // ascending or descending runs. Example: last <5, 7>; address 8 gives <5, 8>, address
            // 4 gives <4, 7>, address 10 adds <10, 10>. An address already inside the last
            // interval adds a new one-address interval.
            ArchiveInterval interval = getLastInterval(list);
            if (interval == null)
            {
                list.Add(new ArchiveInterval(address, address));
                return;
            }
            if (interval.startAddress - 1 == address)
            {
                interval.startAddress = address;
                return;
            }
            if (interval.stopAddress + 1 == address)
            {
                interval.stopAddress = address;
                return;
            }
            list.Add(new ArchiveInterval(address, address));

        }
        /// <summary>
        /// stores an error archive interval in given List, joining it with another 
        /// error if it is adjacent.
        /// </summary>
        /// <param name="list">List to add to</param>
        /// <param name="interval">Interval to add</param>
        public static void AddLastInterval(List<ArchiveInterval> list, ArchiveInterval interval)
        {
            // Same merging rule as AddLastAddress but for a range: it joins when it ends right
            // before the last interval or starts right after it. Example: last <10, 20> and <21,
            // 30> give <10, 30>. Otherwise the given object itself is appended, so later merges
            // change the caller's instance.
            ArchiveInterval lastInterval = getLastInterval(list);
            if (lastInterval == null)
            {
                list.Add(interval);
                return;
            }
            if (lastInterval.startAddress - 1 == interval.stopAddress)
            {
                lastInterval.startAddress = interval.startAddress;
                return;
            }
            if (lastInterval.stopAddress + 1 == interval.startAddress)
            {
                lastInterval.stopAddress = interval.stopAddress;
                return;
            }
            list.Add(interval);

        }
        
        /// <summary>
        /// Get last error in a list of errors
        /// </summary>
        /// <param name="list">List of errors</param>
        /// <returns>Last error in a list</returns>
        public static ArchiveInterval getLastInterval(List<ArchiveInterval> list)
        {
            // Returns null for a null or empty list, which the Add methods take as the signal to
            // start a new list.
            if (list == null || list.Count < 1)
                return null;

            return list[list.Count - 1];
        }
        #endregion

        #region time indicator
        /// <summary>
        /// Archive task start time
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
        }
        /// <summary>
        /// Setting this also saves the completed operation count that EstimatedTaskTime divides by.
        /// </summary>
        public DateTime lastOperationTime
        {
            get { return _lastOperationTime; }
            set 
            { 
                _lastOperationTime = value;
                // Snapshot of the completed count paired with this timestamp, so the estimate
                // divides elapsed time by the work done up to that moment.
                _lastOperationCount = (uint)_operationsCompleted; //for time prediction
            }
        }
        public uint MissingOperations
        {
            get
            {
                return OperationCount - (uint)OperationsCompleted;
            }
        }
        /// <summary>
        /// Prediction of a single record reading in seconds
        /// </summary>
        public double EstimatedTaskTime
        {
            get
            {
                TimeSpan t1 = lastOperationTime - StartTime;
                // No estimate (0) until at least 10 seconds have passed since the start, or while
                // no completed work has been recorded. Example: 100 s elapsed and 50 done gives 2
                // s per operation.
                if (t1.TotalSeconds < 10 || _lastOperationCount==0)
                    return 0;
                return (lastOperationTime - StartTime).TotalSeconds / _lastOperationCount;
            }
        }
        public DateTime estimatedCompletionTime
        {
            get
            {
                // Remaining operations times seconds per operation, truncated to whole seconds.
                // Example: 30 missing at 2 s each gives now plus 60 s; while the estimate is 0
                // this is simply now.
                return DateTime.Now + new TimeSpan(0, 0, (int)((double)MissingOperations * EstimatedTaskTime));
            }
        }
        /// <summary>
        /// Number of arhive records
        /// </summary>
        public UInt32 OperationCount
        {
            get
            {
                return _operationCount;
            }

        }
        /// <summary>
        /// Number of progress units complete 
        /// </summary>
        public int OperationsCompleted
        {
            get
            {
                return _operationsCompleted;
            }
            set
            {
                _operationsCompleted = value;
                // Every update also refreshes lastOperationTime, which in turn snapshots this
                // count for EstimatedTaskTime.
                lastOperationTime = DateTime.Now;
                
            }
        }
        #endregion

        /// <summary>
        /// Single failed addresses are merged one at a time; bad replies and timeouts below take
        /// whole intervals instead.
        /// </summary>
        public void AddBadCrc(uint address)
        {
            AddLastAddress(_BadCrcList, address);
        }
        public string BadCrcToString(int numberOfTokens)
        {
            return intervalsToString(_BadCrcList, numberOfTokens);
        }
        /// <summary>
        /// Counts intervals, not addresses: bad CRCs at 3, 4 and 5 form one interval and give 1.
        /// </summary>
        public int BadCrcCounter
        {
            get
            {
                if (_BadCrcList == null)
                    return 0;
                return _BadCrcList.Count;
            }
        }

        public void AddBadReply(ArchiveInterval interval)
        {
            AddLastInterval(_BadReplyList, interval);
        }
        public string BadReplyToString(int numberOfTokens)
        {
            return intervalsToString(_BadReplyList, numberOfTokens);
        }
        public int BadReplyCounter
        {
            get
            {
                if (_BadReplyList == null)
                    return 0;
                return _BadReplyList.Count;
            }
        }

        public void AddStoreError(uint address)
        {
            AddLastAddress(_StoreErrorList, address);
        }
        public string StoreErrorToString(int numberOfTokens)
        {
            return intervalsToString(_StoreErrorList, numberOfTokens);
        }
        public int StoreErrorCounter
        {
            get
            {
                if (_StoreErrorList == null)
                    return 0;
                return _StoreErrorList.Count;
            }
        }

        public void AddTimeOut(ArchiveInterval interval)
        {
            AddLastInterval(_TimeOutList, interval);
        }
        public string TimeOutToString(int numberOfTokens)
        {
            return intervalsToString(_TimeOutList, numberOfTokens);
        }
        public int TimeOutCounter
        {
            get
            {
                if (_TimeOutList == null)
                    return 0;
                return _TimeOutList.Count;
            }
        }

    }
}
