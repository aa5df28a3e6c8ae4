/*
 * Implements ISyletixFacade as a lazily created singleton. It forwards configuration, object,
 * measure, archive and report operations to one static SyletixBLL instance, and PQ week statistics
 * to the static PqWeek class. It also owns the startup connection flow. connectDbAndRunMainForm
 * and connectDbAndTest show a DBConnectForm seeded from DS.Default and persist the chosen server,
 * database and detected names. They then use ServiceFacade to test, and optionally refresh, the
 * database. A database dropped from the dialog passes through DropDatabaseEventHandler and
 * DropDatabase to ServiceFacade. AsyncWaitFor and nulifyDAL add behaviour beyond plain delegation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Syletix.Model;
using Syletix.Business;
using QUADETOR.Structures.SMP;
using QUADETOR.SMO;
using Syletix.DAL;
using Syletix.DAL.Asynchronous;
using DevExpress.Xpo;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using QUADETOR.Structures;
using QUADETOR.Communication;
using QUADETOR.GUILib;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Syletix.Facade
{
    #region Interface
    /// <summary>
    /// Contract shared by SyletixFacade and EFVizualizationFacade. Both expose their singleton as
    /// this interface type.
    /// </summary>
    public interface ISyletixFacade
    {
        void DropAllTablesDB();
        SmpConfigsDB AddConfigs(SmpArcConfigDB arc, SmpConfigDB cfg, SmpInstallConfigDB installCfg, SmpOutputConfigDB outputConfig, SmpPQSettingsDB pqSetting, SmpElectricityMeterConfigDB elmerTarif);
        SmpObjectDB AddObject(SmpObjectDB objekt);
        SmpIdentifyDB AddIdentify(SmpIdentifyDB ident);
        SmpMeasNameDB AddMeasName(SmpMeasNameDB mName);
        ArchiveStats GetArchiveStatisticsByMeasure(int measName);
        ArchiveInfo GetArchiveStatisticsByMeasure(int measName, Type typ, bool SxM);
        ArchiveStats GetArchiveStatisticsByObject(int objectId);
        ArchiveStats GetArchiveStatisticsByIdentity(int identityId);
        bool ClearArchiveByIdentity(int identityId);
        bool ClearArchiveByObject(int objectId);
        SqlNonQueryAsyncResult ClearSelectedArchiveBy(SmpArchiveTypes archiveType, int byWhat, int id, IAsyncTaskFinishedCallback callbackInstance);
        bool RemoveIdentity(int identityId);
        bool RemoveObject(int objectId);
        bool RemoveMeasure(int measName);
        SqlNonQueryAsyncResult AsyncWaitFor(IAsyncTaskFinishedCallback info);
        DataSet syletixReportByDateAndMeasure(DateRange dr, int id);
        void connectDbAndRunMainForm(Form mainForm, string ApplicationName);
        DialogResult connectDbAndTest(string ApplicationName);
        PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchiveMainDB> data, bool KalendarniTyden);
        PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchivePQMainDB> data, bool KalendarniTyden);
        QUADETOR.Types.SequenceStatistics CalculateSequenceStatistic(ref double[] data);
    }
    #endregion Interface

    public class SyletixFacade : ISyletixFacade
    {
        private SyletixFacade()
        {
        }

        /// <summary>
        /// Static member for singleton pattern
        /// </summary>
        private static readonly SyletixBLL m_syletixBll = new SyletixBLL();

        /// <summary>
        /// Stays null until the first read of instance.
        /// </summary>
        private static SyletixFacade _instance = null;
        private static readonly object padlock = new object();

        /// <summary>
        /// Facade instance needed becouse I need to have constructor private.
        /// </summary>
        /// <returns>static instance of this singleton object</returns>
        public static ISyletixFacade instance
        {
            get
            {
                // The lock is taken on every read, so two threads that read instance together for
                // the first time cannot build two facades.
                lock (padlock)
                {
                    if (_instance == null)
                    {
                        _instance = new SyletixFacade();
                    }
                    return _instance;
                }
            }
        }

        public void DropAllTablesDB()
        {
            m_syletixBll.DropAllTables();
        }

        public SmpConfigsDB AddConfigs(SmpArcConfigDB arcConfig, SmpConfigDB config, SmpInstallConfigDB installCfg, SmpOutputConfigDB outputConfig, SmpPQSettingsDB pqSetting, SmpElectricityMeterConfigDB elmerTarif)
        {
            return m_syletixBll.AddConfigs(arcConfig, config, installCfg, outputConfig, pqSetting, elmerTarif);
        }

        public SmpObjectDB AddObject(SmpObjectDB objekt)
        {
            return m_syletixBll.AddObject(objekt);
        }

        public SmpIdentifyDB AddIdentify(SmpIdentifyDB ident)
        {
            return m_syletixBll.AddIdentify(ident);
        }

        public SmpMeasNameDB AddMeasName(SmpMeasNameDB mName)
        {
            return m_syletixBll.AddMeasName(mName);
        }

        public ArchiveStats GetArchiveStatisticsByMeasure(int measName)
        {
            return m_syletixBll.GetArchiveStatisticsByMeasure(measName);
        }

        public ArchiveInfo GetArchiveStatisticsByMeasure(int measName, Type typ, bool SxM)
        {
            return m_syletixBll.GetArchiveStatisticsByMeasure(measName, typ, SxM);
        }

        public ArchiveStats GetArchiveStatisticsByObject(int objectId)
        {
            return m_syletixBll.GetArchiveStatisticsByObject(objectId);
        }

        public ArchiveStats GetArchiveStatisticsByIdentity(int identityId)
        {
            return m_syletixBll.GetArchiveStatisticsByIdentity(identityId);
        }

        public DataSet syletixReportByDateAndMeasure(DateRange dr, int MeasureId)
        {
            return m_syletixBll.SyletixReportByDateAndMeasure(dr, MeasureId);
        }

        public bool ClearArchiveByIdentity(int identityId)
        {
            return m_syletixBll.ClearArchiveByIdentity(identityId);
        }

        public bool ClearArchiveByObject(int objectId)
        {
            return m_syletixBll.ClearArchiveByObject(objectId);
        }

        /// <summary>
        /// If SyletixBLL returns null, the callback is invoked at once with a three-element object
        /// array describing the failure, and null is still returned. The caller therefore gets both
        /// the callback and a null result and must handle both.
        /// </summary>
        public SqlNonQueryAsyncResult AsyncWaitFor(IAsyncTaskFinishedCallback callbackInstance)
        {
            SqlNonQueryAsyncResult outcome = m_syletixBll.AsyncWaitFor(callbackInstance);
            
            if (outcome == null)
            {
                object[] args = { "Database error", "DAL Error", "Cannot execute WaitFor." };
                callbackInstance.taskFinishedCallback(args);
            }

            return outcome;
        }

        public SqlNonQueryAsyncResult ClearSelectedArchiveBy(SmpArchiveTypes archiveType, int byWhat, int id, IAsyncTaskFinishedCallback callbackInstance)
        {
            return m_syletixBll.ClearSelectedArchiveBy(archiveType, byWhat, id, callbackInstance);
        }

        public bool RemoveIdentity(int identityId)
        {
            return m_syletixBll.RemoveIdentity(identityId);
        }

        public bool RemoveObject(int objectId)
        {
            return m_syletixBll.RemoveObject(objectId);
        }

        public bool RemoveMeasure(int measName)
        {
            return m_syletixBll.RemoveMeasure(measName);          
        }

        /// <summary>
        /// Replaces the XPO default data layer with a new one from GetDataLayer using
        /// AutoCreateOption.DatabaseAndSchema, and clears the default Session. Sessions created
        /// later without an explicit layer are then built on this new layer.
        /// </summary>
        public void nulifyDAL()
        {
            XpoDefault.DataLayer = XpoDefault.GetDataLayer("", DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema);
            XpoDefault.Session = null;
        }

        /// <summary>
        /// Shows the dialog repeatedly until the user aborts or cancels, or until testSqlDatabase
        /// succeeds. Only success calls Application.Run, which blocks until mainForm closes. Other
        /// dialog results, such as OK or Retry, are all treated as a confirmed choice.
        /// </summary>
        public void connectDbAndRunMainForm(Form mainForm, string ApplicationName)
        {
            while (true)
            {
                // A fresh form is built on every pass, so each pass reads the settings saved in
                // the previous one.
                DBConnectForm sqlConnect = new DBConnectForm(
                    DS.Default.lastSqlServerInstance,
                    DS.Default.lastSqlDatabaseName,
                    DS.Default.LastSqlDatabaseNames,
                    ApplicationName);
                sqlConnect.BtnDropDatabase.Click += new EventHandler(DropDatabaseEventHandler);

                DialogResult res = sqlConnect.ShowDialog();
                if (res == DialogResult.Abort || res == DialogResult.Cancel)
                {
                    saveDetectedDatabases(sqlConnect);
                    return;
                }

                // The choice is saved before the test, so it stays stored even when the test
                // fails.
                DS.Default.lastSqlServerInstance = sqlConnect.serverName;
                DS.Default.lastSqlDatabaseName = sqlConnect.databaseName;
                DS.Default.Save();

                saveDetectedDatabases(sqlConnect);

                if (ServiceFacade.instance.testSqlDatabase())
                {
                    Application.Run(mainForm);
                    return;
                }
                else
                {
                    // After either answer to this prompt, the loop shows the dialog again, so the
                    // refreshed database is tested only if the user confirms it once more.
                    if (MessageBox.Show(
                        sqlConnect.serverName + ", " + sqlConnect.databaseName + ":\n" + Resources.Translation.DatabaseIsNotFullyInitialized,
                        Resources.Translation.DatabaseIsNotReady, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        ServiceFacade.instance.refreshSqlDatabase();
                }
            }
        }

        /// <summary>
        /// Handles the dialog's drop button. The form is found only as the button's immediate
        /// Parent. Answering No to the warning returns silently.
        /// </summary>
        public void DropDatabaseEventHandler(Object sender, EventArgs e)
        {
            SimpleButton sb = sender as SimpleButton;
            DBConnectForm SqlConnect = sb.Parent as DBConnectForm;

            if (SqlConnect != null)
            {
                if (MessageBox.Show("The selected database (" + SqlConnect.serverName + "\\" + SqlConnect.databaseName + ") will be completely deleted, all data will be LOST! Are you sure you want to continue?", "WARNING!", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // Routes through DropDatabase to the ServiceFacade singleton.
                if (DropDatabase(SqlConnect.serverName, SqlConnect.databaseName))
                {
                    MessageBox.Show("Database deleted.");
                    // Removing the dropped name from the form's list keeps the next
                    // saveDetectedDatabases call from writing it to LastSqlDatabaseNames. The
                    // selected name is also cleared to empty.
                    string droppedDatabaseName = SqlConnect.databaseName;
                    SqlConnect.databaseName = "";
                    if (SqlConnect.databaseNameItems.Contains(droppedDatabaseName))
                        SqlConnect.databaseNameItems.Remove(droppedDatabaseName);
                    return;
                }
            }

            // Reached when DropDatabase returns false.
            MessageBox.Show("Couldn't drop database. (" + SqlConnect.serverName + "\\" + SqlConnect.databaseName + ")");  
        }

        public bool DropDatabase(string serverName, string databaseName)
        {
            // ServiceFacade forwards this to the static ServiceBll.DropDatabase.
            return ServiceFacade.instance.DropDatabase(serverName, databaseName);
        }

        /// <returns>OK - all done in order, ABORT - no database seleted, RETRY - refresh database button pushed</returns>
        public DialogResult connectDbAndTest(string ApplicationName)
        {

            // This is a single pass of the dialog flow, with no loop and no Application.Run; the
            // caller acts on the returned DialogResult.
            DBConnectForm sqlConnect = new DBConnectForm(
                DS.Default.lastSqlServerInstance,
                DS.Default.lastSqlDatabaseName,
                DS.Default.LastSqlDatabaseNames,
                ApplicationName);
            sqlConnect.BtnDropDatabase.Click += new EventHandler(DropDatabaseEventHandler);
            DialogResult res = sqlConnect.ShowDialog();

            // Non-OK results, including Abort, Cancel and Retry, are returned unchanged after the
            // detected names are saved. The last server and database settings stay untouched.
            if(res != DialogResult.OK)
            {
                saveDetectedDatabases(sqlConnect);
                return res;
            }

            DS.Default.lastSqlServerInstance = sqlConnect.serverName;
            DS.Default.lastSqlDatabaseName = sqlConnect.databaseName;
            DS.Default.Save();

            saveDetectedDatabases(sqlConnect);

            if (ServiceFacade.instance.testSqlDatabase())
            {
                return DialogResult.OK;
            }
            else
            {
                // Yes runs refreshSqlDatabase and returns OK without a second test and without
                // checking the refresh result. No returns Abort.
                if (System.Windows.Forms.MessageBox.Show(Resources.Translation.DatabaseIsNotFullyInitialized,
                    Resources.Translation.DatabaseIsNotReady, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    ServiceFacade.instance.refreshSqlDatabase();
                    return DialogResult.OK;
                }

                return DialogResult.Abort;
            }
        }

        /// <summary>
        /// Replaces LastSqlDatabaseNames with a new collection holding every entry of the form's
        /// list except the first, then saves the settings. The drop handler's removals are honoured
        /// because this reads the form's current list.
        /// </summary>
        static private void saveDetectedDatabases(DBConnectForm sqlConnect)
        {
            System.Collections.Specialized.StringCollection tmpList = new System.Collections.Specialized.StringCollection();
            // Starting at index 1 skips the first entry. Example: the items X, Y, Z are stored as
            // Y, Z. A list with zero or one item stores an empty collection.
            for (int i = 1; i < sqlConnect.databaseNameItems.Count; i++)
                tmpList.Add(sqlConnect.databaseNameItems[i].ToString());
            DS.Default.LastSqlDatabaseNames = tmpList;

            DS.Default.Save();
        }

        #region PQ Week methods
        /// <param name="KalendarniTyden">If true, use standard calendar week </param>
        public PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchiveMainDB> data, bool KalendarniTyden)
        {
            // The overload is chosen by the collection's element type. This one takes main archive
            // rows; the next takes PQ main archive rows. Both pass the calendar-week flag
            // unchanged to the matching static PqWeek method.
            return Syletix.Business.PqWeek.PqWeekCalculateStatistics(data, KalendarniTyden);
        }

        public PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchivePQMainDB> data, bool KalendarniTyden)
        {
            return Syletix.Business.PqWeek.PqWeekCalculateStatistics(data, KalendarniTyden);
        }
        #endregion

        public QUADETOR.Types.SequenceStatistics CalculateSequenceStatistic(ref double[] data)
        {
            // The array goes straight to the SequenceStatistics constructor. This method never
            // reassigns the caller's reference, so the ref modifier changes nothing here.
            return new QUADETOR.Types.SequenceStatistics(data);
        }
    }
}
