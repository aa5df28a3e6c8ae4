/*
 * Computes weekly power-quality compliance from archive records and returns it as a PqStatistics.
 * Records are walked in the order given and added to a running accumulator (AR) by AddToRec. When
 * the week changes, ARtoWS turns the counts into percentages and a pass/fail status, appends a
 * TWeekStatus and resets the accumulator. After the last record, WStoPQStatus merges the week list
 * into runs of equal status and inserts no-data periods across gaps. One record type carries
 * precomputed per-record flags; the other has raw averages that are checked here against the
 * limits in its PQ settings.
 */
using System;
using System.Collections.Generic;
using QUADETOR.Structures.SMP;
using QUADETOR.Structures;
using DevExpress.Xpo;
using Syletix.Model;

namespace Syletix.Business
{
    public class PqWeek
    {
        //Slouží ke změně počítání kalenadrních / plynulých týdnů
        // True kalendářní - týden je počítán od pondělí do neděle
        // False - týden je počítán k datu měření.
        private bool KalendarniTyden;
        //Prvek, který udržuje statistku aktuálního týdne
        private TActRec AR = new TActRec();
        //Výsledná statisttika
        private List<TWeekStatus> WSlist = new List<TWeekStatus>();
        //Výsledná statistika rozšiřující informace, jak probíhala posloupnost PQ Týdnů
        private List<TPQStatus> PQSlist = new List<TPQStatus>();

        /// <summary>
        /// The same resets happen again at the start of each CreateWSlist call, so a new instance
        /// starts from an empty state.
        /// </summary>
        public PqWeek()
        {
            ClearActRec();
            WSlist.Clear();
            PQSlist.Clear();
        }
        
        
        /// <summary>
        /// Every record passed here is counted, with no validity checks. Its fields are bit flags
        /// or markers that were already evaluated, so this method only decodes them.
        /// </summary>
        private void AddToRec(SmpArchivePQMainDB d)
        {
            AR.BadConfig = false;
            AR.PocetMereni++;
                      
        
            // The last-record time moves forward with each call, and the first-record time is set
            // only once per week, while it is still MinValue after ClearActRec.
            AR.CasPoslednihoZaznamu = d.key.Time;
            if (AR.CasPrvnihoZaznamu == DateTime.MinValue)
                AR.CasPrvnihoZaznamu = d.key.Time;

            // f_count grows by the sum of the three frequency buckets; f_vzdy counts only the
            // always bucket, so a week passes the frequency check only if the above and below
            // buckets stay at zero.
            AR.f_count += d.f_above + d.f_below + d.f_always;
            AR.f_vetsinou += d.f_usualy;
            AR.f_vzdy += d.f_always;
            #region Využití pouze U_matrix
            for (int j = 0; j < 3; j++)
            {
                //bere se pouze znaménko prvku, proto je 3; 11 bin = 3 dec -> prevod na celé číslo
                byte n = (byte) ((d.U >> (j*2)) & 3);
                switch (n)
                {
                    case 2:
                        AR.U_vetsinou[j]++;
                        AR.U_vzdy[j]++;
                        break;
                    case 1:
                        AR.U_vzdy[j]++;
                        break;
                    default:
                        break;
                }
            }
            #endregion
            // Same two-level coding as U: 2 counts in both unbalance counters, 1 only in the
            // broader one, and any other value in neither.
            switch(d.unbalance)
            {
                case 2:
                    AR.UNB_vetsinou++;
                    AR.UNB_vzdy +=1;
                    break;
                case 1:
                    AR.UNB_vzdy += 1;
                    break;
                default:
                    break;
            }
            // A harmonic field counts as passing only when it holds uint.MaxValue; any other value
            // leaves the phase uncounted for this record.
            if (d.HarmU1 == uint.MaxValue)
                AR.Harm[0]++;
            if (d.HarmU2 == uint.MaxValue)
                AR.Harm[1]++;
            if (d.HarmU3 == uint.MaxValue)
                AR.Harm[2]++;

            // THD flags are one bit per phase (bits 0-2). The flicker flags below use bits 4-6.
            if ((d.THD & 0x01) != 0)
                AR.THD[0]++;
            if ((d.THD & 0x02) != 0)
                AR.THD[1]++;
            if ((d.THD & 0x04) != 0)
                AR.THD[2]++;

            // Flicker is counted only for records whose config has these exact Tshort/Tlong
            // values; FlickerOK then marks the week as having flicker data. A null config skips
            // flicker, and the record still counts in PocetMereni.
            if(d.config!=null && d.config.FlickerTshort==10 && d.config.FlickerTlong==12)
            {
                if ((d.flicker & 0x10) != 0)
                    AR.flicker[0]++;
                if ((d.flicker & 0x20) != 0)
                    AR.flicker[1]++;
                if ((d.flicker & 0x40) != 0)
                    AR.flicker[2]++;
                AR.FlickerOK = true;
            }
        }
        
