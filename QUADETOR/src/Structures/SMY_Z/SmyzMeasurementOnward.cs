/*
 * Holds a single flags byte of a measurement record. fromByteArray passes 106 as the expected
 * length to checkNullAndLength but keeps only the first byte, and toByteArray emits that byte
 * alone.
 */
using System;
using System.Data.SqlTypes;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    /// <summary>
    /// trida pro smart dragon onward
    /// </summary>
    public class SmyzMeasurementOnward : QuadetorStructure
    {
        #region Datové položky

        private Byte _flags;

        #endregion

        #region Constructors
        public SmyzMeasurementOnward() : base()
        {
        }

        /// <summary>
        /// Konstruktor ze struktury
        /// </summary>
        /// <param name="structure"></param>
        public SmyzMeasurementOnward(QUADETOR.Structures.ByteArray structure)
        {
            fromByteArray(structure);
        }

        #endregion

        #region Implementace QuadetorStructure

        /// <summary>
        /// Konverze "na struktury" - na bytearray
        /// </summary>
        /// <returns></returns>
        public override QUADETOR.Structures.ByteArray toByteArray()
        {
            // The output is one byte long, so a round trip through toByteArray keeps only the
            // flags.
            QUADETOR.Structures.ByteArray ret = new QUADETOR.Structures.ByteArray(1);
            ret.counter = 0;
            ret.append_u8(_flags);

            return ret;
        }

        public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmyzMeasurementOnward", 106);
            // Resetting the counter makes the flags come from offset 0, whatever reads came before
            // on the same buffer.
            structure.counter = 0;
            _flags = structure.read_u8();
        }
        #endregion
    }
}
