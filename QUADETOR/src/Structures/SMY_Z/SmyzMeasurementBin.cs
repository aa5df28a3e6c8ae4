using System;
using System.Data.SqlTypes;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    /// <summary>
    /// Class for smart dragon read measurement in binary format.
    /// </summary>
    public class SmyzMeasurementBin : QuadetorStructure
    {

        #region Datové položky

        /// <summary>
        /// Only the first byte of the measurement record is kept.
        /// </summary>
        private Byte _finalmem;   // final measurement memory
        #endregion

        #region Constructors
        public SmyzMeasurementBin() : base()
        {
        }
        /// <summary>
        /// Konstruktor ze struktury
        /// </summary>
        /// <param name="structure"></param>
        public SmyzMeasurementBin(QUADETOR.Structures.ByteArray structure)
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
            // The write gives a single byte, not the 210-byte block required on read.
            QUADETOR.Structures.ByteArray ret = new QUADETOR.Structures.ByteArray(1);
            ret.counter = 0;

            ret.append_u8(_finalmem);

            return ret;
        }

        public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
        {
            // The record must be at least 210 bytes, but only its first byte is read.
            structure.checkNullAndLength(structure, "SmyzMeasurementBin", 210);
            structure.counter = 0;
            _finalmem = structure.read_u8();   // final measurement memory
        }
        #endregion
    }
}