        // Projde heuviářský archiv a aktualizuje informace o aktuálním týdnu - použije se v případě že nemám k dispozici
        //v reálném čase statistiku od třetího stupně výpočtu power quality
        private void AddToRec(SmpArchiveMainDB d)
        {
            #region Kontroly platnosti dat
            // Times are recorded before the validity checks, so a rejected record still extends
            // the week's time span even though it adds no counts.
            AR.CasPoslednihoZaznamu = d.key.Time;
            if (AR.CasPrvnihoZaznamu == DateTime.MinValue)
                AR.CasPrvnihoZaznamu = d.key.Time;
            if (d.conf.arcConfig.RecInterval < 0)
                return;
            if (d.conf.arcConfig.RecInterval < 15)
                return;
            if (float.IsNaN(d.avg_uLL1c))
                return;
            if (float.IsNaN(d.avg_uLL2c))
                return;
            if (float.IsNaN(d.avg_uLL3c))
                return;
            if (float.IsNaN(d.avg_uLN1c))
                return;
            if (float.IsNaN(d.avg_uLN2c))
                return;
            if (float.IsNaN(d.avg_uLN3c))
                return;
            if (d.fdb == null)
                return;
            if (d.Flicker_Unbalancedb == null)
                return;
            if (float.IsNaN(d.Flicker_Unbalancedb.UNBuc))
                return;
            if (d.HarmU == null)
                return;
            if (d.HarmU.Length < 3)
                return;
            if (d.HarmU[0].Length < 25)
                return;
            if (d.HarmU[1].Length < 25)
                return;
            if (d.HarmU[2].Length < 25)
                return;
            if (float.IsNaN(d.avg_uTHD1c))
                return;
            if (float.IsNaN(d.avg_uTHD2c))
                return;
            if (float.IsNaN(d.avg_uTHD3c))
                return;
            #endregion
            // BadConfig is cleared only after every check has passed. If the frequency counts then
            // sum to zero, the record is dropped without raising PocetMereni, and such a week ends
            // as Nedostatek_dat rather than Konfigurace.
            AR.BadConfig = false;
            //PF
            int f_count = d.fdb.f_above + d.fdb.f_below + d.fdb.f_always;
            if (f_count == 0)
                return;
            AR.PocetMereni++;
            AR.f_count += d.fdb.f_above + d.fdb.f_below + d.fdb.f_always;
            AR.f_vetsinou += d.fdb.f_mostly;
            AR.f_vzdy += d.fdb.f_always;
            
            //převod hodnot k nekontrolovaným bodům.
            float multiplyer;
            float[] tmp = new float[3];
            
            SmpPQSettingsDB set = d.conf.pqSetting;
            // Bit 0 of pqSetup selects line-to-line voltages with an extra sqrt(3) in the scale;
            // otherwise line-to-neutral voltages are used. Example: MTNc 1, NomU 400 gives a
            // line-to-neutral multiplier of 25, so an average of 230 becomes 5750 before it is
            // compared with the bands.
            if ((set.pqSetup & 0x01) != 0) //UL
            {
                multiplyer = 10000.0F / (d.conf.installConfig.MTNc * d.conf.installConfig.NomU *
                                         (float) Math.Sqrt(3));
                tmp[0] = d.avg_uLL1c * multiplyer;
                tmp[1] = d.avg_uLL2c * multiplyer;
                tmp[2] = d.avg_uLL3c * multiplyer;
            }
            else
            {
                multiplyer = 10000.0F / (d.conf.installConfig.MTNc * d.conf.installConfig.NomU);
                tmp[0] = d.avg_uLN1c * multiplyer;
                tmp[1] = d.avg_uLN2c * multiplyer;
                tmp[2] = d.avg_uLN3c * multiplyer;
            }

            for (int j = 0; j < 3; j++)
            {
                // The narrow "most" band is counted only inside the wide "all" band, so U_vetsinou
                // can never exceed U_vzdy for a phase.
                if (tmp[j] >= set.U_allLowBand && tmp[j] <= set.U_allHighBand)
                {
                    AR.U_vzdy[j]++;
                    if (tmp[j] >= set.U_mostLowBand && tmp[j] <= set.U_mostHighBand)
                        AR.U_vetsinou[j]++;
                }
            }
            // Unbalance is scaled by 100 and uses the same nested scheme: the mostly-limit is
            // counted only when the always-limit is met.
            float tmpf = d.Flicker_Unbalancedb.UNBuc * 100.0F;
            if (tmpf <= set.UNB_U_allLimit)
            {
                AR.UNB_vzdy ++;
                if (tmpf <= set.UNB_U_mostLimit)
                    AR.UNB_vetsinou++;

            }

            bool[] bHarmS = new bool[3]; //Jsou všechny harmonické pod PQ limitem
            for(int j=0; j<3;j++)
            {
                bHarmS[j] = true;
            }
            // Harmonics always use the line-to-neutral scale, whatever pqSetup selects for the
            // voltage bands.
            multiplyer = 10000.0F / (d.conf.installConfig.MTNc * d.conf.installConfig.NomU);
            // Orders 1 to 24 are checked, and a limit of 0 disables an order. A single order above
            // its limit fails that phase for this record. Index 24 must exist in harm_Limit and in
            // each HarmU row, which the length checks above guarantee for HarmU.
            for (int i = 1; i < 25; i++)
            {
                if (set.harm_Limit[i] != 0)
                {
                    tmp[0] = d.HarmU[0][i] * multiplyer;
                    tmp[1] = d.HarmU[1][i] * multiplyer;
                    tmp[2] = d.HarmU[2][i] * multiplyer;
                    if (tmp[0] > set.harm_Limit[i])
                        bHarmS[0] = false;
                    if (tmp[1] > set.harm_Limit[i])
                        bHarmS[1] = false;
                    if (tmp[2] > set.harm_Limit[i])
                        bHarmS[2] = false;
                }

            }
            if (bHarmS[0])
                AR.Harm[0]++;
            if (bHarmS[1])
                AR.Harm[1]++;
            if (bHarmS[2])
                AR.Harm[2]++;

            // THD is scaled by 100 and compared per phase with one shared limit.
            if (d.avg_uTHD1c * 100.0F <= set.THDU_Limit)
                AR.THD[0]++;
            if (d.avg_uTHD2c * 100.0F <= set.THDU_Limit)
                AR.THD[1]++;
            if (d.avg_uTHD3c * 100.0F <= set.THDU_Limit)
                AR.THD[2]++;

            if (d.conf.config.FlickerTshort == 10 && d.conf.config.FlickerTlong == 12)//Kontrola v konfiguraci!
            {
                // The stored limit is divided by 100 before it is compared with the Plt values.
                float limit = set.Plt_mostLimit / 100f;
                // A Plt above 9500 or a NaN value counts as passing.
                if (d.Flicker_Unbalancedb.flikr_Plt1 <= limit || d.Flicker_Unbalancedb.flikr_Plt1 > 9500 || float.IsNaN(d.Flicker_Unbalancedb.flikr_Plt1c))
                    AR.flicker[0]++;
                if (d.Flicker_Unbalancedb.flikr_Plt2 <= limit || d.Flicker_Unbalancedb.flikr_Plt2 > 9500 || float.IsNaN(d.Flicker_Unbalancedb.flikr_Plt2c))
                    AR.flicker[1]++;
                if (d.Flicker_Unbalancedb.flikr_Plt3 <= limit || d.Flicker_Unbalancedb.flikr_Plt3 > 9500 || float.IsNaN(d.Flicker_Unbalancedb.flikr_Plt3c))
                    AR.flicker[2]++;
                AR.FlickerOK = true;
            }
            else
            {
                // With a non-matching flicker configuration, every phase is counted as passing,
                // but FlickerOK stays false. ARtoWS then reports flicker as 0 and leaves it out of
                // the verdict.
                AR.flicker[0]++;
                AR.flicker[1]++;
                AR.flicker[2]++;
            }
        }
        

