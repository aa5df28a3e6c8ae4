/*
 * Serves a client's archive, configuration and cleanup requests over a SQL Server database, partly
 * through the SyletixDAL static methods and partly through DevExpress XPO sessions. Archive
 * statistics are built in two passes: GetRecordCount creates an ArchiveStats and fills record
 * counts, then date ranges from the DAL are written into the same per-archive entries, both
 * matched by archive table name. Configuration objects are stored by cloning each one and
 * searching its session for an existing row that is equal on a chosen set of properties. A row
 * that matches is reused; otherwise the clone is saved. AddConfigs and AddOutputConfig store child
 * objects before their parent, so that the parent's reference properties point at stored rows when
 * the parent itself is matched. The clear, remove and wait methods only forward an id and a
 * procedure name to the DAL, either synchronously with a bool result or asynchronously with a
 * handle and a callback.
 */
using System;
using Syletix.Model;
using QUADETOR.Structures.SMP;
using DevExpress.Xpo.DB;
using System.Data.SqlClient;
using log4net;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Collections.Generic;
using Syletix.DAL;
using System.Data;
using Syletix.DAL.Asynchronous;
using System.Reflection;
using System.Collections;

namespace Syletix.Business
{
    public partial class SyletixBLL
    {
        /// <summary>
        /// По имени мерителя и диапазону дат
        /// </summary>
        public DataSet SyletixReportByDateAndMeasure(DateRange dr, int id)
        {
            // Hands the procedure name, the date range and the id to the DAL in one call and
            // returns its DataSet unchanged; no shaping happens here.
            return Syletix.DAL.SyletixDAL.ExecuteProcWithDateRangeIdParam("DAL_SP_StatsByDateAndMeasure", dr, id);
        }

        #region Статистика по мерителю

        /// <summary>
        /// Статистика архива по мерителю
        /// </summary>
        public ArchiveStats GetArchiveStatisticsByIdentity(int IdentityId)
        {
            // Counts must come first because GetRecordCount creates the ArchiveStats that the
            // date-range loop below then writes into.
            ArchiveStats arcStat = GetRecordCount(IdentityId, "DAL_SP_GetRecordCountsByIdentity");
            List<DateRange> dtRanges = SyletixDAL.GetDateRangesByIdentity(IdentityId);
            // Each range is routed by its Name, which must equal an archive table name exactly;
            // unknown names are skipped, and if two ranges share a name the later one overwrites
            // the earlier.
            foreach (DateRange dr in dtRanges)
                switch (dr.Name)
                {
                    case "SmpArchiveMainDB":
                        arcStat.MainArchive.DateRange = dr;
                        break;
                    case "SmpArchiveLogDB":
                        arcStat.LogArchive.DateRange = dr;
                        break;
                    case "SmpArchivePQEventDB":
                        arcStat.PQEventsArchive.DateRange = dr;
                        break;
                    case "SmpArchivePQMainDB":
                        arcStat.PQMainArchive.DateRange = dr;
                        break;
                    case "SmpArchiveElmerDB":
                        arcStat.ElmerArchive.DateRange = dr;
                        break;
                    case "SmpArchiveSProfileRecDB":
                        arcStat.Sprofile.DateRange = dr;
                        break;
                    case "SmpArchiveMProfileRecDB":
                        arcStat.Mprofile.DateRange = dr;
                        break;
                    case "SmpArchivePmaxDB":
                        arcStat.PmaxArchive.DateRange = dr;
                        break;
                    case "SmpArchivePqEventWaveDB":
                        arcStat.PQEventsWave.DateRange = dr;
                        break;
                }
            return arcStat;
        }

        #endregion

        #region Статистика по измерению

