/*
 * Stores one SMU maximum as a timestamp and an unsigned value in XPO; it has no byte form, since
 * both conversions throw NotSupportedException.
 */
using System;
using DevExpress.Xpo;

namespace QUADETOR.Structures.Xpo
{
    /// <summary>
    /// Maximum for SMU
    /// </summary>
    [XpoPersistent("SmuMaxValues")]
    public class PersistentSmuMaxValue : XpoQuadetorStructure
    {
        /// <summary>
        /// Only a session constructor exists, so every instance belongs to a session and Save
        /// persists it there.
        /// </summary>
        public PersistentSmuMaxValue(Session session)
            : base(session)
        {
        }

        DateTime _time;
        uint _value;

        public uint value
        {
            get { return _value; }
            set { SetPropertyValue<uint>("value", ref _value, value); }
        }

        public DateTime Time
        {
            get { return _time; }
            set { SetPropertyValue<DateTime>("Time", ref _time, value); }
        }



        public override Types.ByteArray toByteArray()
        {
            throw new NotSupportedException();
        }

        public override void fromByteArray(Types.ByteArray structure)
        {
            throw new NotSupportedException();
        }
    }
}
