using System;
using System.Collections.Generic;
using log4net;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;

namespace QUADETOR.SMO
{
    /// <summary>
    /// Lists SQL Server instances and databases through SMO and the registry. Failures are logged
    /// and reported as null rather than thrown.
    /// </summary>
    public static class SmoHelper
    {

        public static readonly ILog log = LogManager.GetLogger(typeof(SmoHelper));

        #region SMO & Enumeration
        /// <summary>
        /// Gets a collection of all installed SQL Server servers. Returns Null if something went wrong
        /// </summary>
        /// <param name="fastLocal">if true, only the registry is used and no network call to sql server is performed</param>
        /// <param name="onlyLocal">if true, only local instances are returned and network calls are skipped</param>
        /// <returns></returns>
        public static List<string> getServerEnumeration(bool fastLocal, bool onlyLocal)
        {
            // Instance names are kept unique across the network and registry sources.
            List<string> serversList = new List<string>();

            try
            {
                // get sql server installations via smo.application and ask the network for all server instances
                // this may cause server instances, that are currently starting up
                //  to return wrong values (not existing yet server instances)
                if (!fastLocal)
                {
                    // Network enumeration can be slow and can list instances that are still
                    // starting up.
                    System.Data.DataTable dtbl = SmoApplication.EnumAvailableSqlServers(onlyLocal);

                    foreach (System.Data.DataRow r in dtbl.Rows)
                    {
                        // A single bad row is logged and skipped, so it does not abort the whole
                        // enumeration.
                        try
                        {
                           string currentSqlServer = r["name"] as string;
                            if ((currentSqlServer != null) && (!serversList.Contains(currentSqlServer)))
                            {
                                serversList.Add(currentSqlServer);
                            }
                        }
                        catch (Exception e)
                        {
                            log.Error(e);
                        }
                    }

                }// if (!fastLocal)

                // when asking the network is to slow or we only need local instances, we are looking into registry
                // there's no quite fast possibility to look for local instances, therefore look on the registry 
                // to get more fast access to various local infos
                // to gather all local instances we have to look twice into registry -.-
                #region Local Sql Server read from Registry
                //first look for one installed instance
                RegistryKey localKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server");
                // second look for multiple instances
                string[] Instances = (localKey == null) ? null : (string[])localKey.GetValue("InstalledInstances");

                // The registry pass always runs, even after network enumeration, so local
                // instances are listed even if the network did not report them.
                if ((Instances != null) && (Instances.Length > 0))
                {
                    foreach (string element in Instances)
                    {
                        string currentInstance = "";
                        // The default instance is addressed by the bare machine name; named
                        // instances use the form MACHINE\NAME.
                        if (element == "MSSQLSERVER")
                        {
                            currentInstance = Environment.MachineName;
                        }
                        else
                        {
                            currentInstance = Environment.MachineName + "\\" + element;
                        }

                        //only add if to instances list if it is not existant
                        // (we already queried that instances during SmoApplications.EnumAvailableSqlServers()
                        // and do't want to have it twice
                        if (!serversList.Contains(currentInstance))
                        {
                            serversList.Add(currentInstance);
                        }
                    }// foreach (string element in Instances)
                }
                #endregion
            }
            catch (Exception e)
            {
                log.Error(e);
                // Any failure discards the partial list and returns null; a missing registry key
                // or value is not a failure.
                return null;
            }

            return serversList;
        }

        /// <summary>
        /// returns a list of DatabaseNames for the given server instance
        /// only databases where this server user is dbo will be returned
        /// </summary>
        /// <param name="serverInstance"></param>
        /// <returns></returns>
        public static List<string> getDatabaseEnumeration(string serverInstance)
        {
            List<string> dbConnections = new List<string>();

            try
            {
                Server selectedServer = new Server(serverInstance);

                foreach (Database currentDb in selectedServer.Databases)
                {
                    // Keeps only user databases in which the current login maps to dbo with read
                    // and write rights, and drops any name containing ReportServer.
                    if (currentDb.IsAccessible &&
                        currentDb.IsUpdateable &&
                        currentDb.IsDbDatareader &&
                        currentDb.IsDbDatawriter &&
                        currentDb.UserName.Equals("dbo") &&
                        !currentDb.IsSystemObject &&
                        !currentDb.Name.Contains("ReportServer"))
                    {
                        dbConnections.Add(currentDb.Name);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                // Returns null rather than an empty list on failure, so callers can tell "error"
                // from "no databases".
                dbConnections = null;
            }

            return dbConnections;
        }

        public static DbInformation getDbInformation(string serverName, string databaseName)
        {
            try
            {
                Database db = getDatabase(serverName, databaseName);
                return new DbInformation(db.Parent, db);
               
            }
            catch (Exception e)
            {
                // Logged only at debug level; callers receive null.
                log.Debug(e);
            }
            return null;
        }

        /// <summary>
        /// Returns Null if the specified Server is not accessible!
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        private static Server getServer(string serverName)
        {
            Server myServer = new Server(serverName);
            // Reading Information forces a connection, so an unreachable server throws here rather
            // than returning null.
            if (myServer.Information.State == SqlSmoState.Existing)
            {
                return myServer;
            }
            else
            {
                return null;
            }
        }

        public static Database getDatabase(string serverName, string databaseName)
        {
            Server myServer = new Server(serverName);
            // Returns null if no database has that name.
            return myServer.Databases[databaseName];
        }
        #endregion
    }
}
