/*
 * Parses and writes a 14-byte identify record: four big-endian UInt16 values (DeviceNo,
 * DeviceType, PropsType, SoftwareVersion), then a one-byte DeviceAddr, 9 bytes in all. Properties
 * store through SetPropertyValue, and toByteArray pads the unused tail.
 */
using System;
using DevExpress.Xpo;

namespace  QUADETOR.Structures.SMU
{
	public class SmuIdentify : QuadetorStructure
	{
		
		private UInt16 _DeviceNo;
		private UInt16 _DeviceType;
		private UInt16 _PropsType;
		private UInt16 _SoftwareVersion;
		private Byte _DeviceAddr;
		public SmuIdentify(ByteArray	structure)
		{
			this.fromByteArray(structure);
		}
		public override void fromByteArray(ByteArray	structure)
		{

			// The input must pass the 14-byte check even though only the first 9 bytes are read;
			// the last 5 are ignored.
			structure.checkNullAndLength(structure, "SmuIdentify", 14);
			
			// Reading starts at byte 0 whatever the buffer's previous position, and the field
			// order here must match toByteArray.
			structure.counter = 0;
			DeviceNo = structure.read_u16_BE();
			DeviceType = structure.read_u16_BE();
			PropsType = structure.read_u16_BE();
			SoftwareVersion = structure.read_u16_BE();
			DeviceAddr = structure.read_u8();
			
		}
		public UInt16 DeviceNo
		{
			get 
			{
				return _DeviceNo;
			}
			set
			{
				bool changed = SetPropertyValue("DeviceNo", ref _DeviceNo, value);
			}
		}
		public UInt16 DeviceType
		{
			get 
			{
				return _DeviceType;
			}
			set
			{
				bool changed = SetPropertyValue("DeviceType", ref _DeviceType, value);
			}
		}
		public UInt16 PropsType
		{
			get 
			{
				return _PropsType;
			}
			set
			{
				bool changed = SetPropertyValue("PropsType", ref _PropsType, value);
			}
		}
		public UInt16 SoftwareVersion
		{
			get 
			{
				return _SoftwareVersion;
			}
			set
			{
				bool changed = SetPropertyValue("SoftwareVersion", ref _SoftwareVersion, value);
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
	
		public override ByteArray toByteArray()
		{
			ByteArray	structure	= new ByteArray(14/*Length*/);
			
			structure.counter = 0;
			structure.append_u16_BE(this.DeviceNo);
			structure.append_u16_BE(this.DeviceType);
			structure.append_u16_BE(this.PropsType);
			structure.append_u16_BE(this.SoftwareVersion);
			structure.append_u8(this.DeviceAddr);
			// Bytes 9 to 13 are filled with 0xFF so the output is the full 14 bytes: 4 × 2 + 1 + 5
			// = 14.
			for (int i = 0; i < 5; i++)
				structure.append_u8((byte)0xFF);
			

			return structure;
		}
	}
}
