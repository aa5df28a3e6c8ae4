/*
 * Maps a fixed 34-byte status block to and from properties. fromByteArray reads the fields in one
 * fixed order from offset 0, and toByteArray writes them back in the same order into a new 34-byte
 * buffer, so the two methods must change together. Each property setter passes its own name and
 * backing field to SetPropertyValue from the base class. Field offsets come only from the read and
 * write order, not from the order in which the properties are declared.
 */
namespace QUADETOR.Structures.Novar
{
    public class NovStatus : QuadetorStructure
    {
        public NovStatus(ByteArray structure)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// Checks the buffer against 34 bytes before reading. The fields themselves take 1 + 14 +
        /// 2*3 + 1 + 2*6 = 34 bytes, starting at offset 0.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            // The length check runs before the counter is reset, so it happens before any field is
            // read.
            structure.checkNullAndLength(structure, "NovStatus", 34);
            // Reading starts at offset 0 whatever position the counter had before, and each read
            // below moves it on by the size of its field.
            structure.counter = 0;

            HWError = structure.read_u8();
            OutputSwitchNo = new byte[14];
            // OutputSwitchNo covers offsets 1 to 14, so Event starts at offset 15.
            OutputSwitchNo = structure.read_ByteArray(14).bytes;
            // Offsets from here are Event 15, ActRelayState 17, ReqRelayState 19, State 21 (one
            // byte), AlarmSigActive 22, AlarmActionActive 24, BadSteps 26, SoftVersion 28,
            // DeviceNo 30 and DeviceType 32, ending at byte 33. These 16-bit reads use the plain
            // read_u16 helper, not the _BE variants that the SMP structures use.
            Event = structure.read_u16();
            ActRelayState = structure.read_u16();
            ReqRelayState = structure.read_u16();
            State = structure.read_u8();
            AlarmSigActive = structure.read_u16();
            AlarmActionActive = structure.read_u16();
            BadSteps = structure.read_u16();
            SoftVersion = structure.read_u16();
            // DeviceNo is read before DeviceType, though the properties are declared the other way
            // round. toByteArray writes them in this same order.
            DeviceNo = structure.read_u16();
            DeviceType = structure.read_u16();
        }

        private byte _HWError;
        public byte HWError
        {
            get { return _HWError; }
            set
            {
                SetPropertyValue<byte>("HWError", ref _HWError, value);
            }
        }

        private byte[] _OutputSwitchNo;
        public byte[] OutputSwitchNo
        {
            get { return _OutputSwitchNo; }
            set
            {
                SetPropertyValue<byte[]>("OutputSwitchNo", ref _OutputSwitchNo, value);
            }
        }

        private ushort _Event;
        public ushort Event
        {
            get { return _Event; }
            set
            {
                SetPropertyValue<ushort>("Event", ref _Event, value);
            }
        }

        private ushort _ActRelayState;
        public ushort ActRelayState
        {
            get { return _ActRelayState; }
            set
            {
                SetPropertyValue<ushort>("ActRelayState", ref _ActRelayState, value);
            }
        }

        private ushort _ReqRelayState;
        public ushort ReqRelayState
        {
            get { return _ReqRelayState; }
            set
            {
                SetPropertyValue<ushort>("ReqRelayState", ref _ReqRelayState, value);
            }
        }

        private byte _State;
        public byte State
        {
            get { return _State; }
            set
            {
                SetPropertyValue<byte>("State", ref _State, value);
            }
        }

        private ushort _AlarmSigActive;
        public ushort AlarmSigActive
        {
            get { return _AlarmSigActive; }
            set
            {
                SetPropertyValue<ushort>("AlarmSigActive", ref _AlarmSigActive, value);
            }
        }
        
        private ushort _AlarmActionActive;
        public ushort AlarmActionActive
        {
            get { return _AlarmActionActive; }
            set
            {
                SetPropertyValue<ushort>("AlarmActionActive", ref _AlarmActionActive, value);
            }
        }
        
        private ushort _BadSteps;
        public ushort BadSteps
        {
            get { return _BadSteps; }
            set
            {
                SetPropertyValue<ushort>("BadSteps", ref _BadSteps, value);
            }
        }
        
        private ushort _SoftVersion;
        public ushort SoftVersion
        {
            get { return _SoftVersion; }
            set
            {
                SetPropertyValue<ushort>("SoftVersion", ref _SoftVersion, value);
            }
        }

        private ushort _DeviceType;
        public ushort DeviceType
        {
            get { return _DeviceType; }
            set
            {
                SetPropertyValue<ushort>("DeviceType", ref _DeviceType, value);
            }
        }

        private ushort _DeviceNo;
        public ushort DeviceNo
        {
            get { return _DeviceNo; }
            set
            {
                SetPropertyValue<ushort>("DeviceNo", ref _DeviceNo, value);
            }
        }

        public override ByteArray toByteArray()
        {
            // The buffer is sized for exactly 34 bytes, so the layout matches fromByteArray only
            // when OutputSwitchNo holds 14 bytes. A different length shifts every later field.
            ByteArray ba = new ByteArray(34);
            ba.counter = 0;
            ba.append_u8(HWError);
            ba.append_ByteArray(OutputSwitchNo);
            ba.append_u16(Event);
            ba.append_u16(ActRelayState);
            ba.append_u16(ReqRelayState);
            ba.append_u8(State);
            ba.append_u16(AlarmSigActive);
            ba.append_u16(AlarmActionActive);
            ba.append_u16(BadSteps);
            ba.append_u16(SoftVersion);
            ba.append_u16(DeviceNo);
            ba.append_u16(DeviceType);
            return ba;
        }
    }
}
