/*
 * Parses a 218-byte record into raw properties and offers computed views of some of them.
 * fromByteArray checks the length and reads a fixed sequence of mostly big-endian fields, ending
 * with two 75-byte SmyzTHDAHar blocks. toByteArray writes the 68 bytes before those blocks and
 * then joins on the blocks' own encodings. Uc, Ic, MTPc and Pc read the SmyzConfig given to the
 * second constructor, so they need an instance built with a config. Frc and Tc use only the raw
 * bytes.
 */
using System;
using QUADETOR.Communication;
using DevExpress.Xpo;
using log4net;


namespace QUADETOR.Structures.SMY_Z
{
    public class SmyzAllActData : QuadetorStructure
    {
        private byte _RamErr;
        private UInt16[] _U;
        private UInt16 _LU;
        private int[] _I;
        private byte[] _PF;
        private byte _Fr;
        private byte _T;
        private byte _Contacts;
        private char[] _Kos;
        private UInt16[] _Upp;
        private int[] _P;
        private int[] _Q;
        private int[] _S;
        private SmyzTHDAHar[] _THDAHar;

        private SmyzConfig conf;


        public SmyzAllActData(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public SmyzAllActData(ByteArray structure, SmyzConfig conf)
        {
            this.conf = conf;
            fromByteArray(structure);
        }


        public override void fromByteArray(ByteArray structure)
        {
            // 218 = 1 (RamErr) + 6 (U) + 2 (LU) + 8 (I) + 3 (PF) + 3 (Fr, T, Contacts) + 3 (Kos) +
            // 6 (Upp) + 36 (P, Q, S) + 150 (two 75-byte blocks).
            structure.checkNullAndLength(structure, "SmyzAllActData", (ushort)218);
            structure.counter = 0;

            this.RamErr = structure.read_u8();
            this.U = new UInt16[3];
            this.U[0] = structure.read_u16_BE();
            this.U[1] = structure.read_u16_BE();
            this.U[2] = structure.read_u16_BE();
            // LU is the only 16-bit field here read with read_u16 rather than read_u16_BE, and
            // toByteArray writes it with append_u16 to match.
            this.LU = structure.read_u16();
            this.I = new int[4];
            // Each current is read unsigned and cast to Int16, which makes it signed: raw 0xFF38
            // becomes -200. toByteArray casts back to UInt16, restoring 0xFF38.
            this.I[0] = (Int16)structure.read_u16_BE();
            this.I[1] = (Int16)structure.read_u16_BE();
            this.I[2] = (Int16)structure.read_u16_BE();
            this.I[3] = (Int16)structure.read_u16_BE();
            this.PF = new byte[3];
            this.PF = structure.read_ByteArray(3).bytes;
            this.Fr = structure.read_u8();
            this.T = structure.read_u8();
            this.Contacts = structure.read_u8();

            this.Kos = new char[3];
            for (int i = 0; i < 3; i++)
            {
                this.Kos[i] = (char)structure.read_u8();
            }

            this.Upp = new UInt16[3];
            this.Upp[0] = structure.read_u16_BE();
            this.Upp[1] = structure.read_u16_BE();
            this.Upp[2] = structure.read_u16_BE();
            this.P = new int[3];
            // The unsigned 32-bit values are cast to int. In the default unchecked context a raw
            // value above Int32.MaxValue becomes negative, so 0xFFFFFFFF gives -1. Pc treats
            // Int32.MaxValue itself as a missing value.
            this.P[0] = (int)structure.read_u32_BE();
            this.P[1] = (int)structure.read_u32_BE();
            this.P[2] = (int)structure.read_u32_BE();
            this.Q = new int[3];
            this.Q[0] = (int)structure.read_u32_BE();
            this.Q[1] = (int)structure.read_u32_BE();
            this.Q[2] = (int)structure.read_u32_BE();
            this.S = new int[3];
            this.S[0] = (int)structure.read_u32_BE();
            this.S[1] = (int)structure.read_u32_BE();
            this.S[2] = (int)structure.read_u32_BE();
            this.THDAHar = new SmyzTHDAHar[2];
            this.THDAHar[0] = new SmyzTHDAHar(structure.read_ByteArray(75));
            this.THDAHar[1] = new SmyzTHDAHar(structure.read_ByteArray(75));
        }



        public byte RamErr
        {
            get { return _RamErr; }
            set
            {
                SetPropertyValue("RamErr", ref _RamErr, value);
            }
        }
        public UInt16[] U
        {
            get { return _U; }
            set
            {
                SetPropertyValue("U", ref _U, value);
            }
        }
        public UInt16 LU
        {
            get { return _LU; }
            set
            {
                SetPropertyValue("LU", ref _LU, value);
            }
        }
        public int[] I
        {
            get { return _I; }
            set
            {
                SetPropertyValue("I", ref _I, value);
            }
        }
        public byte[] PF
        {
            get { return _PF; }
            set
            {
                SetPropertyValue("PF", ref _PF, value);
            }
        }
        public byte Fr
        {
            get { return _Fr; }
            set
            {
                SetPropertyValue("Fr", ref _Fr, value);
            }
        }
        public byte T
        {
            get { return _T; }
            set
            {
                SetPropertyValue("T", ref _T, value);
            }
        }
        public byte Contacts
        {
            get { return _Contacts; }
            set
            {
                SetPropertyValue("Contacts", ref _Contacts, value);
            }
        }
        public char[] Kos
        {
            get { return _Kos; }
            set
            {
                SetPropertyValue("Kos", ref _Kos, value);
            }
        }
        public UInt16[] Upp
        {
            get { return _Upp; }
            set
            {
                SetPropertyValue("Upp", ref _Upp, value);
            }
        }
        public int[] P
        {
            get { return _P; }
            set
            {
                SetPropertyValue("P", ref _P, value);
            }
        }
        public int[] Q
        {
            get { return _Q; }
            set
            {
                SetPropertyValue("Q", ref _Q, value);
            }
        }
        public int[] S
        {
            get { return _S; }
            set
            {
                SetPropertyValue("S", ref _S, value);
            }
        }
        public SmyzTHDAHar[] THDAHar
        {
            get { return _THDAHar; }
            set
            {
                SetPropertyValue("THDAHar", ref _THDAHar, value);
            }
        }
        public float[] Uc
        {
            get
            {
                float[] retval = new float[3];
                for (int i = 0; i < 3; i++)
                {
                    // Mtn equal to UInt32.MaxValue selects plain raw / 10 scaling; otherwise the
                    // result is rescaled by Mtn / NomU. For example, raw 2300 gives 230.0, and
                    // with Mtn 22000 and NomU 100 it gives 230 × 22000 / 100 = 50600.
                    if (conf.Mtn == UInt32.MaxValue)
                    {
                        retval[i] = _U[i] / 10f;
                    }
                    else
                    {
                        retval[i] = (_U[i] / 10f) * conf.Mtn / conf.NomU;
                    }
                }
                return retval;
            }
        }
        public float[] Ic
        {
            get 
            {
                float[] retval = new float[3];
                for (int i = 0; i < 3; i++)
                {
                    // Only the first three of the four currents are used. The sign is dropped
                    // before scaling, so raw -6400 with MTPc 100 gives 6400 / 3200 × 100 = 200.
                    retval[i] = Math.Abs((float)_I[i]) / 3200f * MTPc;
                }
                return retval;
            }
        }
        public float MTPc
        {
            get
            {
                float factor = 1f;
                // The top byte of Mtp chooses the divisor and the low 24 bits hold the value. With
                // top byte 128 and low bits 400 the result is 80; with any other top byte it is
                // 400.
                if (conf.Mtp >> 24 == 128)
                {
                    factor = 5f;
                }
                float basic = conf.Mtp & 16777215;
                return basic / factor;
            }
        }
        public float Frc
        {
            get
            {
                // There are two ranges. Up to 178 the step is 0.1 from 37.2, and above it the step
                // is 0.5 from 55, so raw 105 gives 47.7 and raw 180 gives 56.
                if (_Fr <= 178)
                {
                    // The two formulas meet at raw 178, which gives 55.0 in both. The highest raw
                    // value, 255, gives 55 + 0.5 × 77 = 93.5.
                    return (float)(37.2 + (_Fr * 0.1));
                }
                else
                {
                    return (float)(55.0 + 0.5 * (_Fr - 178));
                }
            }
        }
        public float Tc
        {
            get
            {
                // Tc is a two-state value rather than a scaled reading: raw 255 gives 0 and every
                // other raw value gives 1.
                if (_T == 255)
                {
                    return 0f;
                }
                else
                {
                    return 1f;
                }
            }
        }
        public float[] Pc
        {
            get
            {
                float[] retval = new float[3];
                for (int i = 0; i < 3; i++)
                {
                    // Int32.MaxValue marks a missing value, which is shown as 0. When Mtn is not
                    // UInt32.MaxValue, its product overwrites the Mtp-based one. Both are
                    // whole numbers, so no fraction survives.
                    if (_P[i] == Int32.MaxValue) { retval[i] = 0; }
                    else
                    {
                        // Doing the multiplication in double keeps the Mtp-based product from
                        // overflowing int before it is cast to float.
                        retval[i] = (float)((double)_P[i] * 320000 * conf.Mtp);
                        if (conf.Mtn != UInt32.MaxValue)
                        {
                            retval[i] = (int)(_P[i] * conf.Mtn);
                        }
                    }
                }
                return retval;
            }
        }

        public override ByteArray toByteArray()
        {
            // 68 is the size of everything before the two 75-byte blocks (218 - 150). The blocks'
            // encodings are joined on at the end with the ByteArray + operator, so the full output
            // matches the 218-byte input layout only if each block encodes to 75 bytes.
            ByteArray retval = new ByteArray(68);
            retval.counter = 0;
            retval.append_u8(this.RamErr);
            retval.append_u16_BE(this.U[0]);
            retval.append_u16_BE(this.U[1]);
            retval.append_u16_BE(this.U[2]);
            retval.append_u16(this.LU);
            retval.append_u16_BE((UInt16)this.I[0]);
            retval.append_u16_BE((UInt16)this.I[1]);
            retval.append_u16_BE((UInt16)this.I[2]);
            retval.append_u16_BE((UInt16)this.I[3]);
            // PF is appended as it stands, so it must hold three bytes. U, I, Kos, Upp, P, Q and S
            // must also have at least the lengths fromByteArray gives them, or the indexing
            // throws.
            retval.append_ByteArray(this.PF);
            retval.append_u8(this.Fr);
            retval.append_u8(this.T);
            retval.append_u8(this.Contacts);
            retval.append_u8((byte)this.Kos[0]);
            retval.append_u8((byte)this.Kos[1]);
            retval.append_u8((byte)this.Kos[2]);
            retval.append_u16_BE(this.Upp[0]);
            retval.append_u16_BE(this.Upp[1]);
            retval.append_u16_BE(this.Upp[2]);
            retval.append_u32_BE((UInt32)this.P[0]);
            retval.append_u32_BE((UInt32)this.P[1]);
            retval.append_u32_BE((UInt32)this.P[2]);
            retval.append_u32_BE((UInt32)this.Q[0]);
            retval.append_u32_BE((UInt32)this.Q[1]);
            retval.append_u32_BE((UInt32)this.Q[2]);
            retval.append_u32_BE((UInt32)this.S[0]);
            retval.append_u32_BE((UInt32)this.S[1]);
            retval.append_u32_BE((UInt32)this.S[2]);
            retval = retval + this.THDAHar[0].toByteArray() + this.THDAHar[1].toByteArray();
            return retval;
        }

    }
}
