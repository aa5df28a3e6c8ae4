/*
 * Holds the frequency and temperature statistics of one SMP archive record and reads or writes
 * them in place inside a larger record buffer. An SmpArcConfig decides both where the block starts
 * and which fields are present. The start offset comes after the sections whose sizes getULength,
 * getILength, getTHDLength and getPowersLength report, and the FreqAnal bits choose the fields.
 * The plain ByteArray overrides throw, so callers must use the overloads that take a config.
 */
using System;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
	[NonPersistent]
	public class SmpArchiveMainf : QuadetorStructure
	{
		private ushort _avg_f;
		private ushort _min_f;
		private ushort _max_f;
		private ushort _avg_temp;
		private ushort _min_temp;
		private ushort _max_temp;
		private byte _f_mostly;
		private byte _f_always;
		private byte _f_above;
		private byte _f_below;
	
		public override ByteArray toByteArray()
		{
			throw new NotImplementedException("The method or operation is not implemented.");
		}

		/// <summary>
		/// Always throws, because the layout cannot be known without an SmpArcConfig;
		/// fromByteArray(ByteArray, SmpArcConfig) does the parsing.
		/// </summary>
		public override void fromByteArray(ByteArray structure)
		{
			throw new NotImplementedException("This method needs additional parameters");
		}

		
		/// <summary>
		/// Returns whatever the config reports from getfLength; this instance's own fields play no
		/// part.
		/// </summary>
		public ushort getArcLen(SmpArcConfig ac)
		{
			return ac.getfLength();
		}

		public SmpArchiveMainf(Session session)
			: base(session)
		{ }

		public SmpArchiveMainf()
		{ }
		public SmpArchiveMainf(ByteArray data, SmpArcConfig ac)
		{
			fromByteArray(data, ac);
		}
		public SmpArchiveMainf(ByteArray data, SmpArcConfig ac, Session session)
			: base(session)
		{
			fromByteArray(data, ac);
		}
		public void fromByteArray(ByteArray data, SmpArcConfig ac)
		{
			// Moves to the start of this block: a 15-byte lead plus the four section lengths from
			// the config, e.g. lengths 12, 12, 8 and 16 give offset 15 + 48 = 63.
			data.counter = (ushort)(15 + ac.getULength() + ac.getILength() + ac.getTHDLength() + ac.getPowersLength());
			// Bit 0x01 brings avg_f and four flag bytes (6 bytes). Bit 0x02 adds max_f then min_f
			// (4 bytes), but only when 0x01 is also set. Fields whose bits are clear keep their
			// earlier values, which are 0 on a new instance.
			if ((ac.FreqAnal & 0x01) != 0)
			{
				avg_f = data.read_u16_BE();
				f_mostly = data.read_u8();
				f_always = data.read_u8();
				f_above = data.read_u8();
				f_below = data.read_u8();
				if ((ac.FreqAnal & 0x02) != 0)
				{
					max_f = data.read_u16_BE();
					min_f = data.read_u16_BE();
				}
			}
			// Bit 0x04 brings avg_temp, and 0x08 adds max_temp then min_temp only under 0x04. For
			// example, FreqAnal 0x0D reads 6 + 2 + 4 = 12 bytes.
			if ((ac.FreqAnal & 0x04) != 0)
			{
				avg_temp = data.read_u16_BE();
				if ((ac.FreqAnal & 0x08) != 0)
				{
					max_temp = data.read_u16_BE();
					min_temp = data.read_u16_BE();
				}
			}
		}
		
		#region Properties


		public ushort avg_f
		{
			get { return _avg_f; }
			set
			{
				_avg_f = value;
			}
		}

		public ushort min_f
		{
			get { return _min_f; }
			set
			{
				_min_f = value;
			}
		}

		public ushort max_f
		{
			get { return _max_f; }
			set
			{
				_max_f = value;
			}
		}

		public ushort avg_temp
		{
			get { return _avg_temp; }
			set
			{
				_avg_temp = value;
			}
		}

		public ushort min_temp
		{
			get { return _min_temp; }
			set
			{
				_min_temp = value;
			}
		}

		public ushort max_temp
		{
			get { return _max_temp; }
			set
			{
				_max_temp = value;
			}
		}
		public byte f_mostly
		{
			get { return _f_mostly; }
			set
			{
				_f_mostly = value;
			}
		}

		public byte f_always
		{
			get { return _f_always; }
			set
			{
				_f_always = value;
			}
		}

		public byte f_above
		{
			get { return _f_above; }
			set
			{
				_f_above = value;
			}
		}

		public byte f_below
		{
			get { return _f_below; }
			set
			{
				_f_below = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Writes the same fields, in the same order and from the same start offset as
		/// fromByteArray reads them, so a block written here with a given config lines up with what
		/// that config parses.
		/// </summary>
		public void toByteArray(ref ByteArray data, SmpArcConfig arcConfig)
		{
			data.counter = (ushort)(15 + arcConfig.getULength() + arcConfig.getILength() + arcConfig.getTHDLength() + arcConfig.getPowersLength());
			if ((arcConfig.FreqAnal & 0x01) != 0)
			{
				data.append_u16_BE(avg_f);
				data.append_u8(f_mostly);
				data.append_u8(f_always);
				data.append_u8(f_above);
				data.append_u8(f_below);
				if ((arcConfig.FreqAnal & 0x02) != 0)
				{
					data.append_u16_BE(max_f);
					data.append_u16_BE(min_f);
				}
			}
			if ((arcConfig.FreqAnal & 0x04) != 0)
			{
				data.append_u16_BE(avg_temp);
				if ((arcConfig.FreqAnal & 0x08) != 0)
				{
					data.append_u16_BE(max_temp);
					data.append_u16_BE(min_temp);
				}
			}
		}

	}
}
