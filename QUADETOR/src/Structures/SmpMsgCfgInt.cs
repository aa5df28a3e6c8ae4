/*
 * Wraps a 32-bit configuration mask and answers questions about its bits. Bits 0–3 select phases
 * 1, 2, 3 and N, and bit 4 is actual data. Bits 5–9 flag harmonic and interharmonic content, bit
 * 10 is the isOdd flag, and bits 11–16 hold the harmonic count minus one. Bits 24–31 request wave
 * samples for U1–UN and I1–IN. The | and & operators combine masks into new instances, and
 * toByteArray writes the value big-endian.
 */
using System;

using QUADETOR.Types;
using System.ComponentModel;

namespace QUADETOR.Structures
{
    [Description("The actual data definition mask.\nExpand to see the actual value.")]
    [TypeConverter(typeof(SmpMsgCfgIntConverter))]
    public class SmpMsgCfgInt
    {
        /// <summary>
        /// The masks are readonly instance fields rather than constants, so each instance carries
        /// its own copy. They are set before any constructor body runs.
        /// </summary>
        public readonly UInt32 Phase1 = 1 << 0;
        public readonly UInt32 Phase2 = 1 << 1;
        public readonly UInt32 Phase3 = 1 << 2;
        public readonly UInt32 PhaseN = 1 << 3;
        public readonly UInt32 ActualData = 1 << 4;
        public readonly UInt32 HarmonicVoltage = 1 << 5;
        public readonly UInt32 HarmonicCurrent = 1 << 6;
        public readonly UInt32 HarmonicPhaseShift = 1 << 7;
        public readonly UInt32 InterharmonicVoltage = 1 << 8;
        public readonly UInt32 InterharmonicCurrent = 1 << 9;

        /// <summary>
        /// The UInt32 cast makes each shift unsigned, so bit 31 for WavesamplesIN becomes
        /// 0x80000000 without passing through a negative int.
        /// </summary>
        public readonly UInt32 WavesamplesU1 = (UInt32)1 << (24 + 0);
        public readonly UInt32 WavesamplesU2 = (UInt32)1 << (24 + 1);
        public readonly UInt32 WavesamplesU3 = (UInt32)1 << (24 + 2);
        public readonly UInt32 WavesamplesUN = (UInt32)1 << (24 + 3);
        public readonly UInt32 WavesamplesI1 = (UInt32)1 << (24 + 4);
        public readonly UInt32 WavesamplesI2 = (UInt32)1 << (24 + 5);
        public readonly UInt32 WavesamplesI3 = (UInt32)1 << (24 + 6);
        public readonly UInt32 WavesamplesIN = (UInt32)1 << (24 + 7);

        private UInt32 _Value;

        public SmpMsgCfgInt()
        {
            this._Value = 0x00;
        }

        public SmpMsgCfgInt(UInt32 value)
        {
            this._Value = value;
        }

        /// <summary>
        /// Copies a's value into a new instance, so both operands stay unchanged. A null operand
        /// throws a NullReferenceException.
        /// </summary>
        public static SmpMsgCfgInt operator |(SmpMsgCfgInt a, SmpMsgCfgInt b)
        {
            SmpMsgCfgInt result = new SmpMsgCfgInt(a.Value);
            result.Value |= b.Value;
            return result;
        }

        public static SmpMsgCfgInt operator &(SmpMsgCfgInt a, SmpMsgCfgInt b)
        {
            SmpMsgCfgInt result = new SmpMsgCfgInt(a.Value);
            result.Value &= b.Value;
            return result;
        }

        /// <summary>
        /// The six bits 11–16 hold the count minus one, which gives a range of 1 to 64. For
        /// example, 0x00003800 has bits 11–13 set: 7 + 1 = 8.
        /// </summary>
        public byte HarmonicCount
        {
            get
            {
                return (byte)(((this._Value & 0x0001F800) >> 11) + 1);
            }
        }

        public bool isActualData
        {
            get
            {
                return (this._Value & this.ActualData) != 0x00;
            }
        }

        /// <summary>
        /// n is zero-based: 0 to 2 are phases 1 to 3, 3 is the N phase, and any other n returns
        /// false.
        /// </summary>
        public bool isPhase(byte n) {
            switch (n) {
                case 0:
                    return ((this._Value & this.Phase1) != 0x00);
                case 1:
                    return ((this._Value & this.Phase2) != 0x00);
                case 2:
                    return ((this._Value & this.Phase3) != 0x00);
                case 3:
                    return ((this._Value & this.PhaseN) != 0x00);
                default:
                    return false;
            }
        }

        public bool isHarmonicVoltage
        {
            get
            {
                return (this._Value & this.HarmonicVoltage) != 0x00;
            }
        }

        public bool isHarmonicCurrent
        {
            get
            {
                return (this._Value & this.HarmonicCurrent) != 0x00;
            }
        }

        public bool isHarmonicPhaseShift
        {
            get
            {
                return (this._Value & this.HarmonicPhaseShift) != 0x00;
            }
        }

        public bool isInterharmonicVoltage
        {
            get
            {
                return (this._Value & this.InterharmonicVoltage) != 0x00;
            }
        }

        public bool isInterharmonicCurrent
        {
            get
            {
                return (this._Value & this.InterharmonicCurrent) != 0x00;
            }
        }

        /// <summary>
        /// Bit 10 has no named mask field, so it is tested directly.
        /// </summary>
        public bool isOdd
        {
            get
            {
                return (this._Value & ((UInt32)0x1 << 10)) != 0x00;
            }
        }

        public bool isWavesamples(byte channel)
        {
            // Channels 0–7 map to bits 24–31. Without this guard, channel 8 would shift by 32,
            // which C# masks to 0 for a 32-bit value, so bit 0 would be tested instead.
            if (channel >= 8) {
                return false;
            }
            return (this._Value & ((UInt32)0x1 << (24 + channel))) != 0x00;
        }

        /// <summary>
        /// The setter replaces the whole mask with no validation.
        /// </summary>
        public UInt32 Value { get { return this._Value; } set { this._Value = value; } }

        /// <summary>
        /// Writes the mask big-endian at offset 0 of a buffer sized Constants.BYTES_IN_UINT32.
        /// </summary>
        public ByteArray toByteArray() {
            ByteArray result = new ByteArray(Constants.BYTES_IN_UINT32);
            result.append_u32_BE(0, this._Value);

            return result;
        }
    }
}
