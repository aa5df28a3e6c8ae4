/*
 * Presents the frequency and temperature statistics of an archive record as floats, gated by bits
 * of main.conf.arcConfig.FreqAnal. Bit 0x01 enables the average frequency and the four counters.
 * Bits 0x01 and 0x02 together enable the frequency minimum and maximum. Bit 0x04 enables the
 * average temperature, and bits 0x04 and 0x08 together enable its minimum and maximum. Frequency
 * is stored in hundredths. Temperature is scaled by raw/40 × k + q using
 * main.conf.outputConfig.Input. The main field must be set before any getter runs.
 */
using System;

using QUADETOR.Structures;
using QUADETOR.Structures.SMP;

using DevExpress.Xpo;
using QUADETOR.Types;

namespace Syletix.Model
{
    /// <summary>
    /// SmpArchiveMainfDB
    /// 
    /// Класс описывает основные параметры частотного анализатора на узле в архиве, сохраняемые в базе данных.
    /// Этот класс является наследником класса SmpArchiveMainf и импортирует его поля и методы.
    /// Включает в себя поля и свойства, сохраняемые в базе данных, а также дополнительные поля и 
    /// вычисляемые значения в формате float/
    /// </summary>
    public class SmpArchiveMainfDB : SmpArchiveMainf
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

        #region avg and min values
        /// <summary>
        /// The raw value is in hundredths, so 5000 reads as 50.00. The setter multiplies by 100,
        /// truncates to UInt16, and does not check the configuration.
        /// </summary>
        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x01)]
        [QuantityDescript("avg_f", "Hz", "f")]
        public float avg_fc
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x01) == 0)
                    return float.NaN;

                return avg_f / 100f;
            }
            set { avg_f = ((UInt16)(value * 100)); }
        }

        /// <summary>
        /// The minimum needs both bits 0x01 and 0x02. FreqAnal 0x01 gives NaN, while 0x03 or the
        /// 0x0F set by CreateFullConfigByDevice gives the value.
        /// </summary>
        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x03)]
        [QuantityDescript("min_f", "Hz", "f")]
        public float min_fc
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x03) != 0x03)
                    return float.NaN;

                return min_f / 100f;
            }
            set { min_f = ((UInt16)(value * 100)); }
        }

        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x03)]
        [QuantityDescript("max_f", "Hz", "f")]
        public float max_fc
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x03) != 0x03)
                    return float.NaN;

                return max_f / 100f;
            }
            set { max_f = ((UInt16)(value * 100)); }
        }

        /// <summary>
        /// Raw 1000 with k = 1 and q = 0 reads as 25. The setter inverts this as (value − q) / k ×
        /// 40 and truncates to UInt16.
        /// </summary>
        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x04)]
        [QuantityDescript("avg_temp", "", "f")]
        public float avg_tempc
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x04) == 0)
                    return float.NaN;

                return avg_temp / 40f * main.conf.outputConfig.Input.k + main.conf.outputConfig.Input.q;
            }
            set { avg_temp = (UInt16)((value - main.conf.outputConfig.Input.q) / main.conf.outputConfig.Input.k * 40f); }
        }

        /// <summary>
        /// The mask 12 is 0x0C, so minimum and maximum temperature need both the
        /// average-temperature bit and the extreme-value bit.
        /// </summary>
        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 12)]
        [QuantityDescript("min_temp", "", "f")]
        public float min_tempc
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 12) != 12)
                    return float.NaN;

                return min_temp / 40f * main.conf.outputConfig.Input.k + main.conf.outputConfig.Input.q;
            }
            set { min_temp = (UInt16)((value - main.conf.outputConfig.Input.q) / main.conf.outputConfig.Input.k * 40f); }
        }

        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 12)]
        [QuantityDescript("max_temp", "", "f")]
        public float max_tempc
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 12) != 12)
                    return float.NaN;

                return max_temp / 40f * main.conf.outputConfig.Input.k + main.conf.outputConfig.Input.q;
            }
            set { max_temp = (UInt16)((value - main.conf.outputConfig.Input.q) / main.conf.outputConfig.Input.k * 40f); }
        }
        #endregion

        #region mostly always above below

        /// <summary>
        /// The counter is kept as a byte and only widened to float here. The setter truncates the
        /// float back to a byte.
        /// </summary>
        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x01)]
        [QuantityDescript("f_mostly", "", "f")]
        public float f_mostlyC
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x01) == 0)
                    return float.NaN;

                return (float)(f_mostly);
            }
            set { f_mostly = ((byte)value); }
        }

        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x01)]
        [QuantityDescript("f_always", "", "f")]
        public float f_alwaysC
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x01) == 0)
                    return float.NaN;

                return (float)(f_always);
            }
            set { f_always = ((byte)value); }
        }

        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x01)]
        [QuantityDescript("f_above", "", "f")]
        public float f_aboveC
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x01) == 0)
                    return float.NaN;

                return (float)(f_above);
            }
            set { f_above = ((byte)value); }
        }

        [NonPersistent]
        [ArcConfigAtr("FreqAnal", 0x01)]
        [QuantityDescript("f_below", "", "f")]
        public float f_belowC
        {
            get
            {
                if((main.conf.arcConfig.FreqAnal & 0x01) == 0)
                    return float.NaN;

                return (float)(f_below);
            }
            set { f_below = ((byte)value); }
        }
        #endregion
        #region constructors
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="structure">Конвертер полей структуры в данные</param>
        /// <param name="ac">Конфигурация анализатора</param>
        /// <param name="session">Сессия XPO</param>
        public SmpArchiveMainfDB(ByteArray structure, SmpArcConfig ac, Session session, SmpArchiveMainDB main) : base(structure, ac, session) { 
            this.main = main;

        }
        public SmpArchiveMainfDB(Session session) : base(session) { }

        /// <summary>
        /// The parameterless constructor binds the object to XPO's Session.DefaultSession.
        /// </summary>
        public SmpArchiveMainfDB() : base(Session.DefaultSession) { }

        public override void AfterConstruction() { base.AfterConstruction(); }
        #endregion
    }
}
