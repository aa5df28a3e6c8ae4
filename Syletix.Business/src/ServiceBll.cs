/*
 * Talks to a measuring device over a communication channel and saves its archive data through XPO.
 * Device methods build a MessageQuadetorLong request for a device address and send it with the
 * channel's communicate method. A reply is accepted only if it is marked as an answer. Its payload
 * bytes, taken from offset 4 to messageLength + 4, are decoded into the matching structure type.
 * Archive records are turned into persistent objects bound to the measurement's Session and saved
 * through one shared helper that turns save failures into false. Static members pass database
 * tasks on to the SMO helper and DAL, and one log4net logger records failures.
 */
using System;
using System.Collections.Generic;
using Syletix.Model;
using DevExpress.Xpo;
using DevExpress.Xpo.Exceptions;
using QUADETOR.Structures;
using System.IO;
using QUADETOR.Structures.SMP;

namespace Syletix.Business
{
    public partial class ServiceBll
        {
        /// <summary>
        /// Static, so all instances and the static database members write to the same logger.
        /// </summary>
        protected static readonly log4net.ILog log
            = log4net.LogManager.GetLogger(typeof(ServiceBll));

        /// <summary>
        /// Returns true only when exactly one reply comes back and it is marked as an answer. No
        /// reply, an unexpected reply and any thrown exception all end in false, so the caller
        /// cannot tell these cases apart.
        /// </summary>
        public bool resetSmp(QUADETOR.Communication.AbstractChannel CommChanel, byte DeviceAddress, UInt32 resetCMD)
            {
            try
                {
                MessageQuadetorLong getMessage = MessageQuadetorLong.resetSmp(DeviceAddress, resetCMD);

                List<MessageQuadetorLong> answer = CommChanel.communicate(getMessage);

                if (answer != null && answer.Count == 1 && answer[0].isAnswer())
                    {
                    return true;
                    }
                }
            catch (Exception ex)
                {
                log.Fatal("Unsupported exception", ex);
                }
            return false;
            }
        /// <summary>
        /// The payload passed to SmpSxMProfileStatus is read from offset 4 with end messageLength +
        /// 4. For example, a messageLength of 20 gives the range 4 to 24.
        /// </summary>
        public SmpSxMProfileStatus getSxMProfileStatus(QUADETOR.Communication.AbstractChannel CommChanel, byte DeviceAddress)
            {
            MessageQuadetorLong getMessage = MessageQuadetorLong.getProfileStatus(DeviceAddress);
            List<MessageQuadetorLong> answer = CommChanel.communicate(getMessage);

            // The reply must be marked as an answer; communication
            // exceptions are not caught here but reach the caller.
            if (answer != null && answer.Count == 1 && answer[0] != null && answer[0].isAnswer())
                return new SmpSxMProfileStatus(answer[0].read_ByteArray(4, (ushort)(answer[0].messageLength + 4)));

            // A null result means no reply, more than one reply, or a reply not marked as an
            // answer.
            log.Error("Missing or incorrect reply");
            return null;
            }

