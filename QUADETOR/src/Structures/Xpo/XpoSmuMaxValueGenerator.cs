/*
 * Builds persisted SMU maximum records from three raw memory blocks. One half of the result holds
 * power values; the other half holds values derived from current, voltage and an angle taken from
 * the power block. Each record is saved to the given session as it is created.
 */
using System;
using QUADETOR.Structures;
using QUADETOR.Structures.SMU;
using QUADETOR.Structures.SMU_IEC;
using QUADETOR.Types;
using DevExpress.Xpo;

namespace QUADETOR.Structures.Xpo
{
    public class XpoSmuMaxValueGenerator
    {
        /// <summary>
        /// Vygeneruje trvale uložitelný kód pro SmuPowerMaxValues
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static PersistentSmuMaxValue[] generateCrossed3SmuMaxValueArray(ByteArray pwrStruct, ByteArray currentStruct, ByteArray voltStruct, int memlen, DateTime last, UInt32 pdc, byte commrate, Session session, out DateTime pwrLast)
        {
            // Indexes 0 to memlen−1 hold power records and indexes memlen to 2·memlen−1 hold
            // derived ones; a derived entry whose value is 0 stays null, so callers must check for
            // nulls.
            PersistentSmuMaxValue[] sma = new PersistentSmuMaxValue[memlen * 2];
            DateTime last2;
            UInt32[] svaPwr = QUADETOR.Structures.XpoQuadetorStructureGenerator.generateSVAfromXpoStruct(pwrStruct, memlen);
            UInt32[] imax = QUADETOR.Structures.XpoQuadetorStructureGenerator.generateCrestFactoredSVAfromXpoStruct(currentStruct, memlen);
            UInt32[] umax = QUADETOR.Structures.XpoQuadetorStructureGenerator.generateCrestFactoredSVAfromXpoStruct(voltStruct, memlen);
            for (int i = 0; i < memlen; i++)
            {
                UInt32 temp = svaPwr[i];                
                sma[i] = new PersistentSmuMaxValue(session);
                // Timestamps count back from the end: with memlen 3 and pdc 15, indexes 0, 1 and 2
                // get last plus 45, 30 and 15 minutes.
                sma[i].Time = last.AddMinutes(pdc * (memlen - i));
                sma[i].value = temp;
                sma[i].Save();
            }
            // pwrLast is last plus pdc·memlen minutes, which is the time given to index 0.
            last2 = last.AddMinutes(pdc * memlen);
            DateTime[] maxt = new DateTime[memlen];
            UInt32[] max = new UInt32[memlen];            
            for (int i = 0; i < memlen; i++)
            {
                UInt32 temp, compa, compb, ccomp;
                temp = imax[i];
                compa = umax[i];                
                ccomp = temp;

                // The third value read is the u24 at 26 + (memlen − i − 1)·25 in the power block,
                // so with memlen 3 the reads go to offsets 76, 51 and 26 as i rises.
                compb = SMU_SVAtoAngleGenerator.generateSingleAngle(ccomp, pwrStruct.read_u24(2 + 24 + (memlen - (i + 1)) * 25), commrate * 16);

                // The voltage is raised to at least 100000 before the division.
                if (compa < 100000) compa = 100000;
                // The multiply happens first in 64 bits, so the fraction is kept; for example
                // 250000 / 100000 keeps 2.5 before the truncation.
                compa = (UInt32)(((UInt64)ccomp * compb) / ((UInt64)compa * 100));
                max[i] = compa;
                maxt[i] = last.AddMinutes(pdc * (memlen - i));
            }
            pwrLast = last2;
            int o = 0;
            for (int j = memlen; j < memlen * 2; j++)
            {
                if(max[o] > 0)
                {
                    sma[j] = new PersistentSmuMaxValue(session);
                    sma[j].Time = maxt[o];
                    sma[j].value = max[o];
                    sma[j].Save();
                }
                o++;
            }
            return sma;
        }

    }
}
