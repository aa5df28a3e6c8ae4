/*
 * Defines two fixed-size structures that each parse from and serialise to a byte block.
 * SmuProfileRec holds a 54-byte record: a packed time stamp, then three-element arrays of integer
 * and floating-point values, then two trailing bytes. SmuModemInitString holds a 32-byte block as
 * a string.
 */
using System;
using QUADETOR.Structures.SMU;
using QUADETOR.Structures;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMU
{
    public class SmuProfileRec : QuadetorStructure
    {
        private DateTime _Time;
        private int[] _U;
        private int[] _I;
        private float[] _P;
        private float[] _Q;
        private float[] _S;
        private byte _PFLCount;
        private byte _MinCycleDuration;
        public SmuProfileRec(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
                structure.checkNullAndLength(structure, "SmuProfileRec", 54);
                structure.counter =0;
                Time = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes, 0);
                U = new int[3];
				U[0] = structure.read_u16();
				U[1] = structure.read_u16();
				U[2] = structure.read_u16();
                I = new int[3];
				I[0] = structure.read_u16();
				I[1] = structure.read_u16();
				I[2] = structure.read_u16();
				P = new float[3];
				P[0] = structure.read_float();
				P[1] = structure.read_float();
				P[2] = structure.read_float();
				Q = new float[3];
				Q[0] = structure.read_float();
				Q[1] = structure.read_float();
				Q[2] = structure.read_float();
				S = new float[3];
				S[0] = structure.read_float();
				S[1] = structure.read_float();
				S[2] = structure.read_float();
				PFLCount = structure.read_u8();
				MinCycleDurtation = structure.read_u8();
        }
        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        public Int32[] U
        {
            get { return _U; }
            set { _U = value; }
        }
        public Int32[] I
        {
            get { return _I; }
            set { _I = value; }
        }
        public Single[] P
        {
            get { return _P; }
            set { _P = value; }
        }
        public Single[] Q
        {
            get { return _Q; }
            set { _Q = value; }
        }
        public Single[] S
        {
            get { return _S; }
            set { _S = value; }
        }
        public Byte PFLCount
        {
            get { return _PFLCount; }
            set { _PFLCount = value; }
        }
        public Byte MinCycleDurtation
        {
            get { return _MinCycleDuration; }
            set { _MinCycleDuration = value; }
        }
        public override ByteArray toByteArray()
        {
            ByteArray structure = new ByteArray(54);
            structure.counter = 0;
            structure.append_ByteArray(QUADETORTime.dateTimeToPackedTime(Time, false));
            structure.append_u16((ushort)U[0]);
            structure.append_u16((ushort)U[1]);
            structure.append_u16((ushort)U[2]);
            structure.append_u16((ushort)I[0]);
            structure.append_u16((ushort)I[1]);
            structure.append_u16((ushort)I[2]);
            structure.append_float(P[0]);
            structure.append_float(P[1]);
            structure.append_float(P[2]);
            structure.append_float(Q[0]);
            structure.append_float(Q[1]);
            structure.append_float(Q[2]);
            structure.append_float(S[0]);
            structure.append_float(S[1]);
            structure.append_float(S[2]);
            structure.append_u8(PFLCount);
            structure.append_u8(MinCycleDurtation);
            return structure;
        }

    }
    public class SmuModemInitString : QuadetorStructure
    {
        private string _modemInitString;
        public SmuModemInitString(ByteArray structure)
        {
            fromByteArray(structure);
        }
        public override void fromByteArray(ByteArray structure)
        {
                structure.checkNullAndLength(structure, "SmuModemInitString",32);
                structure.counter = 0;
                // Takes the bytes from offset 0 to 32 of the block and converts them to the
                // string.
                modemInitString = ByteArray.bytesToString(
                    structure.read_ByteArray(structure.counter,
                        (ushort)(structure.counter + 32)).bytes);
        }
        public string modemInitString
        {
            get { return _modemInitString; }
            // Longer values are cut to their first 64 characters; a 70-character string keeps
            // characters 0 to 63. A null value throws at the Length check.
            set
            {
                string value2 = value;
                if (value.Length > 64)
                {
                    value2 = value.Substring(0, 64);
                }
                SetPropertyValue("Value", ref _modemInitString, value2);
            }
        }
        public override ByteArray toByteArray()
        {
            // Sized for 32 bytes and filled from the string's converted bytes.
            ByteArray structure = new ByteArray(32);
            structure.counter = 0;
            structure.append_ByteArray(ByteArray.stringToBytes(modemInitString));
            return structure;
        }
    }
}