        /// <summary>
        /// Request SmpActData from device with specified MsgCfgInt
        /// </summary>
        /// <param name="commChanel">Not null</param>
        /// <param name="deviceAddress"></param>
        /// <param name="msgCfgInt">Not null</param>
        /// <returns></returns>
        public SmpActData GetSmpActData(QUADETOR.Communication.AbstractChannel commChanel, byte deviceAddress, SmpMsgCfgInt msgCfgInt)
            {
            // A null channel is logged and gives null rather than an exception, unlike GetSmpData,
            // which throws IOException.
            if (commChanel == null)
                {
                log.Error("Unspecified communication chanel");
                return null;
                }
            SmpActData actData = null;
            // The request carries msgCfgInt, and the device's reply repeats it. The check after
            // decoding uses that copy.
            MessageQuadetorLong getMessage = MessageQuadetorLong.getActualData(deviceAddress, msgCfgInt);
            List<MessageQuadetorLong> answer;
            try
                {
                answer = commChanel.communicate(getMessage);

                // Every reply message must be an answer, but only the first is decoded. An empty
                // list passes this loop, and answer[0] then throws ArgumentOutOfRangeException,
                // which the general catch turns into null.
                foreach (MessageQuadetorLong a in answer)
                    if (a.isAnswer() == false)
                        return null;
                actData = new SmpActData(answer[0].read_ByteArray(4, (ushort)(answer[0].messageLength + 4)));

                // If the returned value differs from the one requested, the data does not match
                // the request, so it is dropped and null is returned.
                if (msgCfgInt.Value != actData.msgCfgInt.Value)
                    {
                    log.Error("Invalid MsgCfgInt received.");
                    return null;
                    }
                }
            catch (System.IO.IOException ex)
                {
                // Channel IO failures are logged at Error, with the details at Debug, and give
                // null.
                log.Error("Communication error");
                log.Debug(ex.Message, ex);
                return null;
                }
            catch (QUADETOR.Communication.WrongReplyException ex)
                {
                log.Error("Missing or incorrect reply.", ex);
                log.Debug(ex.Message, ex);
                return null;
                }
            catch (Exception ex)
                {
                // Any other exception, including one thrown while decoding the payload, is logged
                // as fatal and gives null.
                log.Fatal("Unexpected communication error", ex);
                log.Debug(ex.Message, ex);
                return null;
                }
            return actData;
            }



