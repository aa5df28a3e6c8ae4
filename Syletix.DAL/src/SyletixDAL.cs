/*
 * Static data-access layer with two groups of methods. The first runs stored procedures over an
 * ADO.NET connection from DataLayerHelper. Synchronous calls map rows into lists, hashtables or
 * DataSets. Asynchronous Begin calls open a connection and pack connection, callback and command
 * into an ArrayList as async state; spCallback later unpacks it, ends the command, reports to the
 * callback and closes the connection. The second group uses SMO: it checks that a fixed set of dbo
 * procedures exists and reinstalls missing objects by running embedded .sql resources. Errors are
 * logged rather than thrown, so callers see empty results, null or false instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Syletix.Model;
using System.Data.SqlClient;
using log4net;
using Syletix.DAL.Asynchronous;
using System.Reflection;
using Microsoft.SqlServer.Management.Smo;
using QUADETOR.SMO;
using System.IO;
using QUADETOR.Structures.SMP;
using System.Data;

namespace Syletix.DAL
{
    public static class SyletixDAL
    {
       #region Fields (1) 

        /// <summary>
        /// Shared logger through which the methods report failures instead of throwing them to
        /// callers.
        /// </summary>
        public readonly static ILog log = LogManager.GetLogger(typeof(SyletixDAL));

        #endregion Fields 

        #region Methods

        /// <summary>
        /// Reads the server and database names from DataLayerHelper at call time and passes them to
        /// SmoHelper.
        /// </summary>
        public static DbInformation getDbInformation()
        {
            return SmoHelper.getDbInformation(DataLayerHelper.serverName, DataLayerHelper.databaseName);
        }

        /// <summary>
        /// Resolves the SMO Database object for the server and database named by DataLayerHelper.
        /// </summary>
        private static Database getActualDatabase()
        {
            return SmoHelper.getDatabase(DataLayerHelper.serverName, DataLayerHelper.databaseName);
        }

        /// <summary>
        /// Null-tolerant close used on the exit paths below. Any exception from Close is logged and
        /// swallowed, so a failing close does not replace the caller's result or exception.
        /// </summary>
        private static void closeSqlConnection(SqlConnection conn)
        {
            try
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            catch (SqlException e)
            {
                log.Error(e.Message);
                log.Debug(e.StackTrace);
            }
            catch (Exception ex)
            {
                log.Error("Unknown exception");
                log.Debug(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts an asynchronous clear-archive procedure and returns at once, without waiting for
        /// it; spCallback handles completion. The procedure name is built from the archive type and
        /// the byWhat index. If opening the connection or starting the command fails, the method
        /// returns null and the connection is closed.
        /// </summary>
        public static SqlNonQueryAsyncResult ClearSelectedArchiveBy(SmpArchiveTypes archiveType, int byWhat, int id, IAsyncTaskFinishedCallback callbackInstance)
        {
            if (archiveType > SmpArchiveTypes.SmpArchive_ArchiveObjects)
            {
                log.Error("Invalid archive type");
            }
            // byWhat indexes this array: 0 is Measure, 1 is Identity and 2 is Object. Any other
            // value throws IndexOutOfRangeException, which the generic catch below logs before the
            // method returns null.
            string[] inWhat = { "Measure", "Identity", "Object" };

            SqlConnection connection = null;
            SqlCommand command = null;
            SqlNonQueryAsyncResult r = null;

            try
            {
                connection = DataLayerHelper.getConnection();
                connection.Open();

                // The name is DAL_SP_ClearArc, then the archive name, then By, then the target.
                // For example, if archiveNames gives Main for the type and byWhat is 2, the result
                // is DAL_SP_ClearArcMainByObject, one of the names testSqlDatabaseSP checks for.
                command = new SqlCommand("DAL_SP_ClearArc"  + SmpArchiveBase.archiveNames[(int)archiveType] + "By" + inWhat[byWhat], connection);
                command.CommandType = CommandType.StoredProcedure;
                // The procedure receives the value under the parameter name id.
                command.Parameters.AddWithValue("id", id);

                AsyncCallback spCallback = new AsyncCallback(SyletixDAL.spCallback);
                // The async state must hold connection, callback and command in exactly this
                // order, because spCallback reads them by index and rejects a list whose count is
                // not three. The constructor argument is only an initial capacity; the list grows
                // as items are added.
                ArrayList list = new ArrayList(2);
                list.Add(connection);
                list.Add(callbackInstance);
                list.Add(command);

                // The connection is still open when this returns and is closed by spCallback. A
                // null callbackInstance is not caught here: spCallback then logs the problem and
                // closes the connection without reporting.
                r = new SqlNonQueryAsyncResult(command.BeginExecuteNonQuery(spCallback, list), connection, command);
            }
            catch (System.InvalidOperationException ioEx)
            {
                log.Error("The name/value pair \"Asynchronous Processing=true\" was not included within the connection string defining the connection for this SqlCommand.");
                log.Debug(ioEx.Message + "\n" + ioEx.StackTrace);
                // On any failure the connection opened above is closed and r stays null, so
                // callers have to check the returned value for null.
                closeSqlConnection(connection);
            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message);
                log.Debug(ex.StackTrace);
                closeSqlConnection(connection);
            }

            return r;

        }

        /// <summary>
        /// Runs DAL_SP_GetDateRangesByObject synchronously and turns each row whose MAXTIME and
        /// MINTIME are both non-null into a DateRange named from the Name column. Errors are
        /// logged, and the rows read before the error are returned. An empty list can therefore
        /// mean either that there was no data or that the call failed.
        /// </summary>
        public static List<DateRange> GetDateRangesByObject(int ObjectId)
        {
            List<DateRange> ranges = new List<DateRange>();
            string spToRun = "DAL_SP_GetDateRangesByObject";

            SqlConnection conn = DataLayerHelper.getConnection();
            try
            {
                conn.Open();

                SqlCommand sqlComm = new SqlCommand(spToRun, conn);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("id", ObjectId);

                SqlDataReader reader = sqlComm.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        DateRange r = new DateRange();

                        // Rows with either bound null are skipped, so no half-filled DateRange is
                        // added. Name is read without a null check; a null Name makes GetString
                        // throw, which stops the loop and leaves the ranges gathered so far.
                        if (!reader.IsDBNull(reader.GetOrdinal("MAXTIME")) && !reader.IsDBNull(reader.GetOrdinal("MINTIME")))
                        {
                            r.DateMax = reader.GetDateTime(reader.GetOrdinal("MAXTIME"));
                            r.DateMin = reader.GetDateTime(reader.GetOrdinal("MINTIME"));
                            r.Name = reader.GetString(reader.GetOrdinal("Name"));
                            ranges.Add(r);
                        }
                    }
                }

            }
            catch (SqlException sqlEx)
            {
                log.Error("Database error: " + sqlEx.Message + " while running " + spToRun);
                log.Debug(sqlEx.StackTrace);
            }
            catch (Exception ex)
            {
                log.Error("Unsupported exception "+ex.Message + " while running " + spToRun);
                log.Debug(ex.StackTrace);
            }
            finally
            {
                // Runs on both success and failure, so the connection is closed before the list is
                // returned.
                closeSqlConnection(conn);
            }

            return ranges;
        }

        /// <summary>
        /// Same row mapping and error handling as GetDateRangesByObject, but runs
        /// DAL_SP_GetDateRangesByIdentity with an identity id.
        /// </summary>
        public static List<DateRange> GetDateRangesByIdentity(int IdentityId)
        {
            List<DateRange> ranges = new List<DateRange>();
            string spToRun = "DAL_SP_GetDateRangesByIdentity";

            SqlConnection conn = DataLayerHelper.getConnection();
            try
            {
                conn.Open();

                SqlCommand sqlComm = new SqlCommand(spToRun, conn);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("id",IdentityId);

                SqlDataReader reader = sqlComm.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        DateRange r= new DateRange();

                        // Both bounds must be present; for example, a row with a MAXTIME but a
                        // null MINTIME produces no entry.
                        if (!reader.IsDBNull(reader.GetOrdinal("MAXTIME")) && !reader.IsDBNull(reader.GetOrdinal("MINTIME")))
                        {
                            r.DateMax = reader.GetDateTime(reader.GetOrdinal("MAXTIME"));
                            r.DateMin = reader.GetDateTime(reader.GetOrdinal("MINTIME"));
                            r.Name = reader.GetString(reader.GetOrdinal("Name"));
                            ranges.Add(r);
                        }
                    }
                }

            }
            catch (SqlException sqlEx)
            {
                log.Error("Database error: " + sqlEx.Message + " while running " + spToRun);
                log.Debug(sqlEx.StackTrace);
            }
            catch (Exception ex)
            {
                log.Error("Unsupported exception "+ex.Message + " while running " + spToRun);
                log.Debug(ex.StackTrace);
            }
            finally
            {
                closeSqlConnection(conn);
            }

            return ranges;
        }

        /// <summary>
        /// Same row mapping and error handling as GetDateRangesByObject, but runs
        /// DAL_SP_GetDateRangesByMeasure with a measure id.
        /// </summary>
        public static List<DateRange> GetDateRangesByMeasure(int measureId)
        {
            List<DateRange> ranges = new List<DateRange>();
            string spToRun = "DAL_SP_GetDateRangesByMeasure";

            SqlConnection conn = DataLayerHelper.getConnection();
            try
            {
                conn.Open();

                SqlCommand sqlComm = new SqlCommand(spToRun, conn);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("id", measureId);

                SqlDataReader reader = sqlComm.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        DateRange r = new DateRange();

                        if (!reader.IsDBNull(reader.GetOrdinal("MAXTIME")) && !reader.IsDBNull(reader.GetOrdinal("MINTIME")))
                        {
                            r.DateMax = reader.GetDateTime(reader.GetOrdinal("MAXTIME"));
                            r.DateMin = reader.GetDateTime(reader.GetOrdinal("MINTIME"));
                            r.Name = reader.GetString(reader.GetOrdinal("Name"));
                            ranges.Add(r);
                        }
                    }
                }

            }
            catch (SqlException sqlEx)
            {
                log.Error("Database error: " + sqlEx.Message + " while running " + spToRun);
                log.Debug(sqlEx.StackTrace);
            }
            catch (Exception ex)
            {
                log.Error("Unsupported exception " + ex.Message + " while running " + spToRun);
                log.Debug(ex.StackTrace);
            }
            finally
            {
                closeSqlConnection(conn);
            }

            return ranges;
        }

        /// <summary>
        /// Runs the named procedure with id and maps each row's Name to its cnt, read as Int32;
        /// rows with a null cnt are skipped. A repeated Name makes Hashtable.Add throw, which is
        /// logged and ends the read. For example, the rows (A,5), (B,null), (A,3) give a table
        /// holding only A=5, plus a logged error. The connection is closed in finally in every
        /// case.
        /// </summary>
        public static Hashtable GetRecordCountByIdAndProc(int Id, string procedure)
        {
            Hashtable table = new Hashtable();

            SqlConnection conn = DataLayerHelper.getConnection();
            try
            {
                conn.Open();

                SqlCommand sqlComm = new SqlCommand(procedure, conn);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("id", Id);

                SqlDataReader reader = sqlComm.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(reader.GetOrdinal("cnt")))
                        {
                            table.Add(reader.GetString(reader.GetOrdinal("Name")), reader.GetInt32(reader.GetOrdinal("cnt")));
                        }
                    }
                }

            }
            catch (SqlException sqlEx)
            {
                log.Error("Database error: " + sqlEx.Message );
                log.Debug(sqlEx.StackTrace);
            }
            catch (Exception ex)
            {
                log.Error("Unsupported exception " + ex.Message );
                log.Debug(ex.StackTrace);
            }
            finally
            {
                closeSqlConnection(conn);
            }

            return table;
        }

        /// <summary>
        /// Completion handler shared by the Begin methods. It unpacks the state list, calls
        /// EndExecuteNonQuery and passes an argument array to the receiver's BeginInvoke. On
        /// success the array holds three strings; on an error it holds four items, ending with the
        /// exception and false. Once the list passes its check, the connection is closed on every
        /// path.
        /// </summary>
        public static void spCallback(IAsyncResult result)
        {
            ArrayList list = result.AsyncState as ArrayList;
            // Bad state is logged and the callback returns, since nothing can be released without
            // the list.
            if (list == null || list.Count != 3)
            {
                log.Error("Incorrect input parameters");
                return;
            }

            SqlConnection connection = list[0] as SqlConnection;
            IAsyncTaskFinishedCallback callbackInst = list[1] as IAsyncTaskFinishedCallback;
            SqlCommand c = list[2] as SqlCommand;
            // Left null when the callback instance is missing; the checks below then close the
            // connection and return.
            ReportJobFinishedDelegate finishedCb = callbackInst == null ? null : new ReportJobFinishedDelegate(callbackInst.taskFinishedCallback);

            if (finishedCb == null || c == null || connection == null || result == null)
            {
                log.Error("Incorrect input parameters");
                closeSqlConnection(connection);
                return;
            }

            try
            {
                // EndExecuteNonQuery rethrows any error from the server-side run at this point, so
                // that error reaches the catch blocks below.
                Int32 RowsAffected = c.EndExecuteNonQuery(result);

                log.Info("Done. Rows affected: " + RowsAffected.ToString());

                // Success array of three strings: a title, a kind and a message. The error arrays
                // below have four items.
                object[] args = { "Execution report - Success ", "report", "Sql operation has finished" };

                // The receiver's own BeginInvoke decides how and where finishedCb, and so
                // taskFinishedCallback, is run with this array.
                callbackInst.BeginInvoke(finishedCb, args);
            }
            catch (SqlException sqlEx)
            {
                log.Info(sqlEx.Message);
                log.Debug(sqlEx.StackTrace);

                object[] args = { "Database error", "Error", sqlEx, false };

                callbackInst.BeginInvoke(finishedCb, args);
            }
            catch (Exception ex)
            {
                log.Fatal(ex.Message);
                log.Debug(ex.StackTrace);

                object[] args = { "Unknown error", "Error", ex, false };

                callbackInst.BeginInvoke(finishedCb, args);
            }
            finally
            {
                // Runs after the result has been handed to the callback, whether the command
                // succeeded or failed.
                closeSqlConnection(connection);
            }

        }

        /// <summary>
        /// Same asynchronous pattern as ClearSelectedArchiveBy, but the caller names the procedure,
        /// which takes a single id parameter. Returns null on failure, with the connection closed.
        /// </summary>
        public static SqlNonQueryAsyncResult BeginExecuteProcedureWithIdParam(string procedure, int id , IAsyncTaskFinishedCallback callbackInstance)
        {
            SqlConnection connection = null;
            SqlCommand command = null;
            SqlNonQueryAsyncResult r = null;

            try
            {
                connection = DataLayerHelper.getConnection();
                connection.Open();

                command = new SqlCommand(procedure, connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("id", id);

                AsyncCallback spCallback = new AsyncCallback(SyletixDAL.spCallback);
                // The order connection, callback, command is required by spCallback, which reads
                // the items by index and expects a count of three.
                ArrayList list = new ArrayList(2);
                list.Add(connection);
                list.Add(callbackInstance);
                list.Add(command);

                r = new SqlNonQueryAsyncResult(command.BeginExecuteNonQuery(spCallback, list), connection, command);
            }
            catch (System.InvalidOperationException ioEx)
            {
                log.Error("The name/value pair \"Asynchronous Processing=true\" was not included within the connection string defining the connection for this SqlCommand.");
                log.Debug(ioEx.Message + "\n" +ioEx.StackTrace);
                closeSqlConnection(connection);
            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message);
                log.Debug( ex.StackTrace);
                closeSqlConnection(connection);
            }

            return r;
        }

        /// <summary>
        /// Asynchronous run of a procedure with no parameters, using the same state list and
        /// spCallback as the other Begin methods. Returns null on failure, with the connection
        /// closed. Failures other than InvalidOperationException are written to the console rather
        /// than the log.
        /// </summary>
        public static SqlNonQueryAsyncResult BeginExecuteProcedure(string procedure, IAsyncTaskFinishedCallback callbackInstance)
        {

            SqlConnection connection = null;
            SqlCommand command = null;
            SqlNonQueryAsyncResult r = null;

            try
            {
                connection = DataLayerHelper.getConnection();
                connection.Open();

                command = new SqlCommand(procedure, connection);
                command.CommandType = CommandType.StoredProcedure;

                AsyncCallback spCallback = new AsyncCallback(SyletixDAL.spCallback);
                ArrayList list = new ArrayList(3);
                list.Add(connection);
                list.Add(callbackInstance);
                list.Add(command);

                r = new SqlNonQueryAsyncResult(command.BeginExecuteNonQuery(spCallback, list), connection, command);
            }
            catch (System.InvalidOperationException ioEx)
            {
                log.Error("The name/value pair \"Asynchronous Processing=true\" was not included within the connection string defining the connection for this SqlCommand.");
                log.Debug(ioEx.StackTrace);
                closeSqlConnection(connection);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Configuration error " + ex.StackTrace);
                closeSqlConnection(connection);
            }


            return r;
        }

        /// <summary>
        /// Returns false when the call failed; failures are also written to the log.
        /// </summary>
        public static bool ExecuteProcWithRangeParam(string procedure, DateRange range)
        {
            // The finally block runs before the return false in either catch, so the connection is
            // closed whatever the outcome.
            SqlConnection conn = DataLayerHelper.getConnection();
            try
            {
                conn.Open();

                SqlCommand sqlComm = new SqlCommand(procedure, conn);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("dateStart", range.DateMin);
                sqlComm.Parameters.AddWithValue("dateEnd", range.DateMax);

                // The affected-row count is discarded, so true only means that no exception was
                // thrown.
                sqlComm.ExecuteNonQuery();

            }
            catch (SqlException sqlEx)
            {
                log.Error("Database error: " + sqlEx.Message);
                log.Debug(sqlEx.StackTrace);
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Unsupported exception " + ex.Message);
                log.Debug(ex.StackTrace);
                return false;
            }
            finally
            {
                closeSqlConnection(conn);
            }

            return true;
        }

        /// <summary>
        /// Returns false when the call failed; failures are also written to the log.
        /// </summary>
        public static bool ExecuteProcWithIdParam(string procedure, int id)
        {
            // As in ExecuteProcWithRangeParam, the finally block closes the connection before
            // either result is returned.
            SqlConnection conn = DataLayerHelper.getConnection();
            try
            {
                conn.Open();

                SqlCommand sqlComm = new SqlCommand(procedure, conn);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("id", id);
         
                
                // The affected-row count is discarded, so true only means that no exception was
                // thrown.
                sqlComm.ExecuteNonQuery();

            }
            catch (SqlException sqlEx)
            {
                log.Error("Database error: " + sqlEx.Message);
                log.Debug(sqlEx.StackTrace);
                return false;
            }
            catch (Exception ex)
            {
                log.Error("Unsupported exception " + ex.Message);
                log.Debug(ex.StackTrace);
                return false;
            }
            finally
            {
                closeSqlConnection(conn);
            }

            return true;
        }

        /// <summary>
        /// Fills a DataSet from a procedure that takes dateStart, dateStop and id. The end
        /// parameter is named dateStop here but dateEnd in ExecuteProcWithRangeParam, so each
        /// procedure must use the matching name. Any error is only logged, and the DataSet comes
        /// back empty or partly filled.
        /// </summary>
        public static DataSet ExecuteProcWithDateRangeIdParam(string procedure, DateRange dr, int id)
        {
            SqlConnection conn = DataLayerHelper.getConnection();
            DataSet ds = new DataSet();

            try
            {
                conn.Open();

                SqlCommand sqlComm = new SqlCommand(procedure, conn);
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("dateStart",dr.DateMin);
                sqlComm.Parameters.AddWithValue("dateStop",dr.DateMax);
                sqlComm.Parameters.AddWithValue("id", id);

                SqlDataAdapter adapter = new SqlDataAdapter(sqlComm);
                // Because the connection is already open, Fill leaves it open; the finally block
                // below closes it.
                adapter.Fill(ds);
            }
            catch( Exception ex)
            {
                log.Fatal(ex.Message);
                log.Debug(ex.StackTrace);
            }
            finally
            {
                closeSqlConnection(conn);
            }

            return ds;
        }

        /// <summary>
        /// Reads a manifest resource of this assembly as text and runs it through SMO's
        /// Database.ExecuteNonQuery. Any error is logged with server, database and resource name
        /// and gives false. This includes an unknown resource name: the null stream makes the
        /// StreamReader constructor throw.
        /// </summary>
        public static bool executeEmbeddedScript(Database database, string scriptFileName)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream _spStream = assembly.GetManifestResourceStream(scriptFileName);

                // Encoding.Default applies unless the resource starts with a byte order mark,
                // because this StreamReader constructor detects one.
                StreamReader streamReader = new StreamReader(_spStream, Encoding.Default);

                string cmd = streamReader.ReadToEnd();

                database.ExecuteNonQuery(cmd);

                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Debug("server: " + database.Parent + " db:" + database.Name + " file:" + scriptFileName, ex);
            }

            return false;
        }

        /// <summary>
        /// Same steps as executeEmbeddedScript. The reinstall methods and installTypeTables use
        /// this one to run each matching embedded script.
        /// </summary>
        public static bool executeStoredProcedureScript(Database database, string spName)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream _spStream = assembly.GetManifestResourceStream(spName);

                StreamReader streamReader = new StreamReader(_spStream, Encoding.Default);

                string cmd = streamReader.ReadToEnd();

                database.ExecuteNonQuery(cmd);

               

                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Debug( database.Parent + " " + database.Name + " " + spName +": ",ex);

                return false;
            }
            
        }

        #endregion Methods

        
        /// <summary>
        /// Resolves the configured database and refreshes it. Exceptions from the lookup or the
        /// refresh are logged at debug level and reported as false.
        /// </summary>
        public static bool refreshSqlDatabase()
        {
            try
            {
                return refreshSqlDatabase(SmoHelper.getDatabase(DataLayerHelper.serverName, DataLayerHelper.databaseName));
            }
            catch (Exception ex)
            {
                log.Debug(ex);
                return false;
            }
        
        }

        /// <summary>
        /// Reinstalls tables when the table test fails and procedures when the procedure test
        /// fails. It returns true when nothing needed reinstalling. testSqlDatabaseTables returns
        /// true for any database, so reinstallDataTables is not reached from here.
        /// </summary>
        public static bool refreshSqlDatabase(Database database)
        {
            bool retval = true;

            if (!testSqlDatabaseTables(database))
            {
                // &= always evaluates its right side, so a failed step makes the result false
                // without skipping later steps. For example, true &= false gives false, and the
                // procedure step still runs.
                retval &= reinstallDataTables(database);
            }

            if (!testSqlDatabaseSP(database))
            {
                retval &= reinstallStoredProcedures(database);
            }

            return retval;
        }

        /// <summary>
        /// Runs every embedded .sql resource whose name contains both Drop and InstallScripts, in
        /// the order GetManifestResourceNames returns them. It keeps going after failures and
        /// returns false if any script failed. The extension test is case-insensitive, but Contains
        /// is case-sensitive, so a name with drop in lower case is skipped.
        /// </summary>
        private static bool reinstallDataTables(Database database)
        {
            bool retval = true;
            foreach (string resourceName in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                if (resourceName.ToUpper().EndsWith(".SQL") && resourceName.Contains("Drop") && resourceName.Contains("InstallScripts"))
                {
                    retval &= executeStoredProcedureScript(database, resourceName);
                }
            }

            return retval;
        }

        /// <summary>
        /// Builds an SMO Database for the given names; Refresh loads its state from the server and
        /// Drop removes it. Any error is logged with server and database and gives false.
        /// </summary>
        public static bool DropDatabase(string serverName ,string databaseName)
        {
            try
            {
                Server srv = new Server(serverName);
                Database dbase = new Database(srv, databaseName);
                dbase.Refresh();
                dbase.Drop();

                return true;
            }
            catch (System.Exception e)
            {
                log.Error("Error: database drop, " + serverName + "\\" + databaseName,e);
            }

            return false;
        }

        /// <summary>
        /// Runs only the first embedded .sql resource whose name contains both Install and
        /// TypeTables, and returns that script's result; later matches are ignored. If nothing
        /// matches, or the search or database lookup throws, it logs and returns false.
        /// </summary>
        public static bool installTypeTables()
        {
            try
            {
                foreach (string resourceName in Assembly.GetExecutingAssembly().GetManifestResourceNames())
                {
                    if (resourceName.ToUpper().EndsWith(".SQL") && resourceName.Contains("Install") && resourceName.Contains("TypeTables"))
                    {
                        // The database is resolved only after a match is found, so without a
                        // matching resource no SmoHelper lookup happens.
                        Database db = SmoHelper.getDatabase(DataLayerHelper.serverName, DataLayerHelper.databaseName);

                        return executeStoredProcedureScript(db, resourceName);
                    }
                }
            }
            catch (System.Exception e)
            {
                log.Error(e.Message);
                log.Debug(e, e);
            }

            log.Info("Missing propper TypeTable script");
            return false;
        }

        /// <summary>
        /// Runs every embedded .sql resource whose name contains DAL_SP_ and StoredProcedures,
        /// continuing after failures. The result is false if any script failed.
        /// </summary>
        private static bool reinstallStoredProcedures(Database database)
	    {
            bool retval = true;
            foreach (string resourceName in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                if (resourceName.ToUpper().EndsWith(".SQL") && resourceName.Contains("DAL_SP_") && resourceName.Contains("StoredProcedures"))
                {
                    retval &= executeStoredProcedureScript(database, resourceName);
                }
            }

		    return retval;
        }

        /// <summary>
        /// Resolves the configured database and checks it; lookup errors are logged and give false.
        /// </summary>
        public static bool testSqlDatabase()
        {
            try
            {
                return testSqlDatabase(SmoHelper.getDatabase(DataLayerHelper.serverName, DataLayerHelper.databaseName));
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// Only the stored procedure check decides the result; exceptions from it are logged and
        /// give false.
        /// </summary>
        public static bool testSqlDatabase(Database db)
        {
            try
            {
                if ( testSqlDatabaseSP(db))
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                log.Info(e.Message);
                log.Debug(e.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// Returns true for any database without inspecting it.
        /// </summary>
        public static bool testSqlDatabaseTables(Database db)
        {
            return true;
        }

        /// <summary>
        /// True only when all 41 listed procedures exist in the dbo schema. &amp;&amp; stops at the
        /// first missing one, so the debug log names only that procedure. A procedure added to the
        /// embedded scripts but not to this list is not checked, and refreshSqlDatabase will not
        /// reinstall procedures for it alone.
        /// </summary>
        public static bool testSqlDatabaseSP(Database db)
        {


            if (isStoredProcedurePresent(db, "DAL_SP_ClearArcElmerByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcElmerByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcElmerByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcLogByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcLogByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcLogByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcMainByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcMainByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcMainByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcMProfileByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcMProfileByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcMProfileByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqEventByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqEventByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqEventByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqEventWaveByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqEventWaveByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqEventWaveByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPmaxByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPmaxByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPmaxByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqMainByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqMainByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcPqMainByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcSProfileByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcSProfileByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArcSProfileByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArchiveByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_ClearArchiveByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_GetDateRangesByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_GetDateRangesByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_GetDateRangesByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_GetRecordCountsByIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_GetRecordCountsByMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_GetRecordCountsByObject")
	    && isStoredProcedurePresent(db, "DAL_SP_RemoveIdentity")
	    && isStoredProcedurePresent(db, "DAL_SP_RemoveMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_RemoveObject")
	    && isStoredProcedurePresent(db, "DAL_SP_StatsByDateAndMeasure")
	    && isStoredProcedurePresent(db, "DAL_SP_TruncateArchiveData")
	    && isStoredProcedurePresent(db, "DAL_SP_WaitFor")
            )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks the name up in the dbo schema of the SMO StoredProcedures collection. A null entry
        /// is logged at debug level, with server and database joined by two backslashes, and gives
        /// false. Any exception during the lookup also gives false after being logged.
        /// </summary>
        public static bool isStoredProcedurePresent(Database db, string fullSpName)
        {
            try
            {
                if (db.StoredProcedures[fullSpName, "dbo"] == null)
                {
                    log.Debug("Missing [dbo].[" + fullSpName +"] in "+ db.Parent.NetName +"\\\\"+db.Name);
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                log.Error(e);
            }

            return false;
        }
    }
}
