/*
 * Converts a fixed 35-byte status record to typed properties and back. fromByteArray resets the
 * buffer's cursor to offset 0 and reads every field in order, and each read moves the cursor on.
 * toByteArray allocates a new 35-byte buffer and appends the same fields in the same order, so the
 * two methods must be changed together or the offsets drift apart. Property setters go through
 * SetPropertyValue from the QuadetorStructure base. The widths add up to exactly 35: four 16-bit
 * words, one byte, five words, two bytes, the six-byte Har block, one byte, one word and five
 * bytes.
 */
using System;

using QUADETOR.Types;

namespace QUADETOR.Structures.Novar
{
    public class NovState : QuadetorStructure
    {
        /// <summary>
        /// Parsing runs inside the only constructor, so every NovState starts from a parsed buffer,
        /// and a failing length check or read surfaces as a constructor failure.
        /// </summary>
        public NovState(ByteArray structure)
        {
            fromByteArray(structure);
        }


        public override void fromByteArray(ByteArray structure)
        {
            // The record name and the 35-byte size go to the buffer's own check before the cursor
            // is touched. 35 is the sum of all field widths read below, so adding or resizing a
            // field means changing this number and the one in toByteArray.
            structure.checkNullAndLength(structure, "NovState", 35);

            // Earlier use of the same buffer may have moved the cursor. Resetting it makes every
            // field come from its fixed offset, starting with SoftVersion at 0.
            structure.counter = 0;

            // The multi-byte fields in this record are read with read_u16, not with the
            // read_u16_BE reader that the SMP and SMY_Z structures use.
            SoftVersion = (structure.read_u16());
            DeviceNo = (structure.read_u16());
            DeviceType = (structure.read_u16());
            MTP = (structure.read_u16());
            Fr = (structure.read_u8());
            I = (structure.read_u16());
            I50 = (structure.read_u16());
            // Ir, Ii and Fi are int properties, but only 16 bits are read, so after parsing they
            // always lie between 0 and 65535.
            Ir = (structure.read_u16());
            Ii = (structure.read_u16());
            Fi = (structure.read_u16());
            // Kos is a char built from one byte, so its code is 0 to 255 after parsing;
            // toByteArray narrows it back to a byte.
            Kos = ((char)structure.read_u8());
            THD = (structure.read_u8());

            Har = new byte[6];
            // Har takes the six raw bytes at offsets 21 to 26 as a plain array, without
            // interpreting them.
            Har = (structure.read_ByteArray(6)).bytes;

            Res0 = (structure.read_u8());
            // ActRelayState, at offset 28, is the only word after Har. The five single bytes that
            // follow end with RegTime at offset 34.
            ActRelayState = (structure.read_u16());
            Res1 = (structure.read_u8());
            Res2 = (structure.read_u8());
            RegState = (structure.read_u8());
            StateLEDs = (structure.read_u8());
            RegTime = (structure.read_u8());
        }



        public ushort SoftVersion
        {
            get { return _SoftVersion; }
            set { SetPropertyValue<ushort>("SoftVersion", ref _SoftVersion, value); }
        }
        private ushort _SoftVersion;

        public ushort DeviceNo
        {
            get { return _DeviceNo; }
            set { SetPropertyValue<ushort>("DeviceNo", ref _DeviceNo, value); }
        }
        private ushort _DeviceNo;

        public ushort DeviceType
        {
            get { return _DeviceType; }
            set { SetPropertyValue<ushort>("DeviceType", ref _DeviceType, value); }
        }
        private ushort _DeviceType;

        public ushort MTP
        {
            get { return _MTP; }
            set { SetPropertyValue<ushort>("MTP", ref _MTP, value); }
        }
        private ushort _MTP;

        public byte Fr
        {
            get { return _Fr; }
            set { SetPropertyValue<byte>("Fr", ref _Fr, value); }
        }
        private byte _Fr;

        public ushort I
        {
            get { return _I; }
            set { SetPropertyValue<ushort>("I", ref _I, value); }
        }
        private ushort _I;