        /// <summary>
        /// Transmit GET message according to type param. The reply is automaticly
        /// converted into the returned type (if typ is known).
        /// </summary>
        /// <param name="typ">Type of structure that supoosed to be returned.</param>
        /// <param name="commChanel"></param>
        /// <param name="deviceAddress"></param>
        /// <returns>null if something goes wrong, structure with data otherwise 
        /// (may still be null)</returns>
        public QuadetorStructure GetSmpData(Type typ,
            QUADETOR.Communication.AbstractChannel commChanel,
            Byte deviceAddress)
            {
            // These channel checks sit outside the try block, so the IOException reaches the
            // caller instead of being logged and turned into null.
            if (commChanel == null)
                {
                throw new IOException("Unspecified communication chanel.");
                }
            if (commChanel.isOpen == false)
                {
                throw new IOException("Communication channel is closed.");
                }

            // Stays null whenever an exception is caught below, so a null return together with a
            // log entry marks a failed read.
            QUADETOR.Structures.QuadetorStructure ret = null;
            MessageQuadetorLong getMessage;
            // The request is chosen by type here, and the matching decoder is chosen by the second
            // if-chain after the reply arrives. A new type needs a branch in both chains.
            if (typ == typeof(SmpIdentify))
                {
                getMessage = MessageQuadetorLong.getIdentify(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpNotebook))
                {
                getMessage = MessageQuadetorLong.getNotebook(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpStatus))
                {
                getMessage = MessageQuadetorLong.getStatus(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpInstallConfig))
                {
                getMessage = MessageQuadetorLong.getInstallConfig(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpConfig))
                {
                getMessage = MessageQuadetorLong.getConfig(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpConstants))
                {
                getMessage = MessageQuadetorLong.getConstants(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Types.SmpRTCTime))
                {
                getMessage = MessageQuadetorLong.getRTCTime(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpArcConfig))
                {
                // SmpArcConfig has no request of its own. The status request is sent, and the arc
                // config is taken out of the decoded SmpStatus further down.
                getMessage = MessageQuadetorLong.getStatus(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpOutputConfig))
                {
                getMessage = MessageQuadetorLong.getOutputDeviceConfig(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpModemInitString))
                {
                getMessage = MessageQuadetorLong.getModemInitString(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpPqSettings))
                {
                getMessage = MessageQuadetorLong.getPqSettings(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpElectricityMeterConfig))
                {
                getMessage = MessageQuadetorLong.getElmerTarif(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpElmerActData))
                {
                getMessage = MessageQuadetorLong.getElmerActData(deviceAddress);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpInfoBlocks))
                {
                // getInfo serves two types: the second argument is 0x1 for SmpInfoBlocks and 0x2
                // for SmpInfoTimes.
                getMessage = MessageQuadetorLong.getInfo(deviceAddress, 0x1);
                }
            else if (typ == typeof(QUADETOR.Structures.SMP.SmpInfoTimes))
                {
                getMessage = MessageQuadetorLong.getInfo(deviceAddress, 0x2);
                }
            else
                {
                // An unsupported type is rejected before anything is sent. This throw is outside
                // the try block, so the caller gets the NotImplementedException.
                log.Error("unimplemented type " + typ);
                throw new NotImplementedException("This type is not implemented");
                }
            try
                {
                // Exceptions from communicate and from the structure constructors are caught
                // below, logged, and leave ret null.
                List<MessageQuadetorLong> answer = commChanel.communicate(getMessage);

                // A null list, an empty list, several messages, a null message or a reply not
                // marked as an answer all throw WrongReplyException, which the catch below logs
                // before null is returned.
                if (answer != null && answer.Count == 1 && answer[0] != null && answer[0].isAnswer())
                    {
                    // Same payload range as the other readers: from offset 4 to messageLength + 4.
                    QUADETOR.Structures.ByteArray ba = answer[0].read_ByteArray(4, (ushort)(answer[0].messageLength + 4));
                    if (typ == typeof(SmpIdentify))
                        {
                        ret = new SmpIdentify(ba);
                        }
                    else if (typ == typeof(QUADETOR.Structures.SMP.SmpNotebook))
                        {
                        ret = new QUADETOR.Structures.SMP.SmpNotebook(ba);
                        }
                    else if (typ == typeof(SmpStatus))
                        {
                        ret = new QUADETOR.Structures.SMP.SmpStatus(ba);
                        }
                    else if (typ == typeof(SmpInstallConfig))
                        {
                        ret = new QUADETOR.Structures.SMP.SmpInstallConfig(ba);
                        }
                    else if (typ == typeof(SmpConfig))
                        {
                        ret = new SmpConfig(ba);
                        }
                    else if (typ == typeof(SmpConstants))
                        {
                        ret = new SmpConstants(ba);
                        }
                    else if (typ == typeof(QUADETOR.Types.SmpRTCTime))
                        {
                        ret = new QUADETOR.Types.SmpRTCTime(ba);
                        }
                    else if (typ == typeof(SmpArcConfig))
                        {
                        // The whole status reply is decoded as SmpStatus, and only its ArcConfig
                        // member is returned.
                        ret = new SmpStatus(ba).ArcConfig;
                        }
                    else if (typ == typeof(SmpOutputConfig))
                        {
                        ret = new SmpOutputConfig(ba);
                        }
                    else if (typ == typeof(SmpModemInitString))
                        {
                        ret = new SmpModemInitString(ba);
                        }
                    else if (typ == typeof(SmpIdentify))
                        {
                        ret = new SmpIdentify(ba);
                        }
                    else if (typ == typeof(SmpPqSettings))
                        {
                        ret = new SmpPqSettings(ba);
                        }
                    else if (typ == typeof(SmpElectricityMeterConfig))
                        {
                        ret = new SmpElectricityMeterConfig(ba);
                        }
                    else if (typ == typeof(SmpElmerActData))
                        {
                        ret = new SmpElmerActData(ba);
                        }
                    else if (typ == typeof(SmpInfoBlocks))
                        {
                        ret = new SmpInfoBlocks(ba);
                        }
                    else if (typ == typeof(SmpInfoTimes))
                        {
                        ret = new SmpInfoTimes(ba);
                        }
                    else
                        {
                        throw new NotImplementedException("This type is not supported");
                        }
                    }
                else
                    {
                    throw new QUADETOR.Communication.WrongReplyException("Missing or incorrect reply");
                    }
                }
            catch (System.IO.IOException ex)
                {
                // None of the three catch blocks rethrows. Each logs and falls through to return
                // ret, which is still null.
                log.Error("Communication error");
                log.Debug(ex.Message, ex);
                }
            catch (QUADETOR.Communication.WrongReplyException ex)
                {
                log.Error("Missing or incorrect reply.", ex);
                log.Debug(ex.Message, ex);
                }
            catch (Exception ex)
                {
                log.Fatal("Unexpected communication error", ex);
                log.Debug(ex.Message, ex);
                }
            return ret;
            }


