/*
 * Two fixed-size byte structures that round-trip between a byte block and arrays. SmyzTHDAHar
 * reads a 75-byte block as 3 single bytes followed by a 3 by 24 table. SmyzElmerEnergy keeps 48
 * raw bytes unchanged.
 */
using System;
using QUADETOR.Structures;
using QUADETOR.Types;
using DevExpress.Xpo;


namespace QUADETOR.Structures.SMY_Z
{
    public class SmyzTHDAHar : QuadetorStructure
    {
        private Byte[] _THD;
        private Byte[,] _Har;
        public SmyzTHDAHar(ByteArray structure)
        {
            fromByteArray(structure);
        }
        public override void fromByteArray(ByteArray structure)
        {
                structure.checkNullAndLength(structure, "SmyzTHDAHar", 75);
                structure.counter = 0;
                THD = new Byte[3];
                THD = structure.read_ByteArray(3).bytes;
                // Filled row by row, so Har[i, j] comes from offset 3 + i * 24 + j: Har[1, 0] is
                // byte 27 and Har[2, 23] byte 74.
                Har = new Byte[3, 24];
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 24; j++)
                    {
                        Har[i, j] = structure.read_u8();
                    }
                }
        }

        public byte[] THD
        {
            get { return _THD; }
            set { SetPropertyValue<byte[]>("THD", ref _THD, value); }
        }

        public byte[,] Har
        {
            get { return _Har; }
            set { SetPropertyValue<byte[,]>("Har", ref _Har, value); }
        }

        /// <summary>
        /// Writes THD, then the table in the same row order, rebuilding the 75-byte layout; THD
        /// must hold 3 bytes for that.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray res = new ByteArray(75);
            res.counter = 0;
            res.append_ByteArray(THD);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    res.append_u8(Har[i, j]);
                }
            }
            return res;
        }
    }


    public class SmyzElmerEnergy : QuadetorStructure
    {
        private byte[] _Arr;
        public SmyzElmerEnergy(ByteArray structure)
        {
            fromByteArray(structure);
        }
        public override void fromByteArray(ByteArray structure)
        {
                structure.checkNullAndLength(structure, "SmyzElmerEnergy",48);
                structure.counter = 0;
                Arr = new byte[48];
                Arr = structure.read_ByteArray(48).bytes;
        }
        public byte[] Arr
        {
            get { return _Arr; }
            set { SetPropertyValue<byte[]>("Arr", ref _Arr, value); }
        }

        /// <summary>
        /// Appends Arr as it stands, so the output holds whatever the array holds, 48 bytes after
        /// fromByteArray.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray res = new ByteArray(48);

            res.append_ByteArray(Arr);

            return res;
        }
    }
}
