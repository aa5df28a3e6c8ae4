/*
 * Exposes size, ownership, version, dates and naming details of one SQL Server database and its
 * server through the SMO objects the caller passes in. Each property reads through to SMO on every
 * access and caches nothing, so one failing property does not affect the others. Callers can read
 * properties in any order, and one instance can be queried repeatedly.
 */
using System;
using Microsoft.SqlServer.Management.Smo;
using QUADETOR.Structures;
using QUADETOR.Types;

namespace QUADETOR.SMO
{
    /// <summary>
    /// Read-only view of SMO database and server properties. Each getter logs failures and returns
    /// a sentinel (-1, "N/A" or QUADETORTime.invalidTime) instead of throwing.
    /// </summary>
    public class DbInformation
    {
        /// <summary>
        /// A single logger is shared by all instances. Every getter logs the exception message at
        /// Error level and the stack trace at Debug level.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(DbInformation));
        Database _db;
        Server _server;
        /// <summary>
        /// Neither argument is checked. A null database makes each database getter throw a
        /// NullReferenceException, which is caught, so the getter returns its sentinel.
        /// </summary>
        public DbInformation(Server server, Database database)
        {
            _db = database;
            _server = server;
        }

        /// <summary>
        /// The SMO value is multiplied by 1000 before it is returned. Callers must not scale it
        /// again.
        /// </summary>
        public double spaceAvailable { get {
            try
            {
                return _db.SpaceAvailable*1000;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Debug(ex.StackTrace);
                return -1;
            }
        }
        }
        /// <summary>
        /// The size is scaled by 1000 in the same way as spaceAvailable. On failure it returns -1
        /// rather than 0, so callers can tell an error from an empty database.
        /// </summary>
        public double size
        {
            get
            {
                try
                {
                    return _db.Size*1000;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return -1;
                }
            }
        }
        public String userName
        {
            get
            {
                try
                {
                    return _db.UserName;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return "N/A";
                }
            }
        }
        /// <summary>
        /// The -1 sentinel works only because a real database version is never negative.
        /// </summary>
        public Int32 version
        {
            get
            {
                try
                {
                    return _db.Version;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return -1;
                }
            }
        }
        /// <summary>
        /// The sentinel is QUADETORTime.invalidTime rather than DateTime.MinValue. Callers must
        /// compare against that value to detect a failure.
        /// </summary>
        public DateTime createDate
        {
            get
            {
                try
                {
                    return _db.CreateDate;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return QUADETORTime.invalidTime;
                }
            }
        }
        /// <summary>
        /// Unlike size and spaceAvailable, this value is returned unscaled.
        /// </summary>
        public double dataSpaceUsage
        {
            get
            {
                try
                {
                    return _db.DataSpaceUsage;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return -1;
                }
            }
        }

        public DateTime lastBackupTime
        {
            get
            {
                try
                {
                    return _db.LastBackupDate;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return QUADETORTime.invalidTime;
                }

            }
        }

        public string databaseName {
            get
            {
                try
                {
                    return _db.Name;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return "N/A";
                }
            }
        }

        public String serverName
        {
            get {
                try
                {
                    // This reads from the Server object, not the Database. It can therefore
                    // succeed even when every database getter fails.
                    return _server.Name;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return "N/A";
                } 
            }
        }
        public String serverProduct
        {
            get
            {
                try
                {
                    // Information.Product comes from the server's information block. It fails
                    // independently of the server name.
                    return _server.Information.Product;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    log.Debug(ex.StackTrace);
                    return "N/A";
                }
            }
        }
    }

}