        /// <summary>
        /// Exceptions from communicate are not caught here and reach the caller. The records from
        /// the first request and the optional remainder request go together into ArchiveListFactory
        /// with the start address, summary and arc config.
        /// </summary>
        public List<SmpArchiveBase> getSmpArchive(QUADETOR.Communication.AbstractChannel commChanel,
            byte deviceAddress, byte archiveType, uint archiveStartAddress, ushort archiveCount, byte replyCount,
            QUADETOR.Types.DownloadProgressSummary summary, SmpArcConfig arcConfig, ushort remain)
            {
            MessageQuadetorLong getMessage = MessageQuadetorLong.getArchive(deviceAddress,
            archiveType, archiveStartAddress, archiveCount, replyCount);

            List<MessageQuadetorLong> answer = commChanel.communicate(getMessage);
            // The remainder request starts archiveCount * replyCount past the first start address
            // and asks for remain records in one reply. For example, start 100, archiveCount 10
            // and replyCount 5 give a remainder start of 150. With remain at 0, no second request
            // is sent.
            if (remain > 0)
                {
                getMessage = MessageQuadetorLong.getArchive(deviceAddress, archiveType,
                    archiveStartAddress + archiveCount * (UInt32)replyCount,
                    remain, (byte)1);
                List<MessageQuadetorLong> answer_rem = commChanel.communicate(getMessage);
                // The remainder replies are appended after the first block, so the factory
                // receives the messages in address order.
                answer.AddRange(answer_rem);
                }
            return SmpArchiveBase.ArchiveListFactory(answer, summary, archiveStartAddress, arcConfig);
            }
        /// <summary>
        /// Saves the object in its own session. A duplicate-key conflict or a database constraint
        /// violation is logged only at Debug level and gives false. Any other exception is logged
        /// as fatal and also gives false.
        /// </summary>
        private bool AddXPLiteObject(XPLiteObject archive)
            {
            if (archive == null)
                {
                log.Fatal("Invalid parameter " + archive);
                return false;
                }
            try
                {
                archive.Save();
                return true;
                }
            catch (DifferentObjectsWithSameKeyException ex)
                {
                log.Debug("Different objects with a same key.", ex);
                return false;
                }
            catch (DevExpress.Xpo.DB.Exceptions.ConstraintViolationException ex)
                {
                log.Debug("SQL server constraint violation", ex);
                return false;
                }
            catch (Exception ex)
                {
                log.Fatal("Unexpected exception.", ex);
                return false;
                }
            }

        /// <summary>
        /// Insert archive record into data base. 
        /// </summary>
        /// <param name="archiveRecord">Not null. Object of base class 
        /// should never be assigned (i.e. only instances of descendants
        /// of SmpArchiveBase). </param>
        /// <returns></returns>
        public bool storeArchiveToDB(SmpMeasNameDB measureName, SmpConfigsDB configs, SmpArchiveBase archiveRecord)
            {
            // A record of a type that cannot be converted gives null here. The method then returns
            // false without saving, and the conversion has already logged the error.
            XPLiteObject obj = ArchiveToArchiveDB(archiveRecord, configs, measureName);
            if (obj == null)
                {
                return false;
                }
            return AddXPLiteObject(obj);

            }