        /// <summary>
        /// Closes the current week. It appends exactly one TWeekStatus to WSlist and always ends by
        /// resetting AR, so it must run once per week boundary and once after the last record.
        /// </summary>
        private void ARtoWS()
        {
            TWeekStatus weekStat = new TWeekStatus();
            // A week with no counted records, or one where no record cleared BadConfig, is emitted
            // without percentages. Its status is Konfigurace when the configuration was bad and
            // Nedostatek_dat otherwise.
            if (AR.PocetMereni == 0 || AR.BadConfig)
            {
                weekStat.FlickerOK = false;
                weekStat.OK = false;
                weekStat.PocetMereni = 0;
                weekStat.BadConfig = AR.BadConfig;
                weekStat.PlatnaData = false;
                // In calendar mode the start is the Monday of the last record's week, keeping that
                // record's time of day. In continuous mode it is the first record's time.
                if (KalendarniTyden)
                    weekStat.CasZacatkuTydne = GetStartWeek(AR.CasPoslednihoZaznamu);
                else
                    weekStat.CasZacatkuTydne = AR.CasPrvnihoZaznamu;
                weekStat.CasKonceTydne = AR.CasPoslednihoZaznamu;
                if (weekStat.BadConfig)
                    weekStat.Status = EPQStatusTydne.Konfigurace;
                else
                    weekStat.Status = EPQStatusTydne.Nedostatek_dat;
                WSlist.Add(weekStat);
                ClearActRec();
                return;
            }
            int nr = AR.PocetMereni;
            bool PQOK = true ;
            weekStat.PlatnaData = true;
            weekStat.BadConfig = AR.BadConfig;
            if (KalendarniTyden)
                weekStat.CasZacatkuTydne = GetStartWeek(AR.CasPoslednihoZaznamu);
            else
                weekStat.CasZacatkuTydne = AR.CasPrvnihoZaznamu;
            weekStat.CasKonceTydne = AR.CasPoslednihoZaznamu;
            weekStat.PocetMereni = nr;
            // All percentages are counts divided by the number of counted records, except
            // frequency, which is divided by the summed frequency bucket count.
            weekStat.f_vzdy = (float) AR.f_vzdy/(float) AR.f_count*100.0F;
            weekStat.f_vetsinou = (float) AR.f_vetsinou/(float) AR.f_count*100.0F;
            
            for (int i = 0; i < 3; i++)
            {
                weekStat.U_vzdy[i] = (float)AR.U_vzdy[i]/(float) nr*100.0F;
                weekStat.U_vetsinou[i] = (float)AR.U_vetsinou[i]/(float) nr*100.0F;
                weekStat.THD[i] = (float) AR.THD[i]/(float) nr*100.0F;
                weekStat.Harm[i] = (float) AR.Harm[i]/(float) nr*100.0F;
                weekStat.flicker[i] = (float) AR.flicker[i]/(float) nr*100.0F;
            }
            weekStat.UNB_vetsinou = (float) AR.UNB_vetsinou/(float) nr*100.0F;
            weekStat.UNB_vzdy = (float) AR.UNB_vzdy/(float) nr*100.0F;

            // Frequency passes only if every bucket entry fell in the always bucket and at least
            // 95 % fell in the mostly bucket.
            if (AR.f_vzdy == AR.f_count)
            {
                if (!((float) AR.f_vetsinou/(float) AR.f_count >= 0.95))
                    PQOK = false;
            }
            else
                PQOK = false;
            
            // Voltage needs every record inside the wide band on all three phases, plus at least
            // 95 % inside the narrow band per phase. Example: nr = 100 with U_vetsinou 94 on any
            // phase fails the week.
            if (AR.U_vzdy[0] == nr && AR.U_vzdy[1] == nr && AR.U_vzdy[2] == nr)
            {
                if ((float) AR.U_vetsinou[0]/(float) nr < 0.95)
                    PQOK = false;
                if ((float) AR.U_vetsinou[1]/(float) nr < 0.95)
                    PQOK = false;
                if ((float) AR.U_vetsinou[2]/(float) nr < 0.95)
                    PQOK = false;
            }
            else
                PQOK = false;

            if (AR.UNB_vzdy == nr)
            {
                if ((float) AR.UNB_vetsinou/(float) nr < 0.95)
                    PQOK = false;
            }
            else
                PQOK = false;
            
            // Harmonics and THD have no all-records rule; each phase only needs at least 95 % of
            // records passing.
            if ((float) AR.Harm[0]/(float) nr < 0.95)
                PQOK = false;
            if ((float) AR.Harm[1]/(float) nr < 0.95)
                PQOK = false;
            if ((float) AR.Harm[2]/(float) nr < 0.95)
                PQOK = false;

            if ((float) AR.THD[0]/(float) nr < 0.95)
                PQOK = false;
            if ((float) AR.THD[1]/(float) nr < 0.95)
                PQOK = false;
            if ((float) AR.THD[2]/(float) nr < 0.95)
                PQOK = false;

            // These lines repeat the flicker percentages already computed in the loop. When
            // flicker data exists, every record must pass on every phase, so a single failing
            // record fails the week.
            if (AR.FlickerOK)
            {
                weekStat.flicker[0] = (float) AR.flicker[0]/(float) nr*100.0F;
                weekStat.flicker[1] = (float) AR.flicker[1]/(float) nr*100.0F;
                weekStat.flicker[2] = (float) AR.flicker[2]/(float) nr*100.0F;

                if (AR.flicker[0] != nr || AR.flicker[1] != nr || AR.flicker[2] != nr)
                    PQOK = false;
            }
            else
            {
                weekStat.flicker[0] = 0;
                weekStat.flicker[1] = 0;
                weekStat.flicker[2] = 0;
            }
            weekStat.FlickerOK = AR.FlickerOK;
            AR.OK = PQOK;
            weekStat.OK = PQOK;
            if (PQOK)
                weekStat.Status = EPQStatusTydne.OK;
            else
                weekStat.Status = EPQStatusTydne.PQ_Nevyhovuje;
            WSlist.Add(weekStat);
            ClearActRec();
        }

