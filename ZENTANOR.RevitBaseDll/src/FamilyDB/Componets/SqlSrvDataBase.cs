/*
 * Implements IDataBase, ITransaction and IDisposable for a SQL Server store by forwarding every
 * call to the SqlFamilyFileBus held in dataBus. The data methods cover servers, class trees,
 * families, parameter definitions, family types, per-type parameter values, family files and
 * family locks. Most of them pass their arguments through in order and return the bus's result
 * unchanged. Nothing is cached, checked or converted here. The transaction members reach
 * dataBus.DataAccess and cast it to ITransaction, so begin, commit and rollback act on whatever
 * that property returns at the time of each call.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.DataAccess;
using System.Data;
using ZENTANOR.DotNetDll.DataService;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// All three interfaces are met by delegation alone. No member holds data apart from the
    /// dataBus field, so an instance can do only what the bus object it was built with can do.
    /// </summary>
    public class SqlSrvDataBase : IDataBase, ITransaction, IDisposable
    {
        /// <summary>
        /// This property is virtual so a subclass can report a different store kind and keep all
        /// the forwarding members. This class itself always answers XDbTypes.SqlSever.
        /// </summary>
        public virtual XDbTypes XDbType
        {
            get
            {
                return XDbTypes.SqlSever;
            }
        }

        public List<DbTCategoryData> GetDbTCategoryDatas(XDataTypes xdataType)
        {
            // The xdataType argument is not passed on: dataBus.GetDbTCategoryDatas is called with
            // no arguments, so every xdataType value leads to the same call.
            return this.dataBus.GetDbTCategoryDatas();
        }

        /// <summary>
        /// AddServerData, SaveServerData and UpdateServerData all take a DbServerData and return
        /// the bus's int. What that number means is decided in SqlFamilyFileBus, not here.
        /// </summary>
        public int AddServerData(DbServerData data)
        {
            return dataBus.AddServerData(data);
        }

        /// <summary>
        /// strName and strID go to the bus in that order. Nothing is compared, trimmed or
        /// case-folded here, so the matching rules are entirely the bus's.
        /// </summary>
        public bool CheckServerNameExists(string strName, string strID)
        {
            return dataBus.CheckServerNameExists(strName, strID);
        }

        /// <summary>
        /// The DataRow is not inspected here. A row that lacks the expected columns fails, if at
        /// all, inside the bus.
        /// </summary>
        public DbServerData CreateServerInfoData(DataRow dr)
        {
            return dataBus.CreateServerInfoData(dr);
        }

        /// <summary>
        /// Removes by the id string only. The returned int is not interpreted, so the caller must
        /// read it.
        /// </summary>
        public int DeleteServerData(string strServer_ID)
        {
            return dataBus.DeleteServerData(strServer_ID);
        }

        /// <summary>
        /// Unlike the other server methods, this one is keyed by an XDataTypes value rather than an
        /// id, and that value is forwarded as is.
        /// </summary>
        public DbServerData GetFamilySavePath(XDataTypes xdataType)
        {
            return dataBus.GetFamilySavePath(xdataType);
        }

        /// <summary>
        /// The same save-path data comes in two shapes. GetFamilySavePathEntities returns typed
        /// DbServerData objects, and GetFamilySavePaths returns a raw DataTable; both come straight
        /// from the bus.
        /// </summary>
        public DbServerData[] GetFamilySavePathEntities()
        {
            return dataBus.GetFamilySavePathEntities();
        }

        public DataTable GetFamilySavePaths()
        {
            return dataBus.GetFamilySavePaths();
        }


        /// <summary>
        /// Looks up by the same strServer_ID string that DeleteServerData takes, and returns a
        /// DataTable rather than an entity.
        /// </summary>
        public DataTable GetServerInfo(string strServer_ID)
        {
            return dataBus.GetServerInfo(strServer_ID);
        }


        /// <summary>
        /// This method sits beside AddServerData and UpdateServerData and takes the same
        /// DbServerData argument. Which of the three to call is the caller's choice; this class
        /// adds no logic to pick between them.
        /// </summary>
        public int SaveServerData(DbServerData data)
        {
            return dataBus.SaveServerData(data);
        }

        public int UpdateServerData(DbServerData data)
        {
            return dataBus.UpdateServerData(data);
        }

        /// <summary>
        /// The class methods start here. From this point most calls take an XDataTypes value as
        /// their first argument and forward it unchanged in that position.
        /// </summary>
        public int AddClassData(XDataTypes xdataType, DbClassData data)
        {
            return dataBus.AddClassData(xdataType, data);
        }
        
        /// <summary>
        /// The two CheckClassNameExists overloads differ only by the trailing strClassID. Each maps
        /// one-to-one onto the bus overload with the same parameters, so a parameter added here
        /// must be matched there.
        /// </summary>
        public bool CheckClassNameExists(XDataTypes xdataType, string strSuperID, string strClassName)
        {
            return dataBus.CheckClassNameExists(xdataType, strSuperID, strClassName);
        }

        public bool CheckClassNameExists(XDataTypes xdataType, string strSuperID, string strClassName, string strClassID)
        {
            return dataBus.CheckClassNameExists(xdataType, strSuperID, strClassName, strClassID);
        }

        /// <summary>
        /// CreateClassData has a DataRow form and a DbDataReader form. Each forwards to the
        /// matching bus overload, chosen at compile time by the static type of the argument.
        /// </summary>
        public DbClassData CreateClassData(DataRow dr)
        {
            return dataBus.CreateClassData(dr);
        }

        public DbClassData CreateClassData(DbDataReader dr)
        {
            return dataBus.CreateClassData(dr);
        }

        /// <summary>
        /// The result is a DbClassData entity, not a bool; this method does not turn it into a
        /// yes-or-no answer.
        /// </summary>
        public DbClassData ExistsClassPath(XDataTypes xdataType, string strClassPath)
        {
            return dataBus.ExistsClassPath(xdataType, strClassPath);
        }

        /// <summary>
        /// GetALLClassDatas yields an array, while GetParentClassDatas and GetClassDatas yield
        /// List&lt;DbClassData&gt;. The container type comes from the bus and is not converted
        /// here.
        /// </summary>
        public DbClassData[] GetALLClassDatas(XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetALLClassDatas(xdataType, strClassID);
        }

        public List<DbClassData> GetParentClassDatas(XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetParentClassDatas(xdataType, strClassID);
        }

        /// <summary>
        /// This overload looks up by strClassID alone. The three-argument overload further down
        /// takes strSuperID and strClassName instead.
        /// </summary>
        public DbClassData GetClassData(XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassData(xdataType, strClassID);
        }

        public List<DbClassData> GetClassDatas(XDataTypes xdataType, string strSuperID)
        {
            return dataBus.GetClassDatas(xdataType, strSuperID);
        }

        /// <summary>
        /// intGroup is the only integer key among the class lookups, and it is forwarded without
        /// any range check.
        /// </summary>
        public List<DbClassData> GetClassDatasByGroup(XDataTypes xdataType, int intGroup)
        {
            return dataBus.GetClassDatasByGroup(xdataType, intGroup);
        }

        public DataTable GetClassInfo(XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassInfo(xdataType, strClassID);
        }

        /// <summary>
        /// GetClassPath returns a string, while GetClassPathById returns a DataTable for the same
        /// XDataTypes and id pair. Both are plain forwards.
        /// </summary>
        public string GetClassPath(XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassPath(xdataType, strClassID);
        }

        public DataTable GetClassPathById(XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetClassPathById(xdataType, strClassID);
        }

        /// <summary>
        /// The GetClassPaths form with only xdataType and the form with an extra strSuperID call
        /// separate bus overloads. Overload resolution picks between them by argument count.
        /// </summary>
        public DataTable GetClassPaths(XDataTypes xdataType)
        {
            return dataBus.GetClassPaths(xdataType);
        }

        public DataTable GetClassPaths(XDataTypes xdataType, string strSuperID)
        {
            return dataBus.GetClassPaths(xdataType, strSuperID);
        }

        /// <summary>
        /// GetClasss and GetClassDatas take the same xdataType and strSuperID pair. One gives a
        /// DataTable, the other a List&lt;DbClassData&gt;.
        /// </summary>
        public DataTable GetClasss(XDataTypes xdataType, string strSuperID)
        {
            return dataBus.GetClasss(xdataType, strSuperID);
        }

        public DbClassData GetClassData(XDataTypes xdataType, string strSuperID, string strClassName)
        {
            return dataBus.GetClassData(xdataType, strSuperID, strClassName);
        }

        /// <summary>
        /// GetClass takes the same arguments as the three-argument GetClassData but returns a
        /// DataTable instead of an entity.
        /// </summary>
        public DataTable GetClass(XDataTypes xdataType, string strSuperID, string strClassName)
        {
            return dataBus.GetClass(xdataType, strSuperID, strClassName);
        }

        /// <summary>
        /// This method takes only a user id and no XDataTypes, although it sits among the class
        /// methods.
        /// </summary>
        public string GetCnName(string strUserID)
        {
            return dataBus.GetCnName(strUserID);
        }

        /// <summary>
        /// The three arguments go to the bus in order; strZentanorCategory is passed through
        /// untouched.
        /// </summary>
        public DataTable QueryClassies(XDataTypes xdataType, string strZentanorCategory, string strClassName)
        {
            return dataBus.QueryClassies(xdataType, strZentanorCategory, strClassName);
        }

        /// <summary>
        /// SaveClassData and UpdateClassData take the same arguments and both return the bus's int.
        /// Nothing here chooses between insert and update.
        /// </summary>
        public int SaveClassData(XDataTypes xdataType, DbClassData data)
        {
            return dataBus.SaveClassData(xdataType, data);
        }

        public int UpdateClassData(XDataTypes xdataType, DbClassData data)
        {
            return dataBus.UpdateClassData(xdataType, data);
        }

        /// <summary>
        /// Four UpdateClassLevel overloads follow. They take only an XDataTypes value, an array of
        /// DbClassData, a single id, or an id array. All return void, so no count reaches the
        /// caller.
        /// </summary>
        public void UpdateClassLevel(XDataTypes xdataType)
        {
            dataBus.UpdateClassLevel(xdataType);
        }

        public void UpdateClassLevel(XDataTypes xdataType, DbClassData[] classIds)
        {
            this.dataBus.UpdateClassLevel(xdataType, classIds);
        }

        public void UpdateClassLevel(XDataTypes xdataType, string classId)
        {
            this.dataBus.UpdateClassLevel(xdataType, classId);
        }

        public void UpdateClassLevel(XDataTypes xdataType, string[] classIds)
        {
            this.dataBus.UpdateClassLevel(xdataType, classIds);
        }

        /// <summary>
        /// This method takes only the id array, with no XDataTypes, and forwards it directly.
        /// </summary>
        public void UpdateClassLevelSQLite(string[] classIds)
        {
            this.dataBus.UpdateClassLevelSQLite(classIds);
        }

        /// <summary>
        /// The family methods follow the same pattern of add, check, create, delete, get, save and
        /// update, each a single line over the bus.
        /// </summary>
        public int AddFamilyData(XDataTypes xdataType, DbFamilyData data)
        {
            return dataBus.AddFamilyData(xdataType, data);
        }

        /// <summary>
        /// The CheckFamilyNameExists overloads take strClassID, while the CheckFamilyNameExists2
        /// pair below leave it out. In each pair the optional trailing id is forwarded as the last
        /// argument.
        /// </summary>
        public bool CheckFamilyNameExists(XDataTypes xdataType, string strClassID, string strFamilyName)
        {
            return dataBus.CheckFamilyNameExists(xdataType, strClassID, strFamilyName);
        }

        public bool CheckFamilyNameExists(XDataTypes xdataType, string strClassID, string strFamilyName, string strFamilyID)
        {
            return dataBus.CheckFamilyNameExists(xdataType, strClassID, strFamilyName, strFamilyID);
        }

        public bool CheckFamilyNameExists2(XDataTypes xdataType, string strFamilyName)
        {
            return dataBus.CheckFamilyNameExists2(xdataType, strFamilyName);
        }

        public bool CheckFamilyNameExists2(XDataTypes xdataType, string strFamilyName, string strFamilyID)
        {
            return dataBus.CheckFamilyNameExists2(xdataType, strFamilyName, strFamilyID);
        }

        /// <summary>
        /// There are three CreateFamilyData forms. A DataRow or a DbDataReader gives one
        /// DbFamilyData, and a DataTable gives a List&lt;DbFamilyData&gt;.
        /// </summary>
        public DbFamilyData CreateFamilyData(DataRow dr)
        {
            return dataBus.CreateFamilyData(dr);
        }

        public List<DbFamilyData> CreateFamilyData(DataTable table)
        {
            return dataBus.CreateFamilyData(table);
        }

        public DbFamilyData CreateFamilyData(DbDataReader dr)
        {
            return dataBus.CreateFamilyData(dr);
        }

        /// <summary>
        /// The fully qualified ZENTANOR.RevitBaseDll.Componets.XDataTypes used from here on names
        /// the same type as the XDataTypes imported at the top. The two spellings are
        /// interchangeable in signatures.
        /// </summary>
        public int DeleteFamilyData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.DeleteFamilyData(xdataType, strFamily_ID);
        }

        public DbFamilyData GetFamilyData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyData(xdataType, strFamily_ID);
        }

        public List<DbFamilyData> GetFamilyDatas(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetFamilyDatas(xdataType, strClassID);
        }

        /// <summary>
        /// Unlike its neighbours, this method takes an owner family id and no XDataTypes.
        /// </summary>
        public List<DbFamilyData> GetFamilyHistoryDatas(string strOwnerFamilyID)
        {
            return dataBus.GetFamilyHistoryDatas(strOwnerFamilyID);
        }

        /// <summary>
        /// strShortClientFile is passed through untouched, and the bus's string comes back as is.
        /// </summary>
        public string GetFamilyId(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strShortClientFile)
        {
            return dataBus.GetFamilyId(xdataType, strShortClientFile);
        }

        public DataTable GetFamilyInfo(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyInfo(xdataType, strFamily_ID);
        }

        public DataTable GetFamilys(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilys(xdataType);
        }

        public DataTable GetFamilys(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strClassID)
        {
            return dataBus.GetFamilys(xdataType, strClassID);
        }

        /// <summary>
        /// QueryFamilies accepts either a QueryData object or an xdataType, level id and keywords
        /// triple. QueryFamilyDatas below takes a QueryData and returns a List&lt;DbFamilyData&gt;
        /// instead of a DataTable.
        /// </summary>
        public DataTable QueryFamilies(QueryData queryData)
        {
            return dataBus.QueryFamilies(queryData);
        }

        public DataTable QueryFamilies(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strLevelID, string strKeywords)
        {
            return dataBus.QueryFamilies(xdataType, strLevelID, strKeywords);
        }

        public List<DbFamilyData> QueryFamilyDatas(QueryData queryData)
        {
            return dataBus.QueryFamilyDatas(queryData);
        }

        public int SaveFamilyData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyData data)
        {
            return dataBus.SaveFamilyData(xdataType, data);
        }

        public int UpdateFamilyData(XDataTypes xdataType, DbFamilyData data)
        {
            return dataBus.UpdateFamilyData(xdataType, data);
        }

        /// <summary>
        /// This overload takes loose values instead of a DbFamilyData. strFamilyID, strFamilyName
        /// and intInCategory go to the bus in that order.
        /// </summary>
        public int UpdateFamilyData(XDataTypes xdataType, string strFamilyID, string strFamilyName, int intInCategory)
        {
            return dataBus.UpdateFamilyData(xdataType, strFamilyID, strFamilyName, intInCategory);
        }

        /// <summary>
        /// The parameter definition methods start here. The save method is named
        /// SaveFamilyParamDefInfo rather than ending in Data, and it forwards to the bus method of
        /// that same name.
        /// </summary>
        public int AddFamilyParamDefData(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            return dataBus.AddFamilyParamDefData(xdataType, data);
        }

        public bool CheckFamilyParamDefNameExists(XDataTypes xdataType, string strName)
        {
            return dataBus.CheckFamilyParamDefNameExists(xdataType, strName);
        }

        public bool CheckFamilyParamDefNameExists(XDataTypes xdataType, string strName, string strID)
        {
            return dataBus.CheckFamilyParamDefNameExists(xdataType, strName, strID);            
        }

        public DbFamilyParamDefData CreateFamilyParamDefData(DataRow dr)
        {
            return dataBus.CreateFamilyParamDefData(dr);
        }

        public DbFamilyParamDefData CreateFamilyParamDefData(DbDataReader dr)
        {
            return dataBus.CreateFamilyParamDefData(dr);
        }

        public int DeleteFamilyParamDefData(XDataTypes xdataType, string strParamDef_ID)
        {
            return dataBus.DeleteFamilyParamDefData(xdataType, strParamDef_ID);
        }

        public DbFamilyParamDefData GetFamilyParamDefData(XDataTypes xdataType, string strParamDef_ID)
        {
            return dataBus.GetFamilyParamDefData(xdataType, strParamDef_ID);
        }

        /// <summary>
        /// GetFamilyParamDefDatas by strFamily_ID returns entities. GetFamilyParamDefInfos with the
        /// same key returns a DataTable, and the single-argument GetFamilyParamDefInfos takes no
        /// family id.
        /// </summary>
        public List<DbFamilyParamDefData> GetFamilyParamDefDatas(XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefDatas(xdataType, strFamily_ID);
        }

        public DataTable GetFamilyParamDefInfo(XDataTypes xdataType, string strParamDef_ID)
        {
            return dataBus.GetFamilyParamDefInfo(xdataType, strParamDef_ID);
        }

        public DataTable GetFamilyParamDefInfos(XDataTypes xdataType)
        {
            return dataBus.GetFamilyParamDefInfos(xdataType);
        }

        public DataTable GetFamilyParamDefInfos(XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefInfos(xdataType, strFamily_ID);
        }

        public int SaveFamilyParamDefInfo(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            return dataBus.SaveFamilyParamDefInfo(xdataType, data);
        }

        public int UpdateFamilyParamDefData(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            return dataBus.UpdateFamilyParamDefData(xdataType, data);
        }

        /// <summary>
        /// The family type methods start here.
        /// </summary>
        public int AddFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data)
        {
            return dataBus.AddFamilyTypeData(xdataType, data);
        }

        /// <summary>
        /// The type name, type id and family id are passed in that order. Because all three are
        /// strings, a swapped order at a call site still compiles.
        /// </summary>
        public bool CheckFamilyTypeNameExists(XDataTypes xdataType, string strFamilyTypeName, string strFamilyType_ID, string strFamily_ID)
        {
            return dataBus.CheckFamilyTypeNameExists(xdataType, strFamilyTypeName, strFamilyType_ID, strFamily_ID);
        }

        public DbFamilyTypeData CreateFamilyTypeData(DataRow dr)
        {
            return dataBus.CreateFamilyTypeData(dr);
        }

        public DbFamilyTypeData CreateFamilyTypeData(DbDataReader dr)
        {
            return dataBus.CreateFamilyTypeData(dr);
        }

        public int DeleteFamilyTypeData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.DeleteFamilyTypeData(xdataType, strFamilyType_ID);
        }

        /// <summary>
        /// GetFamilyParamDefInfos2 and GetFamilyParamDefInfosCount sit among the type methods but
        /// take a family id. The count comes back as the bus's int.
        /// </summary>
        public DataTable GetFamilyParamDefInfos2(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefInfos2(xdataType, strFamily_ID);
        }

        public int GetFamilyParamDefInfosCount(XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.GetFamilyParamDefInfosCount(xdataType, strFamily_ID);
        }

        public DbFamilyTypeData GetFamilyTypeData(XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeData(xdataType, strFamilyType_ID);
        }

        public List<DbFamilyTypeData> GetFamilyTypeDatas(XDataTypes xdataType, string strFamilyID)
        {
            return dataBus.GetFamilyTypeDatas(xdataType, strFamilyID);
        }

        public DataTable GetFamilyTypeInfo(XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeInfo(xdataType, strFamilyType_ID);
        }

        public DataTable GetFamilyTypeInfos(XDataTypes xdataType, string strFamilyID)
        {
            return dataBus.GetFamilyTypeInfos(xdataType, strFamilyID);
        }

        public DataTable GetFamilyTypeParamInfos(XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamInfos(xdataType, strFamilyType_ID);
        }

        /// <summary>
        /// This method needs both strFamilyID and strFamilyTypeID. Both are strings, so the
        /// compiler cannot catch them swapped.
        /// </summary>
        public DataTable GetFamilyTypeParams(XDataTypes xdataType, string strFamilyID, string strFamilyTypeID)
        {
            return dataBus.GetFamilyTypeParams(xdataType, strFamilyID, strFamilyTypeID);
        }

        public int SaveFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data)
        {
            return dataBus.SaveFamilyTypeData(xdataType, data);
        }

        public int UpdateFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data)
        {
            return dataBus.UpdateFamilyTypeData(xdataType, data);
        }

        /// <summary>
        /// Per-type parameter values are keyed by the pair strParamDef_ID and strFamilyType_ID.
        /// Methods that address one value take both ids; methods that address all values of a type
        /// take only strFamilyType_ID.
        /// </summary>
        public int AddFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            return dataBus.AddFamilyTypeParamValueData(xdataType, data);
        }

        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(DataRow dr)
        {
            return dataBus.CreateFamilyTypeParamValueData(dr);
        }

        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(DbDataReader dr)
        {
            return dataBus.CreateFamilyTypeParamValueData(dr);
        }

        public int DeleteFamilyTypeParamValueData(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            return dataBus.DeleteFamilyTypeParamValueData(xdataType, strParamDef_ID, strFamilyType_ID);
        }

        /// <summary>
        /// Deletes by strFamilyType_ID alone, unlike DeleteFamilyTypeParamValueData, which also
        /// takes strParamDef_ID.
        /// </summary>
        public int DeleteFamilyTypeParamValueDatas(XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.DeleteFamilyTypeParamValueDatas(xdataType, strFamilyType_ID);
        }

        public DbFamilyTypeParamVData GetFamilyTypeParamValueData(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueData(xdataType, strParamDef_ID, strFamilyType_ID);
        }

        public List<DbFamilyTypeParamVData> GetFamilyTypeParamValueDatas(XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueDatas(xdataType, strFamilyType_ID);
        }

        public DataTable GetFamilyTypeParamValueInfo(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueInfo(xdataType, strParamDef_ID, strFamilyType_ID);
        }

        public DataTable GetFamilyTypeParamValueInfos(XDataTypes xdataType, string strFamilyType_ID)
        {
            return dataBus.GetFamilyTypeParamValueInfos(xdataType, strFamilyType_ID);
        }

        public int SaveFamilyTypeParamValueInfo(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            return dataBus.SaveFamilyTypeParamValueInfo(xdataType, data);
        }

        public int UpdateFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            return dataBus.UpdateFamilyTypeParamValueData(xdataType, data);
        }

        /// <summary>
        /// Family file records are addressed by strFamily_ID, and single-file methods add
        /// strSerialNo.
        /// </summary>
        public int AddFamilyFileData(XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.AddFamilyFileData(xdataType, data);
        }

        public bool CheckFamilyFileNameExists(XDataTypes xdataType, string strName)
        {
            return dataBus.CheckFamilyFileNameExists(xdataType, strName);
        }

        public bool CheckFamilyFileNameExists(XDataTypes xdataType, string strName, string strID)
        {
            return dataBus.CheckFamilyFileNameExists(xdataType, strName, strID);
        }

        public DbFamilyFileData CreateFamilyFileData(DataRow dr)
        {
            return dataBus.CreateFamilyFileData(dr);
        }

        public DbFamilyFileData CreateFamilyFileData(DbDataReader dr)
        {
            return dataBus.CreateFamilyFileData(dr);
        }

        /// <summary>
        /// DeleteClassData and DeleteFamilyDatas return a string rather than a count. They take an
        /// IFileService, which is handed to the bus together with the other arguments.
        /// </summary>
        public string DeleteClassData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strClassID, IFileService dataService)
        {
            return dataBus.DeleteClassData(xdataType, strClassID, dataService);
        }

        /// <summary>
        /// transaction and deleteFileRecordAndServerFile are two adjacent bools that go to the bus
        /// in the same order. Swapping them at a call site compiles silently.
        /// </summary>
        public string DeleteFamilyDatas(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string[] listFamilyIDs, IFileService dataService, bool transaction, bool deleteFileRecordAndServerFile)
        {
            return dataBus.DeleteFamilyDatas(xdataType, listFamilyIDs, dataService, transaction, deleteFileRecordAndServerFile);
        }

        public int DeleteFamilyFileData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            return dataBus.DeleteFamilyFileData(xdataType, strFamily_ID);
        }

        /// <summary>
        /// The two-argument overload passes only strFamily_ID; this one also passes strSerialNo.
        /// </summary>
        public int DeleteFamilyFileData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return dataBus.DeleteFamilyFileData(xdataType, strFamily_ID, strSerialNo);
        }

        /// <summary>
        /// items is an out parameter filled by the bus, and this method takes no XDataTypes. C#
        /// requires the bus to assign items before a normal return, so it is always assigned
        /// afterwards, though its value may still be null.
        /// </summary>
        public void GetClassDownloadInfos(DbClassData dbClass, out Dictionary<DbClassData, DbFamilyFileData[]> items)
        {
            dataBus.GetClassDownloadInfos(dbClass, out items);
        }

        public DbFamilyFileData GetFamilyFileData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return dataBus.GetFamilyFileData(xdataType, strFamily_ID, strSerialNo);
        }

        /// <summary>
        /// GetFamilyFileDatas accepts a DbFamilyData array, a single id string, or an array of id
        /// strings. Each form maps to the bus overload of the same shape, chosen by the argument's
        /// static type. A literal null argument matches all three forms and will not compile
        /// without a cast.
        /// </summary>
        public List<DbFamilyFileData> GetFamilyFileDatas(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyData[] familyIds)
        {
            return dataBus.GetFamilyFileDatas(xdataType, familyIds);
        }

        public List<DbFamilyFileData> GetFamilyFileDatas(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyId)
        {
            return dataBus.GetFamilyFileDatas(xdataType, strFamilyId);
        }

        public List<DbFamilyFileData> GetFamilyFileDatas(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string[] familyIds)
        {
            return dataBus.GetFamilyFileDatas(xdataType, familyIds);
        }

        public DataTable GetFamilyFileExtends(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilyFileExtends(xdataType);
        }

        public DataTable GetFamilyFileInfo(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return dataBus.GetFamilyFileInfo(xdataType, strFamily_ID, strSerialNo); ;
        }

        public DataTable GetFamilyFileInfos(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType)
        {
            return dataBus.GetFamilyFileInfos(xdataType);
        }

        public DataTable GetFamilyFileInfos(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyId)
        {
            return dataBus.GetFamilyFileInfos(xdataType, strFamilyId);
        }

        /// <summary>
        /// The GetFamilyFileInfos forms mirror GetFamilyFileDatas, taking no key, one id, or an id
        /// array, but they return DataTables.
        /// </summary>
        public DataTable GetFamilyFileInfos(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string[] familyIds)
        {
            return dataBus.GetFamilyFileInfos(xdataType, familyIds);
        }

        public int SaveFamilyFileData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.SaveFamilyFileData(xdataType, data);
        }

        /// <summary>
        /// strNewFamilyID is an out parameter set by the bus. Both it and the returned string are
        /// passed back exactly as the bus produced them.
        /// </summary>
        public string SendFamilyIntoHistory(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID, out string strNewFamilyID)
        {
            return dataBus.SendFamilyIntoHistory(xdataType, strFamilyID, out strNewFamilyID);
        }

        public int UpdateFamilyFileData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.UpdateFamilyFileData(xdataType, data);
        }

        /// <summary>
        /// UpdateFamilyFileDownloadTimes comes in one form without XDataTypes and one with it. Both
        /// pass the DbFamilyFileData array as is.
        /// </summary>
        public int UpdateFamilyFileDownloadTimes(DbFamilyFileData[] familyFileEntiies)
        {
            return dataBus.UpdateFamilyFileDownloadTimes(familyFileEntiies);
        }

        public int UpdateFamilyFileDownloadTimes(XDataTypes xdataType, DbFamilyFileData[] familyFileEntiies)
        {
            return dataBus.UpdateFamilyFileDownloadTimes(xdataType, familyFileEntiies);
        }

        public int UpdateFamilyFilePictures(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyFileData data)
        {
            return dataBus.UpdateFamilyFilePictures(xdataType, data);
        }

        /// <summary>
        /// The lock methods use DbFamilyLockedData and take no XDataTypes, except the four-argument
        /// SaveFamilyLockedData.
        /// </summary>
        public int AddFamilyLockedData(DbFamilyLockedData data)
        {
            return dataBus.AddFamilyLockedData(data);
        }

        public bool CheckFamilyLockedNameExists(string strName)
        {
            return dataBus.CheckFamilyLockedNameExists(strName);
        }

        public bool CheckFamilyLockedNameExists(string strName, string strID)
        {
            return dataBus.CheckFamilyLockedNameExists(strName, strID);
        }

        public int DeleteFamilyLockedData(string strFamily_ID)
        {
            return dataBus.DeleteFamilyLockedData(strFamily_ID);
        }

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

        public int SaveFamilyLockedData(DbFamilyLockedData data)
        {
            return dataBus.SaveFamilyLockedData(data);
        }

        /// <summary>
        /// This overload builds the lock from loose values. strFamilyID, xdataType, strUsrID and
        /// strClientFullFileName go to the bus in that order, with xdataType second rather than
        /// first as elsewhere.
        /// </summary>
        public int SaveFamilyLockedData(string strFamilyID, XDataTypes xdataType, string strUsrID, string strClientFullFileName)
        {
            return dataBus.SaveFamilyLockedData(strFamilyID, xdataType, strUsrID, strClientFullFileName);
        }

        public int UpdateFamilyLockedData(DbFamilyLockedData data)
        {
            return dataBus.UpdateFamilyLockedData(data);
        }        
        #region ITransaction

        public bool IsStarted
        {
            get
            {
                // The cast happens on every read. If the object from dataBus.DataAccess does not
                // implement ITransaction, the cast throws InvalidCastException.
                return ((ITransaction)dataBus.DataAccess).IsStarted;
            }
        }

        /// <summary>
        /// The transaction is started on dataBus.DataAccess, not on this wrapper. Calls made
        /// through this class join it only as far as the bus routes its work through that same
        /// object.
        /// </summary>
        public void BeginTransaction()
        {
            ((ITransaction)dataBus.DataAccess).BeginTransaction();
        }

        /// <summary>
        /// This works like the parameterless form but also passes a System.Data.IsolationLevel.
        /// </summary>
        public void BeginTransaction(System.Data.IsolationLevel isolationLevel)
        {
            ((ITransaction)dataBus.DataAccess).BeginTransaction(isolationLevel);
        }

        /// <summary>
        /// Commit and rollback are cast and forwarded the same way. IsStarted is not checked first,
        /// so calling them with no transaction running leaves the outcome to the DataAccess object.
        /// </summary>
        public void CommitTransaction()
        {
            ((ITransaction)dataBus.DataAccess).CommitTransaction();
        }

        public void RollbackTransaction()
        {
            ((ITransaction)dataBus.DataAccess).RollbackTransaction();
        }

        /// <summary>
        /// Returns the bus's IDataAccess directly, without the ITransaction cast used by the
        /// members above.
        /// </summary>
        public IDataAccess DataAccess
        {
            get
            {
                return (dataBus.DataAccess);
            }
        }

        #endregion
        #region IDisposable
        /// <summary>
        /// The body is empty, so disposing this wrapper leaves dataBus and its DataAccess
        /// untouched.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// The field initializer reads ManageObjects.SqlFamilyBus once per instance, when the
        /// object is constructed and before any constructor body runs. The field is protected and
        /// not readonly, so a subclass can replace it, and every forwarding member then uses the
        /// new value.
        /// </summary>
        protected SqlFamilyFileBus dataBus = ManageObjects.SqlFamilyBus;
    }
}