        /// <summary>
        /// Create the data base object of a decoded archive record, as the bytes overload of
        /// storeArchiveToDB does per archive type; null for a record of no known archive type.
        /// </summary>
        public XPLiteObject ArchiveToArchiveDB(SmpArchiveBase archiveRecord, SmpConfigsDB configs, SmpMeasNameDB meas)
            {
            // The new persistent object is created in the measurement's Session, so meas must not
            // be null, and the object is saved through that session.
            Session session = meas.Session;
            // The decoded record is turned back into bytes because the persistent classes build
            // themselves from a ByteArray, the same input the bytes overload of storeArchiveToDB
            // uses.
            ByteArray ba = archiveRecord.toByteArray();
            // The is-checks run in order, so a record type that derives from a type listed earlier
            // would take that earlier branch.
            if (archiveRecord is SmpArchiveMain)
                return new SmpArchiveMainDB(ba, configs, session, meas);
            // The profile flag comes from the record itself here, while the bytes overload derives
            // it from the archive type.
            if (archiveRecord is SmpArchiveSMProfileRec)
                return new SmpArchiveSMProfileRecDB(ba, meas, ((SmpArchiveSMProfileRec)archiveRecord).SxMProfile, session);
            if (archiveRecord is SmpArchiveLog)
                return new SmpArchiveLogDB(ba, session, meas);
            // The PQ main record needs configs.config, the PQ event and wave records need
            // configs.installConfig, and the electricity meter record gets the whole configs
            // object.
            if (archiveRecord is SmpArchivePQMain)
                return new SmpArchivePQMainDB(ba, session, meas, configs.config);
            if (archiveRecord is SmpArchivePqEvent)
                return new SmpArchivePQEventDB(ba, session, meas, configs.installConfig);
            if (archiveRecord is SmpArchiveElmer)
                return new SmpArchiveElmerDB(ba, session, meas, configs);
            if (archiveRecord is SmpArchivePmax)
                return new SmpArchivePmaxDB(ba, session, meas);
            if (archiveRecord is SmpArchivePqEventWave)
                return new SmpArchivePqEventWaveDB(ba, session, meas, configs.installConfig);
            log.Error("Unknown archive record " + archiveRecord.GetType());
            return null;
            }

        /// <summary>
        /// Create object according to archive type and store it into data base.
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="archiveType"></param>
        /// <param name="meas"></param>
        /// <param name="configs"></param>
        /// <returns></returns>
        public bool storeArchiveToDB(ByteArray ba, byte archiveType, SmpMeasNameDB meas,
            SmpConfigsDB configs)
            {
            // Switches on the raw archive type byte, compared against the SmpArchiveSxMType values
            // cast to byte.
            Session session = meas.Session;
            XPLiteObject obj;
            switch (archiveType)
                {
                case (byte)SmpArchiveSxMType.MainSxM:
                    obj = new SmpArchiveMainDB(ba, configs, session, meas);
                    break;
                // Profile1SxM passes true and Profile2SxM passes false to the profile record
                // constructor. Otherwise they are built the same way.
                case (byte)SmpArchiveSxMType.Profile1SxM:
                    obj = new SmpArchiveSMProfileRecDB(ba, meas, true, session);
                    break;
                case (byte)SmpArchiveSxMType.Profile2SxM:
                    obj = new SmpArchiveSMProfileRecDB(ba, meas, false, session);
                    break;
                case (byte)SmpArchiveSxMType.LogSxM:
                    obj = new SmpArchiveLogDB(ba, session, meas);
                    break;
                case (byte)SmpArchiveSxMType.PQMainSxM:
                    obj = new SmpArchivePQMainDB(ba, session, meas, configs.config);
                    break;
                case (byte)SmpArchiveSxMType.PQEventsSxM:
                    obj = new SmpArchivePQEventDB(ba, session, meas, configs.installConfig);
                    break;
                case (byte)SmpArchiveSxMType.ElectricityMeterSxM:
                    obj = new SmpArchiveElmerDB(ba, session, meas, configs);
                    break;
                case (byte)SmpArchiveSxMType.PmaxSxM:
                    obj = new SmpArchivePmaxDB(ba, session, meas);
                    break;
                case (byte)SmpArchiveSxMType.PQwave:
                    obj = new SmpArchivePqEventWaveDB(ba, session, meas, configs.installConfig);
                    break;
                default:
                    // An unknown archive type returns false without logging and without creating
                    // an object.
                    return false;
                }
            // Exceptions thrown by the constructors above are not caught and reach the caller.
            // Only save failures are turned into false.
            return AddXPLiteObject(obj);
            }