        public ushort I50
        {
            get { return _I50; }
            set { SetPropertyValue<ushort>("I50", ref _I50, value); }
        }
        private ushort _I50;

        /// <summary>
        /// Although typed int, Ir is carried as an unsigned 16-bit word in both directions. Only 0
        /// to 65535 survives a round trip: in the default unchecked context, 70000 would be written
        /// as 4464.
        /// </summary>
        public int Ir
        {
            get { return _Ir; }
            set { SetPropertyValue<int>("Ir", ref _Ir, value); }
        }
        private int _Ir;

        public int Ii
        {
            get { return _Ii; }
            set { SetPropertyValue<int>("Ii", ref _Ii, value); }
        }
        private int _Ii;

        public int Fi
        {
            get { return _Fi; }
            set { SetPropertyValue<int>("Fi", ref _Fi, value); }
        }
        private int _Fi;

        public Char Kos
        {
            get { return _Kos; }
            set { SetPropertyValue<char>("Kos", ref _Kos, value); }
        }
        private Char _Kos;

        public byte THD
        {
            get { return _THD; }
            set { SetPropertyValue<byte>("THD", ref _THD, value); }
        }
        private byte _THD;

        /// <summary>
        /// The getter returns the array itself, and toByteArray appends whatever it holds. It must
        /// stay six bytes long to keep the record at 35 bytes and the later fields at their
        /// offsets.
        /// </summary>
        public byte[] Har
        {
            get { return _Har; }
            set { SetPropertyValue<byte[]>("Har", ref _Har, value); }
        }
        private byte[] _Har;

        public byte Res0
        {
            get { return _Res0; }
            set { SetPropertyValue<byte>("Res0", ref _Res0, value); }
        }
        private byte _Res0;

        public ushort ActRelayState
        {
            get { return _ActRelayState; }
            set { SetPropertyValue<ushort>("ActrelayState", ref _ActRelayState, value); }
        }
        private ushort _ActRelayState;

        public byte Res1
        {
            get { return _Res1; }
            set { SetPropertyValue<byte>("Res1", ref _Res1, value); }
        }
        private byte _Res1;

        public byte Res2
        {
            get { return _Res2; }
            set { SetPropertyValue<byte>("Res2", ref _Res2, value); }
        }
        private byte _Res2;

        public byte RegState
        {
            get { return _RegState; }
            set { SetPropertyValue<byte>("RegState", ref _RegState, value); }
        }
        private byte _RegState;

        public byte StateLEDs
        {
            get { return _StateLEDs; }
            set { SetPropertyValue<byte>("StateLEDs", ref _StateLEDs, value); }
        }
        private byte _StateLEDs;

        public byte RegTime
        {
            get { return _RegTime; }
            set { SetPropertyValue<byte>("RegTime", ref _RegTime, value); }
        }
        private byte _RegTime;



        /// <summary>
        /// Builds a fresh buffer rather than writing into one supplied by the caller. Fields are
        /// appended in exactly the order fromByteArray reads them, so parsing and then serializing
        /// gives the same layout.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray structure = new ByteArray(35);

            structure.counter = 0;

            structure.append_u16(SoftVersion);
            structure.append_u16(DeviceNo);
            structure.append_u16(DeviceType);
            structure.append_u16(MTP);
            structure.append_u8(Fr);
            structure.append_u16(I);
            structure.append_u16(I50);
            // The int properties are narrowed to 16 bits here to match the width fromByteArray
            // reads.
            structure.append_u16((ushort)Ir);
            structure.append_u16((ushort)Ii);
            structure.append_u16((ushort)Fi);
            structure.append_u8((byte)Kos);
            structure.append_u8(THD);
            structure.append_ByteArray(Har);
            structure.append_u8(Res0);
            structure.append_u16(ActRelayState);
            structure.append_u8(Res1);
            structure.append_u8(Res2);
            structure.append_u8(RegState);
            structure.append_u8(StateLEDs);
            structure.append_u8(RegTime);

            return structure;
        }
    }
}
