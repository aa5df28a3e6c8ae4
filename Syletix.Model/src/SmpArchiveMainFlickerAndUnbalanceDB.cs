/*
 * Turns the raw flicker and fundamental-frequency fields of an archive record, held as integers by
 * the base class, into scaled floats; every getter returns NaN when main.conf.arcConfig shows the
 * quantity was not recorded. Flicker indices are stored as hundredths, with 0xFFFF meaning no
 * value. Voltage and current magnitudes are scaled by ratios from main.conf.installConfig, and
 * phase angles are stored in units of 1/4096 radian. The unbalance values UNBuc, UNBic and FiUNBic
 * are derived by CalculateUnb from those per-phase magnitudes and angles. The main field must be
 * set before any computed getter runs; if it is null, main.conf throws NullReferenceException.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;

namespace Syletix.Model
{
	/// <summary>
	/// SmpArchiveMainFlickerAndUnbalanceDB
	/// 
	/// Класс описывает основные параметры дозиметра и асимметрии на узле в архиве, сохраняемые в базе данных.
	/// Этот класс является наследником класса SmpArchiveMainFlickerAndUnbalance и импортирует его поля и методы.
	/// Кроме того, добавляются вычисленные поля в формате float.
	/// </summary>
	public class SmpArchiveMainFlickerAndUnbalanceDB : SmpArchiveMainFlickerAndUnbalance
	{
		/// <summary>
		/// Key(true) lets XPO generate this primary key when the record is saved.
		/// </summary>
		private int _Id;
		/// <summary>
		/// Первичный ключ: Id
		/// </summary>
		[Key(true)]
		public int Id
		{
			get { return _Id; }
			set { SetPropertyValue<int>("Id", ref _Id, value); }
		}

		/// <summary>
		/// Доступ к родительской таблице
		/// </summary>
		[NonPersistent]
		public SmpArchiveMainDB main;

		private float _UNBuc;
		private float _UNBic;
		private float _FiUNBic;

		#region flicker

		/// <summary>
		/// Pst1 is bit 0x01 of the flicker mask; the stored value is in hundredths, so raw 125
		/// reads as 1.25.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Pst1", "FLICKER", "Flicker", "Pst")]
		[ArcConfigAtr("flicker", 0x01)]
		public float flikr_Pst1c
		{
			get 
			{
                // Both the configuration bit and the 0xFFFF marker are checked, so a disabled
                // quantity and a missing sample both give NaN.
                if((main.conf.arcConfig.flicker & 0x01) == 0x01 && flikr_Pst1 != 0xFFFF) 
				    return flikr_Pst1 / 100f;
                return float.NaN;
			}
			// The setter ignores the configuration, multiplies by 100 and truncates to UInt16, so
			// 1.257 is stored as 125.
			set { flikr_Pst1 = ((UInt16)(value * 100)); }
		}

		/// <summary>
		/// Same scaling as Pst1; Pst2 uses flicker bit 0x02.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Pst2", "FLICKER", "Flicker", "Pst")]
		[ArcConfigAtr("flicker", 0x02)]
		public float flikr_Pst2c
		{
			get 
			{
                if((main.conf.arcConfig.flicker & 0x02) == 0x02 && flikr_Pst2 != 0xFFFF) 
				    return flikr_Pst2 / 100f;
                return float.NaN;
			}
			set { flikr_Pst2 = ((UInt16)(value * 100)); }
		}

		/// <summary>
		/// Same scaling as Pst1; Pst3 uses flicker bit 0x04.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Pst3", "FLICKER", "Flicker", "Pst")]
		[ArcConfigAtr("flicker", 0x04)]
		public float flikr_Pst3c
		{
			get 
			{
                if((main.conf.arcConfig.flicker & 0x04) == 0x04 && flikr_Pst3 != 0xFFFF) 
				    return flikr_Pst3 / 100f;
                return float.NaN;
			}
			set { flikr_Pst3 = ((UInt16)(value * 100)); }
		}

		/// <summary>
		/// The Plt values use bits 0x10, 0x20 and 0x40, and bit 0x08 is not read here. The mask
		/// 0x77 set by CreateFullConfigByDevice enables all six flicker values.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Plt1", "FLICKER", "Flicker", "Plt")]
		[ArcConfigAtr("flicker", 0x10)]
		public float flikr_Plt1c
		{
			get 
			{
                if((main.conf.arcConfig.flicker & 0x10) == 0x10 && flikr_Plt1 != 0xFFFF) 
				    return flikr_Plt1 / 100f;
                return float.NaN;
			}
			set { flikr_Plt1 = ((UInt16)(value * 100)); }
		}

		[NonPersistent]
		[QuantityDescript("Plt2", "FLICKER", "Flicker", "Plt")]
		[ArcConfigAtr("flicker", 0x20)]
		public float flikr_Plt2c
		{
			get 
			{
                if((main.conf.arcConfig.flicker & 0x20) == 0x20 && flikr_Plt2 != 0xFFFF) 
				    return flikr_Plt2 / 100f;
                return float.NaN;
			}
			set { flikr_Plt2 = ((UInt16)(value * 100)); }
		}

		[NonPersistent]
		[QuantityDescript("Plt3", "FLICKER", "Flicker", "Plt")]
		[ArcConfigAtr("flicker", 0x40)]
		public float flikr_Plt3c
		{
			get 
			{
				if((main.conf.arcConfig.flicker & 0x40) == 0x40 && flikr_Plt3 != 0xFFFF) 
					return flikr_Plt3 / 100f;
				return float.NaN;
			}
			set { flikr_Plt3 = ((UInt16)(value * 100)); }
		}
		#endregion

		#region unbalance

		/// <summary>
		/// Voltage unbalance in percent, from the three voltage angles and the fundamental
		/// magnitudes Ufh1c to Ufh3c.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("UNBu", "%(UNB)", "Unbalance")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float UNBuc
		{
			get {
				return (CalculateUnb(
					this.fiU1f, this.fiU2f, this.fiU3f,
					Ufh1c, Ufh2c, Ufh3c,
					false));
			}
		}

		/// <summary>
		/// Current unbalance in percent, built the same way from the current angles and Ifh1c to
		/// Ifh3c.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("UNBi", "%(UNB)", "Unbalance")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float UNBic
		{
			get
			{
				return (CalculateUnb(
					this.fiI1f, this.fiI2f, this.fiI3f,
					Ifh1c, Ifh2c, Ifh3c,
					false));

			}
		}

		/// <summary>
		/// Unbalance angle in degrees for the current vectors. CalculateUnb measures it against the
		/// phase 1 voltage angle.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("FiUNBi", "°", "Unbalance")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float FiUNBic
		{
			get
			{
				return (CalculateUnb(
												   this.fiI1f, this.fiI2f, this.fiI3f,
					Ifh1c, Ifh2c, Ifh3c,
					true));
			}
		}

		/// <summary>
		/// The raw U1f is multiplied by installConfig.MTNc and divided by 40, so raw 4000 with MTNc
		/// 1 reads as 100. The setter applies the inverse and truncates to ushort.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Ufh1", "V", "Ufh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ufh1c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return U1f * main.conf.installConfig.MTNc / 40f;
			}
			set
			{
				U1f = (ushort)(value / main.conf.installConfig.MTNc * 40f);
			}
		}

		[NonPersistent]
		[QuantityDescript("Ufh2", "V", "Ufh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ufh2c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return U2f * main.conf.installConfig.MTNc / 40f;
			}
			set
			{
				U2f = (ushort)(value / main.conf.installConfig.MTNc * 40f);
			}
		}

		[NonPersistent]
		[QuantityDescript("Ufh3", "V", "Ufh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ufh3c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return U3f * main.conf.installConfig.MTNc / 40f;
			}
			set
			{
				U3f = (ushort)(value / main.conf.installConfig.MTNc * 40f);
			}
		}

		/// <summary>
		/// The fourth voltage channel is scaled by MTNNc instead of MTNc.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Ufh4", "V", "Ufh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ufh4c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return U4f * main.conf.installConfig.MTNNc / 40f;
			}
			set
			{
				U4f = (ushort)(value / main.conf.installConfig.MTNNc * 40f);
			}
		}

		/// <summary>
		/// The raw I1f is multiplied by installConfig.MTPc and divided by 5000, so raw 5000 with
		/// MTPc 1 reads as 1.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Ifh1", "A", "Ifh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ifh1c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return I1f * main.conf.installConfig.MTPc / 5000f;
			}
			set
			{
				I1f = (ushort)(value / main.conf.installConfig.MTPc * 5000f);
			}
		}

		[NonPersistent]
		[QuantityDescript("Ifh2", "A", "Ifh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ifh2c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return I2f * main.conf.installConfig.MTPc / 5000f;
			}
			set
			{
				I2f = (ushort)(value / main.conf.installConfig.MTPc * 5000f);
			}
		}

		[NonPersistent]
		[QuantityDescript("Ifh3", "A", "Ifh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ifh3c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return I3f * main.conf.installConfig.MTPc / 5000f;
			}
			set
			{
				I3f = (ushort)(value / main.conf.installConfig.MTPc * 5000f);
			}
		}

		/// <summary>
		/// The fourth current channel is scaled by MTPNc instead of MTPc.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("Ifh4", "A", "Ifh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float Ifh4c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return I4f * main.conf.installConfig.MTPNc / 5000f;
			}
			set
			{
				I4f = (ushort)(value / main.conf.installConfig.MTPNc * 5000f);
			}
		}

		/// <summary>
		/// The phase 1 voltage is the reference for every angle below, so its own angle is always 0
		/// whenever unbalance is recorded.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("fiUfh1", "°", "fiUfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiUfh1c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return (0.0f);
			}
		}

		[NonPersistent]
		[QuantityDescript("fiUfh2", "°", "fiUfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiUfh2c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				// The difference in 1/4096-radian units is turned into degrees. For example, fiU2f
				// − fiU1f = −8579 gives −2.0945 rad, about −120°.
				return (float)((fiU2f - fiU1f) / 4096f * 180f / Math.PI);
			}
		}

		[NonPersistent]
		[QuantityDescript("fiUfh3", "°", "fiUfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiUfh3c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return (float)((fiU3f - fiU1f) / 4096f * 180f / Math.PI);
			}
		}

		[NonPersistent]
		[QuantityDescript("fiUfh4", "°", "fiUfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiUfh4c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return (float)((fiU4f - fiU1f) / 4096f * 180f / Math.PI);
			}
		}

		/// <summary>
		/// Current angles are also measured against fiU1f, so this is the shift of each current
		/// from the phase 1 voltage.
		/// </summary>
		[NonPersistent]
		[QuantityDescript("fiIfh1", "°", "fiIfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiIfh1c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return (float)((fiI1f - fiU1f) / 4096f * 180f / Math.PI);
			}
		}

		[NonPersistent]
		[QuantityDescript("fiIfh2", "°", "fiIfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiIfh2c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return (float)((fiI2f - fiU1f) / 4096f * 180f / Math.PI);
			}
		}

		[NonPersistent]
		[QuantityDescript("fiIfh3", "°", "fiIfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiIfh3c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return (float)((fiI3f - fiU1f) / 4096f * 180f / Math.PI);
			}
		}

		[NonPersistent]
		[QuantityDescript("fiIfh4", "°", "fiIfh")]
		[ArcConfigAtr("unbalance", 0x01)]
		public float fiIfh4c
		{
			get
			{
				if((main.conf.arcConfig.unbalance & 0x01) == 0)
					return float.NaN;
				return (float)((fiI4f - fiU1f) / 4096f * 180f / Math.PI);
			}
		}
		/// <summary>
		/// The three raw angles are turned into radians, and each phase becomes a vector of its
		/// magnitude at that angle. Then three sums are formed: sob, the plain sum of the three
		/// vectors (percent mode only); svob, with phase 2 rotated by 2π/3 and phase 3 by 4π/3; and
		/// sh, with those rotations swapped. These are the symmetrical-component sums. In the
		/// balanced case (all magnitudes 1, angles 0, −2π/3 and +2π/3), sob ≈ 0, svob = 3 and sh ≈
		/// 0, so the result is about 0%.
		/// </summary>
		private float CalculateUnb(Int16 fi1, Int16 fi2, Int16 fi3, float val1, float val2, float val3, bool Fi)
		{
			// The same unbalance bit gates all three callers, so a disabled unbalance analysis
			// returns NaN before any trigonometry runs.
			if((main.conf.arcConfig.unbalance & 0x01) == 0)
				return float.NaN;

			float sang1 = fi1 / 4096f;
			float sang2 = fi2 / 4096f;
			float sang3 = fi3 / 4096f;
			float sh = 0;
			float sv = 0;

			float sPr = 0f;
			float svPr = 0f;
			float sob = 0f;
			float svob = 0f;
			float sh2 = 0f;
			float sv2 = 0f;

			sh = val1 * (float)Math.Cos(sang1);
			sv = val1 * (float)Math.Sin(sang1);

			if(Fi == false)
			{
				sPr = sh + val2 * (float)Math.Cos(sang2) + val3 * (float)Math.Cos(sang3);
				svPr = sv + val2 * (float)Math.Sin(sang2) + val3 * (float)Math.Sin(sang3);
				sob = (float)(Math.Sqrt(sPr * sPr + svPr * svPr));
			}

			sPr = sh + val2 * (float)Math.Cos(sang2 + (float)(2 * Math.PI / 3)) + val3 * (float)Math.Cos(sang3 + (float)(4 * Math.PI / 3));
			svPr = sv + val2 * (float)Math.Sin(sang2 + (float)(2 * Math.PI / 3)) + val3 * (float)Math.Sin(sang3 + (float)(4 * Math.PI / 3));
			svob = (float)(Math.Sqrt(sPr * sPr + svPr * svPr));

			sh2 = sh + val2 * (float)Math.Cos(sang2 + (float)(4 * Math.PI / 3)) + val3 * (float)Math.Cos(sang3 + (float)(2 * Math.PI / 3));
			sv2 = sv + val2 * (float)Math.Sin(sang2 + (float)(4 * Math.PI / 3)) + val3 * (float)Math.Sin(sang3 + (float)(2 * Math.PI / 3));
			sh = (float)(Math.Sqrt(sh2 * sh2 + sv2 * sv2));

			if(Fi == false)
			{
				float data;
				// The larger of the two rotated sums is the denominator. In either branch the
				// ratio of sob to it is clamped at 100%.
				if(sh > svob)
				{
					data = (sob / sh) * 100f;
					if(data > 100) data = 100;
				}
				else
				{
					data = (sob / svob) * 100f;
					if(data > 100) data = 100;
				}
				return (data);
			}
			else
			{
				float data;
				if(sh > svob)
				{
					// Math.Atan gives a value between −π/2 and π/2 for the larger rotated sum. The
					// phase 1 voltage angle is then subtracted, always taken from fiU1f rather
					// than from fi1.
					data = (float)Math.Atan(sv2 / sh2) - fiU1f / 4096f;
				}
				else
				{
					data = (float)Math.Atan(svPr / sPr) - fiU1f / 4096f;
				}
				// Only results above π/2 are folded, to π minus the value; for example, 2.0
				// becomes 1.1416. Results below −π/2 are kept as they are.
				if(data > 1.570796f)
				{
					data = 3.141592f - data;
				}
				return (data * 180 / (float)Math.PI);
			}
		}
		#endregion

		/// <summary>
		/// This is the only constructor that sets main. Objects made with the session-only or
		/// parameterless constructors need main assigned before any computed property is read.
		/// </summary>
		public SmpArchiveMainFlickerAndUnbalanceDB(ByteArray structure, SmpArcConfig ac, Session session, SmpArchiveMainDB main) : base(structure, ac, session) { 
			this.main = main;

		}
		public SmpArchiveMainFlickerAndUnbalanceDB(Session session) : base(session) { }

		/// <summary>
		/// The parameterless constructor binds the object to XPO's Session.DefaultSession.
		/// </summary>
		public SmpArchiveMainFlickerAndUnbalanceDB() : base(Session.DefaultSession) { }

		public override void AfterConstruction() { base.AfterConstruction(); }
	}
}
