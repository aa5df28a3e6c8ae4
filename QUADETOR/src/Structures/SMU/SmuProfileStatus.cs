/*
 * Parses and rebuilds an 88-byte status record made of two lists of four SmuMaxValue entries,
 * followed by three packed times and four single bytes. fromByteArray checks the length, rewinds
 * the cursor and cuts out each SmuMaxValue with read_ByteArray(SmuMaxValue.Length), so the list
 * layout depends on that constant. The times are converted with QUADETORTime.packedTimeToDateTime.
 * toByteArray joins the eight entries' own encodings and then appends the trailing fields in the
 * same order, using dateTimeToPackedTime for the times.
 */
using DevExpress.Xpo;
using QUADETOR.Communication;
using QUADETOR.Types;
using System;
using System.Collections.Generic;

namespace QUADETOR.Structures.SMU
{
    public class SmuProfileStatus : QuadetorStructure
    {

        private List<SmuMaxValue> _SmaxI;
        public List<SmuMaxValue> SmaxI
        {
            get { return _SmaxI; }
            set
            {
                SetPropertyValue("SMaxI", ref _SmaxI, value);
            }
        }
        private List<SmuMaxValue> _MmaxI;
        public List<SmuMaxValue> MmaxI
        {
            get { return _MmaxI; }
            set
            {
                SetPropertyValue("MMaxI", ref _MmaxI, value);
            }
        }


        public SmuProfileStatus(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmuProfileStatus", 88);

            structure.counter = 0;

            // The lists are assigned to the backing fields directly, so SetPropertyValue is not
            // called for them during parsing, unlike the time and byte properties set below.
            this._SmaxI = new List<SmuMaxValue>(4);
            for (int i = 0; i < 4; i++)
            {
                // The four SmaxI entries come first in the buffer and the four MmaxI entries after
                // them. Each read advances the cursor by SmuMaxValue.Length.
                this._SmaxI.Add(new SmuMaxValue(structure.read_ByteArray(SmuMaxValue.Length)));
            }

            this._MmaxI = new List<SmuMaxValue>(4);
            for (int i = 0; i < 4; i++)
            {
                this._MmaxI.Add(new SmuMaxValue(structure.read_ByteArray(SmuMaxValue.Length)));
            }


            // Sixteen bytes follow the eight entries. These are two 4-byte packed times, then four
            // single bytes in the order SProfileCreated, MProfileCreated, CreatingSProfile,
            // CreatingMProfile, then a final 4-byte packed time.
            this.SProfileTime = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes);
            this.MProfileTime = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes);
            this.SProfileCreated = structure.read_u8();
            this.MProfileCreated = structure.read_u8();
            this.CreatingSProfile = structure.read_u8();
            this.CreatingMProfile = structure.read_u8();
            this.ProfileClearTime = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes);


        }
        private DateTime _SProfileTime;
        public DateTime SProfileTime
        {
            get
            {
                return _SProfileTime;
            }
            set
            {
                SetPropertyValue("SProfileTime", ref _SProfileTime, value);
            }
        }
        private DateTime _MProfileTime;
        public DateTime MProfileTime
        {
            get
            {
                return _MProfileTime;
            }
            set
            {
                SetPropertyValue("MProfileTime", ref _MProfileTime, value);
            }
        }
        private byte _SProfileCreated;
        public byte SProfileCreated
        {
            get
            {
                return _SProfileCreated;

            }
            set
            {
                SetPropertyValue("SProfileTCreated", ref _SProfileCreated, value);
            }
        }
        private byte _MProfieCreated;
        public byte MProfileCreated
        {
            get
            {
                return _MProfieCreated;
            }
            set
            {
                SetPropertyValue("MProfileCreated", ref _MProfieCreated, value);
            }
        }
        private byte _CreatingSProfile;
        public byte CreatingSProfile
        {
            get
            {
                return _CreatingSProfile;
            }
            set
            {
                SetPropertyValue("CreatingSProfile", ref _CreatingSProfile, value);
            }
        }

        /// <summary>
        /// The order of fields in the class differs from the wire order. Only the sequence in
        /// fromByteArray and toByteArray fixes the layout.
        /// </summary>
        private DateTime _ProfileClearedTime;
        public DateTime ProfileClearTime
        {
            get
            {
                return _ProfileClearedTime;
            }
            set
            {
                SetPropertyValue("ProfileClearedTime", ref _ProfileClearedTime, value);
            }
        }
        private byte _CreatingMProfile;
        public byte CreatingMProfile
        {
            get
            {
                return _CreatingMProfile;
            }
            set
            {
                SetPropertyValue("CreatingMProfile", ref _CreatingMProfile, value);
            }
        }

        public override ByteArray toByteArray()
        {
            ByteArray retval = new ByteArray(88);
            retval.counter = 0;

            for (int i = 0; i < 4; i++)
            {
                // SmaxI and MmaxI must each hold at least four entries, or the List indexer
                // throws. Each entry's encoding is joined onto retval with the ByteArray +
                // operator.
                retval += SmaxI[i].toByteArray();
            }
            for (int i = 0; i < 4; i++)
            {
                retval += MmaxI[i].toByteArray();
            }

            retval.append_ByteArray(Types.QUADETORTime.dateTimeToPackedTime(this.SProfileTime));
            retval.append_ByteArray(Types.QUADETORTime.dateTimeToPackedTime(this.MProfileTime));
            retval.append_u8(this.SProfileCreated);
            retval.append_u8(this.MProfileCreated);
            retval.append_u8(this.CreatingSProfile);
            retval.append_u8(this.CreatingMProfile);
            retval.append_ByteArray(Types.QUADETORTime.dateTimeToPackedTime(this.ProfileClearTime));
            return retval;
        }
    }
}