        /// <summary>
        /// Merges consecutive weeks with the same status into one TPQStatus period. A gap between
        /// weeks adds a Nedostatek_dat period running from the previous period's end to the next
        /// week's start. Because prevStatus then becomes Nedostatek_dat, a following no-data week
        /// extends that gap period instead of starting a new one.
        /// </summary>
        private void WStoPQStatus()
        {
            // With no weeks, PQSlist stays empty.
            if (WSlist.Count == 0)
                return;
            
            TPQStatus stat = new TPQStatus();
            TPQStatus tmpstat;
            stat.StartTime = WSlist[0].CasZacatkuTydne;
            stat.EndTime = WSlist[0].CasKonceTydne;
            stat.Status = WSlist[0].Status;
            int tmpWtd, tmpActiveWtd;
            EPQStatusTydne prevStatus = WSlist[0].Status;
            if (KalendarniTyden)
            {
                #region Kalendářní týdny

                tmpActiveWtd = GetCurWeek(WSlist[0].CasZacatkuTydne);
                for (int i = 1; i < WSlist.Count; i++)
                {
                    tmpWtd = GetCurWeek(WSlist[i].CasZacatkuTydne);
                    // A gap is detected only when the week number jumps forward by more than one.
                    // A drop in the number, as at a year change, never adds a gap period.
                    if (tmpWtd > tmpActiveWtd + 1 && tmpWtd != 0) //Rozdíl v týdnech je větší než 1
                    {
                        PQSlist.Add(stat);
                        tmpstat = stat;
                        stat = new TPQStatus();
                        stat.StartTime = tmpstat.EndTime;
                        stat.EndTime = WSlist[i].CasZacatkuTydne;
                        stat.Status = EPQStatusTydne.Nedostatek_dat;
                        prevStatus = EPQStatusTydne.Nedostatek_dat;

                    }
                    // The check runs after any gap insertion, so a week is compared with the gap's
                    // status rather than with the week before the gap.
                    if (WSlist[i].Status == prevStatus)
                        stat.EndTime = WSlist[i].CasKonceTydne;
                    else
                    {
                        PQSlist.Add(stat);
                        stat = new TPQStatus();
                        stat.StartTime = WSlist[i].CasZacatkuTydne;
                        stat.EndTime = WSlist[i].CasKonceTydne;
                        stat.Status = WSlist[i].Status;
                        prevStatus = WSlist[i].Status;
                    }
                    tmpActiveWtd = tmpWtd;
                }
                // Adds the period still open after the loop, so the last run is always included.
                PQSlist.Add(stat);

                #endregion
            }
            else
            {
                #region Plynulé týdny

                for (int i = 1; i < WSlist.Count; i++)
                {
                    TimeSpan tst = WSlist[i].CasZacatkuTydne.Subtract(stat.EndTime);
                    // TimeSpan.Days counts whole days only, so a gap of 6 days 23 hours is not
                    // treated as a gap.
                    if (tst.Days >= 7) //Týdny jsou víc než týden od sebe
                    { 
                        PQSlist.Add(stat);
                        tmpstat = stat;
                        stat = new TPQStatus();
                        stat.StartTime = tmpstat.EndTime;
                        stat.EndTime = WSlist[i].CasZacatkuTydne;
                        stat.Status = EPQStatusTydne.Nedostatek_dat;
                        prevStatus = EPQStatusTydne.Nedostatek_dat;
                    }
                    if (WSlist[i].Status == prevStatus)
                        stat.EndTime = WSlist[i].CasKonceTydne;
                    else
                    {
                        PQSlist.Add(stat);
                        stat = new TPQStatus();
                        stat.StartTime = WSlist[i].CasZacatkuTydne;
                        stat.EndTime = WSlist[i].CasKonceTydne;
                        stat.Status = WSlist[i].Status;
                        prevStatus = WSlist[i].Status;
                    }
                }
                PQSlist.Add(stat);

                #endregion
            }
        }
        #region pomocne metody pro cas
        /// <summary>
        /// BadConfig starts true so it stays set only when no record of the week had a usable
        /// configuration.
        /// </summary>
        private void ClearActRec()
        {
            // BadConfig starting true is documented above. The time fields start at MinValue
            // because the AddToRec overloads use that value to detect the first record of a week.
            AR.CasPoslednihoZaznamu = DateTime.MinValue;
            AR.CasPrvnihoZaznamu = DateTime.MinValue;
            AR.BadConfig = true;
            AR.Pripraveno = 0;
            AR.PocetMereni = 0;
            AR.f_vzdy = 0;
            AR.f_vetsinou = 0;
            AR.f_count = 0;
            for (int i = 0; i < 3; i++)
                AR.U_vzdy[i] = AR.U_vetsinou[i] = AR.THD[i] = AR.Harm[i] = AR.flicker[i] = 0;
            AR.UNB_vzdy = 0;
            AR.UNB_vetsinou = 0;
            AR.FlickerOK = false;
            AR.OK = false;
        }
       

