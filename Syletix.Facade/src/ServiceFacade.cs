/*
 * Exposes the service layer through a lazily created, lock-guarded singleton that forwards most
 * calls to the business layer. Device communication and archive storage go to one shared
 * ServiceBll instance. Server and database enumeration, information, testing, refresh and drop go
 * to static ServiceBll members instead. Only loadStructure and saveStructure add logic of their
 * own: they check the stream's capability and log failures through log4net. The connection dialogs
 * call testSqlDatabase and refreshSqlDatabase here only after saving the chosen server and
 * database to DS.Default.
 */
using System;
using System.Collections.Generic;
using Syletix.Business;
using Syletix.Model;
using QUADETOR.Communication;
using QUADETOR.Structures.SMP;
using QUADETOR.Structures;
using DevExpress.Xpo;
using QUADETOR.SMO;
using QUADETOR.Types;
using System.IO;
using log4net;

namespace Syletix.Facade
{
    #region Interface
    /// <summary>
    /// Contract for the service singleton. Device calls take an AbstractChannel and the target
    /// device's byte address.
    /// </summary>
    public interface IServiceFacade
    {
        void saveStructure(Stream stream, QuadetorStructure serializableStructure);
        QuadetorStructure loadStructure(Stream stream, Type structureType);
        bool testSqlDatabase();
        bool refreshSqlDatabase();
        bool DropDatabase(string serverName, string databaseName);
        bool resetSmp(AbstractChannel CommChanel, byte DeviceAddress, uint resetCMD);
        SmpSxMProfileStatus getSxMProfileStatus(QUADETOR.Communication.AbstractChannel CommChanel, byte DeviceAddress);
        SmpActData GetSmpActData(AbstractChannel commChanel, byte deviceAddress, SmpMsgCfgInt msgCfgInt);
        QuadetorStructure getSmpData(Type typ, AbstractChannel commChanel, byte deviceAddress);
        List<SmpArchiveBase> getSmpArchive(AbstractChannel commChanel, byte deviceAddress, byte archiveType, uint archiveStartAddress, ushort archiveCount, byte replyCount, DownloadProgressSummary summary, SmpArcConfig arcConfig, ushort remain);
        bool storeArchiveToDB(SmpMeasNameDB measureName, SmpConfigsDB configs, SmpArchiveBase archiveRecord);
        bool storeArchiveToDB(ByteArray ba, byte archiveType, SmpMeasNameDB meas, SmpConfigsDB configs);
        XPLiteObject ArchiveToArchiveDB(SmpArchiveBase arch, SmpConfigsDB configs, SmpMeasNameDB mName);
        List<string> getServerEnumeration(bool fastLocal, bool onlyLocal);
        List<string> getDatabaseEnumeration(string serverInstance);
        DbInformation getDbInformation();
    }
    #endregion Interface

    /// <summary>
    /// Wraper class for all service layer methods.
    /// </summary>
    public sealed class ServiceFacade : IServiceFacade
    {

        #region variables

        /// <summary>
        /// Static member for singleton pattern
        /// </summary>
        static readonly ServiceBll serviceBll = new ServiceBll();

        /// <summary>
        /// A single logger for the class, used only by loadStructure and saveStructure.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ServiceFacade));

        //! Static member for singleton pattern
        private static ServiceFacade _instance = null;

        private static readonly object padlock = new object();

        #endregion variables

        #region constructors

        /// <summary>
        /// Private constructor becouse singleton pattern
        /// </summary>
        private ServiceFacade()
        {
        }

        //! Facade instance needed becouse I need to have constructor private.
        public static ServiceFacade instance
        {
            get
            {
                // The lock is held on every read, so concurrent first reads cannot create two
                // facades.
                lock (padlock)
                {
                    if (_instance == null)
                    {
                        _instance = new ServiceFacade();
                    }
                    return _instance;
                }
            }
        }

        #endregion constructors

        public bool resetSmp(AbstractChannel CommChanel, byte DeviceAddress, uint resetCMD)
        {
            return serviceBll.resetSmp(CommChanel, DeviceAddress, resetCMD);
        }

        public SmpSxMProfileStatus getSxMProfileStatus(QUADETOR.Communication.AbstractChannel CommChanel, byte DeviceAddress)
        {
            return serviceBll.getSxMProfileStatus(CommChanel, DeviceAddress);                
        }

