/*
 * An XPO-persisted type with no byte form: both conversions throw NotSupportedException, so
 * instances come only from the constructors and serve as stored objects.
 */
using System;
using System.Data.SqlTypes;
using QUADETOR.Structures.SMP;
using QUADETOR.Structures.Xpo;
using QUADETOR.Types;
using DevExpress.Xpo;


namespace QUADETOR.Structures.Xpo
{
    [XpoPersistent("SmpMessageConfigType")]
    public class PersistentSmpMsgCfgIntType : XpoQuadetorStructure
    {

        /// <summary>
        /// The session constructor binds the new object to that XPO session.
        /// </summary>
        public PersistentSmpMsgCfgIntType(Session session)
            : base(session)
        {
        }

        public PersistentSmpMsgCfgIntType()
        {
        }

        public override ByteArray toByteArray()
        {
            throw new NotSupportedException();
        }

        public override void fromByteArray(ByteArray structure)
        {
            throw new NotSupportedException();
        }
    }
}
