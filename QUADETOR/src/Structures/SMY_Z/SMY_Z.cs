/*
 * Maps two fixed-size device records onto properties. Each type has a fromByteArray that parses a
 * buffer at construction and a toByteArray that rebuilds one. SmyzOutputConfig covers a 20-byte
 * output configuration made of one byte, six 16-bit values and three byte groups. SmyzNotebook
 * holds two text fields of 32 bytes each in a 129-byte record.
 */
using System;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMY_Z
{
    public class SmyzOutputConfig : QuadetorStructure
    {   
        private byte _PulseOut;
        private UInt16[] _rkWh;
        private UInt16[] _Limit;
        private UInt16[] _Hysteresis;
        private Byte[] _DelayTime;
        private Byte[] _ReleCfg;
        private Byte[] _Res;

        /// <summary>
        /// Parses at construction, so every field and array is set before any property is read.
        /// </summary>
        public SmyzOutputConfig(ByteArray structure)//20
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmyzOutputConfig", 20);
            structure.counter = 0;
            // The offsets are PulseOut at 0, rkWh at 1 to 4, Limit at 5 to 8, Hysteresis at 9 to
            // 12, DelayTime at 13 and 14, ReleCfg at 15 and 16, and Res at 17 to 19, which fills
            // all 20 bytes.
            this.PulseOut = structure.read_u8();
            this.rkWh = new ushort[2];
            this.rkWh[0] = structure.read_u16();
            this.rkWh[1] = structure.read_u16();
            this.Limit = new ushort[2];
            this.Limit[0] = structure.read_u16();
            this.Limit[1] = structure.read_u16();
            this.Hysteresis = new ushort[2];
            this.Hysteresis[0] = structure.read_u16();
            this.Hysteresis[1] = structure.read_u16();
            this.DelayTime = new byte[2];
            this.DelayTime = structure.read_ByteArray(2).bytes;
            this.ReleCfg = new byte[2];
            this.ReleCfg = structure.read_ByteArray(2).bytes;
            this.Res = new byte[3];
            this.Res = structure.read_ByteArray(3).bytes;
        }

        public Byte PulseOut
        {
            get { return _PulseOut; }
            set { SetPropertyValue("PulseOut", ref _PulseOut, value); }
        }

        public UInt16[] rkWh
        {
            get { return _rkWh; }
            set { SetPropertyValue("rkWh", ref _rkWh, value); }
        }

        public UInt16[] Limit
        {
            get { return _Limit; }
            set { SetPropertyValue("Limit", ref _Limit, value); }
        }

        public UInt16[] Hysteresis
        {
            get { return _Hysteresis; }
            set { SetPropertyValue("Hysteresis", ref _Hysteresis, value); }
        }

        public Byte[] DelayTime
        {
            get { return _DelayTime; }
            set { SetPropertyValue("DelayTime", ref _DelayTime, value); }
        }

        public Byte[] ReleCfg
        {
            get { return _ReleCfg; }
            set { SetPropertyValue("ReleCfg", ref _ReleCfg, value); }
        }

        public Byte[] Res
        {
            get { return _Res; }
            set { SetPropertyValue("Res", ref _Res, value); }
        }

        public override ByteArray toByteArray()
        {
            ByteArray structure = new ByteArray((ushort)20);
            structure.counter = 0;
            // Writes in the same order that fromByteArray reads. rkWh, Limit and Hysteresis each
            // need at least two elements, or indexing throws. DelayTime, ReleCfg and Res must hold
            // 2, 2 and 3 bytes, or the later fields land at other offsets.
            structure.append_u8(this.PulseOut);
            structure.append_u16(this.rkWh[0]);
            structure.append_u16(this.rkWh[1]);
            structure.append_u16(this.Limit[0]);
            structure.append_u16(this.Limit[1]);
            structure.append_u16(this.Hysteresis[0]);
            structure.append_u16(this.Hysteresis[1]);
            structure.append_ByteArray(this.DelayTime);
            structure.append_ByteArray(this.ReleCfg);
            structure.append_ByteArray(this.Res);
            return structure;
        }

    }

    public class SmyzNotebook : QuadetorStructure
    {
        private String _objekt;

        private String _nazevMereni;

        public SmyzNotebook(ByteArray structure)//129
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmyzNotebook", 129);
            // Reading starts at index 1, so the name comes from bytes 1 to 32 and objekt from
            // bytes 33 to 64; nothing after byte 64 is read.
            structure.counter = 1;
            this.nazevMereni = ByteArray.bytesToString(structure.read_ByteArray(32).bytes);
            this.objekt = ByteArray.bytesToString(structure.read_ByteArray(32).bytes);
        }

        public String objekt
        {
            get { return _objekt; }
            set { SetPropertyValue("objekt", ref _objekt, value); }
        }

        public String nazevMereni
        {
            get { return _nazevMereni; }
            set { SetPropertyValue("nazevMereni", ref _nazevMereni, value); }
        }

        public override ByteArray toByteArray()
        {
            ByteArray structure = new ByteArray(129);
            structure.counter = 0;
            structure.append_ByteArray(ByteArray.stringToBytes(this.nazevMereni));
            // The counter is set to 32 whatever the name's length, so objekt always starts at
            // index 32, and any part of a name longer than 32 bytes is overwritten from there.
            structure.counter = 32;
            structure.append_ByteArray(ByteArray.stringToBytes(this.objekt));
            return structure;
        }
    }
}
