using System;
using log4net;

namespace QUADETOR.Types
{
    public class QUADETORTime
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(QUADETORTime));
        /// <summary>
        /// One second before 2000-01-01 00:00:00; a sentinel for times that are missing, unparsable
        /// or out of range, and the value every converter here returns on failure.
        /// </summary>
        public static readonly DateTime invalidTime = new DateTime(2000, 1, 1, 0, 0, 0) - new TimeSpan(0, 0, 1);

        /// <summary>
        /// Replaces any year outside 1999..9999 with invalidTime and logs it, so only times in that
        /// window reach storage.
        /// </summary>
        public static DateTime dateTimeToSQL(DateTime value)
        {
            DateTime tm = value;
            if (value.Year < 1999 || value.Year > 9999)
            {
                tm = invalidTime;
                log.Error("Time is invalid: " + value);
            }

            return tm;
        }
        /// <summary>
        /// Packed 4-byte time without seconds.
        /// </summary>
        public static DateTime packedTimeToDateTime(byte[] TPTime)
        {
            return packedTimeToDateTime(TPTime, 0);
        }

        /// <summary>
        /// This method performs conversion of device encoded time to DateTime format
        /// Value error can be returned in case of invalid date or time. In that case, 
        /// invalidTime is returned
        /// </summary>
        /// <param name="TPTime">byte[4] acquired from device, encoded as follows:
        ///     0  bits 0..4 Day, bits 5..7 Minute bits 4..6
        ///     1  bits 0..3 Month, bits 4..7 Minute bits 0..3
        ///     2  Year since 2000
        ///     3  Hour 0..23
        /// </param>
        /// <param name="second">Seconds of the time</param>
        /// <returns>Time converted to DateTime</returns>
        public static DateTime packedTimeToDateTime(byte[] TPTime, byte second)
        {
            // All four bytes 0xFF mean no time is set yet; checked before decoding because the
            // fields would otherwise decode to year 2255, month 15.
            if (TPTime[0] == 0xff && TPTime[1] == 0xff && TPTime[2] == 0xff &&
                TPTime[3] == 0xff) // for SMP type 44 (measured has not started 
                                   // time shows FFFFFFFF)
                return invalidTime;

            int year = TPTime[2] + 2000;
            int month = (TPTime[1] & 0x0F);
            int day = (TPTime[0] & 0x1F);
            int hour = (TPTime[3]);
            // The minute is split across two bytes: bits 5..7 of byte 0 move down by one to become
            // minute bits 4..6, and the high nibble of byte 1 gives bits 0..3. Example: minute 45
            // (0x2D) is stored as 0x40 in byte 0 and 0xD0 in byte 1, giving 0x20 + 0x0D = 45.
            int minute = ((TPTime[0] & 0xE0) >> 1) +
              ((TPTime[1] & 0xF0) >> 4);
            // A zero month or day means an empty field; it returns the sentinel without going
            // through the exception path.
            if (month == 0 || day == 0)
                return invalidTime;
            // Other impossible values, such as hour 24, day 31 in a 30-day month or minute 60 or
            // more, throw in the DateTime constructor and are turned into invalidTime here.
            try
            {
                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception e)
            {
                log.Error("Time conversion error", e);
                return invalidTime;
            }

        }
        /// <summary>
        /// Plain 4-byte packed form, without seconds.
        /// </summary>
        public static Byte[] dateTimeToPackedTime(DateTime time)
        {
            return dateTimeToPackedTime(time, false);
        }

        /// <summary>
        /// Creates device packed encoded time from DateTime value
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static Byte[] dateTimeToPackedTime(DateTime time, bool withSeconds)
        {
            // The sentinel is written back as all 0xFF bytes, the same pattern
            // packedTimeToDateTime reads as not set.
            if (time == invalidTime)
                return withSeconds ? new Byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }
                                   : new Byte[] { 0xFF, 0xFF, 0xFF, 0xFF };

            // With seconds the result is 5 bytes and the seconds go last; without, it is the plain
            // 4-byte packed form.
            if (withSeconds)
            {
                Byte[] retVal1 = new Byte[5];
                retVal1[4] = (Byte)time.Second;
                retVal1[2] = (Byte)((time.Year - 2000));
                // Shifting minute left by 4 overflows the byte on purpose, so the cast keeps only
                // minute bits 0..3 in the high nibble, next to the month.
                retVal1[1] = (Byte)((time.Minute << 4) + time.Month);
                // Minute bits 4..5 move up by one into bits 5..6 of byte 0; the day fills bits
                // 0..4. Years must lie in 2000..2255 to fit byte 2.
                retVal1[0] = (Byte)(((time.Minute & 0xF0) << 1) + time.Day);
                retVal1[3] = (Byte)time.Hour;
                
                return retVal1;

            }
            else
            {
                Byte[] retVal = new Byte[4];
                retVal[2] = (Byte)((time.Year - 2000));
                retVal[1] = (Byte)((time.Minute << 4) + time.Month);
                retVal[0] = (Byte)(((time.Minute & 0xF0) << 1) + time.Day);
                retVal[3] = (Byte)time.Hour;

                return retVal;
            }
        }
        //for supporting timestamp of maximum value with miliseconds precision
        //starting from year 2000


        /// <summary>
        /// Calculate time in miliseconds from start of millenia
        /// to given time.
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static ulong timeToMiliseconds(DateTime time)
        {
            DateTime tm = new DateTime(2000, 1, 1, 0, 0, 0);

            // Times before 2000 map to ulong.MaxValue, which milisecondsToTime reads back as
            // invalidTime.
            if (time.Ticks >= tm.Ticks)
            {
                return (ulong)(time - tm).TotalMilliseconds;
            }
            else
            {
                return ulong.MaxValue;
            }
        }
        /// <summary>
        /// Calculates date based on milliseconds from 
        /// start of the millenia.
        /// </summary>
        /// <param name="miliseconds"></param>
        /// <returns></returns>
        public static DateTime milisecondsToTime(ulong miliseconds)
        {
            if (miliseconds == ulong.MaxValue)
                return invalidTime;

            try
            {
                DateTime tm = new DateTime(2000, 1, 1, 0, 0, 0);
                // One millisecond is 10000 ticks. A value too large for DateTime throws and ends
                // in the catch, which returns invalidTime.
                long val = ((long)miliseconds) * 10000;
                val += tm.Ticks;

                return new DateTime(val);
            }
            catch (Exception ex)
            {
                log.Error("Invalid time value " + miliseconds);
                log.Debug(ex.Message, ex);
                return invalidTime;
            }
        }
        /// <summary>
        /// Six BCD bytes: year since 2000, month, day, hour, minute, second. Any failure returns
        /// 0001-01-01 01:01:01, not invalidTime.
        /// </summary>
        public static DateTime SMYZtimeToDateTime(byte[] SMYZtime)
        {
            try
            {
                int year = Structures.ByteArray.BCDToDec(SMYZtime[0]) + 2000;
                int month = Structures.ByteArray.BCDToDec(SMYZtime[1]);
                int day = Structures.ByteArray.BCDToDec(SMYZtime[2]);
                int hour = Structures.ByteArray.BCDToDec(SMYZtime[3]);
                int min = Structures.ByteArray.BCDToDec(SMYZtime[4]);
                int sec = Structures.ByteArray.BCDToDec(SMYZtime[5]);
                return new DateTime(year, month, day, hour, min, sec);
            }
            catch (Exception e)
            {
                log.Debug("Unsupported exception", e);
                return new DateTime(1, 1, 1, 1, 1, 1);
            }
        }
        /// <summary>
        /// Creates SMYZ encoded time from DateTime
        /// </summary>
        /// <param name="time">DateTime object to convert</param>
        /// <returns>Device SMYZ encoded, BCD formated </returns>
        public static Byte[] dateTimeToSMYZtime(DateTime time)
        {
            Byte[] retVal = new Byte[6];
            retVal[0] = Structures.ByteArray.decToBCD(time.Year - 2000);
            retVal[1] = Structures.ByteArray.decToBCD(time.Month);
            retVal[2] = Structures.ByteArray.decToBCD(time.Day);
            retVal[3] = Structures.ByteArray.decToBCD(time.Hour);
            retVal[4] = Structures.ByteArray.decToBCD(time.Minute);
            retVal[5] = Structures.ByteArray.decToBCD(time.Second);
            return retVal;

        }

    }
}
