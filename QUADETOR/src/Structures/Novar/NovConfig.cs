/*
 * Converts a Novar configuration record between a ByteArray and typed properties. The constructor
 * hands the buffer to fromByteArray, which resets the buffer counter to 0 and reads every field
 * with sequential read calls, so the counter is the shared state that fixes each field's position.
 * toByteArray appends the same fields in the same order. The two regulation parameter sets are
 * parsed and written by NovRegParType from their own slices. Each property setter goes through
 * SetPropertyValue with a name string, so parsed values pass through those setters as well.
 */
using System;

namespace QUADETOR.Structures.Novar
{
    /// <summary>
    /// Konfigurace Novaru
    /// </summary>
    public class NovConfig : QuadetorStructure
    {
        private Byte _RegMode;
        private Byte _SwitchBlockDelay2;
        private Byte _Res0;
        /// <summary>
        /// fromByteArray fills this with exactly two entries; toByteArray indexes entries 0 and 1
        /// and calls toByteArray on each, so a null entry there throws.
        /// </summary>
        private NovRegParType[] _RegPar;
        private UInt16 _MTP;
        private Byte _SwitchBlockDelay;
        private Byte _UIMode;
        private Byte _CSRatio;
        private Byte _Ck;
        private Byte _Steps;
        private Byte _Res1;
        /// <summary>
        /// Holds seven widened 16-bit values; toByteArray loops over indices 0 to 6 only, so a
        /// shorter array throws and extra entries are dropped.
        /// </summary>
        private Int32[] _CLVal;
        private UInt16 _FixedSteps;
        private UInt16 _FixedStepValue;
        private Char _LCosMargin;
        private Byte _Res2;
        private UInt16 _AlarmSig;
        private UInt16 _AlarmAction;
        private Byte _FixedStepsFH;
        private Byte _MTN;
        private Byte _Unom;
        /// <summary>
        /// THFLimit and ULimit each hold two chars built from single bytes; toByteArray reads
        /// indices 0 and 1 only.
        /// </summary>
        private Char[] _THFLimit;
        private Char[] _ULimit;
        /// <summary>
        /// Set to whatever array read_ByteArray(2) returns and appended whole on write, so its
        /// length decides where every later written field lands.
        /// </summary>
        private Byte[] _THDLimit;
        private Byte _CHLLimit;
        private Byte _TLimit;
        private Byte _SwitchNoLimit;
        private Byte _TCF;
        private Byte _ScanFreq;
        private Byte _PWeight;
        private Byte _QWeight;
        private Byte _DeviceAddr;
        private Byte _RemoteBdRate;
        private Byte _AvePQWindowLength;
        private Byte _Res3;
        private UInt16 _ConfigCRC;

