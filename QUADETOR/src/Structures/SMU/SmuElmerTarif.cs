/*
 * Parses and builds an 8-byte SMU tariff block: 6 raw bytes kept in et, followed by a 16-bit
 * interval, both read and written with the counter starting at 0.
 */
namespace QUADETOR.Structures.SMU
{
	public class SmuElmerTarif : QuadetorStructure
	{
		#region Properties
		private byte[] _et;
		public byte[] et
		{
			get { return _et; }
			set
			{
				SetPropertyValue<byte[]>("et", ref _et, value);
			}
		}

		private ushort _interval;
		public ushort interval
		{
			get { return _interval; }
			set
			{
				SetPropertyValue<ushort>("interval", ref _interval, value);
			}
		}

		#endregion
		#region Constructors
		public SmuElmerTarif(ByteArray structure)
		{
			fromByteArray(structure);
		}
		#endregion
		#region QuadetorStructure メンバ
		public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
		{
			structure.checkNullAndLength(structure, "SmuElmertarif", 8);
			structure.counter = 0;
			byte[] tmp = structure.read_ByteArray(6).bytes;
			this.et = tmp;
			this.interval = structure.read_u16();
		}

		public override ByteArray toByteArray()
		{
			ByteArray ret = new ByteArray(8);
			ret.counter = 0;
			// Appends et as it stands; the 8-byte size assumes et still holds the 6 bytes that
			// fromByteArray read.
			ret.append_ByteArray(this.et);
			ret.append_u16(this.interval);
			return ret;
		}
		#endregion
	}
}
