/*
 * Holds a minimum and a maximum reading from an 8-byte record. The constructor parses it through
 * fromByteArray, taking min from offset 0 and max from offset 4, and toByteArray writes them back
 * in the same order into a new 8-byte buffer.
 */
using System;
using QUADETOR.Types;
using QUADETOR.Structures.Novar;
using QUADETOR.Structures;
using System.Data.SqlTypes;

namespace QUADETOR.Structures.Novar
{
    public class NovMeasMinMax : QuadetorStructure
    {
        private Int32 _min;
        private Int32 _max;

        public NovMeasMinMax(ByteArray structure)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// Two 32-bit values are read as unsigned and cast to Int32, so values above Int32.MaxValue
        /// appear negative; the cast back on write keeps the bits.
        /// </summary>
        public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
        {
            structure.checkNullAndLength(structure, "NovMeasMinMax", 8);
            structure.counter = 0;
            // For example, a stored 0xFFFFFFFF reads as -1 and is written back as 0xFFFFFFFF.
            min = (int)structure.read_u32();
            max = (int)structure.read_u32();

        }

        public override QUADETOR.Structures.ByteArray toByteArray()
        {
            QUADETOR.Structures.ByteArray str = new QUADETOR.Structures.ByteArray(8);
            str.counter = 0;
            str.append_u32((UInt32)min);
            str.append_u32((UInt32)max);
            return str;
        }

        public Int32 min
        {
            get { return _min; }
            set { SetPropertyValue("min", ref _min, value); }
        }
        public Int32 max
        {
            get { return _max; }
            set { SetPropertyValue("max", ref _max, value); }
        }
        

    }
}
