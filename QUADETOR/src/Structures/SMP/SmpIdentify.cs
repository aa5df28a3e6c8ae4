/*
 * Holds a device's identification block and converts it to and from its 14-byte big-endian form.
 * fromByteArray checks the buffer against GetLength and then reads six 16-bit values and one
 * address byte. toByteArray writes them back in the same order and rewinds the counter. Every
 * setter goes through XPO's SetPropertyValue, so each change raises a property-change
 * notification.
 */
using QUADETOR.Structures;
using QUADETOR.Types;
using log4net;
using DevExpress.Xpo;


namespace QUADETOR.Structures.SMP
{          
    /// <summary>
    /// Informace o SM o komunikacni strane
    /// Data pro Ram
    /// </summary>
    [NonPersistent]
    public class SmpIdentify :
            QuadetorStructure
    {
        /// <summary>
        /// podmienena konstantni delka zaznamu
        /// </summary>
        /// <returns></returns>
        public static ushort GetLength()
        {
            // The fields take 13 bytes (six 16-bit values and one byte), so toByteArray does not
            // write the last of the 14 and fromByteArray does not read it.
            return 14;
        }

        public SmpIdentify() {}

        public SmpIdentify(Session session) : base(session) { }

        public SmpIdentify(ByteArray structure, Session session) 
                                  : base(session)
        {
            fromByteArray(structure);
        }

        public SmpIdentify(ByteArray structure)
        {
            fromByteArray(structure);
        }


        private ushort _DeviceNo;

        public ushort DeviceNo
        {
            get { return _DeviceNo; }
            set { SetPropertyValue("DeviceNo", ref _DeviceNo, value); }
        }
        
        private DeviceType _DeviceType;
        public DeviceType DeviceType
        {
            get { return _DeviceType; }
            set { SetPropertyValue("DeviceType", ref _DeviceType, value); }
        }

        private PropsType _PropsType;
        public PropsType PropsType
        {
            get { return _PropsType; }
            set { SetPropertyValue("PropsType", ref _PropsType, value); }
        }

        private ushort _SoftwareVersion;
        public ushort SoftwareVersion
        {
            get { return _SoftwareVersion; }
            set { SetPropertyValue("SoftwareVersion", ref _SoftwareVersion, value); }
        }

        private ushort _HardwareVersion;
        public ushort HardwareVersion
        {
            get { return _HardwareVersion; }
            set { SetPropertyValue("HardwareVersion", ref _HardwareVersion, value); }
        }

        private ushort _SoftwareModules;
        public ushort SoftwareModules
        {
            get { return _SoftwareModules; }
            set { SetPropertyValue("SoftwareModules", ref _SoftwareModules, value); }
        }

        private byte _DeviceAddr;
        public byte DeviceAddr
        {
            get { return _DeviceAddr; }
            set { SetPropertyValue("DeviceAddr", ref _DeviceAddr, value); }
        }
        

        public override void fromByteArray(ByteArray structure)
        {
            // Checks the length against 14 before reading; the buffer passes itself as the
            // argument, along with the class name as a label.
            structure.checkNullAndLength(
                structure,
                "SmpIdentify",
                SmpIdentify.GetLength()
            );

            structure.counter = 0;

            DeviceNo         = structure.read_u16_BE();
            // The raw 16-bit codes are wrapped in DeviceType and PropsType, and toByteArray
            // unwraps them through deviceType and propsType, so those two properties must not be
            // null when writing.
            DeviceType       = new QUADETOR.Types.DeviceType(structure.read_u16_BE());
            PropsType        = new QUADETOR.Types.PropsType(structure.read_u16_BE());
            SoftwareVersion  = structure.read_u16_BE();
            HardwareVersion  = structure.read_u16_BE();
            SoftwareModules  = structure.read_u16_BE();

            // DeviceAddr sits at offset 12, right after the six 16-bit values at offsets 0 to 11.
            DeviceAddr       = structure.read_u8();
        }

        public override ByteArray toByteArray()
        {
            ByteArray data = new ByteArray(SmpIdentify.GetLength());
            data.counter = 0;

            data.append_u16_BE(DeviceNo);
            data.append_u16_BE(DeviceType.deviceType);
            data.append_u16_BE(PropsType.propsType);
            data.append_u16_BE(SoftwareVersion);
            data.append_u16_BE(HardwareVersion);
            data.append_u16_BE(SoftwareModules);
            data.append_u8(DeviceAddr);
            // The counter is rewound after writing, so a caller reading the result starts at
            // offset 0.
            data.counter = 0;

            return data;
        }
    }
}
