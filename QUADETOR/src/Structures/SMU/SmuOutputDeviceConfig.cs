/*
 * Converts an output device setup between typed properties and a fixed 23-byte ByteArray layout.
 * The constructor parses at once through fromByteArray, which checks the length and reads each
 * field in sequence into new two-element arrays assigned through the properties. toByteArray
 * appends the same fields in the same sequence, so both methods share one field order and any
 * layout change must be made in both.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Communication;

namespace QUADETOR.Structures.SMU
{
    /// <summary>
    /// <para>
    /// Describes a SmuOutputDevice Setup, used for Persisting Values from the SmuDataEditor
    /// </para>
    /// </summary>
    public class SmuOutputDeviceConfig : QuadetorStructure
    {
        #region values

        /// <summary>
        /// After fromByteArray each array field holds exactly two entries, matching the pairs read
        /// from the buffer.
        /// </summary>
        byte _PulseOut;
        ushort[] _rkWh;
        float[] _Limit;
        ushort[] _Hysteresis;
        ushort[] _DelayTime;
        byte[] _RelayCfg;

        #endregion values

        public SmuOutputDeviceConfig(ByteArray structure)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// Reads 23 bytes: PulseOut, two rkWh, two Limit floats, two Hysteresis, two DelayTime, two
        /// RelayCfg.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            // The 23 bytes add up as 1 (PulseOut) + 2×2 (rkWh) + 2×4 (Limit) + 2×2 (Hysteresis) +
            // 2×2 (DelayTime) + 2×1 (RelayCfg).
            structure.checkNullAndLength(structure,
                "SmuOutputDeviceConfig",
                23);

            // Resetting the read position makes parsing start at offset 0 even if the buffer was
            // read before.
            structure.counter = 0;
            this.PulseOut = structure.read_u8();
            // A new array is built and assigned through the property rather than filled in place,
            // so the setter sees a new reference.
            this.rkWh = new ushort[2];
            // Unlike the SMP structures, this one uses the plain u16, float and u8 readers, not
            // the _BE variants.
            this.rkWh[0] = structure.read_u16();
            this.rkWh[1] = structure.read_u16();

            this.Limit = new float[2];
            this.Limit[0] = structure.read_float();
            this.Limit[1] = structure.read_float();

            this.Hysteresis = new ushort[2];
            this.Hysteresis[0] = structure.read_u16();
            this.Hysteresis[1] = structure.read_u16();

            this.DelayTime = new ushort[2];
            this.DelayTime[0] = structure.read_u16();
            this.DelayTime[1] = structure.read_u16();

            this.RelayCfg = new Byte[2];
            this.RelayCfg[0] = structure.read_u8();
            this.RelayCfg[1] = structure.read_u8();
        }

        #region XmlSerializationRegion

        public byte PulseOut
        {
            get { return _PulseOut; }
            set { SetPropertyValue("PulseOut", ref _PulseOut,  value);  }
        }

        public ushort[] rkWh
        {
            get { return _rkWh; }
            set { SetPropertyValue("RecInterval", ref _rkWh, value); }
        }

        public float[] Limit
        {
            get { return _Limit; }
            set { SetPropertyValue ("Limit", ref _Limit, value); }
        }

        public ushort[] Hysteresis
        {
            get { return _Hysteresis; }
            set { SetPropertyValue ("Hysteresis", ref _Hysteresis, value); }
        }

        public ushort[] DelayTime
        {
            get { return _DelayTime; }
            set { SetPropertyValue ("DelayTime", ref _DelayTime, value); }
        }

        public byte[] RelayCfg
        {
            get { return _RelayCfg; }
            set { SetPropertyValue ("relayCfg", ref _RelayCfg, value); }
        }

        #endregion XmlSerializationRegion

        /// <summary>
        /// Each array must hold at least two elements; indexes 0 and 1 are written without checks.
        /// </summary>
        public override ByteArray toByteArray()
        {
            // Capacity matches the 23 bytes that fromByteArray requires, so the output can be
            // parsed back by this class.
            ByteArray result = new ByteArray((ushort)23);

            // Writing starts at offset 0; the append order below must mirror the read order in
            // fromByteArray field for field.
            result.counter = 0;
            result.append_u8(PulseOut);
            result.append_u16(rkWh[0]);
            result.append_u16(rkWh[1]);

            result.append_float(Limit[0]);
            result.append_float(Limit[1]);

            result.append_u16(Hysteresis[0]);
            result.append_u16(Hysteresis[1]);

            result.append_u16(DelayTime[0]);
            result.append_u16(DelayTime[1]);

            result.append_u8(RelayCfg[0]);
            result.append_u8(RelayCfg[1]);

            return result;
        }
    }
}
