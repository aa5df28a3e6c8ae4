/*
 * Defines two fixed-size SMY-Z structures that convert between a ByteArray and typed properties.
 * SmyzElmerActData is a 94-byte record built from nested parts: a 48-byte SmyzElmerEnergy, a
 * 6-byte SmyzElmerClrTime, four 32-bit QHMaxPwr values and four 6-byte SmyzQHMaxPwrTime entries.
 * Each nested part gets its own slice to parse and serialises itself through its own toByteArray.
 * SmyzConfig is a flat 28-byte settings block of integers and bytes. Both classes parse inside
 * their only constructor and reset the counter to 0 before reading.
 */
namespace QUADETOR.Structures.SMY_Z
{
	#region SMYZ Configuration
	#region SmyzElmerActData Class
	/// <summary>
  /// 現在電力量データ[94バイト]
  /// </summary>
  public class SmyzElmerActData : QuadetorStructure
  {
    #region Properties
		private SmyzElmerEnergy _ElmerEnergy;
		public SmyzElmerEnergy ElmerEnergy
		{
			get { return _ElmerEnergy; }
			set
			{
				SetPropertyValue<SmyzElmerEnergy>("ElmerEnergy", ref _ElmerEnergy, value);
			}
		}

		private SmyzElmerClrTime _ElmerClearTime;
		public SmyzElmerClrTime ElmerClearTime
		{
			get { return _ElmerClearTime; }
			set
			{
				SetPropertyValue<SmyzElmerClrTime>("ElmerClearTime", ref _ElmerClearTime, value);
			}
		}

		private int[] _QHMaxPwr;
		public int[] QHMaxPwr
		{
			get { return _QHMaxPwr; }
			set
			{
				SetPropertyValue<int[]>("QHMaxPwr", ref _QHMaxPwr, value);
			}
		}

		private SmyzQHMaxPwrTime[] _QHMaxPwrTime;
		public SmyzQHMaxPwrTime[] QHMaxPwrTime
		{
			get { return _QHMaxPwrTime; }
			set
			{
				SetPropertyValue<SmyzQHMaxPwrTime[]>("QHMaxPwrTime", ref _QHMaxPwrTime, value);
			}
		}
    #endregion
    #region Constructors
    public SmyzElmerActData(ByteArray structure)
    {
      fromByteArray(structure);
    }
    #endregion
    #region QuadetorStructure メンバ
    public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
    {
      // The 94 bytes split as 48 + 6 + 4×4 + 4×6, and the slices are taken back to back in that
      // order.
      structure.checkNullAndLength(structure, "SmyzElmerData", 94);
      structure.counter = 0;
      // The nested constructors receive only their own slices, so how those bytes divide into
      // fields is decided by SmyzElmerEnergy and SmyzElmerClrTime.
      ElmerEnergy = new SmyzElmerEnergy(structure.read_ByteArray(48));
      ElmerClearTime = new SmyzElmerClrTime(structure.read_ByteArray(6));
      QHMaxPwr = new int[4];
      for (int i = 0; i < 4; i++)
      {
				// Each unsigned 32-bit value is reinterpreted as int, so 0xFFFFFFFF becomes -1;
				// the uint cast in toByteArray restores the same bits.
				QHMaxPwr[i] = (int)structure.read_u32();
      }
      QHMaxPwrTime = new SmyzQHMaxPwrTime[4];
      for (int t = 0; t < 4; t++)
      {
        QHMaxPwrTime[t] = new SmyzQHMaxPwrTime(structure.read_ByteArray( 6));
      }
    }
    public override ByteArray toByteArray()
    {
      // Appends the parts in the order fromByteArray reads them: energy, clear time, the four
      // QHMaxPwr values, then the four time entries.
      ByteArray ret = new ByteArray(70);
      ret.append_ByteArray(ElmerEnergy.toByteArray().bytes);
      ret.append_ByteArray(ElmerClearTime.toByteArray().bytes);
      for (int i = 0; i < 4; i++)
      {
				ret.append_u32((uint)QHMaxPwr[i]);
      }
      for (int i = 0; i < 4; i++)
      {
        // Each entry serialises itself and is joined onto ret; all four exist after construction
        // because fromByteArray fills the array.
        ret += QHMaxPwrTime[i].toByteArray();
      }
      return ret;
    }
    #endregion
  }
	#endregion
	#region SmyzConfig Class
	/// <summary>
	///   SMY-Z　システム設定データ（基本） [28バイト]
	/// </summary>
	public class SmyzConfig : QuadetorStructure
	{
		#region Properties
		private uint _Mtn;
		public uint Mtn
		{
			get { return _Mtn; }
			set
			{
				SetPropertyValue<uint>("Mtn", ref _Mtn, value);
			}
		}

		private uint _Mtp;
		public uint Mtp
		{
			get { return _Mtp; }
			set
			{
				SetPropertyValue<uint>("Mtp", ref _Mtp, value);
			}
		}

