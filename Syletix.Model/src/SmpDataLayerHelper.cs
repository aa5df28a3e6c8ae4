using System;
using QUADETOR.Structures.SMP;
using DevExpress.Xpo.DB;
using DevExpress.Xpo;
using System.Data.SqlClient;
using QUADETOR;
using log4net;
namespace Syletix.Model
{
    /// <summary>
    /// Статический класс для установки связи с базой данных
    /// </summary>
    public static class DataLayerHelper
    {
        /// <summary>
        /// Connection failures in ReinitializeDataLayer are logged here, message at Info and stack
        /// trace at Debug.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger(typeof(DataLayerHelper));
        static string _serverName;
        static string _databaseName;
        /// <summary>
        /// Возвращает имя сервера
        /// </summary>
        public static string serverName { get { return _serverName; } }
        /// <summary>
        /// Возвращает имя базы данных
        /// </summary>
        public static string databaseName { get { return _databaseName; } }
        /// <summary>
        /// аналогично ReinitializeDataLayer, но производит инициализацию только  в случае если она не была проиведена ранее
        /// </summary>
        /// <param name="serverName">Имя сервера</param>
        /// <param name="databaseName">Имя базы данных</param>
        public static void InitializeDataLayer(string serverName, string databaseName)
        {
            // Skips the call when already initialized, even if serverName or databaseName differ
            // from the current ones.
            if (!IsInitialized)
            {
                DataLayerHelper.ReinitializeDataLayer(serverName, databaseName);
            }
        }
        /// <summary>
        /// Производит инициализацию подключения к базе данных
        /// </summary>
        /// <param name="serverName">Имя сервера (например: (local))</param>
        /// <param name="databaseName">Имя базы данных</param>
        public static void ReinitializeDataLayer(string serverName,string databaseName)
        {
            try
            {
                
                // Names are stored before the data layer is created because connectionStringXPO
                // reads them; on failure they stay set, but IsInitialized still reports false
                // because DataLayer is cleared.
                _serverName = serverName;
                _databaseName = databaseName;
                // AutoCreateOption.DatabaseAndSchema lets XPO create a missing database and add
                // missing tables and columns.
                XpoDefault.DataLayer = XpoDefault.GetDataLayer(connectionStringXPO, AutoCreateOption.DatabaseAndSchema);
                // A new Session replaces the previous one, so objects still held from the old
                // session stay attached to it.
                XpoDefault.Session = new DevExpress.Xpo.Session();
            }
            catch (Exception e) 
            {
                // The exception is swallowed; callers must check IsInitialized to see whether
                // connecting worked.
                log.Info(e.Message);
                log.Debug(e.StackTrace);
                XpoDefault.DataLayer = null;
            }
        }
        /// <summary>
        /// Возвращает true если DAL проинициализирован
        /// </summary>
        public static bool IsInitialized
        {
            // All three are required; a data layer set elsewhere without the names still counts as
            // not initialized.
            get { return XpoDefault.DataLayer != null && _databaseName != null && _serverName != null; }
        }
        /// <summary>
        /// Возвращает сессию, в основном необходимо для добавления/изменения/удаления записи в базе данных
        /// </summary>
        public static Session DALSession
        {
            get { if (!IsInitialized) { throw (new Exception("DAL is not initialized")); } return XpoDefault.Session; }
        }
        /// <summary>
        /// Возвращает полное имя базы данных
        /// </summary>
        public static string fullQualifiedDatabaseName 
        {
            get
            {
                if (!IsInitialized) { throw (new Exception("DAL is not initialized")); }
                // Example: server "(local)" and database "Syletix" give "(local)\Syletix".
                return _serverName + @"\" + _databaseName;
            }
        }
        /// <summary>
        /// Строка соеденения с базой данных на основе ADO.NET
        /// </summary>
        public static string connectionString
        {
            get 
            {
                // Checks only the names, not the data layer, so it works during
                // ReinitializeDataLayer before DataLayer is assigned.
                if (_serverName==null || _databaseName==null)
                { throw (new Exception("DAL is not initialized")); }
                // Windows authentication is always used; pooling is off, so every opened
                // connection is a new physical connection.
                return "Data Source="+_serverName+";Initial Catalog="+_databaseName+
                    ";Integrated Security=True;Asynchronous Processing=true;Pooling=False";
            }
        }
        /// <summary>
        /// Строка соеденения с базой данных на основе XPO
        /// </summary>
        public static string connectionStringXPO
        {
            get
            {
                if (serverName == null || _databaseName == null)
                { throw (new Exception("DAL is not initialized")); }
                // The XPO prefix selects the SQL Server provider; the rest is the same ADO.NET
                // string.
                return "XpoProvider=MSSqlServer;"+connectionString;
            }
        }
        /// <summary>
        /// На основе ADO.NET создает соединение с базой данных
        /// Это соединение служит для выполнения SQL запросов
        /// </summary>
        /// <returns></returns>

