/*
 * Converts the 314-byte output configuration block to and from typed parts. fromByteArray reads,
 * in order, a 16-bit PulseOut and four 16-bit rkWh values. It then reads a 4 × 4 grid of 15-byte
 * SmpOutputConfigUdalost entries, four 11-byte SmpOutputConfigVystup entries, four VzorecUdalosti
 * bytes and a 16-byte SmpInputConfig, handing each sub-slice to its class to parse. toByteArray
 * rebuilds the block in the same order by joining each part's own byte array. Each of the two
 * nested classes maps one fixed-length entry field by field.
 */
using System;


using QUADETOR;
using QUADETOR.Structures;

using log4net;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;


namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpOutputConfig : QuadetorStructure
    {
        public static ushort GetLength()
        {

            // 2 + 4 × 2 + 16 × 15 + 4 × 11 + 4 + 16 = 314, the sum of the parts that fromByteArray
            // reads.
            return 314;

        }

        /// <summary>
        /// Private, so outside code must supply a Session or a byte array.
        /// </summary>
        private SmpOutputConfig() { }

        public SmpOutputConfig(Session session) : base(session) { }

        public SmpOutputConfig(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public SmpOutputConfig(ByteArray structure, Session session) : base(session)
        {
            fromByteArray(structure);
        }

        private ushort _PulseOut;
        public ushort PulseOut
        {
            get { return _PulseOut; }
            set { base.SetPropertyValue("PulseOut", ref _PulseOut, value); }
        }

        /// <summary>
        /// Four values filled by fromByteArray; toByteArray indexes 0 to 3, so a shorter array
        /// fails there.
        /// </summary>
        private ushort[] _rkWh;
        [NonPersistent]
        public ushort[] rkWh
        {
            get { return _rkWh; }
            set { base.SetPropertyValue("rkWh", ref _rkWh, value); }
        }

        /// <summary>
        /// Jagged 4 × 4 array, indexed [i][j] in the same row-major order for reading and writing.
        /// </summary>
        private SmpOutputConfigUdalost[][] _Udalost;
        [NonPersistent]
        public SmpOutputConfigUdalost[][] Udalost
        {
            get { return _Udalost; }
            set { base.SetPropertyValue("Udalost", ref _Udalost, value); }
        }

        private SmpOutputConfigVystup[] _Vystup;
        [NonPersistent]
        public SmpOutputConfigVystup[] Vystup
        {
            get { return _Vystup; }
            set { base.SetPropertyValue("Vystup", ref _Vystup, value); }
        }

        private Byte[] _VzorecUdalosti;
        public Byte[] VzorecUdalosti
        {
            get { return _VzorecUdalosti; }
            set { base.SetPropertyValue("VzorecUdalosti", ref _VzorecUdalosti, value); }
        }

        private SmpInputConfig _Input;
        [NonPersistent]
        public SmpInputConfig Input
        {
            get { return _Input; }
            set { base.SetPropertyValue("Input", ref _Input, value); }
        }



        public override void fromByteArray(ByteArray structure)
        {
            // No length check is made here; each sub-slice read below advances the counter, so the
            // parts must follow in exactly this order.
            structure.counter = 0;
            PulseOut = structure.read_u16_BE();
            rkWh = new ushort[4];
            rkWh[0] = structure.read_u16_BE();
            rkWh[1] = structure.read_u16_BE();
            rkWh[2] = structure.read_u16_BE();
            rkWh[3] = structure.read_u16_BE();

            // Udalost entries fill offsets 10 to 249 with j varying fastest, so Udalost[1][0]
            // starts at 10 + 4 × 15 = 70.
            Udalost = new SmpOutputConfigUdalost[4][];
            for (int i = 0; i < 4; i++) {
                Udalost[i] = new SmpOutputConfigUdalost[4];
                for (int j = 0; j < 4; j++)
                {
                    Udalost[i][j] = new SmpOutputConfigUdalost(structure.read_ByteArray(15));
                }

            }
            
            // Vystup entries occupy offsets 250 to 293, 11 bytes each.
            Vystup = new SmpOutputConfigVystup[4];
            for (int i = 0; i < 4; i++) {
                Vystup[i] = new SmpOutputConfigVystup(structure.read_ByteArray(11));
            }
            // The four VzorecUdalosti bytes sit at offsets 294 to 297.
            VzorecUdalosti = new byte[4];
            VzorecUdalosti[0] = structure.read_u8();
            VzorecUdalosti[1] = structure.read_u8();
            VzorecUdalosti[2] = structure.read_u8();
            VzorecUdalosti[3] = structure.read_u8();

            // The last 16 bytes, offsets 298 to 313, go to SmpInputConfig.
            Input = new SmpInputConfig(structure.read_ByteArray(16));
        }

        public override ByteArray toByteArray()
        {
            // Starts with a 10-byte buffer for PulseOut and rkWh, and every later part is joined
            // with +=, so all arrays and Input must be filled, as fromByteArray leaves them,
            // before writing.
            ByteArray structure = new ByteArray(10);
            
            structure.counter = 0;
            structure.append_u16_BE(PulseOut);
            structure.append_u16_BE(rkWh[0]);
            structure.append_u16_BE(rkWh[1]);
            structure.append_u16_BE(rkWh[2]);
            structure.append_u16_BE(rkWh[3]);
            for (int i = 0; i < 4; i++) {
                for (int j = 0; j < 4; j++) {
                    // Same i-then-j order as fromByteArray, so each entry comes back at the offset
                    // it was read from.
                    structure += Udalost[i][j].toByteArray();
                }            
            }
            
            for (int i = 0; i < 4; i++) {
                structure += Vystup[i].toByteArray();
            
            }

            // The four VzorecUdalosti bytes are packed into their own 4-byte buffer before being
            // joined.
            ByteArray tmp = new ByteArray(4);
            tmp.counter = 0;
            tmp.append_u8(VzorecUdalosti[0]);
            tmp.append_u8(VzorecUdalosti[1]);
            tmp.append_u8(VzorecUdalosti[2]);
            tmp.append_u8(VzorecUdalosti[3]);
            structure += tmp;

            structure += Input.toByteArray();

            return structure;
        }
    }


    #region Udalost
    /// <summary>
    /// konfigurace virtualniho vystupu
    /// </summary>
    [NonPersistent]
    public class SmpOutputConfigUdalost :
           QuadetorStructure
    {
        public SmpOutputConfigUdalost(Session session) : base(session) { }

        public SmpOutputConfigUdalost() { }

        public SmpOutputConfigUdalost(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public SmpOutputConfigUdalost(ByteArray structure, Session session)
            : base(session)
        {
            fromByteArray(structure);
        }


        /// <summary>
        /// Reads a 15-byte entry: a Druh byte, the floats fMez and Hysteresis, a 32-bit DelayTime
        /// and two configuration bytes, all big-endian (1 + 4 + 4 + 4 + 1 + 1). Unlike
        /// SmpOutputConfigVystup, no length check runs first.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            structure.counter = 0;

            Druh = structure.read_u8();
            fMez = structure.read_float_be();
            Hysteresis = structure.read_float_be();
            DelayTime = structure.read_u32_BE();
            ZmenaStavuCfg = structure.read_u8();
            UdalostCfg = structure.read_u8();
        }

        private byte _Druh;
        public byte Druh
        {
            get {return _Druh;}
            set { SetPropertyValue("Druh", ref _Druh, value); }
        }

        private float _fMez;
        public float fMez
        {

            get { return _fMez; }
            set { SetPropertyValue("fMez", ref _fMez, value); }
        }      

        private float _Hysteresis;
        public float Hysteresis
        {
            get { return _Hysteresis; }
            set { SetPropertyValue("Hysteresis", ref _Hysteresis, value); }
        }      

        private uint _DelayTime;
        public uint DelayTime
        {
            get { return _DelayTime; }
            set { SetPropertyValue("DelayTime", ref _DelayTime, value); }
        } 
     
        private byte _ZmenaStavuCfg;
        public byte ZmenaStavuCfg
        {
            get { return _ZmenaStavuCfg; }
            set { SetPropertyValue("ZmenaStavuCfg", ref _ZmenaStavuCfg, value); }
        }

        private byte _UdalostCfg;
        public byte UdalostCfg
        {
            get { return _UdalostCfg; }
            set { SetPropertyValue("UdalostCfg", ref _UdalostCfg, value); }
        }



        /// <summary>
        /// Writes the fields back in read order into a fresh 15-byte buffer.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray data = new ByteArray(15);
            data.counter = 0;

            data.append_u8(Druh);
            data.append_float_be(fMez);
            data.append_float_be(Hysteresis);
            data.append_u32_BE(DelayTime);
            data.append_u8(ZmenaStavuCfg);
            data.append_u8(UdalostCfg);
            
            return data;
        }
    }
    #endregion

    #region Vystup
    /// <summary>
    /// konfigurace fyzickeho vystupu
    /// </summary>
    [NonPersistent]
    public class SmpOutputConfigVystup :
            QuadetorStructure
    {
        public SmpOutputConfigVystup(Session session) : base(session) { }

        public SmpOutputConfigVystup() { }

        public SmpOutputConfigVystup(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public SmpOutputConfigVystup(ByteArray structure, Session session)
            : base(session)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Checks for 11 bytes: two single bytes, two 32-bit values and a closing Druh byte (1
            // + 1 + 4 + 4 + 1).
            structure.checkNullAndLength(structure,"SmpOutputConfigVystup",11);

            structure.counter = 0;

            Pulzni_T = structure.read_u8();
            Pulzni_Strida = structure.read_u8();
            Slope_Time = structure.read_u32_BE();
            Slope_Counter = structure.read_u32_BE();
            Druh = structure.read_u8();
        }

        private byte _Pulzni_T;
        public byte Pulzni_T
        {
            get { return _Pulzni_T; }
            set { SetPropertyValue("Pulzni_T", ref _Pulzni_T, value); }
        }

        private byte _Pulzni_Strida;
        public byte Pulzni_Strida
        {
            get { return _Pulzni_Strida; }
            set { base.SetPropertyValue("Pulzni_Strida", ref _Pulzni_Strida, value); }
        }

        private uint _Slope_Time;
        public uint Slope_Time
        {
            get { return _Slope_Time; }
            set { base.SetPropertyValue("Slope_Time", ref _Slope_Time, value); }
        }

        private uint _Slope_Counter;
        public uint Slope_Counter
        {
            get { return _Slope_Counter; }
            set { base.SetPropertyValue("Slope_Counter", ref _Slope_Counter, value); }
        }

        private byte _Druh;
        public byte Druh
        {
            get { return _Druh; }
            set { SetPropertyValue("Druh", ref _Druh, value); }
        }



        /// <summary>
        /// Mirrors fromByteArray into an 11-byte buffer, so each entry keeps its place when
        /// SmpOutputConfig joins the four.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray data = new ByteArray(11);
            data.counter = 0;
            data.append_u8(Pulzni_T);
            data.append_u8(Pulzni_Strida);
            data.append_u32_BE(Slope_Time);
            data.append_u32_BE(Slope_Counter);
            data.append_u8(Druh);

            return data;
        }
    }
    #endregion
}
