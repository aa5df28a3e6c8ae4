/*
 * Converts between a fixed 110-byte device record and typed properties. fromByteArray resets the
 * buffer's shared counter to 0 and reads each field in sequence, each read moving the counter
 * forward by that field's width. toByteArray writes the same fields in the same order into a new
 * 110-byte buffer, so the two methods must change together. Property setters go through
 * SetPropertyValue from the base class.
 */
using System;

namespace QUADETOR.Structures.Novar
{
    /// <summary>
    /// 110-byte record. Multi-byte values are little-endian and floats go through read_float.
    /// </summary>
    public class NovESSType : QuadetorStructure
    { 
        
        /// <summary>
        /// Decoding starts straight away, so a buffer of the wrong size makes the constructor throw
        /// before any property is set.
        /// </summary>
        public NovESSType( ByteArray structure)
        {
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Any length other than 110 is rejected before decoding starts.
            structure.checkNullAndLength(structure, "NovESSType", 110);
            // The counter belongs to the ByteArray and is shared by all its reads. Without this
            // reset, a buffer that was already partly read would shift every field. After
            // decoding, the counter ends at 110.
            structure.counter = 0;
            // Byte offsets are PrecisedSteps 0–1, MaxTHD 2–3, MaxCHL 4, MaxHar 5–13, Res0 14, Res1
            // 15, MaxT 16 and MinCos 17.
            this.PrecisedSteps = structure.read_u16();
            // This array is replaced on the next line by the array returned from read_ByteArray.
            this.MaxTHD = new byte[2];
            // read_ByteArray copies the bytes into a new array, so MaxTHD does not share storage
            // with the input buffer.
            this.MaxTHD = structure.read_ByteArray(2).bytes;
            this.MaxCHL = structure.read_u8();
            this.MaxHar = new byte[9];
            this.MaxHar = structure.read_ByteArray(9).bytes;
            
            this.Res0 = structure.read_u8();
            this.Res1 = structure.read_u8();
            // Each byte is widened to a Char, so its value is 0 to 255.
            this.MaxT = (char)structure.read_u8();
            this.MinCos = (char)structure.read_u8();
            // Read as unsigned 16-bit, so the value is always 0 to 65535 and never negative.
            this.MaxAveP = (Int32)structure.read_u16();
            this.MaxAveQ = (Int32)structure.read_u16();
            this.MaxAveDeltaQ = (Int32)structure.read_u16();
            this.AveP = new Single[2];
            // AveP fills offsets 24–31 and AveQ fills 32–39, as pairs of 4-byte floats. AveDeltaQ
            // follows at 40–43.
            this.AveP[0] = structure.read_float();
            this.AveP[1] = structure.read_float();
            this.AveQ = new Single[2];
            this.AveQ[0] = structure.read_float();
            this.AveQ[1] = structure.read_float();
            this.AveDeltaQ = structure.read_float();
            this.AvePQCounter = new UInt32[2];
            // AvePQCounter takes offsets 44–51. Only this read order fixes its place; its property
            // being declared last has no effect on the layout.
            this.AvePQCounter[0] = structure.read_u32();
            this.AvePQCounter[1] = structure.read_u32();
            // 14 entries of 2 bytes each, followed by another 14, which makes 56 bytes. Together
            // with the 54 bytes before them this gives 110 bytes including ManualStepValue.
            this.OutputSwitchNo64 = new UInt16[14];
            for (int i = 0; i < 14; i++)
            {
                // OutputSwitchNo64 starts at offset 52, so entry i is at 52 + 2*i, and entry 13 is
                // at 78–79.
                OutputSwitchNo64[i] = structure.read_u16();
            }
            this.OutputSwitchOnTime2H = new UInt16[14];
            for (int i = 0; i < 14; i++)
            {
                // OutputSwitchOnTime2H starts at offset 80, so entry 13 is at 106–107.
                OutputSwitchOnTime2H[i] = structure.read_u16();
            }
            // ManualStepValue takes the last two bytes, 108–109.
            this.ManualStepValue = structure.read_u16();
        }

     

        

    

        #region properties

        public UInt16 PrecisedSteps
        {
            get { return _PrecisedSteps; }
            set { SetPropertyValue("PrecisedSteps", ref _PrecisedSteps, value); }
        }

        /// <summary>
        /// The getter returns the stored array itself, so a caller who changes its elements changes
        /// this record directly.
        /// </summary>
        public Byte[] MaxTHD
        {
            get { return _MaxTHD; }
            set { SetPropertyValue("MaxTHD", ref _MaxTHD, value); }
        }

        public Byte MaxCHL
        {
            get { return _MaxCHL; }
            set { SetPropertyValue("MaxCHL", ref _MaxCHL, value); }
        }

        public Byte[] MaxHar
        {
            get { return _MaxHar; }
            set { SetPropertyValue("MaxHar", ref _MaxHar, value); }
        }

        public Byte Res0
        {
            get { return _Res0; }
            set { SetPropertyValue("Res0", ref _Res0, value); }
        }

        public Byte Res1
        {
            get { return _Res1; }
            set { SetPropertyValue("Res1", ref _Res1, value); }
        }

        public Char MaxT
        {
            get { return _MaxT; }
            set { SetPropertyValue("MaxT", ref _MaxT,value); }
        }