        /// <summary>
        /// Metoda vrací cislo týdne z datumu
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public int GetCurWeek(DateTime time)
        {
            // Computes the week number from the day of the year and an offset derived from the
            // two-digit year. Example: 8 January 2024 gives y = 24, Temp = (24 + 5 + 6) % 7 = 0,
            // and floor((8 - 1 + 0) / 7) + 1 = week 2. The result is always at least 1.
            int days = time.DayOfYear;
            int y = time.Year % 100;
            int Temp = (y + 5 + (y + 3) / 4) % 7;
            double wof = Convert.ToInt32(Math.Floor((double)((days - 1 + Temp)) / 7));
            int week = Convert.ToInt32(wof) + 1;
            return week;
        }

        /// <summary>
        /// Vypočítá počátek v aktuálním týdnu z datumu.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DateTime GetStartWeek(DateTime time)
        {
            // DayOfWeek numbers Sunday as 0. Shifting by 6 modulo 7 makes Monday 0 and Sunday 6,
            // so a Wednesday (3) moves back 2 days to Monday. The time of day is kept.
            int day = Convert.ToInt16(time.DayOfWeek);
            day = (day + 6) % 7;
            return time.AddDays(-day);
        }
        #endregion



        /// <summary>
        /// Resets all state, then groups records in the order they arrive, so the input must be
        /// sorted by time; otherwise one week can be split into several. Null or empty input
        /// returns with both lists empty.
        /// </summary>
        private void CreateWSlist(XPCollection<SmpArchivePQMainDB> data, bool KalendarniTyden)
        {
            WSlist.Clear();
            ClearActRec();
            PQSlist.Clear();
            this.KalendarniTyden = KalendarniTyden;
            if (data == null)
                return;
            if (data.Count == 0)
                return;
            
            int cw;
            if (KalendarniTyden)
            {
                #region Přepočet podle kalendářního týdne
                cw = GetCurWeek(data[0].key.Time);
                //Kontrola dat pomocí týdnu
                for(int i=0; i<data.Count; i++)
                {
                    // A new calendar week starts whenever the week number differs from the current
                    // one. The week is closed first, then the record is added to the fresh
                    // accumulator.
                    int tmpw = GetCurWeek(data[i].key.Time);
                    if(tmpw==cw)
                        AddToRec(data[i]);
                    else
                    {
                        ARtoWS();
                        cw = tmpw;
                        AddToRec(data[i]);
                    }
                }
                ARtoWS();
                #endregion
            }
            else
            {
                #region Přepočet podle plynulého týdnu
                SmpArchiveDBKey key00 = data[0].key;
                DateTime time = key00.Time;
                // A continuous week is anchored at the day of the year of its first record;
                // records fewer than 7 days away stay in it. Example: base 10 keeps day 16 but
                // starts a new week at day 17. Across a year change the distance is large, for
                // example 364 to 2 gives 362, so a new week starts.
                int base_day = time.DayOfYear;
                for(int i=0; i<data.Count; i++)
                {
                    int tmp = data[i].key.Time.DayOfYear;
                    if(Math.Abs(tmp-base_day)<7)
                        AddToRec(data[i]);
                    else
                    {
                        ARtoWS();
                        base_day = tmp;
                        AddToRec(data[i]);
                    }
                }
                // Closes the last open week before the periods are built.
                ARtoWS();
                #endregion
            }
            WStoPQStatus();
        }

