using QUADETOR.Structures;
using DevExpress.Xpo;
using QUADETOR.Types;
using QUADETOR.Structures.SMP;

namespace Syletix.Model
{
    /// <summary>
    /// SmpArcConfigDB
    /// 
    /// Класс описывает конфигурацию анализатора СМП в части состава и результатов анализов в архиве отдельного узла.
    /// Поля этого класса и определенных в нем методов используется для определения 
    /// - какие именно в базe сохранены значения для параметров, контролируемых анализатором. Например, включен ли анализ дозиметра
    /// - число DES-каналов и использован ли один индикатор стандарта систем качества на каждый DES-каналн
    /// Имеется возможность объединить конфигурации анализатора для селективного просмотра результатов в запрошенном диапазоне дат
    /// Этот класс является наследником класса SmpArcConfig и импортирует его поля и методы и содержит поля Id для сохранения конфигурации
    /// в составе таблиц базы данных
    /// </summary>
    public class SmpArcConfigDB : SmpArcConfig
    {
        private int _Id;

        /// <summary>
        /// The combined result is created in Session.DefaultSession, not in a's session.
        /// AndArcConfig fills in the fields from a and b.
        /// </summary>
        public static SmpArcConfigDB operator & (SmpArcConfigDB a, SmpArcConfigDB b)
        {
            SmpArcConfig result = new SmpArcConfigDB();
            SmpArcConfig.AndArcConfig(ref result, a, b);
            return ((SmpArcConfigDB)result);
        }
        /// <summary>
        /// Unlike &amp;, this result is created in a's session, so a must be non-null and must
        /// already belong to a session.
        /// </summary>
        public static SmpArcConfigDB operator | (SmpArcConfigDB a, SmpArcConfigDB b)
        {
            SmpArcConfig result = new SmpArcConfigDB(a.Session);
            SmpArcConfig.OrArcConfig(ref result, a, b);
            return ((SmpArcConfigDB)result);
        }
        /// <summary>
        /// This builds a mask with every quantity the device type can record enabled. The result is
        /// created in the given session.
        /// </summary>
        public static SmpArcConfigDB CreateFullConfigByDevice(Session session, DeviceType device)
        {
            SmpArcConfigDB tmp = new SmpArcConfigDB(session);
            // Flicker is available only on SMPQ devices. Interharmonics are fully enabled (0xFF)
            // only on four-phase devices; 0x77 leaves bits 0x08 and 0x80 clear.
            if (device.isSMPQ)
            {
                tmp.flicker = 0x77;
                tmp.interharm = (byte)(device.is4f ? 0xFF : 0x77);
            }
            else
            {
                tmp.flicker = 0x00;
                tmp.interharm = 0x00;
            }

            tmp.FreqAnal = 0x0F;
            tmp.harm_degree = 0xF1;
            tmp.uLL = 0x17;
            tmp.unbalance = 0x01;

            // Four-phase devices enable every bit. The others use masks with the 0x08 and 0x80
            // bits of each byte cleared, such as 0x37 and 0x77777777.
            if (device.is4f)
            {
                tmp.D = 0x3F;
                tmp.harm = 0xFF;
                tmp.iL = 0xFFFFFFFF;
                tmp.iTHD = 0x1F;
            }
            else
            {
                tmp.D = 0x37;
                tmp.harm = 0x77;
                tmp.iL = 0x77777777;
                tmp.iTHD = 0x17;

            }
            // This copying must follow the device branch, because it reads D and iTHD after they
            // have been set.
            tmp.pwr = tmp.pwrfh = tmp.VA = tmp.var = tmp.varfh = tmp.D;
            tmp.uLN = tmp.uTHD = tmp.iTHD;

            return (tmp);
        }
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
        /// XPO needs the Session constructors. The ByteArray overloads build the configuration from
        /// a raw device structure.
        /// </summary>
        public SmpArcConfigDB(ByteArray structure, Session session) : base(structure, session) { }
        public SmpArcConfigDB(ByteArray structure) : base(structure) { }
        public SmpArcConfigDB(Session session) : base(session) { }

        public SmpArcConfigDB() : base(Session.DefaultSession) { }

        public override void AfterConstruction() { base.AfterConstruction(); }
    }
}