        public Char MinCos
        {
            get { return _MinCos; }
            set { SetPropertyValue("MinCos", ref _MinCos, value); }
        }

        public Int32 MaxAveP
        {
            get { return _MaxAveP; }
            set { SetPropertyValue("MaxAveP", ref _MaxAveP,value); }
        }

        public Int32 MaxAveQ
        {
            get { return _MaxAveQ; }
            set { SetPropertyValue("MaxAveQ", ref _MaxAveQ, value); }
        }

        public Int32 MaxAveDeltaQ
        {
            get { return _MaxAveDeltaQ; }
            set { SetPropertyValue("MaxAveDeltaQ", ref _MaxAveDeltaQ, value); }
        }

        public Single[] AveP
        {
            get { return _AveP; }
            set { SetPropertyValue("AveP", ref _AveP, value); }
        }

        public Single[] AveQ
        {
            get { return _AveQ; }
            set { SetPropertyValue("AveQ", ref _AveQ, value); }
        }

        public Single AveDeltaQ
        {
            get { return _AveDeltaQ; }
            set { SetPropertyValue("AveDeltaQ", ref _AveDeltaQ, value); }
        }

        public UInt16[] OutputSwitchNo64
        {
            get { return _OutputSwitchNo64; }
            set { SetPropertyValue("OutputSwitchNo64", ref _OutputSwitchNo64, value); }
        }

        public UInt16[] OutputSwitchOnTime2H
        {
            get { return _OutputSwitchOnTime2H; }
            set { SetPropertyValue("OutputSwitchOnTime2H", ref _OutputSwitchOnTime2H, value); }
        }

        public UInt16 ManualStepValue
        {
            get { return _ManualStepValue; }
            set { SetPropertyValue("ManualStepValue", ref _ManualStepValue, value); }
        }

        public UInt32[] AvePQCounter
        {
            get { return _AvePQCounter; }
            set { SetPropertyValue("AvePQCounter", ref _AvePQCounter, value); }
        }

        #endregion

        /// <summary>
        /// The field order and widths must exactly mirror fromByteArray. The arrays must have
        /// lengths 2, 9, 2, 2, 2, 14 and 14, or the 110-byte layout shifts or an exception is
        /// thrown.
        /// </summary>
        public override ByteArray toByteArray()
        {
            // The new buffer starts as all zeros, and every one of its 110 bytes is overwritten
            // below.
            ByteArray result = new ByteArray(110);
            result.counter = 0;
            result.append_u16(this.PrecisedSteps);
            // MaxTHD and MaxHar are copied in full at their current lengths. A null array throws
            // when its Length is read, and any other length moves every later field.
            result.append_ByteArray(this.MaxTHD);
            result.append_u8(this.MaxCHL);
            result.append_ByteArray(this.MaxHar);
            result.append_u8(this.Res0);
            result.append_u8(this.Res1);
            // Casting the Char back to Byte keeps only its low 8 bits, which is lossless for
            // values that were decoded from a single byte.
            result.append_u8((Byte)this.MaxT);
            result.append_u8((Byte)this.MinCos);
            // Values outside 0 to 65535 are truncated to their low 16 bits.
            result.append_u16((UInt16)this.MaxAveP);
            result.append_u16((UInt16)this.MaxAveQ);
            result.append_u16((UInt16)this.MaxAveDeltaQ);
            // The floats are written with BitConverter's byte order, which matches the order
            // read_float uses when decoding.
            result.append_float(this.AveP[0]);
            result.append_float(this.AveP[1]);
            result.append_float(this.AveQ[0]);
            result.append_float(this.AveQ[1]);
            result.append_float(this.AveDeltaQ);
            result.append_u32(this.AvePQCounter[0]);
            result.append_u32(this.AvePQCounter[1]);
            // Both loops index exactly 14 entries, so shorter arrays throw and entries past index
            // 13 are ignored.
            for (int i = 0; i < 14; i++)
            {
                result.append_u16(this.OutputSwitchNo64[i]);
            }
            for (int i = 0; i < 14; i++)
            {
                result.append_u16(this.OutputSwitchOnTime2H[i]);
            }
            // This last write leaves the counter at 110, exactly filling the buffer.
            result.append_u16(this.ManualStepValue);
            return result;
        }

        #region private data

        /// <summary>
        /// These are the backing fields for the properties. The array fields stay null until they
        /// are decoded or assigned, and toByteArray requires all of them to be set.
        /// </summary>
        private UInt16 _PrecisedSteps;
        private Byte[] _MaxTHD;
        private Byte _MaxCHL;
        private Byte[] _MaxHar;
        private Byte _Res0;
        private Byte _Res1;
        private Char _MaxT;
        private Char _MinCos;
        private Int32 _MaxAveP;
        private Int32 _MaxAveQ;
        private Int32 _MaxAveDeltaQ;
        private Single[] _AveP;
        private Single[] _AveQ;
        private Single _AveDeltaQ;
        private UInt16[] _OutputSwitchNo64;
        private UInt16[] _OutputSwitchOnTime2H;
        private UInt16 _ManualStepValue;
        private UInt32[] _AvePQCounter;



        #endregion
    }
}