        /// <summary>
        /// Follows the same grouping steps as the overload above. Overload resolution sends these
        /// records to the AddToRec version that validates raw averages against the PQ settings.
        /// </summary>
        private void CreateWSlist(XPCollection<SmpArchiveMainDB> data, bool KalendarniTyden)
        {
            WSlist.Clear();
            ClearActRec();
            PQSlist.Clear();
            this.KalendarniTyden = KalendarniTyden;
            if (data == null)
                return;
            if (data.Count == 0)
                return;
            
            int cw;
            if (KalendarniTyden)
            {
                #region Přepočet podle kalendářního týdne
                cw = GetCurWeek(data[0].key.Time);
                //Kontrola dat pomocí týdnu
                for(int i=0; i<data.Count; i++)
                {
                    int tmpw = GetCurWeek(data[i].key.Time);
                    if(tmpw==cw)
                        AddToRec(data[i]);
                    else
                    {
                        ARtoWS();
                        cw = tmpw;
                        AddToRec(data[i]);
                    }
                }
                ARtoWS();
                #endregion
            }
            else
            {
                #region Přepočet podle plynulého týdnu
                SmpArchiveDBKey key00 = data[0].key;
                DateTime time = key00.Time;
                int base_day = time.DayOfYear;
                for(int i=0; i<data.Count; i++)
                {
                    int tmp = data[i].key.Time.DayOfYear;
                    if(Math.Abs(tmp-base_day)<7)
                        AddToRec(data[i]);
                    else
                    {
                        ARtoWS();
                        base_day = tmp;
                        AddToRec(data[i]);
                    }
                }
                ARtoWS();
                #endregion
            }
            WStoPQStatus();
        }

