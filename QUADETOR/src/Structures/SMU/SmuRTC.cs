/*
 * Converts between a DateTime and a 7-byte BCD clock image. The bytes are seconds, minutes, hours,
 * one skipped byte, day, month and a two-digit year counted from 2000. Parsing and serializing
 * walk the same offsets, so the byte at index 3 is neither read nor written.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace QUADETOR.Structures.SMU
{
    public class SmuRTC : QuadetorStructure
    {
        private DateTime _insTime;

        public SmuRTC(ByteArray structure)
        {
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmuRTC", 7);
            structure.counter = 0;
            // Each byte is taken as two BCD digits, for example 0x59 as 59 seconds.
            int sec = ByteArray.BCDToDec(structure.read_u8());
            int min = ByteArray.BCDToDec(structure.read_u8());
            int hod = ByteArray.BCDToDec(structure.read_u8());
            // Steps over offset 3 without reading it.
            structure.counter += 1;
            int den = ByteArray.BCDToDec(structure.read_u8());
            int mes = ByteArray.BCDToDec(structure.read_u8());
            // Only years 2000-2099 fit. An impossible combination, such as day 31 in a 30-day
            // month, makes the DateTime constructor throw.
            int rok = ByteArray.BCDToDec(structure.read_u8()) + 2000;
            insTime = new DateTime(rok, mes, den, hod, min, sec);
        }

        public DateTime insTime
        {
            get { return _insTime; }
            set { SetPropertyValue<DateTime>("insTime", ref _insTime, value); }
        }

        public override ByteArray toByteArray()
        {
            // Year - 2000 must be 0-99 to fit two BCD digits; for example 13:07:59 is written as
            // 0x59, 0x07, 0x13.
            ByteArray ret = new ByteArray(7);
            ret.counter = 0;
            ret.append_u8(ByteArray.decToBCD(insTime.Second));
            ret.append_u8(ByteArray.decToBCD(insTime.Minute));
            ret.append_u8(ByteArray.decToBCD(insTime.Hour));
            ret.counter += 1;
            ret.append_u8(ByteArray.decToBCD(insTime.Day));
            ret.append_u8(ByteArray.decToBCD(insTime.Month));
            ret.append_u8(ByteArray.decToBCD(insTime.Year - 2000));
            return ret;
        }
    }
}
