/*
 * Holds a 16-byte configuration block as typed fields and converts it to and from bytes.
 * fromByteArray reads the fields in a fixed order, multi-byte values big-endian. toByteArray
 * appends them in that same order, so a block that is read and written back keeps its layout.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Structures;

namespace QUADETOR.Structures.SML_M_N
{
    public class SmlmnConfig : QuadetorStructure
    {
        private uint _MTN;
        private uint _MTP;
        private UInt16 _defFreq;
        private byte _InputType;
        private byte _DeviceAddr;
        private byte _RemoteBdRate;
        private UInt16 _DisplayableValues;
        private byte _DisplayManner;
        public SmlmnConfig(ByteArray structure)
        {
            fromByteArray(structure);
        }
        public override void fromByteArray(ByteArray structure)
        {
                // Reading restarts at offset 0 whatever the counter was. The field widths add up
                // to the 16 bytes checked here: 4 + 4 + 2 + 1 + 1 + 1 + 2 + 1.
                structure.checkNullAndLength(structure, "SmlmnIdentify", 16);
				structure.counter = 0;
				MTN = structure.read_u32_BE();
				MTP = structure.read_u32_BE();
				defFreq = structure.read_u16_BE();
				InputType = structure.read_u8();
				DeviceAddr = structure.read_u8();
				RemoteBdRate = structure.read_u8();
                DisplayableValues = structure.read_u16_BE();
				DisplayManner = structure.read_u8();
        }

        public uint MTN
        {
            get { return _MTN; }
            // Like every setter below, this one goes through XPO's SetPropertyValue, so a change
            // is signalled under the given name rather than just stored.
            set { SetPropertyValue("MTN", ref _MTN, value); }
        }

        public uint MTP
        {
            get { return _MTP; }
            set { SetPropertyValue("MTP", ref _MTP, value); }
        }

        public UInt16 defFreq
        {
            get { return _defFreq; }
            set { SetPropertyValue("defFreq", ref _defFreq, value); }
        }

        public byte InputType
        {
            get { return _InputType; }
            set { SetPropertyValue("InputType", ref _InputType, value); }
        }

        public byte DeviceAddr
        {
            get { return _DeviceAddr; }
            set { SetPropertyValue("DeviceAddr", ref _DeviceAddr, value); }
        }

        public byte RemoteBdRate
        {
            get { return _RemoteBdRate; }
            set { SetPropertyValue("RemoteBdRate", ref _RemoteBdRate, value); }
        }
        public UInt16 DisplayableValues
        {
            get { return _DisplayableValues; }
            set { SetPropertyValue("DisplayableValues", ref _DisplayableValues, value); }
        }
        public byte DisplayManner
        {
            get { return _DisplayManner; }
            set { SetPropertyValue("DisplayManner", ref _DisplayManner, value); }
        }

        public override ByteArray toByteArray()
        {
			// Fields land at the offsets fromByteArray reads. For example, MTP takes offsets 4 to
			// 7 and DisplayableValues offsets 13 and 14, high byte first, with DisplayManner last
			// at 15.
			ByteArray res = new ByteArray(16);
			res.counter = 0;
            res.append_u32_BE(MTN);
            res.append_u32_BE(MTP);
            res.append_u16_BE(defFreq);
            res.append_u8(InputType);
            res.append_u8(DeviceAddr);
            res.append_u8(RemoteBdRate);
            res.append_u16_BE(DisplayableValues);
            res.append_u8(DisplayManner);
			return res;
        }
    }
}