        private PqStatistics CreatePQStatus(XPCollection<SmpArchivePQMainDB> data, bool KalendarniTyden)
        {
            CreateWSlist(data, KalendarniTyden);
            // The returned PqStatistics receives this instance's two list objects directly.
            return new PqStatistics(PQSlist, WSlist);
        }

        private PqStatistics CreatePQStatus(XPCollection<SmpArchiveMainDB> data, bool KalendarniTyden)
        {
            CreateWSlist(data, KalendarniTyden);
            return new PqStatistics(PQSlist, WSlist);
        }

        /// <summary>
        /// Each call creates its own PqWeek, so no state is shared between calls.
        /// </summary>
        public static PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchiveMainDB> data,bool KalendarniTyden)
        {
            PqWeek week = new PqWeek();
            return week.CreatePQStatus(data, KalendarniTyden);
        }

        public static PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchivePQMainDB> data, bool KalendarniTyden)
        {
            PqWeek week = new PqWeek();
            return week.CreatePQStatus(data, KalendarniTyden);
        }

        /// <summary>
        /// Per-week accumulator. Most counters hold how many counted records passed a check; only
        /// frequency counts buckets. Pripraveno is reset by ClearActRec, and none of the code shown
        /// reads it.
        /// </summary>
        private class TActRec
        {
            public DateTime CasPoslednihoZaznamu;
            public DateTime CasPrvnihoZaznamu;
            public int Pripraveno;
            public bool BadConfig;
            public int PocetMereni;
            public int f_vzdy;
            public int f_vetsinou;
            public int f_count;
            public int[] U_vzdy = new int[3];
            public int[] U_vetsinou = new int[3];
            public int[] THD = new int[3];
            public int[] Harm = new int[3];
            public int[] flicker = new int[3];
            public int UNB_vzdy;
            public int UNB_vetsinou;
            public bool FlickerOK;
            public bool OK;
        }
    }
}
