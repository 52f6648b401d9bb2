/*
 * Exposes a SQLite-backed family library through the IDataBase contract by passing its data and
 * transaction calls straight to one SqlFamilyFileBus object. That bus is read from
 * ManageObjects.SQLiteFamilyBus when an instance is constructed and kept in a protected field. No
 * forwarding member adds checks, caching or error handling, so arguments, return values, out
 * parameters and exceptions all pass through unchanged. The transaction members act on the bus's
 * DataAccess object, the same one the DataAccess property hands out, so a caller begins, commits
 * or rolls back on this instance. Apart from forwarding, the class only reports SQLite from
 * XDbType.
 */
#region using 加载

using System;
using System.Collections.Generic;

using System.Data;
using System.Data.Common;

using ZENTANOR.DataAccess;

#endregion;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// A thin adapter: nothing is computed here, so what happens on a null ID, an empty array or a
    /// missing row is decided entirely by the bus. Deriving classes can override XDbType and can
    /// reassign dataBus, because the field is protected and not readonly.
    /// </summary>
    public class SQLiteDataBase:IDataBase
    {

        /// <summary>
        /// 获取的族、族类型、族文件、族类型参数值的数据接入类型
        /// </summary>
        public virtual XDbTypes XDbType { get { return XDbTypes.SQLite; } }

        /// <summary>
        /// Set once per instance as the object is built, keeping the reference
        /// ManageObjects.SQLiteFamilyBus returns at that moment; assigning a new value to that
        /// property later does not reach an existing instance. If it yields null, every forwarding
        /// member below throws NullReferenceException on first use.
        /// </summary>
        protected SqlFamilyFileBus dataBus = ManageObjects.SQLiteFamilyBus;


        #region ITransaction 成员

        /// <summary>
        /// Reports the started flag of the bus's data-access object. This class keeps no
        /// transaction state of its own, so the flag also reflects a transaction begun directly
        /// through the DataAccess property.
        /// </summary>
        public bool IsStarted
        {
            get { return dataBus.DataAccess.IsStarted; }
        }

        /// <summary>
        /// Reads dataBus.DataAccess on every call instead of caching it, so begin, commit and
        /// rollback each reach whatever object the bus exposes at that moment. Pair a begin with a
        /// commit or a rollback on the same instance.
        /// </summary>
        public void BeginTransaction()
        {
            dataBus.DataAccess.BeginTransaction();
        }

        /// <summary>
        /// Same as the parameterless overload, but it hands the System.Data isolation level, for
        /// example IsolationLevel.Serializable, through unchanged.
        /// </summary>
        public void BeginTransaction(IsolationLevel isolationLevel)
        {
            dataBus.DataAccess.BeginTransaction(isolationLevel);
        }

        /// <summary>
        /// No try/catch surrounds the call, so a failing commit surfaces to the caller, who then
        /// decides whether to call RollbackTransaction.
        /// </summary>
        public void CommitTransaction()
        {
            dataBus.DataAccess.CommitTransaction();
        }

        /// <summary>
        /// Rolls back through the same DataAccess object; calling it when IsStarted is false leaves
        /// the outcome to that object.
        /// </summary>
        public void RollbackTransaction()
        {
            dataBus.DataAccess.RollbackTransaction();
        }

        /// <summary>
        /// Returns the object the bus exposes from its DataAccess property, which is the same
        /// property the transaction members and IsStarted read.
        /// </summary>
        public IDataAccess DataAccess
        {
            get { return dataBus.DataAccess; }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {

        }

        #endregion

        #region IDataBase 成员

        /// <summary>
        /// Each Add member forwards one entity and, for most entity kinds, an XDataTypes value. The
        /// int result is whatever the bus returns; nothing here inspects it, so callers test it
        /// themselves.
        /// </summary>
        public int AddClassData(RevitBaseDll.Componets.XDataTypes xdataType, DbClassData data)
        {
            return dataBus.AddClassData(xdataType, data);
        }

        public int AddFamilyData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyData data)
        {
            return dataBus.AddFamilyData(xdataType, data);
        }

        public int AddFamilyFileData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.AddFamilyFileData(xdataType, data);
        }

        /// <summary>
        /// Locked-family entities are added without an XDataTypes argument, as are
        /// UpdateFamilyLockedData and DeleteFamilyLockedData.
        /// </summary>
        public int AddFamilyLockedData(DbFamilyLockedData data)
        {
            return dataBus.AddFamilyLockedData(data);
        }

        public int AddFamilyParamDefData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyParamDefData data)
        {
            return dataBus.AddFamilyParamDefData(xdataType, data);
        }

        public int AddFamilyTypeData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeData data)
        {
            return dataBus.AddFamilyTypeData(xdataType, data);
        }

        public int AddFamilyTypeParamValueData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            return dataBus.AddFamilyTypeParamValueData(xdataType, data);
        }

        /// <summary>
        /// Server entities carry no XDataTypes. The server members take only the entity or a server
        /// ID.
        /// </summary>
        public int AddServerData(DbServerData data)
        {
            return dataBus.AddServerData(data);
        }

        /// <summary>
        /// Most Check...Exists members come in pairs: one takes the scope and the name, and the
        /// other adds an ID as its last argument. Both forms pass every argument on in the same
        /// order and return the bus's bool.
        /// </summary>
        public bool CheckClassNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strSuperID, string strClassName)
        {
            return dataBus.CheckClassNameExists(xdataType, strSuperID, strClassName);
        }

        /// <summary>
        /// The argument order is super ID, name, then class ID. Because both IDs are plain strings,
        /// swapping them at a call site compiles without complaint.
        /// </summary>
        public bool CheckClassNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strSuperID, string strClassName, string strClassID)
        {
            return dataBus.CheckClassNameExists(xdataType, strSuperID, strClassName, strClassID);
        }

        /// <summary>
        /// Scoped only by XDataTypes, with no parent ID, so the bus receives just the type and the
        /// name.
        /// </summary>
        public bool CheckFamilyFileNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strName)
        {
            return dataBus.CheckFamilyFileNameExists(xdataType, strName);
        }

        public bool CheckFamilyFileNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strName, string strID)
        {
            return dataBus.CheckFamilyFileNameExists(xdataType, strName, strID);
        }

        /// <summary>
        /// Checks a locked-family name with no XDataTypes scope; the overload below adds an ID.
        /// </summary>
        public bool CheckFamilyLockedNameExists(string strName)
        {
            return dataBus.CheckFamilyLockedNameExists(strName);
        }

        public bool CheckFamilyLockedNameExists(string strName, string strID)
        {
            return dataBus.CheckFamilyLockedNameExists(strName, strID);
        }

        /// <summary>
        /// The class ID comes before the family name here, the reverse of the name-then-ID order
        /// used by the file and parameter-definition checks.
        /// </summary>
        public bool CheckFamilyNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID, string strFamilyName)
        {
            return dataBus.CheckFamilyNameExists(xdataType, strClassID, strFamilyName);
        }

        public bool CheckFamilyNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID, string strFamilyName, string strFamilyID)
        {
            return dataBus.CheckFamilyNameExists(xdataType, strClassID, strFamilyName, strFamilyID);
        }

        /// <summary>
        /// Unlike CheckFamilyNameExists, this variant takes no class ID, so the bus receives only
        /// the type and the family name.
        /// </summary>
        public bool CheckFamilyNameExists2(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyName)
        {
            return dataBus.CheckFamilyNameExists2(xdataType, strFamilyName);
        }

        public bool CheckFamilyNameExists2(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyName, string strFamilyID)
        {
            return dataBus.CheckFamilyNameExists2(xdataType, strFamilyName, strFamilyID);
        }

        /// <summary>
        /// Parameter-definition name check scoped only by XDataTypes; the overload below appends an
        /// ID after the name.
        /// </summary>
        public bool CheckFamilyParamDefNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strName)
        {
            return dataBus.CheckFamilyParamDefNameExists(xdataType, strName);
        }

        public bool CheckFamilyParamDefNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strName, string strID)
        {
            return dataBus.CheckFamilyParamDefNameExists(xdataType, strName, strID);
        }

        /// <summary>
        /// Has a single overload that always takes both IDs after the name: the family type ID
        /// third and the family ID fourth.
        /// </summary>
        public bool CheckFamilyTypeNameExists(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyTypeName, string strFamilyType_ID, string strFamily_ID)
        {
            return dataBus.CheckFamilyTypeNameExists(xdataType, strFamilyTypeName, strFamilyType_ID, strFamily_ID);
        }

        /// <summary>
        /// Servers have only this two-argument form; no name-only overload exists.
        /// </summary>
        public bool CheckServerNameExists(string strName, string strID)
        {
            return dataBus.CheckServerNameExists(strName, strID);
        }

        /// <summary>
        /// The Create... members turn a row source into an entity object, and this class does not
        /// query the database for them. Each entity has a DataRow overload and, for most entities,
        /// a DbDataReader overload.
        /// </summary>
        public DbClassData CreateClassData(System.Data.DataRow dr)
        {
            return dataBus.CreateClassData(dr);
        }

        /// <summary>
        /// This wrapper neither opens nor disposes the reader, so its lifetime stays with the
        /// caller or the bus.
        /// </summary>
        public DbClassData CreateClassData(System.Data.Common.DbDataReader dr)
        {
            return dataBus.CreateClassData(dr);
        }

        public DbFamilyData CreateFamilyData(System.Data.DataRow dr)
        {
            return dataBus.CreateFamilyData(dr);
        }

        /// <summary>
        /// Only the family entity has a DataTable overload, and it returns a list rather than a
        /// single object. What an empty table yields is decided by the bus.
        /// </summary>
        public List<DbFamilyData> CreateFamilyData(DataTable table)
        {
            return dataBus.CreateFamilyData(table);
        }

        /// <summary>
        /// Reader overload for family entities, the third way to build them beside a single row and
        /// a whole table.
        /// </summary>
        public DbFamilyData CreateFamilyData(DbDataReader dr)
        {
            return dataBus.CreateFamilyData(dr);
        }

        public DbFamilyFileData CreateFamilyFileData(System.Data.DataRow dr)
        {
            return dataBus.CreateFamilyFileData(dr);
        }

        public DbFamilyFileData CreateFamilyFileData(System.Data.Common.DbDataReader dr)
        {
            return dataBus.CreateFamilyFileData(dr);
        }

        public DbFamilyParamDefData CreateFamilyParamDefData(System.Data.DataRow dr)
        {
            return dataBus.CreateFamilyParamDefData(dr);
        }

        public DbFamilyParamDefData CreateFamilyParamDefData(DbDataReader dr)
        {
            return dataBus.CreateFamilyParamDefData(dr);
        }

        public DbFamilyTypeData CreateFamilyTypeData(System.Data.DataRow dr)
        {
            return dataBus.CreateFamilyTypeData(dr);
        }

        public DbFamilyTypeData CreateFamilyTypeData(System.Data.Common.DbDataReader dr)
        {
            return dataBus.CreateFamilyTypeData(dr);
        }

        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(System.Data.DataRow dr)
        {
            return dataBus.CreateFamilyTypeParamValueData(dr);
        }

        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(System.Data.Common.DbDataReader dr)
        {
            return dataBus.CreateFamilyTypeParamValueData(dr);
        }

        /// <summary>
        /// Server entities are built only from a DataRow; no reader overload exists for them.
        /// </summary>
        public DbServerData CreateServerInfoData(System.Data.DataRow dr)
        {
            return dataBus.CreateServerInfoData(dr);
        }

        /// <summary>
        /// Unlike most deletes, this one returns a string rather than an int and takes an
        /// IFileService. The bus receives that service unchanged, so any file work it does runs
        /// through the caller's service.
        /// </summary>
        public string DeleteClassData(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID, ZENTANOR.DotNetDll.DataService.IFileService dataService)
        {
            return dataBus.DeleteClassData(xdataType, strClassID, dataService);
        }

        /// <summary>
        /// Returns the bus's int. This class adds no cascade of its own, so deleting a family here
        /// does not itself remove its types, files or parameter values.
        /// </summary>
        public int DeleteFamilyData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.DeleteFamilyData(xdataType, strFamily_ID);
        }

        public int DeleteFamilyFileData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.DeleteFamilyFileData(xdataType, strFamily_ID);
        }

        /// <summary>
        /// Adds the serial number as a third argument; the overload above passes only the family
        /// ID.
        /// </summary>
        public int DeleteFamilyFileData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return dataBus.DeleteFamilyFileData(xdataType, strFamily_ID, strSerialNo);
        }

        public int DeleteFamilyLockedData(string strFamily_ID)
        {
            return dataBus.DeleteFamilyLockedData(strFamily_ID);
        }

        /// <summary>
        /// Deletes a parameter definition by its own ID, scoped by XDataTypes.
        /// </summary>
        public int DeleteFamilyParamDefData(RevitBaseDll.Componets.XDataTypes xdataType, string strParamDef_ID)
        {
            return dataBus.DeleteFamilyParamDefData(xdataType, strParamDef_ID);
        }

        public int DeleteFamilyTypeData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.DeleteFamilyTypeData(xdataType, strFamilyType_ID);
        }

        /// <summary>
        /// The singular form passes the parameter definition ID before the family type ID. The
        /// plural Datas form below takes only the family type ID.
        /// </summary>
        public int DeleteFamilyTypeParamValueData(RevitBaseDll.Componets.XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            return dataBus.DeleteFamilyTypeParamValueData(xdataType, strParamDef_ID, strFamilyType_ID);
        }

        public int DeleteFamilyTypeParamValueDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.DeleteFamilyTypeParamValueDatas(xdataType, strFamilyType_ID);
        }


        /// <summary>
        /// Server deletion by ID carries no XDataTypes, like the other server members.
        /// </summary>
        public int DeleteServerData(string strServer_ID)
        {
            return dataBus.DeleteServerData(strServer_ID);
        }

        public List<DbTCategoryData> GetDbTCategoryDatas(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetDbTCategoryDatas();
        }

        /// <summary>
        /// Returns a server entity chosen by XDataTypes. The next two members take no type: one
        /// yields an array of server entities and the other a DataTable.
        /// </summary>
        public DbServerData GetFamilySavePath(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilySavePath(xdataType);
        }

        public DbServerData[] GetFamilySavePathEntities()
        {
            return dataBus.GetFamilySavePathEntities();
        }

        public DataTable GetFamilySavePaths()
        {
            return dataBus.GetFamilySavePaths();
        }

        /// <summary>
        /// Returns the server row data as a DataTable; CreateServerInfoData can turn one of its
        /// rows into an entity.
        /// </summary>
        public DataTable GetServerInfo(string strServer_ID)
        {
            return dataBus.GetServerInfo(strServer_ID);
        }

        /// <summary>
        /// The result arrives through an out dictionary that maps each class entity to an array of
        /// family file entities. The caller's variable is passed straight through, so the bus
        /// assigns it directly.
        /// </summary>
        public void GetClassDownloadInfos(DbClassData dbClass, out Dictionary<DbClassData, DbFamilyFileData[]> items)
        {
            dataBus.GetClassDownloadInfos(dbClass, out items);
        }

        /// <summary>
        /// Despite the Exists name, the result is a DbClassData entity from the bus, not a bool.
        /// </summary>
        public DbClassData ExistsClassPath(RevitBaseDll.Componets.XDataTypes xdataType, string strClassPath)
        {
            return dataBus.ExistsClassPath(xdataType, strClassPath);
        }

        /// <summary>
        /// Returns an array of class entities for one class ID, while the list-returning members
        /// below are scoped by a super ID or a group.
        /// </summary>
        public DbClassData[] GetALLClassDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetALLClassDatas(xdataType, strClassID);
        }

        /// <summary>
        /// Same two arguments as GetClassPathById below, but this one returns a string and that one
        /// a DataTable.
        /// </summary>
        public string GetClassPath(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassPath(xdataType, strClassID);
        }

        public DataTable GetClassPathById(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassPathById(xdataType, strClassID);
        }

        /// <summary>
        /// Overload without a parent filter; the next overload adds a super ID.
        /// </summary>
        public DataTable GetClassPaths(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetClassPaths(xdataType);
        }
        public DataTable GetClassPaths(RevitBaseDll.Componets.XDataTypes xdataType, string strSuperID)
        {
            return dataBus.GetClassPaths(xdataType, strSuperID);
        }

        /// <summary>
        /// DataTable form of the children of a super ID, matching GetClassDatas, which returns
        /// entities for the same two arguments.
        /// </summary>
        public DataTable GetClasss(RevitBaseDll.Componets.XDataTypes xdataType, string strSuperID)
        {
            return dataBus.GetClasss(xdataType, strSuperID);
        }

        /// <summary>
        /// With two strings the first is the super ID and the second the class name. The overload
        /// further down takes one string, a class ID; only the argument count tells them apart.
        /// </summary>
        public DbClassData GetClassData(RevitBaseDll.Componets.XDataTypes xdataType, string strSuperID, string strClassName)
        {
            return dataBus.GetClassData(xdataType, strSuperID, strClassName);
        }

        /// <summary>
        /// DataTable counterpart of the entity lookup above, with the same three arguments in the
        /// same order.
        /// </summary>
        public DataTable GetClass(RevitBaseDll.Componets.XDataTypes xdataType, string strSuperID, string strClassName)
        {
            return dataBus.GetClass(xdataType, strSuperID, strClassName);
        }

        /// <summary>
        /// Returns a list of class entities built from one class ID; how far up it walks is decided
        /// by the bus.
        /// </summary>
        public List<DbClassData> GetParentClassDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetParentClassDatas(xdataType, strClassID);
        }

        public DbClassData GetClassData(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassData(xdataType, strClassID);
        }

        public List<DbClassData> GetClassDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strSuperID)
        {
            return dataBus.GetClassDatas(xdataType, strSuperID);
        }

        /// <summary>
        /// The only class lookup keyed by an int group rather than an ID string.
        /// </summary>
        public List<DbClassData> GetClassDatasByGroup(RevitBaseDll.Componets.XDataTypes xdataType, int intGroup)
        {
            return dataBus.GetClassDatasByGroup(xdataType, intGroup);
        }

        public DataTable GetClassInfo(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassInfo(xdataType, strClassID);
        }

        /// <summary>
        /// Single family entity by family ID, scoped by XDataTypes.
        /// </summary>
        public DbFamilyData GetFamilyData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyData(xdataType, strFamily_ID);
        }

        public List<DbFamilyData> GetFamilyDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetFamilyDatas(xdataType, strClassID);
        }
        /// <summary>
        /// Takes no XDataTypes; only the owner family ID is passed.
        /// </summary>
        public List<DbFamilyData> GetFamilyHistoryDatas(string strOwnerFamilyID)
        {
            return dataBus.GetFamilyHistoryDatas(strOwnerFamilyID);
        }

        /// <summary>
        /// Looks up a family ID from a short client file name and returns it as a string.
        /// </summary>
        public string GetFamilyId(RevitBaseDll.Componets.XDataTypes xdataType, string strShortClientFile)
        {
            return dataBus.GetFamilyId(xdataType, strShortClientFile);
        }

        public DataTable GetFamilyInfo(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyInfo(xdataType, strFamily_ID);
        }

        /// <summary>
        /// Overload without a class filter; the next one adds a class ID.
        /// </summary>
        public DataTable GetFamilys(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilys(xdataType);
        }

        public DataTable GetFamilys(RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetFamilys(xdataType, strClassID);
        }

        /// <summary>
        /// Entity-array, single-ID and ID-array overloads all yield a list of file entities. The
        /// array forms let one call cover several families.
        /// </summary>
        public List<DbFamilyFileData> GetFamilyFileDatas(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyData[] familyIds)
        {
            return dataBus.GetFamilyFileDatas(xdataType, familyIds);
        }

        public List<DbFamilyFileData> GetFamilyFileDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyId)
        {
            return dataBus.GetFamilyFileDatas(xdataType, strFamilyId);
        }

        public List<DbFamilyFileData> GetFamilyFileDatas(RevitBaseDll.Componets.XDataTypes xdataType, string[] familyIds)
        {
            return dataBus.GetFamilyFileDatas(xdataType, familyIds);
        }

        /// <summary>
        /// Returns a DataTable scoped only by XDataTypes.
        /// </summary>
        public DataTable GetFamilyFileExtends(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilyFileExtends(xdataType);
        }

        /// <summary>
        /// One file entity is identified by the family ID together with a serial number, in that
        /// order.
        /// </summary>
        public DbFamilyFileData GetFamilyFileData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return dataBus.GetFamilyFileData(xdataType, strFamily_ID, strSerialNo);
        }

        /// <summary>
        /// DataTable form of the lookup above, with the same family ID and serial number arguments.
        /// </summary>
        public DataTable GetFamilyFileInfo(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return dataBus.GetFamilyFileInfo(xdataType, strFamily_ID, strSerialNo);
        }

        /// <summary>
        /// Three overloads return file rows as a DataTable: unscoped, for one family ID, or for an
        /// array of family IDs.
        /// </summary>
        public DataTable GetFamilyFileInfos(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilyFileInfos(xdataType);
        }

        public DataTable GetFamilyFileInfos(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyId)
        {
            return dataBus.GetFamilyFileInfos(xdataType, strFamilyId);
        }

        public DataTable GetFamilyFileInfos(RevitBaseDll.Componets.XDataTypes xdataType, string[] familyIds)
        {
            return dataBus.GetFamilyFileInfos(xdataType, familyIds);
        }

        /// <summary>
        /// The locked-data lookups take no XDataTypes: one returns an entity and the other two
        /// return DataTables, for one family or for all.
        /// </summary>
        public DbFamilyLockedData GetFamilyLockedData(string strFamily_ID)
        {
            return dataBus.GetFamilyLockedData(strFamily_ID);
        }

        public DataTable GetFamilyLockedInfo(string strFamily_ID)
        {
            return dataBus.GetFamilyLockedInfo(strFamily_ID);
        }

        public DataTable GetFamilyLockedInfos()
        {
            return dataBus.GetFamilyLockedInfos();
        }

        /// <summary>
        /// A second DataTable variant of the per-family parameter definitions; the 2 suffix keeps
        /// it apart from the GetFamilyParamDefInfos overload with identical arguments.
        /// </summary>
        public DataTable GetFamilyParamDefInfos2(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefInfos2(xdataType, strFamily_ID);
        }

        /// <summary>
        /// Returns the bus's int for the same arguments as the info queries, so a caller can get a
        /// count without loading rows.
        /// </summary>
        public int GetFamilyParamDefInfosCount(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefInfosCount(xdataType, strFamily_ID);
        }

        /// <summary>
        /// Single parameter definition by its own ID; the list form below is keyed by family ID
        /// instead.
        /// </summary>
        public DbFamilyParamDefData GetFamilyParamDefData(RevitBaseDll.Componets.XDataTypes xdataType, string strParamDef_ID)
        {
            return dataBus.GetFamilyParamDefData(xdataType, strParamDef_ID);
        }

        public List<DbFamilyParamDefData> GetFamilyParamDefDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefDatas(xdataType, strFamily_ID);
        }

        public DataTable GetFamilyParamDefInfo(RevitBaseDll.Componets.XDataTypes xdataType, string strParamDef_ID)
        {
            return dataBus.GetFamilyParamDefInfo(xdataType, strParamDef_ID);
        }

        public DataTable GetFamilyParamDefInfos(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilyParamDefInfos(xdataType);
        }

        public DataTable GetFamilyParamDefInfos(RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefInfos(xdataType, strFamily_ID);
        }

        /// <summary>
        /// Single family type by its own ID; the list and DataTable forms below are keyed by family
        /// ID.
        /// </summary>
        public DbFamilyTypeData GetFamilyTypeData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeData(xdataType, strFamilyType_ID);
        }

        public List<DbFamilyTypeData> GetFamilyTypeDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID)
        {
            return dataBus.GetFamilyTypeDatas(xdataType, strFamilyID);
        }

        public System.Data.DataTable GetFamilyTypeInfo(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeInfo(xdataType, strFamilyType_ID);
        }

        public System.Data.DataTable GetFamilyTypeInfos(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID)
        {
            return dataBus.GetFamilyTypeInfos(xdataType, strFamilyID);
        }

        /// <summary>
        /// Keyed by the family type ID alone, while GetFamilyTypeParams below takes the family ID
        /// first and then the family type ID.
        /// </summary>
        public System.Data.DataTable GetFamilyTypeParamInfos(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamInfos(xdataType, strFamilyType_ID);
        }

        public System.Data.DataTable GetFamilyTypeParams(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID, string strFamilyTypeID)
        {
            return dataBus.GetFamilyTypeParams(xdataType, strFamilyID, strFamilyTypeID);
        }

        /// <summary>
        /// The parameter definition ID comes before the family type ID, the same order as the
        /// matching delete and info members for this record.
        /// </summary>
        public DbFamilyTypeParamVData GetFamilyTypeParamValueData(RevitBaseDll.Componets.XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueData(xdataType, strParamDef_ID, strFamilyType_ID);
        }

        public List<DbFamilyTypeParamVData> GetFamilyTypeParamValueDatas(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueDatas(xdataType, strFamilyType_ID);
        }

        public System.Data.DataTable GetFamilyTypeParamValueInfo(RevitBaseDll.Componets.XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueInfo(xdataType, strParamDef_ID, strFamilyType_ID);
        }

        public System.Data.DataTable GetFamilyTypeParamValueInfos(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueInfos(xdataType, strFamilyType_ID);
        }

        /// <summary>
        /// The category string comes before the class name; both are plain strings, so their order
        /// is not checked by the compiler.
        /// </summary>
        public System.Data.DataTable QueryClassies(RevitBaseDll.Componets.XDataTypes xdataType, string strZentanorCategory, string strClassName)
        {
            return dataBus.QueryClassies(xdataType, strZentanorCategory, strClassName);
        }

        /// <summary>
        /// Takes a QueryData object, while the overload below takes a type, a level ID and
        /// keywords. QueryFamilyDatas returns the same query as entities.
        /// </summary>
        public System.Data.DataTable QueryFamilies(QueryData queryData)
        {
            return dataBus.QueryFamilies(queryData);
        }

        public System.Data.DataTable QueryFamilies(RevitBaseDll.Componets.XDataTypes xdataType, string strLevelID, string strKeywords)
        {
            return dataBus.QueryFamilies(xdataType, strLevelID, strKeywords);
        }

        public List<DbFamilyData> QueryFamilyDatas(QueryData queryData)
        {
            return dataBus.QueryFamilyDatas(queryData);
        }

        /// <summary>
        /// The two bools go through in order, transaction then deleteFileRecordAndServerFile.
        /// Because they are adjacent bools, swapping them compiles silently, so named arguments at
        /// call sites keep the order clear.
        /// </summary>
        public string DeleteFamilyDatas(RevitBaseDll.Componets.XDataTypes xdataType, string[] listFamilyIDs, ZENTANOR.DotNetDll.DataService.IFileService dataService, bool transaction, bool deleteFileRecordAndServerFile)
        {
            return dataBus.DeleteFamilyDatas(xdataType, listFamilyIDs, dataService, transaction, deleteFileRecordAndServerFile);
        }

        /// <summary>
        /// The string result and the new family ID both come from the bus; the out parameter is
        /// assigned directly in the caller's variable.
        /// </summary>
        public string SendFamilyIntoHistory(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID, out string strNewFamilyID)
        {
            return dataBus.SendFamilyIntoHistory(xdataType, strFamilyID, out strNewFamilyID);
        }

        /// <summary>
        /// Save members sit beside the Add and Update members for each entity; whether a Save
        /// inserts or updates is decided by the bus, not here.
        /// </summary>
        public int SaveClassData(RevitBaseDll.Componets.XDataTypes xdataType, DbClassData data)
        {
            return dataBus.SaveClassData(xdataType, data);
        }

        public int SaveFamilyData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyData data)
        {
            return dataBus.SaveFamilyData(xdataType, data);
        }

        public int SaveFamilyFileData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.SaveFamilyFileData(xdataType, data);
        }

        public int SaveFamilyLockedData(DbFamilyLockedData data)
        {
            return dataBus.SaveFamilyLockedData(data);
        }

        /// <summary>
        /// Takes loose values instead of an entity. Unlike the other locked-data members it also
        /// takes an XDataTypes, placed after the family ID and before the user ID and client file
        /// name.
        /// </summary>
        public int SaveFamilyLockedData(string strFamilyID, RevitBaseDll.Componets.XDataTypes xdataType, string strUsrID, string strClientFullFileName)
        {
            return dataBus.SaveFamilyLockedData(strFamilyID, xdataType, strUsrID, strClientFullFileName);
        }

        /// <summary>
        /// Despite the Info suffix it takes an entity, like the other Save members.
        /// </summary>
        public int SaveFamilyParamDefInfo(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyParamDefData data)
        {
            return dataBus.SaveFamilyParamDefInfo(xdataType, data);
        }

        public int SaveFamilyTypeData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeData data)
        {
            return dataBus.SaveFamilyTypeData(xdataType, data);
        }

        public int SaveFamilyTypeParamValueInfo(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            return dataBus.SaveFamilyTypeParamValueInfo(xdataType, data);
        }

        public int SaveServerData(DbServerData data)
        {
            return dataBus.SaveServerData(data);
        }

        public int UpdateClassData(RevitBaseDll.Componets.XDataTypes xdataType, DbClassData data)
        {
            return dataBus.UpdateClassData(xdataType, data);
        }

        /// <summary>
        /// Four UpdateClassLevel overloads take no scope, an entity array, one class ID, or an ID
        /// array. They return nothing, so failures surface only as exceptions from the bus.
        /// </summary>
        public void UpdateClassLevel(RevitBaseDll.Componets.XDataTypes xdataType)
        {
            dataBus.UpdateClassLevel(xdataType);
        }

        public void UpdateClassLevel(RevitBaseDll.Componets.XDataTypes xdataType, DbClassData[] classIds)
        {
            dataBus.UpdateClassLevel(xdataType, classIds);
        }

        public void UpdateClassLevel(RevitBaseDll.Componets.XDataTypes xdataType, string classId)
        {
            dataBus.UpdateClassLevel(xdataType, classId);
        }

        public void UpdateClassLevel(RevitBaseDll.Componets.XDataTypes xdataType, string[] classIds)
        {
            dataBus.UpdateClassLevel(xdataType, classIds);
        }

        /// <summary>
        /// Takes only an ID array and no XDataTypes, unlike the UpdateClassLevel overloads.
        /// </summary>
        public void UpdateClassLevelSQLite(string[] classIds)
        {
            dataBus.UpdateClassLevelSQLite(classIds);
        }

        public int UpdateFamilyData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyData data)
        {
            return dataBus.UpdateFamilyData(xdataType, data);
        }

        /// <summary>
        /// Loose-value overload: the family ID, the new name and an int category are passed in that
        /// order.
        /// </summary>
        public int UpdateFamilyData(RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID, string strFamilyName, int intInCategory)
        {
            return dataBus.UpdateFamilyData(xdataType, strFamilyID, strFamilyName, intInCategory);
        }

        public int UpdateFamilyFileData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.UpdateFamilyFileData(xdataType, data);
        }

        /// <summary>
        /// Two download-count overloads exist, one without XDataTypes and one with it; both pass
        /// the entity array through unchanged.
        /// </summary>
        public int UpdateFamilyFileDownloadTimes(DbFamilyFileData[] familyFileEntiies)
        {
            return dataBus.UpdateFamilyFileDownloadTimes(familyFileEntiies);
        }

        public int UpdateFamilyFileDownloadTimes(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData[] familyFileEntiies)
        {
            return dataBus.UpdateFamilyFileDownloadTimes(xdataType, familyFileEntiies);
        }

        /// <summary>
        /// Updates the picture data of one file entity and returns the bus's int.
        /// </summary>
        public int UpdateFamilyFilePictures(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.UpdateFamilyFilePictures(xdataType, data);
        }

        public int UpdateFamilyLockedData(DbFamilyLockedData data)
        {
            return dataBus.UpdateFamilyLockedData(data);
        }

        public int UpdateFamilyParamDefData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyParamDefData data)
        {
            return dataBus.UpdateFamilyParamDefData(xdataType, data);
        }

        public int UpdateFamilyTypeData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeData data)
        {
            return dataBus.UpdateFamilyTypeData(xdataType, data);
        }

        public int UpdateFamilyTypeParamValueData(RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            return dataBus.UpdateFamilyTypeParamValueData(xdataType, data);
        }

        /// <summary>
        /// Server updates take only the entity, like the other server members.
        /// </summary>
        public int UpdateServerData(DbServerData data)
        {
            return dataBus.UpdateServerData(data);
        }
        #endregion

        /// <summary>
        /// 返回指定用户ID的真实姓名
        /// </summary>
        public string GetCnName(string strUserID)
        {
            // Passes the user ID straight to the bus; what comes back for an unknown ID is up to
            // the bus.
            return dataBus.GetCnName(strUserID);
        }
    }
}
