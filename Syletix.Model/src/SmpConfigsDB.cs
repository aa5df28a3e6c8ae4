/*
 * Groups six configuration objects under one XPO row keyed by an integer Id. The full constructor
 * assigns all six through their properties, the session-only constructor leaves them unassigned,
 * and the parameterless one binds to Session.DefaultSession. Only Id and arcConfig are set through
 * SetPropertyValue; the other four properties store straight into their fields.
 */
using QUADETOR.Structures.SMP;
using DevExpress.Xpo;
using QUADETOR;
namespace Syletix.Model
{
    /// <summary>
    /// Класс обеспечивающий привязку объекта базы данных к таблице SmpArcConfig
    /// </summary>
    public class SmpConfigsDB:XPLiteObject
    {

        #region Fields
        private int _Id;
        private SmpConfigDB _config;
        private SmpArcConfigDB _arcConfig;
        private SmpInstallConfigDB _installConfig;
        private SmpOutputConfigDB _outputConfig;
        private SmpPQSettingsDB _pqSetting;
        private SmpElectricityMeterConfigDB _elmerTarif;
        #endregion

        #region Properties
        /// <summary>
        /// Id - ключ каждого из сохраненных объектов конфигурации
        /// </summary>
        [KeyAttribute(true)]
        public int Id
        {
            // KeyAttribute(true) has XPO generate the Id when the row is first saved, so a new
            // object has no meaningful Id before that.
            get { return _Id; }
            set { SetPropertyValue<int>("Id", ref _Id, value); }
        }

        /// <summary>
        /// Запись и чтение конфигурации из базы данных
        /// </summary>
        public SmpConfigDB config
        {
            get { return _config; }
            set
            {
                // Plain field assignment, so XPO gets no change notification here, unlike
                // arcConfig.
                _config = value;
                
            }
        }

        /// <summary>
        /// Файл конфигурации SmpArcConfig.xml
        /// </summary>
        public SmpArcConfigDB arcConfig
        {
            get
            {
                return _arcConfig;
            }
            set
            {
                // SetPropertyValue stores the value and raises XPO's change notification under the
                // name "arcConfig", which has to match the property name.
                SetPropertyValue<SmpArcConfigDB>("arcConfig", ref _arcConfig, value);
            }
        }

        /// <summary>
        /// Файл конфигурации SmpInstallConfig.xml
        /// </summary>
        public SmpInstallConfigDB installConfig
        {
            get { return _installConfig; }
            set
            {
                _installConfig = value;
                
            }
        }

        /// <summary>
        /// Файл конфигурации SmpOutputConfig.xml
        /// </summary>
        public SmpOutputConfigDB outputConfig
        {
            get { return _outputConfig; }
            set
            {
                _outputConfig = value;
                
            }
        }

        /// <summary>
        /// Файл конфигурации SmpPQSettings.xml
        /// </summary>
        public SmpPQSettingsDB pqSetting
        {
            get { return _pqSetting; }
            set
            {
                _pqSetting = value;
                
            }
        }

        /// <summary>
        /// Файл конфигурации SmpElectricityMeterConfig.xml
        /// </summary>
        public SmpElectricityMeterConfigDB elmerTarif
        {
            get { return _elmerTarif; }
            set
            {
                _elmerTarif = value;

            }
        }
        #endregion

        #region Constructors
        public SmpConfigsDB(SmpArcConfigDB arcConfig,SmpConfigDB config, SmpInstallConfigDB installConfig,
                              SmpOutputConfigDB outputConfig, SmpPQSettingsDB pqSetting,
                              SmpElectricityMeterConfigDB elmerTarif,Session session)
            : base(session)
        {
            // Going through the properties rather than the fields sends arcConfig through
            // SetPropertyValue on the given session.
            this.arcConfig = arcConfig;
            this.config = config;
            this.elmerTarif = elmerTarif;
            this.installConfig = installConfig;
            this.outputConfig = outputConfig;
            this.pqSetting = pqSetting;
        }

        /// <summary>
        /// Leaves Id and every configuration reference unassigned; XPO needs a constructor taking
        /// only a Session when it builds objects for rows it loads.
        /// </summary>
        public SmpConfigsDB(Session session)
            : base(session)
        { }

        /// <summary>
        /// Uses Session.DefaultSession instead of a passed-in session, so the object is saved
        /// through whatever that session is connected to.
        /// </summary>
        public SmpConfigsDB()
            : base(Session.DefaultSession)
        {

        }

        #endregion

        #region public methods
        /// <summary>
        /// XPO calls this for objects created in code, not for ones loaded from the database.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        #endregion


    }

}
