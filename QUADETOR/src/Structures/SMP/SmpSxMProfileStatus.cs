/*
 * Parses a profile-status answer into two lists of four values, each with a timestamp, plus two
 * scalar fields and two timestamps. All parsing happens in the ByteArray constructor, reading
 * fields in sequence from offset 0. The fromByteArray and toByteArray overrides throw, so an
 * instance is filled only that way or through its setters. Each timestamp arrives as a 64-bit
 * big-endian millisecond count and is converted by QUADETORTime.milisecondsToTime.
 */
using System;
using System.Collections.Generic;
using QUADETOR.Types;
using System.ComponentModel;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    public class SmpSxMProfileStatus : QuadetorStructure
    {
        private List<UInt16MaxValueTime> _SMaxI;
        private List<UInt16MaxValueTime> _MMaxI;
        private UInt16 _SProfileDay;
        private DateTime _MProfileTime;
        private byte _SProfileCreated;
        private DateTime _ProfileClearTime;

        public SmpSxMProfileStatus(ByteArray profileStatusStructure)
        {
            // The buffer must hold 99 bytes: 4 × (u16 value + u64 time) = 40, another 40, then a
            // u16 day, a u64 time, a u8 flag and a u64 time.
            profileStatusStructure.counter = 0;
            // S Profile S Max
            _SMaxI = new List<UInt16MaxValueTime>();
            for (int i = 0; i < 4; ++i)
            {
                // C# evaluates arguments left to right, so each entry's 16-bit value is read
                // before its 64-bit time, matching the order on the wire.
                this.SMaxI.Add(new UInt16MaxValueTime(profileStatusStructure.read_u16_BE(), QUADETORTime.milisecondsToTime(
                    profileStatusStructure.read_u64_BE())));
            }
            // M Profile M Max
            _MMaxI = new List<UInt16MaxValueTime>();
            for (int i = 0; i < 4; ++i)
            {
                this.MMaxI.Add(new UInt16MaxValueTime(profileStatusStructure.read_u16_BE(), QUADETORTime.milisecondsToTime(
                    profileStatusStructure.read_u64_BE())));

            }
            // Profile Day
            this.SProfileDay = profileStatusStructure.read_u16_BE();
            // Profile time
            this.MProfileTime = QUADETORTime.milisecondsToTime(profileStatusStructure.read_u64_BE());
            // A single byte, unlike the 16- and 64-bit fields around it.
            this.SProfileCreated = profileStatusStructure.read_u8();
            this.ProfileClearTime = QUADETORTime.milisecondsToTime(profileStatusStructure.read_u64_BE());      
        }

        /// <summary>
        /// Leaves both lists null until they are assigned.
        /// </summary>
        public SmpSxMProfileStatus()
        {
        }

        public override ByteArray toByteArray()
        {
            throw new NotImplementedException("Joch");
        }

        public override void fromByteArray(ByteArray ba)
        {
            throw new NotImplementedException("Joch");
        }

        [Category("Set Profile")]
        public List<UInt16MaxValueTime> SMaxI
        {
            get { return _SMaxI; }
            set { SetPropertyValue<List<UInt16MaxValueTime>>("SMaxI", ref _SMaxI, value); }
        }

        [Category("Max Profile")]
        public List<UInt16MaxValueTime> MMaxI
        {
            get { return _MMaxI; }
            set { SetPropertyValue<List<UInt16MaxValueTime>>("MMaxI", ref _MMaxI, value); }
        }

        [Category("Set Profile")]
        public UInt16 SProfileDay
        {
            get { return _SProfileDay; }
            set { SetPropertyValue<UInt16>("SProfileDay", ref _SProfileDay, value); }
        }

        [Category("Max Profile")]
        public DateTime MProfileTime
        {
            get { return _MProfileTime; }
            set { SetPropertyValue<DateTime>("MProfileTime", ref _MProfileTime, value); }
        }

        [Category("Set Profile")]
        public byte SProfileCreated
        {
            get { return _SProfileCreated; }
            set { SetPropertyValue<byte>("SProfileTCreated", ref _SProfileCreated, value); }
        }

        public DateTime ProfileClearTime
        {
            get { return _ProfileClearTime; }
            set { SetPropertyValue<DateTime>("ProfileClearTime", ref _ProfileClearTime, value); }
        }
    }
}
