/*
 * Converts a fixed-size configuration record between its byte form and a set of properties. The
 * constructor hands the buffer to fromByteArray, which rewinds the read position and decodes each
 * field in turn. toByteArray allocates a new buffer and appends the same fields in the same order
 * and widths, so a record read and written back keeps its parsed bytes. Multi-byte values are
 * big-endian throughout. The parser assigns through the properties rather than the fields, so each
 * parsed value passes through the same setter code as any other assignment.
 */
using System;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMU
{
    /// <summary>
    /// A 35-byte config record; the fields fill 30 bytes and the last 5 are not parsed.
    /// </summary>
    public class SmuConfig : QuadetorStructure
    {
        /// <summary>
        /// Backing fields for the properties below; the parser and serializer reach them only
        /// through those properties.
        /// </summary>
        private UInt16 _MTN;
        private UInt16 _MTNN;
        private UInt16 _MTP;
        private UInt16 _MTPN;
        private UInt16 _defFreq;
        private Byte _MeasureMethod;
        private Byte _DeviceAddr;
        private Byte _RemoteBdRate;
        private Byte _Protocol;
        private UInt32 _IPAddress;
        private UInt16 _Port;
        private Single _NomU;
        private Single _NomPwr;
        private Byte _DisplayManner;
        private Byte _DisplayResolution;

        public SmuConfig(ByteArray structure)
        {
            // Decoding happens during construction, so a new instance already holds the values
            // from the given buffer.
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {

            structure.checkNullAndLength(structure, "SmuConfig", 35);


            // Reading starts at offset 0 whatever position the buffer's counter held before, so
            // the same ByteArray can be parsed more than once.
            structure.counter = 0;
            // Offsets: the five 16-bit values fill bytes 0..9 and the four single bytes fill
            // 10..13.
            MTN = structure.read_u16_BE();
            MTNN = structure.read_u16_BE();
            MTP = structure.read_u16_BE();
            MTPN = structure.read_u16_BE();
            defFreq = structure.read_u16_BE();
            MeasureMethod = structure.read_u8();
            DeviceAddr = structure.read_u8();
            RemoteBdRate = structure.read_u8();
            Protocol = structure.read_u8();
            // The 32-bit address occupies bytes 14..17 and Port follows at 18..19.
            IPAddress = structure.read_u32_BE();
            // Port is read big-endian, matching the byte order toByteArray writes.
            Port = structure.read_u16_BE();
            // NomU and NomPwr are 4-byte big-endian floats at offsets 20..23 and 24..27; the two
            // display bytes follow at 28 and 29, which ends the parsed part at 30 bytes.
            NomU = structure.read_float_be();
            NomPwr = structure.read_float_be();
            DisplayManner = structure.read_u8();
            DisplayResolution = structure.read_u8();
            
          
        }
        
        public UInt16 MTN
        {
            get
            {
                return _MTN;
            }
            set
            {
                // SetPropertyValue receives the backing field by reference and stores the new
                // value in it; the setters that follow use the same pattern with their own
                // property name.
                bool changed = SetPropertyValue("MTN", ref _MTN, value);
            }
        }
        public UInt16 MTNN
        {
            get
            {
                return _MTNN;
            }
            set
            {
                bool changed = SetPropertyValue("MTNN", ref _MTNN, value);
            }
        }
        public UInt16 MTP
        {
            get
            {
                return _MTP;
            }
            set
            {
                bool changed = SetPropertyValue("MTP", ref _MTP, value);
            }
        }
        public UInt16 MTPN
        {
            get
            {
                return _MTPN;
            }
            set
            {
                bool changed = SetPropertyValue("MTPN", ref _MTPN, value);
            }
        }
        public UInt16 defFreq
        {
            get
            {
                return _defFreq;
            }
            set
            {
                bool changed = SetPropertyValue("defFreq", ref _defFreq, value);
            }
        }
        public Byte MeasureMethod
        {
            get
            {
                return _MeasureMethod;
            }
            set
            {
                bool changed = SetPropertyValue("MeasureMethod", ref _MeasureMethod, value);
            }
        }
        public Byte DeviceAddr
        {
            get
            {
                return _DeviceAddr;
            }
            set
            {
                bool changed = SetPropertyValue("DeviceAddr", ref _DeviceAddr, value);
            }
        }
        public Byte RemoteBdRate
        {
            get
            {
                return _RemoteBdRate;
            }
            set
            {
                bool changed = SetPropertyValue("RemoteBdRate", ref _RemoteBdRate, value);
            }
        }
        public Byte Protocol
        {
            get
            {
                return _Protocol;
            }
            set
            {
                bool changed = SetPropertyValue("Protocol", ref _Protocol, value);
            }
        }
        public UInt32 IPAddress
        {
            get
            {
                return _IPAddress;
            }
            set
            {
                bool changed = SetPropertyValue("IPAddress", ref _IPAddress, value);
            }
        }
        public UInt16 Port
        {
            get
            {
                return _Port;
            }
            set
            {
                bool changed = SetPropertyValue("Port", ref _Port, value);
            }
        }
        public Single NomU
        {
            get
            {
                return _NomU;
            }
            set
            {
                bool changed = SetPropertyValue("NomU", ref _NomU, value);
            }
        }
        public Single NomPwr
        {
            get
            {
                return _NomPwr;
            }
            set
            {
                bool changed = SetPropertyValue("NomPwr", ref _NomPwr, value);
            }
        }
        public Byte DisplayManner
        {
            get
            {
                return _DisplayManner;
            }
            set
            {
                bool changed = SetPropertyValue("DisplayManner", ref _DisplayManner, value);
            }
        }
        public Byte DisplayResolution
        {
            get
            {
                return _DisplayResolution;
            }
            set
            {
                // Unlike the other setters, this one bypasses SetPropertyValue, so no change
                // notification is raised.
                _DisplayResolution = value;
            }
        }

        public override ByteArray toByteArray()
        {
            // The buffer is sized for the whole record, five bytes more than the fields append, so
            // the returned array always has the full record length.
            ByteArray structure = new ByteArray(35/*Length*/);

            structure.counter = 0;
            // Append order and widths mirror fromByteArray one for one; changing a field's width
            // or position in only one of the two methods shifts every later field and breaks the
            // round trip.
            structure.append_u16_BE(MTN);
            structure.append_u16_BE(MTNN);
            structure.append_u16_BE(MTP);
            structure.append_u16_BE(MTPN);
            structure.append_u16_BE(defFreq);
            structure.append_u8(MeasureMethod);
            structure.append_u8(DeviceAddr);
            structure.append_u8(RemoteBdRate);
            structure.append_u8(Protocol);
            structure.append_u32_BE(IPAddress);
            structure.append_u16_BE(Port);
            structure.append_float_be(NomU);
            structure.append_float_be(NomPwr);
            structure.append_u8(DisplayManner);
            structure.append_u8(DisplayResolution);
            // The last 5 bytes are left as the buffer held them after creation.
            structure.counter += 5; //skip unknown bytes;

            // After the skip the counter stands at 35, the full record length: 30 bytes of fields
            // plus the 5 unparsed ones.
            return structure;
        }

    }
}
