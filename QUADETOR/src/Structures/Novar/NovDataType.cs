/*
 * Decodes and re-encodes a fixed 41-byte record. fromByteArray checks the length, rewinds the
 * buffer cursor and reads the fields in a fixed sequence into properties. toByteArray appends them
 * back in that same sequence into a new 41-byte ByteArray. Neither method carries field tags, so
 * the two must stay in step: moving, adding or resizing a field in one without the other shifts
 * every later field. All two-byte fields use read_u16 and append_u16, not the _BE variants used by
 * the other structures here.
 */
using QUADETOR.Communication;
using System;

namespace QUADETOR.Structures.Novar
{
    public class NovDataType : QuadetorStructure
    {
        private byte _Fr;
        private UInt16 _I;
        private UInt16 _I50;
        /// <summary>
        /// Ir, Ii, Fi and DeltaIi are int but travel as two unsigned bytes. A read gives 0 to
        /// 65535, and a write casts to ushort, so a value outside that range, such as -1, goes out
        /// as 65535.
        /// </summary>
        private int _Ir;
        private int _Ii;
        private int _Fi;
        private char _Kos;
        private byte[] _THD;
        private byte[,] _Har;
        private UInt16 _U;
        private UInt16 _U50;
        private byte _CHL;
        private int _DeltaIi;
        private char _T;
        private byte _Input;

        public NovDataType(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // The 41 is the sum of the layout: 1 (Fr) + 10 (five u16 values) + 1 (Kos) + 2 (THD) +
            // 18 (Har) + 4 (U, U50) + 1 (CHL) + 2 (DeltaIi) + 1 (T) + 1 (Input).
            structure.checkNullAndLength(structure, "NovDataType", 41);
            // Resetting the cursor lets the same ByteArray be parsed again from its start, since
            // the reads below run in sequence from it.
            structure.counter = 0;

            this.Fr = structure.read_u8();
            this.I = structure.read_u16();
            this.I50 = structure.read_u16();
            this.Ir = structure.read_u16();
            this.Ii = structure.read_u16();
            this.Fi = structure.read_u16();
            // Kos and T arrive as one byte, so each char holds 0 to 255. toByteArray casts them
            // back to byte, dropping the high bits of any wider char set later through the
            // property.
            this.Kos = (char)structure.read_u8();
            this.THD = new byte[2];
            this.THD = structure.read_ByteArray((2)).bytes;
            this.Har = new byte[2, 9];
            // Har is filled row by row: the nine bytes of row 0 come first, then the nine of row
            // 1. toByteArray writes them back in the same order.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    this.Har[i, j] = structure.read_u8();
                }
            }
            this.U = structure.read_u16();
            this.U50 = structure.read_u16();
            this.CHL = structure.read_u8();
            this.DeltaIi = structure.read_u16();
            this.T = (char)structure.read_u8();
            this.Input = structure.read_u8();
        }



        public byte Fr
        {
            get { return _Fr; }
            set
            {
                SetPropertyValue("Fr", ref _Fr, value);
            }
        }
        public UInt16 I
        {
            get { return _I; }
            set
            {
                SetPropertyValue("I", ref _I, value);
            }
        }
        public UInt16 I50
        {
            get { return _I50; }
            set
            {
                SetPropertyValue("I50", ref _I50, value);
            }
        }
        public int Ir
        {
            get { return _Ir; }
            set
            {
                SetPropertyValue("Ir", ref _Ir, value);
            }
        }
        public int Ii
        {
            get { return _Ii; }
            set
            {
                SetPropertyValue("Ii", ref _Ii, value);
            }
        }
        public int Fi
        {
            get { return _Fi; }
            set
            {
                SetPropertyValue("Fi", ref _Fi, value);
            }
        }
        public char Kos
        {
            get { return _Kos; }
            set
            {
                SetPropertyValue("Kos", ref _Kos, value);
            }
        }
        public byte[] THD
        {
            get { return _THD; }
            set
            {
                SetPropertyValue("THD", ref _THD, value);
            }
        }
        public byte[,] Har
        {
            get { return _Har; }
            set
            {
                SetPropertyValue("Har", ref _Har, value);
            }
        }
        public UInt16 U
        {
            get { return _U; }
            set
            {
                SetPropertyValue("U", ref _U, value);
            }
        }
        public UInt16 U50
        {
            get { return _U50; }
            set
            {
                SetPropertyValue("U50", ref _U50, value);
            }
        }
        public byte CHL
        {
            get { return _CHL; }
            set
            {
                SetPropertyValue("CHL", ref _CHL, value);
            }
        }
        public int DeltaIi
        {
            get { return _DeltaIi; }
            set
            {
                SetPropertyValue("DeltaIi", ref _DeltaIi, value);
            }
        }
        public char T
        {
            get { return _T; }
            set
            {
                SetPropertyValue("T", ref _T, value);
            }
        }
        public byte Input
        {
            get { return _Input; }
            set
            {
                SetPropertyValue("Input", ref _Input, value);
            }
        }

        public override ByteArray toByteArray()
        {
            ByteArray retval = new ByteArray(41);
            retval.counter = 0;

            retval.append_u8(this.Fr);
            retval.append_u16(this.I);
            retval.append_u16(this.I50);
            retval.append_u16((ushort)this.Ir);
            retval.append_u16((ushort)this.Ii);
            retval.append_u16((ushort)this.Fi);
            retval.append_u8((byte)this.Kos);
            // THD is appended as it stands, so it must hold exactly two bytes, and Har must be at
            // least 2 by 9. Otherwise the output no longer lines up with the 41-byte layout that
            // fromByteArray expects.
            retval.append_ByteArray(this.THD);
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    retval.append_u8(this.Har[i, j]);
                }
            }
            retval.append_u16(this.U);
            retval.append_u16(this.U50);
            retval.append_u8(this.CHL);
            retval.append_u16((UInt16)this.DeltaIi);
            retval.append_u8((byte)this.T);
            retval.append_u8(this.Input);

            return retval;
        }

    }
}