        public static SqlConnection  getConnection()
        {
            if (!IsInitialized) { throw (new Exception("DAL is not initialized")); }
            // Returns an unopened connection; the caller opens it and must dispose it.
            return new SqlConnection(connectionString);
        }
    }
    /// <summary>
    /// Класс хранящий статитику по архиву
    /// </summary>
    public class ArchiveStats
    {
        // Остальное
        private ArchiveInfo m_mainArchive = null; // Статистика общего архива
        private ArchiveInfo m_pqmainArchive = null; // Статистика PQMain
        private ArchiveInfo m_elmerArchive = null; // Статистика ИИС
        private ArchiveInfo m_pqeventsArchive = null; // Статистика PQ_Events
        private ArchiveInfo m_logArchive = null; // Статистика лога
        
        // Мощности
        private ArchiveInfo m_Sprofile = null; // Статистика мощности S
        private ArchiveInfo m_Mprofile = null; // Статистика мощности M
        private ArchiveInfo m_PmaxArchive = null; // Статистика Pmax
        private ArchiveInfo m_PQEventsWave = null; // Статистика PQEventsWave

        /// <summary>
        /// Конструктор
        /// </summary>
        public ArchiveStats()
        {
            // Every statistic starts as an empty ArchiveInfo so readers need no null checks,
            // though the setters accept null.
            m_mainArchive = new ArchiveInfo();
            m_pqeventsArchive = new ArchiveInfo();
            m_pqmainArchive = new ArchiveInfo();
            m_elmerArchive = new ArchiveInfo();
            m_logArchive = new ArchiveInfo();
            m_Sprofile = new ArchiveInfo();
            m_Mprofile = new ArchiveInfo();
            m_PmaxArchive = new ArchiveInfo();
            m_PQEventsWave = new ArchiveInfo();
        }
        /// <summary>
        /// Статистика лога
        /// </summary>
        public ArchiveInfo LogArchive
        {
            get { return m_logArchive; }
            set { m_logArchive = value; }
        }
        /// <summary>
        /// Статистика общего архива
        /// </summary>
        public ArchiveInfo MainArchive
        {
            get { return m_mainArchive; }
            set { m_mainArchive = value; }
        }
        /// <summary>
        /// Статистика PQMain
        /// </summary>
        public ArchiveInfo PQMainArchive
        {
            get { return m_pqmainArchive; }
            set { m_pqmainArchive = value; }
        }
        /// <summary>
        /// Статистика ИИС
        /// </summary>
        public ArchiveInfo ElmerArchive
        {
            get { return m_elmerArchive; }
            set { m_elmerArchive = value; }
        }
        /// <summary>
        /// Статистика PQ-событий
        /// </summary>
        public ArchiveInfo PQEventsArchive
        {
            get { return m_pqeventsArchive; }
            set { m_pqeventsArchive = value; }
        }
        /// <summary>
        /// Статистика S
        /// </summary>
        public ArchiveInfo Sprofile
        {
            get { return m_Sprofile; }
            set { m_Sprofile = value; }
        }
        /// <summary>
        /// Статистика M
        /// </summary>
        public ArchiveInfo Mprofile
        {
            get { return m_Mprofile; }
            set { m_Mprofile = value; }
        }
        /// <summary>
        /// Статистика Pmax
        /// </summary>
        public ArchiveInfo PmaxArchive
        {
            get { return m_PmaxArchive; }
            set { m_PmaxArchive = value; }
        }
        /// <summary>
        /// Статистика PQEventsWave
        /// </summary>
        public ArchiveInfo PQEventsWave
        {
            get { return m_PQEventsWave; }
            set { m_PQEventsWave = value; }
        }
    }

    /// <summary>
    /// Диапазон значений даты
    /// </summary>
    public class DateRange
    {
        /// <summary>
        /// Default constructor leaves both ends at DateTime.MinValue and Name null; nothing checks
        /// that DateMin is not after DateMax.
        /// </summary>
        private DateTime m_dateMin;
        private DateTime m_dateMax;
        private string m_name;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DateRange()
        {
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="minDate">Начало периода</param>
        /// <param name="maxDate">Конец периода</param>
        public DateRange(DateTime minDate, DateTime maxDate)
        {
            m_dateMin = minDate;
            m_dateMax = maxDate;
        }
        /// <summary>
        /// Имя диапазона
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// Начало периода 
        /// </summary>
        public DateTime DateMin
        {
            get { return m_dateMin; }
            set { m_dateMin = value; }
        }
        /// <summary>
        /// Конец периода
        /// </summary>
        public DateTime DateMax
        {
            get { return m_dateMax; }
            set { m_dateMax = value; }
        }
    }
}