		private ushort _NomPwr;
		public ushort NomPwr
		{
			get { return _NomPwr; }
			set
			{
				SetPropertyValue<ushort>("NomPwr", ref _NomPwr, value);
			}
		}

		private byte _InputType;
		public byte InputType
		{
			get { return _InputType; }
			set
			{
				SetPropertyValue<byte>("InputType", ref _InputType, value);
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

		private byte _RemoteBdRate;
		public byte RemoteBdRate
		{
			get { return _RemoteBdRate; }
			set
			{
				SetPropertyValue<byte>("RemoteBdRate", ref _RemoteBdRate, value);
			}
		}

		private uint _Res0;
		public uint Res0
		{
			get { return _Res0; }
			set
			{
				SetPropertyValue<uint>("Res0", ref _Res0, value);
			}
		}

		private ushort _CANDeviceAddr;
		public ushort CANDeviceAddr
		{
			get { return _CANDeviceAddr; }
			set
			{
				SetPropertyValue<ushort>("CANDeviceAddr", ref _CANDeviceAddr, value);
			}
		}

		private ushort _NomU;
		public ushort NomU
		{
			get { return _NomU; }
			set
			{
				SetPropertyValue<ushort>("NomU", ref _NomU, value);
			}
		}

		private byte _Res3;
		public byte Res3
		{
			get { return _Res3; }
			set
			{
				SetPropertyValue<byte>("Res3", ref _Res3, value);
			}
		}

		private byte _Res4;
		public byte Res4
		{
			get { return _Res4; }
			set
			{
				SetPropertyValue<byte>("Res4", ref _Res4, value);
			}
		}

		private byte _Res5;
		public byte Res5
		{
			get { return _Res5; }
			set
			{
				SetPropertyValue<byte>("Res5", ref _Res5, value);
			}
		}

		private int _Temp4mA;
		public int Temp4mA
		{
			get { return _Temp4mA; }
			set
			{
				SetPropertyValue<int>("Temp4mA", ref _Temp4mA, value);
			}
		}

    private int _Temp20mA;
    public int Temp20mA
    {
			get { return _Temp20mA; }
			set
			{
				SetPropertyValue<int>("Temp20mA", ref _Temp20mA, value);
			}
    }

		#endregion
		#region Constructors
		public SmyzConfig(ByteArray structure)
		{
			fromByteArray(structure);
		}
		#endregion
		#region QuadetorStructure メンバ
		public override void fromByteArray(QUADETOR.Structures.ByteArray structure)
		{
			// Requires 28 bytes; fields follow back to back with no padding, so the 32-bit Res0
			// starts at the odd offset 0x0D.
			structure.checkNullAndLength(structure, "SmyzConfig", 28);
			structure.counter = 0;
			Mtn = structure.read_u32_BE();
			Mtp = structure.read_u32_BE();
			NomPwr = structure.read_u16_BE();
			InputType = structure.read_u8();
			DeviceAddr = structure.read_u8();
			RemoteBdRate = structure.read_u8();
			Res0 = structure.read_u32_BE();
			CANDeviceAddr = structure.read_u16_BE();
			NomU = structure.read_u16_BE();
			Res3 = structure.read_u8();
			Res4 = structure.read_u8();
			Res5 = structure.read_u8();
      // The 16-bit value widens to int, so parsed temperatures always fall in 0 to 65535.
      Temp4mA = (int)structure.read_u16_BE();
      Temp20mA = (int)structure.read_u16_BE();
		}
		public override ByteArray toByteArray()
		{
			ByteArray ret = new ByteArray(28);
			ret.counter = 0;
			// Writes in the same order fromByteArray reads, each value through the matching _BE or
			// u8 helper.
			ret.append_u32_BE(Mtn);							// --0	Mtn
			ret.append_u32_BE(Mtp);							// --4	Mtp
			ret.append_u16_BE(NomPwr);					// --8	NomPwr
			ret.append_u8(InputType);						// --A	InputType
			ret.append_u8(DeviceAddr);					// --B	DeviceAddr
			ret.append_u8(RemoteBdRate);				// --C	RemoteBdRate
			ret.append_u32_BE(Res0);						// --D	Res0
			ret.append_u16_BE(CANDeviceAddr);		// --11	CANDeviceAddr
			ret.append_u16_BE(NomU);						// --13	NomU
			ret.append_u8(Res3);								// --15	Res3
			ret.append_u8(Res4);								// --16	Res4
			ret.append_u8(Res5);								// --17	Res5
			// The ushort cast keeps only the low 16 bits: -1 is written as 0xFFFF and 70000 as
			// 70000 − 65536 = 4464.
			ret.append_u16_BE((ushort)Temp4mA);					// --18	4mA-temp
      ret.append_u16_BE((ushort)Temp20mA);						// --1A	20ma-temp
			return ret;
		}
		#endregion
	}
	#endregion
	#endregion
}