        /// <summary>
        /// Parses immediately, so a buffer that fails checkNullAndLength makes the constructor
        /// throw and no object is returned.
        /// </summary>
        public NovConfig(Structures.ByteArray structure)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// The record is 80 bytes and is read strictly in wire order; each field's position depends
        /// on the widths of all fields before it.
        /// </summary>
        public override void fromByteArray(Structures.ByteArray structure)
        {
            structure.checkNullAndLength(structure, "NovConfig", 80);
            // Resetting the counter makes parsing start at offset 0 even if the caller had already
            // advanced this buffer; every later read depends on it.
            structure.counter = 0;
            // Values are assigned through the properties rather than the backing fields, so each
            // parsed value passes through SetPropertyValue.
            RegMode = structure.read_u8();
            SwitchBlockDelay2 = structure.read_u8();
            // Res0 at offset 2 is kept and written back in place.
            Res0 = structure.read_u8();

            // Two regulation parameter sets follow the first three bytes, each taken as a 12-byte
            // slice although NovRegParType itself consumes only its first 5 bytes.
            NovRegParType[] regPar = new NovRegParType[2]; 
            // Each slice is parsed from its own offset 0, so the nested counter does not disturb
            // this one.
            regPar[0] = new NovRegParType(structure.read_ByteArray(12));
            // The second slice starts at offset 15, straight after the first 12-byte slice that
            // began at offset 3.
            regPar[1] = new NovRegParType(structure.read_ByteArray(12));
            RegPar = regPar;
            // MTP starts at offset 27: three single bytes plus two 12-byte slices.
            MTP = structure.read_u16();
            // SwitchBlockDelay is at offset 29, and the six single bytes up to Res1 end at offset
            // 34, which puts CLVal at offset 35.
            SwitchBlockDelay = structure.read_u8();
            UIMode = structure.read_u8();
            CSRatio = structure.read_u8();
            Ck = structure.read_u8();
            Steps = structure.read_u8();
            Res1 = structure.read_u8();
            // Seven 16-bit values are widened into Int32; on write they are cast back to UInt16,
            // so anything outside 0-65535 is truncated.
            CLVal = new int[7];
            for (int i = 0; i < 7; i++)
            {
                // read_u16 always yields 0 to 65535, so freshly parsed entries round-trip exactly;
                // only values assigned later can exceed that range.
                CLVal[i] = structure.read_u16();
            }
            // FixedSteps follows the seven CLVal words, at offset 49 (35 plus 14).
            FixedSteps = structure.read_u16();
            FixedStepValue = structure.read_u16();
            // LCosMargin, THFLimit and ULimit are single raw bytes stored as Char, so only values
            // 0-255 are kept.
            LCosMargin = (char) structure.read_u8();
            Res2 = structure.read_u8();
            // The alarm words follow LCosMargin and Res2 and start at offsets 55 and 57.
            AlarmSig = structure.read_u16();
            AlarmAction = structure.read_u16();
            // FixedStepsFH, MTN and Unom sit at offsets 59 to 61, before the two-byte limit pairs.
            FixedStepsFH = structure.read_u8();
            MTN = structure.read_u8();
            Unom =  structure.read_u8();
            THFLimit = new char[2];
            // Each byte becomes a char whose code equals the byte, so a stored 200 reads as the
            // char with code 200, never as a signed -56.
            THFLimit[0] = (char)structure.read_u8();
            THFLimit[1] = (char)structure.read_u8();
            ULimit = new char[2];
            ULimit[0] = (char)structure.read_u8();
            ULimit[1] = (char)structure.read_u8();
            THDLimit = new byte[2];
            // THDLimit is kept as two raw bytes, not as a 16-bit number.
            THDLimit = structure.read_ByteArray(2).bytes;
            // The eleven single-byte fields from CHLLimit to Res3 are read back to back, each
            // advancing the counter by one.
            CHLLimit = structure.read_u8();
            TLimit = structure.read_u8();
            SwitchNoLimit = structure.read_u8();
            TCF = structure.read_u8();
            ScanFreq = structure.read_u8();
            PWeight = structure.read_u8();
            QWeight = structure.read_u8();
            DeviceAddr = structure.read_u8();
            RemoteBdRate = structure.read_u8();
            AvePQWindowLength = structure.read_u8();
            Res3 = structure.read_u8();
            // The checksum is read as stored and is not checked here.
            ConfigCRC = structure.read_u16();
        }