        /// <summary>
        /// Статистика архива по измерению
        /// </summary>
        public ArchiveStats GetArchiveStatisticsByMeasure(int measName)
        {
            // Same two-pass merge as the identity version, but with the by-measure count procedure
            // and date ranges; the int id is what both DAL calls take.
            ArchiveStats arcStat = GetRecordCount(measName, "DAL_SP_GetRecordCountsByMeasure");
            List<DateRange> dtRanges = SyletixDAL.GetDateRangesByMeasure(measName);
            // Archives that get no range here keep whatever DateRange the ArchiveStats entry
            // already held after the count pass.
            foreach (DateRange dr in dtRanges)
                switch (dr.Name)
                {
                    case "SmpArchiveMainDB":
                        arcStat.MainArchive.DateRange = dr;
                        break;
                    case "SmpArchiveLogDB":
                        arcStat.LogArchive.DateRange = dr;
                        break;
                    case "SmpArchivePQEventDB":
                        arcStat.PQEventsArchive.DateRange = dr;
                        break;
                    case "SmpArchivePQMainDB":
                        arcStat.PQMainArchive.DateRange = dr;
                        break;
                    case "SmpArchiveElmerDB":
                        arcStat.ElmerArchive.DateRange = dr;
                        break;
                    case "SmpArchiveSProfileRecDB":
                        arcStat.Sprofile.DateRange = dr;
                        break;
                    case "SmpArchiveMProfileRecDB":
                        arcStat.Mprofile.DateRange = dr;
                        break;
                    case "SmpArchivePmaxDB":
                        arcStat.PmaxArchive.DateRange = dr;
                        break;
                    case "SmpArchivePqEventWaveDB":
                        arcStat.PQEventsWave.DateRange = dr;
                        break;
                }
            return arcStat;
        }

        /// <summary>
        /// Информация архива по измерению
        /// </summary>
        public ArchiveInfo GetArchiveStatisticsByMeasure(int Id, Type typ, bool SxM)
        {
            // Builds the full statistics for the measure, then returns a single archive entry
            // chosen by its persistent type. A type that is not in the table gives a null lookup,
            // so the method returns null instead of throwing.
            ArchiveStats arcStat = GetArchiveStatisticsByMeasure(Id);
            // Each Add uses a distinct type as its key, which matters because Hashtable.Add throws
            // on a duplicate key. SmpArchiveSMProfileRecDB maps to Mprofile here.
            Hashtable arcType = new Hashtable();
            arcType.Add(typeof(SmpArchiveElmerDB), arcStat.ElmerArchive);
            arcType.Add(typeof(SmpArchiveLogDB), arcStat.LogArchive);
            arcType.Add(typeof(SmpArchiveMainDB), arcStat.MainArchive);
            arcType.Add(typeof(SmpArchivePQEventDB), arcStat.PQEventsArchive);
            arcType.Add(typeof(SmpArchivePQMainDB), arcStat.PQMainArchive);
            arcType.Add(typeof(SmpArchiveSMProfileRecDB), arcStat.Mprofile);
            arcType.Add(typeof(SmpArchivePmaxDB), arcStat.PmaxArchive);
            arcType.Add(typeof(SmpArchivePqEventWaveDB), arcStat.PQEventsWave);
            // The SxM flag redirects that one shared profile type to Sprofile. For example, typ =
            // SmpArchiveSMProfileRecDB with SxM true returns Sprofile; with SxM false it returns
            // Mprofile from the table.
            if (typ == typeof(SmpArchiveSMProfileRecDB) && SxM)
                return arcStat.Sprofile;
            return (ArchiveInfo)arcType[typ];
        }

        #endregion

        #region Статистика по объекту

        /// <summary>
        /// Статистика архива по объекту
        /// </summary>
        public ArchiveStats GetArchiveStatisticsByObject(int objectId)
        {
            // Same two-pass merge, keyed by object id, using the by-object count procedure and
            // by-object date ranges.
            ArchiveStats arcStat = GetRecordCount(objectId, "DAL_SP_GetRecordCountsByObject");
            List<DateRange> dtRanges = SyletixDAL.GetDateRangesByObject(objectId);
            foreach (DateRange dr in dtRanges)
                switch (dr.Name)
                {
                    case "SmpArchiveMainDB":
                        arcStat.MainArchive.DateRange = dr;
                        break;
                    case "SmpArchiveLogDB":
                        arcStat.LogArchive.DateRange = dr;
                        break;
                    case "SmpArchivePQEventDB":
                        arcStat.PQEventsArchive.DateRange = dr;
                        break;
                    case "SmpArchivePQMainDB":
                        arcStat.PQMainArchive.DateRange = dr;
                        break;
                    case "SmpArchiveElmerDB":
                        arcStat.ElmerArchive.DateRange = dr;
                        break;
                    case "SmpArchiveSProfileRecDB":
                        arcStat.Sprofile.DateRange = dr;
                        break;
                    case "SmpArchiveMProfileRecDB":
                        arcStat.Mprofile.DateRange = dr;
                        break;
                    case "SmpArchivePmaxDB":
                        arcStat.PmaxArchive.DateRange = dr;
                        break;
                    case "SmpArchivePqEventWaveDB":
                        arcStat.PQEventsWave.DateRange = dr;
                        break;
                }
            return arcStat;
        }

