using System;
using System.Data.SqlTypes;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    /// <summary>
    /// Třída zapouzdřující délku proudu a povelu v SMY-Z.
    /// Pozn. tato třída se nepouživá. Slouží pouze jako ukázka implementace
    /// SmartDragonFrame.commandData && *.rxData - viz SmartDragonFrame.cs
    /// </summary>
    public class SmyzStatistics : QuadetorStructure
    {
        #region Constructors
        /// <summary>
        /// This structure holds no fields: reading only resets the counter and writing throws.
        /// </summary>
        public SmyzStatistics()
        {
        }

        public SmyzStatistics(QUADETOR.Structures.ByteArray structure)
        {
            fromByteArray(structure);
        }

        #endregion

        #region Implementace QuadetorStructure
        public override QUADETOR.Structures.ByteArray toByteArray()
        {
            throw new NotSupportedException();
        }

        public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
        {
            structure.counter = 0;
        }
        #endregion
    }

}