        public Byte RegMode
        {
            get { return _RegMode; }
            set { SetPropertyValue("RegMode", ref _RegMode, value); }
        }
        public Byte SwitchBlockDelay2
        {
            get { return _SwitchBlockDelay2; }
            set { SetPropertyValue("SwitchBlockDelay2", ref _SwitchBlockDelay2, value); }
        }
        public Byte Res0
        {
            get { return _Res0; }
            set { SetPropertyValue("Res0", ref _Res0, value); }
        }
        public NovRegParType[] RegPar
        {
            get { return _RegPar; }
            set { SetPropertyValue("RegPar", ref _RegPar, value); }
        }
        public UInt16 MTP
        {
            get { return _MTP; }
            set { SetPropertyValue("MTP", ref _MTP, value); }
        }
        public Byte SwitchBlockDelay
        {
            get { return _SwitchBlockDelay; }
            // The change notification for this property uses the name "byte", not
            // "SwitchBlockDelay".
            set { SetPropertyValue("byte", ref _SwitchBlockDelay, value); }
        }
        public Byte UIMode
        {
            get { return _UIMode; }
            set { SetPropertyValue("UIMode", ref _UIMode, value); }
        }
        public Byte CSRatio
        {
            get { return _CSRatio; }
            set { SetPropertyValue("CSRatio", ref _CSRatio, value); }
        }
        public Byte Ck
        {
            get { return _Ck; }
            set { SetPropertyValue("Ck", ref _Ck, value); }
        }
        public Byte Steps
        {
            get { return _Steps; }
            set { SetPropertyValue("Steps", ref _Steps, value); }
        }
        public Byte Res1
        {
            get { return _Res1; }
            set { SetPropertyValue("Res1", ref _Res1, value); }
        }
        /// <summary>
        /// Entries are Int32, but only the low 16 bits reach the wire; a negative entry such as -1
        /// is written as 65535.
        /// </summary>
        public Int32[] CLVal
        {
            get { return _CLVal; }
            set { SetPropertyValue("CLVal", ref _CLVal, value); }
        }
        public UInt16 FixedSteps
        {
            get { return _FixedSteps; }
            set { SetPropertyValue("FixedSteps", ref _FixedSteps, value); }
        }
        public UInt16 FixedStepValue
        {
            get { return _FixedStepValue; }
            set { SetPropertyValue("FixedStepValue", ref _FixedStepValue, value); }
        }
        public Char LCosMargin
        {
            get { return _LCosMargin; }
            set { SetPropertyValue("LCosMargin", ref _LCosMargin, value); }
        }
        public Byte Res2
        {
            get { return _Res2; }
            set { SetPropertyValue("Res2", ref _Res2, value); }
        }
        public UInt16 AlarmSig
        {
            get { return _AlarmSig; }
            set { SetPropertyValue("AlarmSig", ref _AlarmSig, value); }
        }
        public UInt16 AlarmAction
        {
            get { return _AlarmAction; }
            set { SetPropertyValue("AlarmAction", ref _AlarmAction, value); }
        }
        public Byte FixedStepsFH
        {
            get { return _FixedStepsFH; }
            set { SetPropertyValue("FixedStepsFH", ref _FixedStepsFH, value); }
        }
        public Byte MTN
        {
            get { return _MTN; }
            set { SetPropertyValue("MTN", ref _MTN, value); }
        }
        public Byte Unom
        {
            get { return _Unom; }
            set { SetPropertyValue("Unom", ref _Unom, value); }
        }
        public Char[] THFLimit
        {
            get { return _THFLimit; }
            set { SetPropertyValue("THFLimit", ref _THFLimit, value); }
        }
        public Char[] ULimit
        {
            get { return _ULimit; }
            set { SetPropertyValue("ULimit", ref _ULimit, value); }
        }
        public Byte[] THDLimit
        {
            get { return _THDLimit; }
            set { SetPropertyValue("THDLimit", ref _THDLimit, value); }
        }
        public Byte CHLLimit
        {
            get { return _CHLLimit; }
            set { SetPropertyValue("CHLLimit", ref _CHLLimit, value); }
        }
        public Byte TLimit
        {
            get { return _TLimit; }
            set { SetPropertyValue("TLimit", ref _TLimit, value); }
        }
        public Byte SwitchNoLimit
        {
            get { return _SwitchNoLimit; }
            set { SetPropertyValue("SwitchNoLimit", ref _SwitchNoLimit, value); }
        }
        public Byte TCF
        {
            get { return _TCF; }
            set { SetPropertyValue("TCF", ref _TCF, value); }
        }
        public Byte ScanFreq
        {
            get { return _ScanFreq; }
            // The change notification uses the name "ScanFreqv".
            set { SetPropertyValue("ScanFreqv", ref _ScanFreq, value); }
        }
        public Byte PWeight
        {
            get { return _PWeight; }
            set { SetPropertyValue("PWeight", ref _PWeight, value); }
        }
        public Byte QWeight
        {
            get { return _QWeight; }
            set { SetPropertyValue("QWeight", ref _QWeight, value); }
        }
        public Byte DeviceAddr
        {
            get { return _DeviceAddr; }
            set { SetPropertyValue("DeviceAddr", ref _DeviceAddr, value); }
        }
        public Byte RemoteBdRate
        {
            get { return _RemoteBdRate; }
            set { SetPropertyValue("RemoteBdRate", ref _RemoteBdRate, value); }
        }
        public Byte AvePQWindowLength
        {
            get { return _AvePQWindowLength; }
            set { SetPropertyValue("AvePQWindowLength", ref _AvePQWindowLength, value); }
        }
        public Byte Res3
        {
            get { return _Res3; }
            set { SetPropertyValue("Res3", ref _Res3, value); }
        }
        public UInt16 ConfigCRC
        {
            get { return _ConfigCRC; }
            // The change notification uses the name "Res3" while it sets ConfigCRC.
            set { SetPropertyValue("Res3", ref _ConfigCRC, value); }
        }