        #endregion

        /// <summary>
        /// Удалить все таблицы
        /// </summary>
        public void DropAllTables()
        {
            try
            {
                // Opens a connection from DataLayerHelper and runs the stored procedure with no
                // parameters.
                SqlConnection _connection = DataLayerHelper.getConnection();
                _connection.Open();
                SqlCommand _command = new SqlCommand();
                _command.Connection = _connection;
                _command.CommandText = "spDropDataTables";
                _command.CommandType = CommandType.StoredProcedure;
                _command.Connection = _connection;
                _command.ExecuteNonQuery();
                // Close is reached only when every earlier step succeeds.
                _connection.Close();
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and then swallowed, so the caller
                // gets no signal that the drop failed.
                log.Error("SQL exception spDropAllTables", ex);
                log.Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// Клонировать объект
        /// </summary>
        public XPLiteObject Clone(XPLiteObject obj)
        {
            Type objType = obj.GetType();
            // Requires the object's runtime type to have a public constructor taking a Session;
            // without one GetConstructor returns null and the Invoke call throws. The copy is
            // created in the same session as the source.
            XPLiteObject copy = (XPLiteObject)objType.GetConstructor(new Type[] { typeof(Session) }).Invoke(new object[] { obj.Session });
            // Copies every public property that has a public setter by plain assignment, so
            // reference-typed values are shared with the source, not copied.
            foreach (System.Reflection.PropertyInfo property in obj.GetType().GetProperties())
                if (property.GetSetMethod() != null)
                    property.SetValue(copy, property.GetValue(obj, null), null);
            return copy;
        }

        /// <summary>
        /// Добавить объекты всех конфигураций
        /// </summary>
        public SmpConfigsDB AddConfigs(SmpArcConfigDB arc, SmpConfigDB cfg,
            SmpInstallConfigDB installCfg, SmpOutputConfigDB outputConfig,
            SmpPQSettingsDB pqSetting, SmpElectricityMeterConfigDB elmerTarif)
        {
            // The container is created in arc's session, so all six parts are expected to share
            // that session. Each part is stored or matched before the container, so cfgDB's
            // references point at stored rows.
            SmpConfigsDB cfgDB = new SmpConfigsDB(arc.Session);
            // arc, cfg and installCfg are matched only on properties declared by their base type.
            // pqSetting and elmerTarif are matched on both their own and their base type's
            // properties.
            cfgDB.arcConfig = (SmpArcConfigDB)AddObjectByParentType(arc);
            cfgDB.config = (SmpConfigDB)AddObjectByParentType(cfg);
            cfgDB.installConfig = (SmpInstallConfigDB)AddObjectByParentType(installCfg);
            cfgDB.outputConfig = AddOutputConfig(outputConfig);
            cfgDB.pqSetting = (SmpPQSettingsDB)AddObjectByParentAndThisType(pqSetting);
            cfgDB.elmerTarif = (SmpElectricityMeterConfigDB)AddObjectByParentAndThisType(elmerTarif);
            // Only properties declared directly on SmpConfigsDB are used, so the container matches
            // an existing one when all six references and any other declared persistent fields are
            // equal.
            List<PropertyInfo> props = new List<PropertyInfo>();
            AddPropsToList(props, typeof(SmpConfigsDB));
            return (SmpConfigsDB)AddObjectByProperties(cfgDB, props.ToArray());
        }

        /// <summary>
        /// Добавить конфигурацию выходов: its input, outputs and events are stored first (or found
        /// stored), so the configuration is matched on the references to them.
        /// </summary>
        private SmpOutputConfigDB AddOutputConfig(SmpOutputConfigDB outputConfig)
        {
            // Assigning the stored or matched instances back into outputConfig makes its own match
            // compare references to stored rows.
            outputConfig.InputDB = (SmpInputConfigDB)AddObjectByParentType(outputConfig.InputDB);
            // Walks 4 outputs, and for each of them 4 events, so 16 events in total. Vystup must
            // have at least 4 entries and each Udalost row at least 4, or indexing throws.
            for (int i = 0; i < 4; i++)
            {
                outputConfig.Vystup[i] = (SmpOutputConfigVystupDB)AddObjectByParentType(outputConfig.Vystup[i]);
                for (int j = 0; j < 4; j++)
                    outputConfig.Udalost[i][j] = (SmpOutputConfigUdalostDB)AddObjectByParentType(outputConfig.Udalost[i][j]);
            }
            return (SmpOutputConfigDB)AddObjectByParentAndThisType(outputConfig);
        }

        /// <summary>
        /// Appends, never clears, so calling it once for a type and once for its base type
        /// concatenates both property sets. Only public instance properties declared on exactly
        /// that type are read, and attributes are read without inheritance.
        /// </summary>
        private void AddPropsToList(List<PropertyInfo> propsList, Type type)
        {
            foreach(PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                bool isIgnore = false;
                foreach(Attribute attr in prop.GetCustomAttributes(false))
                {
                    // Properties marked Key or NonPersistent are left out of the match. One such
                    // attribute is enough to skip the property.
                    if(attr is KeyAttribute)
                    {
                        isIgnore = true;
                        break;
                    }
                    if (attr is NonPersistentAttribute)
                    {
                        isIgnore = true;
                        break;
                    }
                }
                if (!isIgnore)
                    propsList.Add(prop);
            }
        }

        /// <summary>
        /// Only properties declared on the base type take part in the match. Fields added by the
        /// object's own type are ignored, so two objects that differ only there are treated as the
        /// same row.
        /// </summary>
        private XPLiteObject AddObjectByParentType(XPLiteObject obj)
        {
            List<PropertyInfo> props = new List<PropertyInfo>();
            AddPropsToList(props, obj.GetType().BaseType);
            return AddObjectByProperties(obj, props.ToArray());
        }

        /// <summary>
        /// The object's own declared properties are appended first and then the base type's, so the
        /// criteria compares both levels.
        /// </summary>
        private XPLiteObject AddObjectByParentAndThisType(XPLiteObject obj)
        {
            List<PropertyInfo> props = new List<PropertyInfo>();
            AddPropsToList(props, obj.GetType());
            AddPropsToList(props, obj.GetType().BaseType);
            return AddObjectByProperties(obj, props.ToArray());
        }

        private XPLiteObject AddObjectByProperties(XPLiteObject obj, PropertyInfo[] props)
        {
            // The search and any save are done on a clone. The object passed in is never saved by
            // this method, and a caller gets back either the clone or an existing row.
            XPLiteObject xpobjekt = Clone(obj);
            //если копирование не удалось
            if (xpobjekt == null) 
                return null;
            // Builds an AND of one term per property. For example, props [A, B] with A = 5 and B =
            // null gives A = 5 AND B IS NULL. With no properties the criteria stays null, so the
            // search is unfiltered.
            CriteriaOperator criteria = null;
            if (props.Length > 0)
                criteria = GetCriteria(props[0], xpobjekt);
            for (int i = 1; i < props.Length; i++)
                criteria &= GetCriteria(props[i], xpobjekt);
            XPLiteObject objFind = null;
            // Searches the source object's session using the clone's runtime type, so only rows of
            // that same persistent type are candidates.
            objFind = (XPLiteObject)obj.Session.FindObject(xpobjekt.GetType(), criteria);
            if (objFind == null)
            {
                // No match was found, so the clone is saved and returned; the caller must use this
                // returned instance rather than the original.
                xpobjekt.Save();
                return xpobjekt;
            }
            else
                return objFind;
        }

        private CriteriaOperator GetCriteria(PropertyInfo property, XPLiteObject xpobjekt)
        {
            CriteriaOperator criteria;
            // The property name is used as the criteria's member path, so it must equal the
            // persistent member name.
            object val = property.GetValue(xpobjekt, null);
            // A null value needs an IsNull test because an equality term cannot match a null
            // column.
            if (val == null)
                criteria = new UnaryOperator(UnaryOperatorType.IsNull, property.Name);
            else
                criteria = new BinaryOperator(property.Name, val, BinaryOperatorType.Equal);
            return criteria;
        }

        /// <summary>
        /// Добавить объект смп
        /// </summary>
        public SmpObjectDB AddObject(SmpObjectDB objekt)
        {
            // Matches only on the objekt field. If a row is found, the passed object is left
            // unsaved and the stored row is returned.
            CriteriaOperator crit = new BinaryOperator("objekt", objekt.objekt, BinaryOperatorType.Equal);
            SmpObjectDB objFind = objekt.Session.FindObject<SmpObjectDB>(crit);
            if (objFind == null)
            {
                objekt.Save();
                return objekt;
            }
            else
                return objFind;
        }

        /// <summary>
        /// Добавить идентификатор
        /// </summary>
        public SmpIdentifyDB AddIdentify(SmpIdentifyDB ident)
        {
            // Matches on DeviceNo, PropsTypeDB, DeviceTypeDB and the objekt reference all
            // together. The first three are compared as int values, so a row differing in any one
            // of the four is saved as a new one.
            CriteriaOperator crit =
                new BinaryOperator("DeviceNo", (int)ident.DeviceNo, BinaryOperatorType.Equal);
            crit &= new BinaryOperator("PropsTypeDB", (int)ident.PropsTypeDB, BinaryOperatorType.Equal);
            crit &= new BinaryOperator("DeviceTypeDB", (int)ident.DeviceTypeDB, BinaryOperatorType.Equal);
            crit &= new BinaryOperator("objekt", ident.objekt, BinaryOperatorType.Equal);
            SmpIdentifyDB identFind = ident.Session.FindObject<SmpIdentifyDB>(crit);
            if (identFind == null)
            {
                ident.Save();
                return ident;
            }
            else
                return identFind;
        }

        /// <summary>
        /// Добавить имя измерения
        /// </summary>
        public SmpMeasNameDB AddMeasName(SmpMeasNameDB mName)
        {
            CriteriaOperator crit =
                new BinaryOperator("measName", mName.measName, BinaryOperatorType.Equal);
            // Matches on the name plus its identifyDB reference, so the same measName under a
            // different identify becomes a separate row.
            crit &= new BinaryOperator("identifyDB", mName.identifyDB, BinaryOperatorType.Equal);
            SmpMeasNameDB mnFind = mName.Session.FindObject<SmpMeasNameDB>(crit);
            if (mnFind == null)
            {
                mName.Save();
                return mName;
            }
            else
                return mnFind;
        }

        /// <summary>
        /// Очистка архива по типу, параметру поиска и id
        /// </summary>
        /// <param name="byWhat">By_Object, By_Measure</param>
        public SqlNonQueryAsyncResult ClearSelectedArchiveBy(SmpArchiveTypes archiveType,
            int byWhat, int id, IAsyncTaskFinishedCallback callbackInstance)
        {
            // Forwards the request unchanged. Per the summary, byWhat selects clearing by object
            // or by measure. The DAL receives the callback instance and returns a handle right
            // away.
            return SyletixDAL.ClearSelectedArchiveBy(archiveType, byWhat, id, callbackInstance);
        }

        /// <summary>
        /// Синхронный вызов существующей хр. процедуры
        /// </summary>
        public bool ClearArchiveByIdentity(int identityId)
        {
            // Returns the DAL's bool as it is and adds no logging or exception handling of its
            // own.
            return SyletixDAL.ExecuteProcWithIdParam("DAL_SP_ClearArchiveByIdentity", identityId);
        }

        /// <summary>
        /// Синхронный вызов существующей хр. процедуры
        /// </summary>
        public bool ClearArchiveByObject(int objectId)
        {
            // Same synchronous pattern, keyed by object id instead of identity id.
            return SyletixDAL.ExecuteProcWithIdParam("DAL_SP_ClearArchiveByObject", objectId);
        }

        /// <summary>
        /// Синхронный вызов существующей хр. процедуры
        /// </summary>
        public bool RemoveIdentity(int identityId)
        {
            // Same pattern; note that removing an identity uses a different procedure from
            // clearing its archive.
            return SyletixDAL.ExecuteProcWithIdParam("DAL_SP_RemoveIdentity", identityId);
        }

        /// <summary>
        /// Синхронный вызов существующей хр. процедуры
        /// </summary>
        public bool RemoveObject(int objectId)
        {
            return SyletixDAL.ExecuteProcWithIdParam("DAL_SP_RemoveObject", objectId);
        }

        /// <summary>
        /// Синхронный вызов существующей хр. процедуры
        /// </summary>
        public bool RemoveMeasure(int measName)
        {
            return SyletixDAL.ExecuteProcWithIdParam("DAL_SP_RemoveMeasure", measName);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsynClearArcMainByObject(int objectId, IAsyncTaskFinishedCallback callbackInstance)
        {
            // Starts the procedure asynchronously with a single id and returns at once with a
            // handle. The DAL is given the callback instance for when the task ends.
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcMainByObject", objectId, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcMainByMeasure(int measName, IAsyncTaskFinishedCallback callbackInstance)
        {
            // Same pattern, but the single id passed is the int measure value rather than an
            // object id.
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcMainByMeasure", measName, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcSProfileByMeasure(int measName, IAsyncTaskFinishedCallback callbackInstance)
        {
            // The S and M profile archives are cleared by separate procedures, so clearing one
            // leaves the other untouched.
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcSProfileByMeasure", measName, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcMProfileByMeasure(int measName, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcMProfileByMeasure", measName, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcLogByMeasure(int measName, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcLogByMeasure", measName, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcLogByObject(int objectId, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcLogByObject", objectId, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcPqMainByObject(int objectId, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcPqMainByObject", objectId, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcPqMainByMeasure(int measName, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcPqMainByMeasure", measName, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcPqEventByObject(int objectId, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcPqEventByObject", objectId, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcPqEventByMeasure(int measName, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcPqEventByMeasure", measName, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcElmerByMeasure(int measName, IAsyncTaskFinishedCallback callbackInstance)
        {
            // Same asynchronous pattern for the Elmer archive by measure; the by-object variant
            // follows.
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcElmerByMeasure", measName, callbackInstance);
        }

        /// <summary>
        /// Асинхронный вызов существующей хр. процедуры
        /// </summary>
        public SqlNonQueryAsyncResult AsyncClearArcElmerByObject(int objectId, IAsyncTaskFinishedCallback callbackInstance)
        {
            return SyletixDAL.BeginExecuteProcedureWithIdParam("DAL_SP_ClearArcElmerByObject", objectId, callbackInstance);
        }

        /// <summary>
        /// Записи в архиве
        /// </summary>
        internal ArchiveStats GetRecordCount(int id, string procedure)
        {
            // Creates a fresh ArchiveStats; every archive whose name is not returned by the DAL
            // keeps its default count.
            ArchiveStats arcStat = new ArchiveStats();
            Hashtable tables = SyletixDAL.GetRecordCountByIdAndProc(id, procedure);
            // Keys are cast to string by the foreach, so a non-string key would throw
            // InvalidCastException.
            foreach (string key in tables.Keys)
            {
                switch (key)
                {
                    case "SmpArchiveMainDB":
                        // Convert.ToInt32 accepts the various numeric types a SQL count can arrive
                        // as. It throws OverflowException above int range and InvalidCastException
                        // on DBNull.
                        arcStat.MainArchive.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchiveLogDB":
                        arcStat.LogArchive.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchivePQEventDB":
                        arcStat.PQEventsArchive.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchivePQMainDB":
                        arcStat.PQMainArchive.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchiveElmerDB":
                        arcStat.ElmerArchive.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchiveSProfileRecDB":
                        arcStat.Sprofile.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchiveMProfileRecDB":
                        arcStat.Mprofile.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchivePmaxDB":
                        arcStat.PmaxArchive.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                    case "SmpArchivePqEventWaveDB":
                        arcStat.PQEventsWave.RecordCount = Convert.ToInt32(tables[key]);
                        break;
                }
            }
            return arcStat;
        }

        public SqlNonQueryAsyncResult AsyncWaitFor(IAsyncTaskFinishedCallback callbackInstance)
        {
            // Starts a parameterless procedure asynchronously and returns its handle; the callback
            // is handed to the DAL like in the other asynchronous methods.
            return SyletixDAL.BeginExecuteProcedure("DAL_SP_WaitFor", callbackInstance);
        }

        /// <summary>
        /// Log instance
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(SyletixBLL));
    }
}