        public SmpActData GetSmpActData(AbstractChannel commChanel, byte deviceAddress, SmpMsgCfgInt msgCfgInt)
        {
            return serviceBll.GetSmpActData(commChanel, deviceAddress, msgCfgInt);
        }

        public QuadetorStructure getSmpData(Type typ, AbstractChannel commChanel, byte deviceAddress)
        {
            return serviceBll.GetSmpData(typ, commChanel, deviceAddress);
        }
                
        public List<SmpArchiveBase> getSmpArchive(AbstractChannel commChanel, byte deviceAddress, byte archiveType, uint archiveStartAddress, ushort archiveCount, byte replyCount, DownloadProgressSummary summary, SmpArcConfig arcConfig, ushort remain)
        {
            return serviceBll.getSmpArchive(commChanel, deviceAddress, archiveType, archiveStartAddress, archiveCount, replyCount, summary, arcConfig, remain);
        }

        /// <summary>
        /// The first overload stores an already parsed SmpArchiveBase record. The second stores a
        /// raw ByteArray along with its archive type code. Each goes to the matching ServiceBll
        /// overload.
        /// </summary>
        public bool storeArchiveToDB(SmpMeasNameDB measureName, SmpConfigsDB configs, SmpArchiveBase archiveRecord)
        {
            return serviceBll.storeArchiveToDB(measureName, configs, archiveRecord);
        }

        /// <summary>
        /// Arguments pass through unchanged. The archiveType byte is not checked at this layer.
        /// </summary>
        public bool storeArchiveToDB(ByteArray ba, byte archiveType, SmpMeasNameDB meas, SmpConfigsDB configs)
        {
            return serviceBll.storeArchiveToDB(ba, archiveType, meas, configs);
        }

        public XPLiteObject ArchiveToArchiveDB(SmpArchiveBase arch, SmpConfigsDB configs, SmpMeasNameDB mName)
        {
            return serviceBll.ArchiveToArchiveDB(arch, configs, mName);
        }

        /// <summary>
        /// Calls a static ServiceBll member, so neither the shared serviceBll instance nor any
        /// state of this facade is involved. The same holds for every method from here to
        /// DropDatabase.
        /// </summary>
        public List<string> getServerEnumeration(bool fastLocal, bool onlyLocal)
        {
            return ServiceBll.getServerEnumeration(fastLocal, onlyLocal);
        }

        public List<string> getDatabaseEnumeration(string serverInstance)
        {
            return ServiceBll.getDatabaseEnumeration(serverInstance);
        }

        /// <summary>
        /// Do not use in nay event handlers. This method may last very long.
        /// </summary>
        public DbInformation getDbInformation()
        {
            return ServiceBll.getDbInformation();
        }

        /// <summary>
        /// Do not use in nay event handlers. This method may last very long.
        /// </summary>
        public bool testSqlDatabase()
        {
            // SyletixFacade and EFVizualizationFacade call this right after saving the selected
            // server and database to DS.Default. A false result makes them offer
            // refreshSqlDatabase.
            return ServiceBll.testSqlDatabase();
        }

        /// <summary>
        /// Do not use in nay event handlers. This method may last very long.
        /// </summary>
        public bool refreshSqlDatabase()
        {
            return ServiceBll.refreshSqlDatabase();
        }

        /// <summary>
        /// Do not use in nay event handlers. This method may last very long.
        /// </summary>
        public bool DropDatabase(string serverName, string databaseName)
        {
            return ServiceBll.DropDatabase(serverName, databaseName);
        }

        /// <summary>
        /// Returns null both when the stream cannot be read and when loading throws, and it logs
        /// either case. Callers must test for null; catching an exception will not detect these
        /// failures.
        /// </summary>
        public QuadetorStructure loadStructure(Stream stream, Type structureType)
        {
            try
            {
                if (stream.CanRead)
                    return QuadetorStructure.loadStructureFromStream(stream, structureType);
                else
                    log.Error("Stream can not be read");
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        /// <summary>
        /// Unlike loadStructure, this method throws on failure. A stream that cannot be written is
        /// logged and raised as IOException, and exceptions from saveStructureToStream are not
        /// caught here.
        /// </summary>
        public void saveStructure(Stream stream, QuadetorStructure serializableStructure)
        {
            if (stream.CanWrite)
                QuadetorStructure.saveStructureToStream(stream, serializableStructure);
            else
            {
                log.Error("Stream can not save this structure");
                throw new IOException("Stream can not write");
            }
        }
    }
}
