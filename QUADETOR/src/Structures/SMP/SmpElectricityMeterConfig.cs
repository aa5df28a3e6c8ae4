/*
 * Maps the 152-byte SMP electricity meter configuration block to properties and back. In order,
 * the block holds et as 3 rows of 6 bytes, interval as a 16-bit value, ExternalInput as one byte,
 * ConversionRate as 3×3 floats, a 3-byte currency code and a 92-byte tariff calendar: 18 + 2 + 1 +
 * 36 + 3 + 92 = 152. The array properties allocate zero-filled buffers on first read, so both
 * methods can index into them without setup.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using QUADETOR.Communication;

namespace QUADETOR.Structures.SMP
{
	/// <summary>
  /// SMP　電力量計積算器　システム設定データ（基本）[152バイト]
  /// </summary>
	[NonPersistent]
	public class SmpElectricityMeterConfig : QuadetorStructure
	{
		#region Properties
		private byte[][] _et;
		[NonPersistent]
		public byte[][] et
		{
			get
			{
				// A lazily created 3×6 array lets fromByteArray fill et by index on a fresh
				// instance.
				if (_et == null)
				{
					_et = new byte[3][];
					for (int i = 0; i < 3; i++)
					{
						_et[i] = new byte[6];
					}
				}
				return _et;
			}
			set
			{
				// Only the row count is checked; toByteArray later reads six bytes from each row.
				if (value == null || value.Length != 3)
				{
					throw new InvalidStructureException("et");
				}
				SetPropertyValue<byte[][]>("et", ref _et, value);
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

		/// <summary>
		/// 0x0098 = 152, the size checked on parse and allocated on write.
		/// </summary>
		public static ushort GetLength()
		{
			return 0x0098;
		}
		
		private byte _ExternalInput;
		public byte ExternalInput
		{
			get { return _ExternalInput; }
			set
			{
				_ExternalInput = value;
			}
		}



		private float[][] _ConversionRate;
		[NonPersistent]
		public float[][] ConversionRate
		{
			get
			{
				// Lazily creates three rows of three floats, matching the nine values read and
				// written.
				if (_ConversionRate == null)
				{
					_ConversionRate = new float[3][];
					for (int i = 0; i < 3; i++)
					{
						_ConversionRate[i] = new float[3];
					}
				}
				return _ConversionRate;
			}
			set
			{
				if (value == null || value.Length != 3)
				{
					throw new InvalidStructureException("Invalid ConversionRate:" + value);
				}
				SetPropertyValue<float[][]>("ConversionRate", ref _ConversionRate, value);
			}
		}


		private byte[] _CurrencyCode;
		[DbType("nvarchar(3)")]
		public String CurrencyCode
		{
			get
			{
				// Each stored byte becomes one char, so an unset code reads back as three NUL
				// characters.
				if (_CurrencyCode == null)
					_CurrencyCode = new byte[3];
				String s = "";
				foreach (byte item in _CurrencyCode)
				{
					s = s + (char)item;
				}
				return s;
			}
			set
			{
				// Always starts from three zero bytes, copies at most the first three characters
				// and keeps only the low byte of each; "US" stores 'U','S',0 and "EURO" stores
				// 'E','U','R'.
				_CurrencyCode = new byte[3];
				int mini = Math.Min(3, value.Length);
				for (int i = 0; i < mini; i++)
				{
					_CurrencyCode[i] = (byte)value[i];
				}
			}
		}




		private byte[] _TarifCalendar;
		[DbType("varbinary(92)")]
		public byte[] TarifCalendar
		{
			get
			{
				if (_TarifCalendar == null)
				{
					_TarifCalendar = new byte[92];
				}
				return _TarifCalendar;
			}
			set
			{
				// Exactly 92 bytes are required, matching the calendar's fixed slot at the end of
				// the block; the array is kept as given, not copied.
				if (value == null || value.Length != 92)
				{
					throw new InvalidStructureException("Invalid tarifCalendar");
				}
				_TarifCalendar = value;
			}
		}
		#endregion
		#region Constructors
		public SmpElectricityMeterConfig(Session session)
			: base(session)
		{ }
		public SmpElectricityMeterConfig() : base() { }
		public SmpElectricityMeterConfig(ByteArray structure)
		{
			fromByteArray(structure);
		}
		public SmpElectricityMeterConfig(ByteArray structure, Session session)
			: base(session)
		{
			fromByteArray(structure);
		}
		#endregion
		#region QuadetorStructure メンバ
		public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
		{
			// Input is rejected before the cursor is reset, using the class's full name from its
			// XPO class info and the 152-byte length.
			structure.checkNullAndLength(structure, this.ClassInfo.FullName, GetLength());
			structure.counter = 0;
			// Fills the arrays returned by the getters in place, so arrays assigned earlier
			// through the setters are overwritten rather than replaced.
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					this.et[i][j] = structure.read_u8();
				}
			}
			this.interval = structure.read_u16_BE();
			this.ExternalInput = structure.read_u8();
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					ConversionRate[i][j] = structure.read_float_be();
				}
			}
			// The currency bytes are stored directly, bypassing the setter's truncation and zero
			// padding.
			this._CurrencyCode = structure.read_ByteArray(3).bytes;
			for (int i = 0; i < 92; i++)
			{
				TarifCalendar[i] = structure.read_u8();
			}
		}
		public override ByteArray toByteArray()
		{
			// Appends in exactly the order fromByteArray reads, so the cursor ends at 152.
			ByteArray ret = new ByteArray(GetLength());
			ret.counter = 0;
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					ret.append_u8(et[i][j]);
				}
			}
			ret.append_u16_BE(interval);
			ret.append_u8(ExternalInput);
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					ret.append_float_be(ConversionRate[i][j]);
				}
			}

			// Writes whatever _CurrencyCode holds; 3 zero bytes are written when neither
			// fromByteArray nor the CurrencyCode setter has run.
			ret.append_ByteArray(this._CurrencyCode ?? new byte[3]);
			for (int i = 0; i < 92; i++)
			{
				ret.append_u8(TarifCalendar[i]);
			}

			return ret;

		}
		#endregion
	}
}