        /// <summary>
        /// Writes the fields in the order fromByteArray reads them; RegPar must hold two entries,
        /// CLVal seven, and THFLimit and ULimit two each, or this throws.
        /// </summary>
        public override Structures.ByteArray toByteArray()
        {
            // A fresh buffer is filled from offset 0 by the append calls that follow.
            Structures.ByteArray str = new Structures.ByteArray(80);
            str.counter = 0;
            // The appends mirror the read order in fromByteArray; moving or adding a field in one
            // method without the other shifts every field after it.
            str.append_u8(RegMode);
            str.append_u8(SwitchBlockDelay2);
            str.append_u8(Res0);
            // Each RegPar entry contributes what its own toByteArray returns (5 bytes), padded with
            // zeros to the 12 bytes read for it.
            str.append_ByteArray(RegPar[0].toByteArray());
            // Seven zero bytes follow the 5 bytes of each entry, so whatever the device held in
            // the rest of each 12-byte slice is replaced by zeros on write.
            str.append_ByteArray(new byte[7]);
            str.append_ByteArray(RegPar[1].toByteArray());
            str.append_ByteArray(new byte[7]);
            // MTP is written right after the second padded slice, at offset 27 as on read.
            str.append_u16(MTP);
            str.append_u8(SwitchBlockDelay);
            str.append_u8(UIMode);
            str.append_u8(CSRatio);
            str.append_u8(Ck);
            str.append_u8(Steps);
            str.append_u8(Res1);
            // CLVal values are truncated to 16 bits; for example 70000 is written as 4464.
            for (int i = 0; i < 7; i++)
            {
                str.append_u16((UInt16)CLVal[i]);
            }
            str.append_u16(FixedSteps);
            str.append_u16(FixedStepValue);
            // The Byte cast keeps only the low 8 bits under default unchecked conversion, so a
            // char with code 0x141 is written as 0x41.
            str.append_u8((Byte)LCosMargin);
            // Res2, like Res0 and Res1, is written back as read, so reserved bytes survive a round
            // trip.
            str.append_u8(Res2);
            str.append_u16(AlarmSig);
            str.append_u16(AlarmAction);
            str.append_u8(FixedStepsFH);
            str.append_u8(MTN);
            str.append_u8(Unom);
            // THFLimit and ULimit chars go through the same Byte cast as LCosMargin.
            str.append_u8((Byte)THFLimit[0]);
            str.append_u8((Byte)THFLimit[1]);
            str.append_u8((Byte)ULimit[0]);
            str.append_u8((Byte)ULimit[1]);
            // THDLimit is appended at its own length; a two-byte array keeps CHLLimit and the
            // fields after it at their read positions.
            str.append_ByteArray(THDLimit);
            str.append_u8(CHLLimit);
            str.append_u8(TLimit);
            str.append_u8(SwitchNoLimit);
            str.append_u8(TCF);
            str.append_u8(ScanFreq);
            str.append_u8(PWeight);
            str.append_u8(QWeight);
            str.append_u8(DeviceAddr);
            str.append_u8(RemoteBdRate);
            str.append_u8(AvePQWindowLength);
            str.append_u8(Res3);
            // ConfigCRC is written back unchanged and is not recomputed from the edited fields.
            str.append_u16(ConfigCRC);
            return str;
        }
    }
}
