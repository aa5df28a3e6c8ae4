/*
 * Plain data holders for power-quality results. TWeekStatus carries one week's time span, flags,
 * measurement count and per-quantity values, TPQStatus carries one interval with its status, and
 * PqStatistics pairs a list of each.
 */
using System;
using System.Collections.Generic;

namespace QUADETOR.Structures
{
    public class TWeekStatus
    {
        public DateTime CasZacatkuTydne;
        public DateTime CasKonceTydne;
        public bool Pripravena;
        public bool PlatnaData;
        public EPQStatusTydne Status;
        public int PocetMereni;
        public float f_vzdy;
        public float f_vetsinou;
        public float UNB_vzdy;
        public float UNB_vetsinou;
        /// <summary>
        /// Each of these per-phase arrays starts with three zeroed entries.
        /// </summary>
        public float[] U_vzdy = new float[3];
        public float[] U_vetsinou = new float[3];
        public float[] THD = new float[3];
        public float[] Harm = new float[3];
        public float[] flicker = new float[3];
        public bool FlickerOK;
        public bool OK;
        /// <summary>
        /// BadConfig starts true, while the other flags start false until the code that fills the
        /// object sets them.
        /// </summary>
        public bool BadConfig = true;
    }

    public class TPQStatus
    {
        public DateTime StartTime;
        public DateTime EndTime;
        public EPQStatusTydne Status;
    }

    public class PqStatistics
    {
        public List<TPQStatus> PQStatus;
        public List<TWeekStatus> WeekStatus;
        
        public PqStatistics(List<TPQStatus> pqStatus, List<TWeekStatus> weekStatus)
        {
            // The lists are stored as given, so later changes the caller makes to them show
            // through this object.
            this.PQStatus = pqStatus;
            this.WeekStatus = weekStatus;
        }
    }
}