        /// <summary>
        /// Passes both flags unchanged to SmoHelper and returns its list of server names.
        /// </summary>
        public static List<string> getServerEnumeration(bool fastLocal, bool onlyLocal)
            {
            return QUADETOR.SMO.SmoHelper.getServerEnumeration(fastLocal, onlyLocal);
            }

        /// <summary>
        /// Enumerate all data bases at given DB server instance.
        /// </summary>
        /// <param name="serverInstance"></param>
        /// <returns>Enumeration of all data base names.</returns>
        public static List<string> getDatabaseEnumeration(string serverInstance)
            {
            return QUADETOR.SMO.SmoHelper.getDatabaseEnumeration(serverInstance);
            }

        /// <summary>
        /// Reads the database information from the DAL.
        /// </summary>
        public static QUADETOR.SMO.DbInformation getDbInformation()
            {
            return Syletix.DAL.SyletixDAL.getDbInformation();
            }

        /// <summary>
        /// Check if the properly initialized data base exists at given connection
        /// string.
        /// </summary>
        /// <returns></returns>
        public static bool testSqlDatabase()
            {
            // Passes the result of the DAL check straight through.
            return Syletix.DAL.SyletixDAL.testSqlDatabase();
            }

        public static bool refreshSqlDatabase()
            {
                        
            // The three steps run in order, and && stops at the first false. If UpdateSchema
            // fails, installTypeTables does not run and the result is false.
            return Syletix.DAL.SyletixDAL.refreshSqlDatabase() && ServiceBll.UpdateSchema() && Syletix.DAL.SyletixDAL.installTypeTables();
            }

        /// <summary>
        /// Update Database Schema
        /// </summary>
        /// <returns></returns>
        public static bool UpdateSchema()
            {
            try
                {
                // Uses the shared DAL session, so the schema update applies to the database that
                // session is connected to.
                Session session = DataLayerHelper.DALSession;

                // Only the persistent classes listed here are passed to the schema update, so a
                // new persistent archive class has to be added to this list to get its table.
                session.UpdateSchema(typeof(PqEventTypeDB),
                    typeof(EventTypeDB), typeof(SmpArcConfigDB),
                    typeof(SmpArchiveMainfDB),
                    typeof(SmpArchiveMainFlickerAndUnbalanceDB),
                    typeof(SmpArchiveMainIDB), typeof(SmpArchiveMainPDB),
                    typeof(SmpArchiveMainTHDDB), typeof(SmpArchiveMainUDB),
                    typeof(SmpArchiveMainDB), typeof(SmpArchiveElmerDB),
                    typeof(SmpArchiveLogDB), typeof(SmpArchivePQEventDB),
                    typeof(SmpArchivePQMainDB), typeof(SmpArchiveSMProfileRecDB),
                    typeof(SmpInstallConfigDB), typeof(SmpIdentifyDB),
                    typeof(SmpMeasNameDB), typeof(SmpObjectDB),
                    typeof(SmpArchivePmaxDB), typeof(SmpArchivePqEventWaveDB)
                    );
                return true;
                }
            catch (Exception ex)
                {
                // Any failure is logged at Error with its message and at Debug in full, and gives
                // false, so refreshSqlDatabase stops before installing the type tables.
                log.Error(ex.Message);
                log.Debug(ex);
                return false;
                }
            }

        /// <summary>
        /// Passes the server and database names unchanged to the DAL and returns its result.
        /// </summary>
        public static bool DropDatabase(string serverName, string databaseName)
            {
            return Syletix.DAL.SyletixDAL.DropDatabase(serverName, databaseName);
            }
        }
}
