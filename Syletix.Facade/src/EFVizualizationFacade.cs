/*
 * Implements ISyletixFacade as a lazily created singleton. Its data, archive and statistics
 * members throw NotImplementedException, but the database-connection members run a working dialog
 * flow. connectDbAndRunMainForm and connectDbAndTest build a DBConnectForm from the DS.Default
 * user settings and wire its drop button to DropDatabaseEventHandler. On a confirmed choice they
 * write the server and database back to DS.Default, then ask ServiceFacade.instance to test the
 * database. saveDetectedDatabases persists the form's database list after every dialog close.
 * SyletixFacade reads and writes the same DS.Default settings, so a choice saved through either
 * class seeds the dialog of the other.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// Second singleton implementation of ISyletixFacade. Most members throw NotImplementedException.
    /// The connection dialog flow and CalculateSequenceStatistic work as they do in SyletixFacade.
    /// </summary>
    public class EFVizualizationFacade : ISyletixFacade
    {
        private EFVizualizationFacade()
        {
        }

        /// <summary>
        /// Stays null until the first read of instance; the object is not built at type load.
        /// </summary>
        private static EFVizualizationFacade _instance = null;

        private static readonly object padlock = new object();

        public static ISyletixFacade instance
        {
            get
            {
                // The lock is taken on every read, so two threads that read instance together for
                // the first time still get the same object.
                lock (padlock)
                {
                    if (_instance == null)
                    {
                        _instance = new EFVizualizationFacade();
                    }
                    return _instance;
                }
            }
        }

        #region ISyletixFacade Members

        public void DropAllTablesDB()
        {
            throw new NotImplementedException();
        }

        public SmpConfigsDB AddConfigs(SmpArcConfigDB arcConfig, SmpConfigDB config, SmpInstallConfigDB installCfg, SmpOutputConfigDB outputConfig, SmpPQSettingsDB pqSetting, SmpElectricityMeterConfigDB elmerTarif)
        {
            throw new NotImplementedException();
        }

        public SmpObjectDB AddObject(SmpObjectDB objekt)
        {
            throw new NotImplementedException();
        }

        public SmpIdentifyDB AddIdentify(SmpIdentifyDB ident)
        {
            throw new NotImplementedException();
        }

        public SmpMeasNameDB AddMeasName(SmpMeasNameDB mName)
        {
            throw new NotImplementedException();
        }

        public ArchiveStats GetArchiveStatisticsByMeasure(int measName)
        {
            throw new NotImplementedException();
        }

        public ArchiveInfo GetArchiveStatisticsByMeasure(int measName, Type typ, bool SxM)
        {
            throw new NotImplementedException();
        }

        public ArchiveStats GetArchiveStatisticsByObject(int objectId)
        {
            throw new NotImplementedException();
        }

        public ArchiveStats GetArchiveStatisticsByIdentity(int identityId)
        {
            throw new NotImplementedException();
        }

        public System.Data.DataSet syletixReportByDateAndMeasure(DateRange dr, int MeasureId)
        {
            throw new NotImplementedException();
        }

        public bool ClearArchiveByIdentity(int identityId)
        {
            throw new NotImplementedException();
        }

        public bool ClearArchiveByObject(int objectId)
        {
            throw new NotImplementedException();
        }

        public SqlNonQueryAsyncResult AsyncWaitFor(IAsyncTaskFinishedCallback callbackInstance)
        {
            throw new NotImplementedException();
        }

        public SqlNonQueryAsyncResult ClearSelectedArchiveBy(SmpArchiveTypes archiveType, int byWhat, int id, IAsyncTaskFinishedCallback callbackInstance)
        {
            throw new NotImplementedException();
        }

        public bool RemoveIdentity(int identityId)
        {
            throw new NotImplementedException();
        }

        public bool RemoveObject(int objectId)
        {
            throw new NotImplementedException();
        }

        public bool RemoveMeasure(int measName)
        {
            throw new NotImplementedException();
        }

        public void nulifyDAL()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Keeps showing the dialog until the user aborts or cancels, or until a database passes
        /// testSqlDatabase. Only that success path calls Application.Run, which blocks until
        /// mainForm closes. Every other dialog result, such as OK or Retry, counts as a confirmed
        /// choice.
        /// </summary>
        public void connectDbAndRunMainForm(Form mainForm, string ApplicationName)
        {
            while (true)
            {
                // A new form is built on each pass, so it starts from the server, database and
                // name list saved in the pass before.
                DBConnectForm sqlConnect = new DBConnectForm(
                    DS.Default.lastSqlServerInstance,
                    DS.Default.lastSqlDatabaseName,
                    DS.Default.LastSqlDatabaseNames,
                    ApplicationName);
                sqlConnect.BtnDropDatabase.Click += new EventHandler(DropDatabaseEventHandler);

                DialogResult res = sqlConnect.ShowDialog();
                // Abort and Cancel leave the last server and database settings untouched, but the
                // detected database names are still saved.
                if (res == DialogResult.Abort || res == DialogResult.Cancel)
                {
                    saveDetectedDatabases(sqlConnect);
                    return;
                }

                // The choice is saved before the test, so it persists even when the test fails and
                // the dialog reopens.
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
                    // Whether the user answers Yes, which runs the refresh, or No, control returns
                    // to the top of the loop and the dialog appears again. The result of
                    // refreshSqlDatabase is not checked.
                    if (MessageBox.Show(
                        sqlConnect.serverName + ", " + sqlConnect.databaseName + ":\n" + Resources.Translation.DatabaseIsNotFullyInitialized,
                        Resources.Translation.DatabaseIsNotReady, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        ServiceFacade.instance.refreshSqlDatabase();
                }
            }
        }

        /// <summary>
        /// Handles the form's drop button. The form is found only as the button's immediate Parent,
        /// so this works only while the button sits directly on DBConnectForm. Answering No returns
        /// with no further message.
        /// </summary>
        public void DropDatabaseEventHandler(Object sender, EventArgs e)
        {
            SimpleButton sb = sender as SimpleButton;
            DBConnectForm SqlConnect = sb.Parent as DBConnectForm;

            if (SqlConnect != null)
            {
                if (MessageBox.Show("The selected database (" + SqlConnect.serverName + "\\" + SqlConnect.databaseName + ") will be completely deleted, all data will be LOST! Are you sure you want to continue?", "WARNING!", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // Goes to this class's own DropDatabase, not to ServiceFacade.
                if (DropDatabase(SqlConnect.serverName, SqlConnect.databaseName))
                {
                    MessageBox.Show("Database deleted.");
                    // The dropped name is removed from the form's list, so the next
                    // saveDetectedDatabases call does not store it in LastSqlDatabaseNames. The
                    // selection is also cleared to an empty name.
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
            throw new NotImplementedException();
        }

        /// <returns>OK - all done in order, ABORT - no database seleted, RETRY - refresh database button pushed</returns>
        public DialogResult connectDbAndTest(string ApplicationName)
        {

            DBConnectForm sqlConnect = new DBConnectForm(
                DS.Default.lastSqlServerInstance,
                DS.Default.lastSqlDatabaseName,
                DS.Default.LastSqlDatabaseNames,
                ApplicationName);
            // Same single-pass flow as in SyletixFacade: a non-OK dialog result goes straight back
            // to the caller.
            sqlConnect.BtnDropDatabase.Click += new EventHandler(DropDatabaseEventHandler);
            DialogResult res = sqlConnect.ShowDialog();

            if (res != DialogResult.OK)
            {
                saveDetectedDatabases(sqlConnect);
                return res;
            }

            // Only an OK result reaches here, so the saved server and database are always ones the
            // user confirmed.
            DS.Default.lastSqlServerInstance = sqlConnect.serverName;
            DS.Default.lastSqlDatabaseName = sqlConnect.databaseName;
            DS.Default.Save();

            saveDetectedDatabases(sqlConnect);

            // There is no loop here. A Yes to the refresh prompt returns OK without testing again
            // and without checking the refresh result, and No returns Abort.
            if (ServiceFacade.instance.testSqlDatabase())
            {
                return DialogResult.OK;
            }
            else
            {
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
        /// Replaces LastSqlDatabaseNames with a new collection that holds every entry of the form's
        /// list except the first, then saves the settings.
        /// </summary>
        static private void saveDetectedDatabases(DBConnectForm sqlConnect)
        {
            System.Collections.Specialized.StringCollection tmpList = new System.Collections.Specialized.StringCollection();
            // Starting at index 1 skips the first entry. Example: the items X, Y, Z are stored as
            // Y, Z. A list of zero or one item stores an empty collection.
            for (int i = 1; i < sqlConnect.databaseNameItems.Count; i++)
                tmpList.Add(sqlConnect.databaseNameItems[i].ToString());
            DS.Default.LastSqlDatabaseNames = tmpList;

            DS.Default.Save();
        }

        /// <param name="KalendarniTyden">If true, use standard calendar week </param>
        public QUADETOR.Structures.PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchiveMainDB> data, bool KalendarniTyden)
        {
            throw new NotImplementedException();
        }

        public PqStatistics PqWeekCalculateStatistics(XPCollection<SmpArchivePQMainDB> data, bool KalendarniTyden)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The array goes straight to the SequenceStatistics constructor. This method never
        /// reassigns the caller's reference, so the ref modifier changes nothing here.
        /// </summary>
        public QUADETOR.Types.SequenceStatistics CalculateSequenceStatistic(ref double[] data)
        {
            return new QUADETOR.Types.SequenceStatistics(data);
        }

        #endregion
    }
}
