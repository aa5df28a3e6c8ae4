/*
 * Decodes and encodes a 14-byte identification block: three 16-bit values (DeviceNo, DeviceType,
 * PropsType) at offsets 0, 2 and 4, SoftwareVersion at offset 6, and DeviceAddr at offset 8. Both
 * methods step over the byte at offset 7. The constructor parses at once, and both directions move
 * the shared counter cursor through the buffer in the same order.
 */
namespace QUADETOR.Structures.SML_M_N
{
	public class SmlmnIdentify : QuadetorStructure
	{
		#region Properties
		private ushort _DeviceNo;
		public ushort DeviceNo
		{
			get { return _DeviceNo; }
			set
			{
				SetPropertyValue<ushort>("DeviceNo", ref _DeviceNo, value);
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
		private ushort _PropsType;
		public ushort PropsType
		{
			get { return _PropsType; }
			set
			{
				SetPropertyValue<ushort>("PropsType", ref _PropsType, value);
			}
		}
		private byte _SoftwareVersion;
		public byte SoftwareVersion
		{
			get { return _SoftwareVersion; }
			set
			{
				SetPropertyValue<byte>("SoftwareVersion", ref _SoftwareVersion, value);
			}
		}
		private byte _DeviceAddr;
		public byte DeviceAddr
		{
			get { return _DeviceAddr; }
			set
			{
				SetPropertyValue<byte>("DeviceAddr", ref _DeviceAddr, value);
			}
		}

		#endregion
		#region Constructors
		public SmlmnIdentify(ByteArray structure)
		{
			fromByteArray(structure);
		}
		#endregion
		#region QuadetorStructure メンバ
		public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
		{
			// The null and 14-byte length check runs before any read, even though only 9 bytes are
			// used.
			structure.checkNullAndLength(structure, "SmlmnIdentfy", 14);
			structure.counter = 0;
			DeviceNo = structure.read_u16();
			DeviceType = structure.read_u16();
			PropsType = structure.read_u16();
			SoftwareVersion = structure.read_u8();
			// Skips offset 7, so DeviceAddr comes from offset 8 and bytes 9 to 13 are never read.
			structure.counter = (ushort)(structure.counter + 1);
			DeviceAddr = structure.read_u8();
		}
		
		public override ByteArray toByteArray()
		{
			ByteArray ret = new ByteArray(14);
			ret.counter = 0;
      ret.append_u16(DeviceNo);
			ret.append_u16(DeviceType);
			ret.append_u16(PropsType);
			ret.append_u8(SoftwareVersion);
			ret.counter = (ushort)(ret.counter + 1);
			ret.append_u8(DeviceAddr);
			// After DeviceAddr the cursor sits at 9; adding 5 moves it to 14, the end of the
			// buffer, so bytes 9 to 13 keep whatever the ByteArray constructor gave them.
			ret.counter = (ushort)(ret.counter + 5);
			return ret;

		}
		#endregion
	}
}
