/*
 * Routes each read and write of the family library's data to one of two SqlFamilyFileBus objects.
 * The local bus is taken from ManageObjects.SQLiteFamilyBus once, when the instance is built, and
 * the server bus is fetched from ManageObjects.SqlFamilyBus each time it is used. Most methods
 * take an XDataTypes value: XDataTypes.Local goes to the local bus and any other value goes to the
 * server bus, with arguments and results passed through unchanged. Row-to-entity conversions use
 * the local bus whenever it is set. Server-info and lock-record methods mostly touch only the
 * server bus. Transaction state lives on each bus's DataAccess, so begin, commit and rollback must
 * name the same store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll.DataService;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 族库数据统一访问层，用户通过此层获取、设置数据
    /// </summary>
    public class SqlDataBase : IDataBase, ITransaction, IDisposable
    {
        /// <summary>
        /// The field initializer sets this once, when the instance is constructed, so a later
        /// change to ManageObjects.SQLiteFamilyBus is not seen by an existing instance. The methods
        /// that route on XDataTypes.Local use it without a null check, so a null here makes those
        /// calls throw NullReferenceException. The Create* methods and the server-info methods test
        /// it for null first.
        /// </summary>
        protected SqlFamilyFileBus dataBusLite = ManageObjects.SQLiteFamilyBus;
        /// <summary>
        /// Unlike the local field, this reads ManageObjects.SqlFamilyBus on every access, so each
        /// call uses whatever server bus is current at that moment. Being public, it also lets
        /// callers reach the server bus and its DataAccess directly.
        /// </summary>
        public SqlFamilyFileBus dataBus { get { return ManageObjects.SqlFamilyBus; } }
        /// <summary>
        /// Virtual, so a derived class can report another database kind. This class itself reports
        /// XDbTypes.SqlSever no matter which bus a call is routed to.
        /// </summary>
        public virtual XDbTypes XDbType { get { return XDbTypes.SqlSever; } }

        #region 4.服务器信息表
        /// <summary>
        /// 16.获取分类数据实体组
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        public List<DbTCategoryData> GetDbTCategoryDatas(XDataTypes xdataType)
        {
            // Only XDataTypes.Local selects the local bus; every other value falls to the server
            // bus. Nearly every routed method below uses this same two-way test, so adding a new
            // XDataTypes member would send it to the server bus everywhere.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetDbTCategoryDatas();
            }
            else
                return dataBus.GetDbTCategoryDatas(); 
        }

        /// <summary>
        /// 34.添加服务器数据
        /// </summary>
        public int AddServerData(DbServerData data)
        {
            // The record goes to the local bus first, when one is set, and that call's return
            // value is ignored. The count given back comes only from the server bus. If the local
            // write throws, the server write is never reached.
            if (dataBusLite != null)
            {
                dataBusLite.AddServerData(data);
            }
            return dataBus.AddServerData(data);
        }
        /// <summary>
        /// 36.检查服务器名称是否已存在
        /// </summary>
        /// <param name="strName">服务器名称</param>
        /// <param name="strID">服务器唯一标识ID</param>
        public bool CheckServerNameExists(String strName, String strID)
        {
            // Only the server bus is asked, so the answer reflects the server's table and not the
            // local copy that AddServerData and DeleteServerData also write to.
            return dataBus.CheckServerNameExists(strName, strID); 
        }
        /// <summary>
        /// 37.根据数据行创建服务器数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbServerData CreateServerInfoData(DataRow dr)
        {
            // A DataRow is converted by the local bus whenever that bus is set, whichever store
            // the row came from. The server bus converts only when the local field is null.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateServerInfoData(dr);
            }
            return dataBus.CreateServerInfoData(dr);
        }
        /// <summary>
        /// 38.删除服务器数据
        /// </summary>
        /// <param name="strServer_ID">服务器唯一标识ID</param>
        public int DeleteServerData(String strServer_ID)
        {
            // The row is deleted from the local bus first and that result is discarded. The
            // affected-row count returned is the server bus's. An exception from the local delete
            // stops the server delete from running.
            if (dataBusLite != null)
            {
                dataBusLite.DeleteServerData(strServer_ID);
            }
            return dataBus.DeleteServerData(strServer_ID);
        }
        /// <summary>
        /// 39.获取服务器数据实体
        /// </summary>
        /// <param name="xdataType">服务器类型</param>
        public DbServerData GetFamilySavePath(XDataTypes xdataType)
        {
            // The same xdataType chooses the bus and is also passed on to it, so the bus gets the
            // value again in its own call.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilySavePath(xdataType);
            }
            return dataBus.GetFamilySavePath(xdataType); 
        }
        /// <summary>
        /// 40.获取服务器数据实体数组
        /// </summary>
        public DbServerData[] GetFamilySavePathEntities()
        {
            if (dataBusLite != null)
            {
                dataBusLite.GetFamilySavePathEntities();
            }
            return dataBus.GetFamilySavePathEntities(); 
        }
        /// <summary>
        /// 41.获取服务器数据实体数组
        /// </summary>
        public DataTable GetFamilySavePaths()
        {
            if (dataBusLite != null)
            {
                dataBusLite.GetFamilySavePaths();
            }
            return dataBus.GetFamilySavePaths(); 
        }
        /// <summary>
        /// 42.获取服务器信息
        /// </summary>
        /// <param name="strServer_ID">服务器唯一标识ID</param>
        public DataTable GetServerInfo(String strServer_ID)
        {
            if (dataBusLite != null)
            {
                dataBusLite.GetServerInfo(strServer_ID);
            }
            return dataBus.GetServerInfo(strServer_ID); 
        }
        /// <summary>
        /// 44.执行Insert或Update指令，保存服务器数据实体
        /// </summary>
        public int SaveServerData(DbServerData data)
        {
            // Save and update touch only the server bus. Unlike AddServerData and
            // DeleteServerData, they write nothing to the local bus, so a saved change appears
            // only in the server's table.
            return dataBus.SaveServerData(data);
        }
        /// <summary>
        /// 43.更新服务器数据
        /// </summary>
        public int UpdateServerData(DbServerData data)
        {
            // As with SaveServerData, only the server bus is called and its affected-row count is
            // returned unchanged.
            return dataBus.UpdateServerData(data);
        }
        #endregion


        #region 15.分类目录信息表
        /// <summary>
        /// 1.添加分类目录
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">分类目录实体类</param>
        public int AddClassData(XDataTypes xdataType, DbClassData data)
        {
            // A Local add goes to the local bus with xdataType passed on as the first argument.
            // The int returned is whatever the chosen bus reports; no count from the other bus is
            // combined.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.AddClassData(xdataType, data);
            }
            return dataBus.AddClassData(xdataType, data); 
        }
        /// <summary>
        /// 2.检查分类目录名称是否已存在
        /// </summary>
        /// <param name="strSuperID">上级分类ID</param>
        /// <param name="strClassName">分类目录名</param>
        /// <param name="xdataType">数据类型</param>
        public bool CheckClassNameExists(XDataTypes xdataType,String strSuperID, String strClassName)
        {
            // strSuperID and strClassName are passed on in the same order to the bus picked by
            // xdataType, so the name check covers only that one store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckClassNameExists(xdataType, strSuperID, strClassName);
            }
            return dataBus.CheckClassNameExists(xdataType, strSuperID, strClassName); 
        }
        /// <summary>
        /// 2.检查分类目录名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strSuperID">上级分类ID</param>
        /// <param name="strClassName">分类目录名</param>
        /// <param name="strClassID">分类目录ID</param>
        public bool CheckClassNameExists(XDataTypes xdataType, String strSuperID, String strClassName, String strClassID)
        {
            // This four-argument form passes strClassID on as an extra argument to the same-named
            // bus method. The routing matches the three-argument overload.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckClassNameExists(xdataType, strSuperID, strClassName, strClassID);

            }
            return dataBus.CheckClassNameExists(xdataType, strSuperID, strClassName, strClassID);
        }
        /// <summary>
        /// 3.根据数据行创建分类目录
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbClassData CreateClassData(DataRow dr)
        {
            // Conversion follows the same local-first rule as CreateServerInfoData: the local bus
            // builds the entity whenever it is set, even for a row read from the server.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateClassData(dr);
            }
            return dataBus.CreateClassData(dr); 
        }
        /// <summary>
        /// 4.根据数据行创建分类目录
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbClassData CreateClassData(DbDataReader dr)
        {
            // The reader overload uses the same local-first rule. The DbDataReader itself is
            // passed to the bus, not a copy of its row, so any change the bus makes to the
            // reader's position is visible to the caller afterwards.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateClassData(dr);
            }
            return dataBus.CreateClassData(dr); 
        }
        /// <summary>
        /// 5.检查分类目录路径字符串判断分类目录是否已存在
        /// </summary>
        /// <param name="xdataType">目录类型</param>
        /// <param name="strClassPath">分类目录路径</param>
        /// <returns>分类目录实体，如果分类目录不存在则传出null</returns>
        public DbClassData ExistsClassPath(XDataTypes xdataType, String strClassPath)
        {
            // The path string is passed on as given. The lookup covers only the store picked by
            // xdataType, so a Local call searches only the local bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.ExistsClassPath(xdataType,strClassPath);
            }
            return dataBus.ExistsClassPath(xdataType, strClassPath);
        }
        /// <summary>
        /// 10.得到指定分类下的子分类的ID
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">分类目录分类ID</param>
        public DbClassData[] GetALLClassDatas(XDataTypes xdataType, String strClassID)
        {
            // GetAllFamilyCount also uses this to collect the classes whose family counts it adds
            // up. The array comes straight from the chosen bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetALLClassDatas(xdataType, strClassID);
            }
            return dataBus.GetALLClassDatas(xdataType, strClassID);
        }

        /// <summary>
        /// 10.得到指定分类的全部上级分类
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">分类目录分类ID</param>
        public List<DbClassData> GetParentClassDatas(XDataTypes xdataType, String strClassID)
        {
            // The parent chain for strClassID is read from the store picked by xdataType; the
            // other store is never consulted, even if its hierarchy differs.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetParentClassDatas(xdataType, strClassID);
            }
            return dataBus.GetParentClassDatas(xdataType, strClassID);
        }

        /// <summary>
        /// 11.获取分类目录实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">分类目录分类ID</param>
        public DbClassData GetClassData(XDataTypes xdataType, String strClassID)
        {
            // This is the ID lookup. The two-string overload below finds a class by parent ID and
            // name instead, and both return the entity produced by the chosen bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassData(xdataType, strClassID);
            }
            return dataBus.GetClassData(xdataType, strClassID);
        }
        /// <summary>
        /// 11.获取分类目录实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strSuperID">上级分类ID</param>
        /// <param name="strClassName">分类目录名</param>
        public DbClassData GetClassData(XDataTypes xdataType, String strSuperID, String strClassName)
        {
            // Finds a class by parent ID plus name in the selected store, and returns the bus's
            // entity as it comes back.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassData(xdataType, strSuperID, strClassName);
            }
            return dataBus.GetClassData(xdataType, strSuperID, strClassName);
        }
        /// <summary>
        /// 11.获取分类目录实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strSuperID">上级分类ID</param>
        /// <param name="strClassName">分类目录名</param>
        public DataTable GetClass(XDataTypes xdataType, string strSuperID, string strClassName)
        {
            // Takes the same parent-and-name arguments as the GetClassData overload above but
            // returns the bus's DataTable rather than an entity, for callers that bind rows
            // directly.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClass(xdataType, strSuperID, strClassName);
            }
            return dataBus.GetClass(xdataType, strSuperID, strClassName);
        }
        /// <summary>
        /// 12.获取指定上级的分类目录实体组
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strSuperID">上级分类ID</param>
        public List<DbClassData> GetClassDatas(XDataTypes xdataType, String strSuperID)
        {
            // Returns the list of classes under strSuperID, built by the bus selected by
            // xdataType.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassDatas(xdataType, strSuperID);
            }
            return dataBus.GetClassDatas(xdataType, strSuperID);
        }
        /// <summary>
        /// 12.获取指定级别的分类目录实体组
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="intGroup">分类目录级别</param>
        public List<DbClassData> GetClassDatasByGroup(XDataTypes xdataType, int intGroup)
        {
            // Selects by the integer level intGroup rather than by a parent ID, and passes the
            // number on unchanged to the chosen bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassDatasByGroup(xdataType, intGroup);
            }
            return dataBus.GetClassDatasByGroup(xdataType, intGroup); 
        }
        /// <summary>
        /// 13.获取分类目录信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">分类目录分类ID</param>
        public DataTable GetClassInfo(XDataTypes xdataType, String strClassID)
        {
            // Returns the chosen bus's DataTable for one class ID; the entity form of the same
            // lookup is GetClassData.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassInfo(xdataType, strClassID);
            }
            return dataBus.GetClassInfo(xdataType, strClassID);
        }
        /// <summary>
        /// 14.获取分类目录路径
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">分类目录分类ID</param>
        public String GetClassPath(XDataTypes xdataType, String strClassID)
        {
            // The path string is built entirely by the selected bus, so a Local call gives a path
            // from the local hierarchy only.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassPath(xdataType, strClassID);
            }
            return dataBus.GetClassPath(xdataType, strClassID);
        }
        /// <summary>
        /// 15.根据ID获取分类目录的级别信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">分类目录分类ID</param>
        public DataTable GetClassPathById(XDataTypes xdataType, String strClassID)
        {
            // Per-ID level information, as a DataTable from the routed bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassPathById(xdataType, strClassID);
            }
            return dataBus.GetClassPathById(xdataType, strClassID);
        }
        /// <summary>
        /// 16.获取全部分类目录的级别信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        public DataTable GetClassPaths(XDataTypes xdataType)
        {
            // No parent filter is passed, so the bus returns level rows for every class in that
            // store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassPaths(xdataType);
            }
            return dataBus.GetClassPaths(xdataType); 
        }
        /// <summary>
        /// 16.获取指定上级的分类目录的级别信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strSuperID">上级分类ID</param>
        public DataTable GetClassPaths(XDataTypes xdataType, String strSuperID)
        {
            // The overload with strSuperID narrows the level rows to the children of one parent in
            // the selected store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClassPaths(xdataType, strSuperID);
            }
            return dataBus.GetClassPaths(xdataType, strSuperID); 
        }
        /// <summary>
        /// 16.获取指定上级的分类目录的级别信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strSuperID">上级分类ID</param>
        public DataTable GetClasss(XDataTypes xdataType, String strSuperID)
        {
            // Same arguments and routing as GetClassPaths(xdataType, strSuperID), but calls the
            // bus's separate GetClasss method.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetClasss(xdataType, strSuperID);
            }
            return dataBus.GetClasss(xdataType, strSuperID); 
        }
        /// <summary>
        /// 16.获取用户中文名
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        public String GetCnName(String strUserID)
        {
            // There is no store parameter, so the user name is always looked up on the server bus.
            return dataBus.GetCnName(strUserID); 
        }
        /// <summary>
        /// 17.模糊查询分类目录
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strZentanorCategory">分类目录分类</param>
        /// <param name="strClassName">分类目录名称</param>
        public DataTable QueryClassies(XDataTypes xdataType, String strZentanorCategory, String strClassName)
        {
            // Both filter strings are passed on unchanged, and the fuzzy match itself is carried
            // out by the routed bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.QueryClassies(xdataType, strZentanorCategory, strClassName);
            }
            return dataBus.QueryClassies(xdataType, strZentanorCategory, strClassName); 
        }
        /// <summary>
        /// 18.执行Insert或Update指令，保存分类目录实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">分类目录实体类</param>
        public int SaveClassData(XDataTypes xdataType, DbClassData data)
        {
            // Save is the insert-or-update path, while AddClassData and UpdateClassData are the
            // single-action paths. All three route the same way and return the bus's int
            // unchanged.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.SaveClassData(xdataType, data);
            }
            return dataBus.SaveClassData(xdataType,data); 
        }
        /// <summary>
        /// 19.更新分类目录
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">分类目录实体类</param>
        public int UpdateClassData(XDataTypes xdataType, DbClassData data)
        {
            // Updates the class record in the store picked by xdataType and returns that bus's
            // result.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateClassData(xdataType,data);
            }
            return dataBus.UpdateClassData(xdataType,data); 
        }
        /// <summary>
        /// 41.更新分类目录的级别
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        public void UpdateClassLevel(XDataTypes xdataType)
        {
            // This overload and the three below it return nothing. The if/else makes sure exactly
            // one bus is asked to recompute levels, and the overloads differ only in whether all
            // classes, an entity array, one ID or an ID array is passed.
            if (xdataType == XDataTypes.Local)
            {
                dataBusLite.UpdateClassLevel(xdataType);
            }
            else
                dataBus.UpdateClassLevel(xdataType); 
        }
        /// <summary>
        /// 41.更新分类目录的级别
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="classIds">分类目录实体数组</param>
        public void UpdateClassLevel(XDataTypes xdataType, DbClassData[] classIds)
        {
            // The DbClassData array is passed on as is to the bus chosen by xdataType.
            if (xdataType == XDataTypes.Local)
            {
                dataBusLite.UpdateClassLevel(xdataType, classIds);
            }
            else
                dataBus.UpdateClassLevel(xdataType, classIds); 
        }
        /// <summary>
        /// 41.更新分类目录的级别
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="classId">分类目录的唯一标识ID</param>
        public void UpdateClassLevel(XDataTypes xdataType, String classId)
        {
            // A single class ID string is passed on as is to the chosen bus.
            if (xdataType == XDataTypes.Local)
            {
                dataBusLite.UpdateClassLevel(xdataType, classId);
            }
            else
                dataBus.UpdateClassLevel(xdataType, classId); 
        }
        /// <summary>
        /// 41.更新分类目录的级别
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="classIds">分类目录的唯一标识ID</param>
        public void UpdateClassLevel(XDataTypes xdataType, String[] classIds)
        {
            // The string ID array goes to the selected bus. UpdateClassLevelSQLite below takes the
            // same argument type but has no xdataType, so it uses only the local bus.
            if (xdataType == XDataTypes.Local)
            {
                dataBusLite.UpdateClassLevel(xdataType, classIds);
            }
            else
                dataBus.UpdateClassLevel(xdataType, classIds); 
        }

        /// <summary>
        /// 41.更新分类目录的级别 sqlite 其Cls ID 为int类型的
        /// </summary>
        public void UpdateClassLevelSQLite(String[] classIds)
        {
            // This always goes to the local bus, as the name refers to SQLite, and there is no
            // data-type switch.
            dataBusLite.UpdateClassLevelSQLite(classIds);
        }
        #endregion
        
        #region 3.族信息主表
        /// <summary>
        /// 41.添加族信息
        /// </summary>
        public int AddFamilyData(XDataTypes xdataType,DbFamilyData data)
        {
            // Adds the family record to the store picked by xdataType. The int result is the bus's
            // own return value.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.AddFamilyData(xdataType,data);
            }
            return dataBus.AddFamilyData(xdataType,data); 
        }
        /// <summary>
        /// 45.检查族名称或缩略图名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">级别分类ID</param>
        /// <param name="strFamilyName">族名称</param>
        public bool CheckFamilyNameExists(XDataTypes xdataType, String strClassID, String strFamilyName)
        {
            // The name check is limited to class strClassID in the chosen store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyNameExists(xdataType, strClassID, strFamilyName);
            }
            return dataBus.CheckFamilyNameExists(xdataType, strClassID, strFamilyName); 
        }
        /// <summary>
        /// 45.检查族名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">级别分类ID</param>
        /// <param name="strFamilyName">族名称</param>
        /// <param name="strFamilyID">族唯一标识ID</param>
        public bool CheckFamilyNameExists(XDataTypes xdataType, String strClassID, String strFamilyName, String strFamilyID)
        {
            // Adds strFamilyID as a fourth argument passed on to the bus; the routing is the same
            // as in the three-argument form.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyNameExists(xdataType, strClassID, strFamilyName, strFamilyID);
            }
            return dataBus.CheckFamilyNameExists(xdataType, strClassID, strFamilyName, strFamilyID);
        }
        /// <summary>
        /// 45.检查族名称是否已存在(不限分类)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyName">族名称</param>
        public bool CheckFamilyNameExists2(XDataTypes xdataType, String strFamilyName)
        {
            // The "2" variants drop the class ID, so the check runs across the whole selected
            // store instead of one class.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyNameExists2(xdataType, strFamilyName);
            }
            return dataBus.CheckFamilyNameExists2(xdataType, strFamilyName);
        }
        /// <summary>
        /// 45.检查族名称是否已存在(不限分类)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyName">族名称</param>
        /// <param name="strFamilyID">族唯一标识ID</param>
        public bool CheckFamilyNameExists2(XDataTypes xdataType, String strFamilyName, String strFamilyID)
        {
            // Passes strFamilyID along with the name to the routed bus's class-independent check.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyNameExists2(xdataType, strFamilyName, strFamilyID);
            }
            return dataBus.CheckFamilyNameExists2(xdataType, strFamilyName, strFamilyID);
        }
        /// <summary>
        /// 44.获取所有的族数量
        /// </summary>
        public int GetAllFamilyCount(XDataTypes xdataType, string strClassID)
        {
            // The class list is fetched once through this class's own routing, so it comes from
            // the same store as the counts below. The foreach loops need this array to be
            // non-null.
            DbClassData[] classDatas = this.GetALLClassDatas(xdataType, strClassID);
            int intCount = 0;
            if (xdataType == XDataTypes.Local)
            {
                // The starting class is counted first, and then each class in the fetched array
                // adds its own count. Example: strClassID holds 3 families and the array lists two
                // classes holding 2 and 4, so the result is 3 + 2 + 4 = 9.
                intCount += dataBusLite.GetFamilyCount(xdataType, strClassID);
                foreach (DbClassData clsData in classDatas)
                {
                    intCount += dataBusLite.GetFamilyCount(xdataType, clsData.Class_ID);
                }
            }
            else
            {
                // The same sum against the server bus. Each count is a separate bus call, so an
                // array of N classes means N + 1 count queries plus the one that fetched the list.
                intCount += dataBus.GetFamilyCount(xdataType, strClassID);
                foreach (DbClassData clsData in classDatas)
                {
                    intCount += dataBus.GetFamilyCount(xdataType, clsData.Class_ID);
                }
            }
            return intCount;
        }
        /// <summary>
        /// 44.获取族数量
        /// </summary>
        public int GetFamilyCount(XDataTypes xdataType,String strClassID)
        {
            // Starts at zero and adds exactly one bus count, so the result equals that bus's count
            // for strClassID alone, without the descendant classes that GetAllFamilyCount
            // includes.
            int intCount = 0;
            if (xdataType == XDataTypes.Local)
            {
                intCount += dataBusLite.GetFamilyCount(xdataType, strClassID);
            }
            else
                intCount += dataBus.GetFamilyCount(xdataType, strClassID);
            return intCount;
        }

        /// <summary>
        /// 46.根据数据行创建族数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyData CreateFamilyData(DataRow dr)
        {
            // The local bus converts whenever it is set; the server bus is used only when the
            // local field is null.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyData(dr);
            }
            return dataBus.CreateFamilyData(dr); 
        }
        /// <summary>
        /// 46.由DataTable查询结果对象转换为数据实体
        /// </summary>
        /// <param name="table">数据表</param>
        public List<DbFamilyData> CreateFamilyData(DataTable table)
        {
            // Converts a whole DataTable into a list under the same local-first rule. The bus does
            // the row iteration and the list building.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyData(table);
            }
            return dataBus.CreateFamilyData(table); 
        }
        /// <summary>
        /// 47.根据数据行创建族数据实体
        /// </summary>
        /// <param name="dr">数据读取器</param>
        public DbFamilyData CreateFamilyData(DbDataReader dr)
        {
            // The DbDataReader is handed on as is to whichever bus does the conversion.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyData(dr);
            }
            return dataBus.CreateFamilyData(dr); 
        }
        /// <summary>
        /// 48.删除族数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public int DeleteFamilyData(XDataTypes xdataType, String strFamily_ID)
        {
            // Removes the family record from the selected store only. Compare DeleteFamilyDatas,
            // which also takes an IFileService.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyData(xdataType, strFamily_ID);
            }
            return dataBus.DeleteFamilyData(xdataType, strFamily_ID); 
        }
        /// <summary>
        /// 49.获取族数据实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public DbFamilyData GetFamilyData(XDataTypes xdataType, String strFamily_ID)
        {
            // Returns one family entity by ID from the routed bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyData(xdataType, strFamily_ID);
            }
            return dataBus.GetFamilyData(xdataType, strFamily_ID); 
        }
        /// <summary>
        /// 49.获取指定上级の族数据实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">级别分类ID</param>
        public List<DbFamilyData> GetFamilyDatas(XDataTypes xdataType, String strClassID)
        {
            // Returns the families under class strClassID, as built by the selected bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyDatas(xdataType, strClassID);
            }
            return dataBus.GetFamilyDatas(xdataType, strClassID);
        }
        /// <summary>
        /// 获取族历史数据
        /// </summary>
        /// <param name="strOwnerFamilyID">所属族ID</param>
        public  List<DbFamilyData> GetFamilyHistoryDatas(string strOwnerFamilyID)
        {
            // This method checks the server bus first and uses it whenever
            // ManageObjects.SqlFamilyBus returns non-null, falling back to the local bus only
            // otherwise. It takes no XDataTypes, so the caller cannot choose the store.
            if (dataBus != null)
                return dataBus.GetFamilyHistoryDatas(strOwnerFamilyID);
            else
                return dataBusLite.GetFamilyHistoryDatas(strOwnerFamilyID);
        }
        /// <summary>
        /// 50.获取族ID
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strShortClientFile">本地服务器相对目录全名称</param>
        public String GetFamilyId(XDataTypes xdataType, String strShortClientFile)
        {
            // strShortClientFile is passed on unchanged, and the chosen bus resolves it to a
            // family ID string.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyId(xdataType, strShortClientFile);
            }
            return dataBus.GetFamilyId(xdataType, strShortClientFile); 
        }
        /// <summary>
        /// 51.获取族信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public DataTable GetFamilyInfo(XDataTypes xdataType, String strFamily_ID)
        {
            // Returns one family's information as a DataTable; GetFamilyData is the entity form of
            // the same lookup.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyInfo(xdataType, strFamily_ID);
            }
            return dataBus.GetFamilyInfo(xdataType, strFamily_ID); 
        }
        /// <summary>
        /// 52.获取族信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        public DataTable GetFamilys(XDataTypes xdataType)
        {
            // No class filter is given here, so the bus returns the family rows for the whole
            // selected store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilys(xdataType);
            }
            return dataBus.GetFamilys(xdataType); 
        }
        /// <summary>
        /// 52.获取指定上级の族信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">级别分类ID</param>
        public DataTable GetFamilys(XDataTypes xdataType, String strClassID)
        {
            // The class-filtered overload: only families under strClassID in the routed store are
            // returned.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilys(xdataType, strClassID);
            }
            return dataBus.GetFamilys(xdataType, strClassID);
        }
        /// <summary>
        /// 模糊查询族
        /// </summary>
        /// <param name="queryData">查询数据实体</param>
        public DataTable QueryFamilies(QueryData queryData)
        {
            // The store comes from queryData.XDataType rather than from a separate argument, so a
            // null queryData throws NullReferenceException before any bus is called.
            if(queryData.XDataType == XDataTypes.Local)
            {
                return dataBusLite.QueryFamilies(queryData);
            }
            return dataBus.QueryFamilies(queryData); 
        }

        /// <summary>
        /// A keyword search that takes the store, a level ID and a keyword string instead of a
        /// QueryData object. All three are passed on unchanged, and the routed bus returns the
        /// DataTable.
        /// </summary>
        public DataTable QueryFamilies(XDataTypes xdataType, String strLevelID, String strKeywords)
        {
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.QueryFamilies(xdataType, strLevelID, strKeywords); 
            }
            return dataBus.QueryFamilies(xdataType, strLevelID, strKeywords);
        }

        /// <summary>
        /// 模糊查询族
        /// </summary>
        /// <param name="queryData">查询数据实体</param>
        public List<DbFamilyData> QueryFamilyDatas(QueryData queryData)
        {
            // Uses the same QueryData routing as QueryFamilies, but the bus returns entities
            // instead of a DataTable.
            if (queryData.XDataType == XDataTypes.Local)
            {
                return dataBusLite.QueryFamilyDatas(queryData);
            }
            return dataBus.QueryFamilyDatas(queryData); 
        }
        /// <summary>
        /// 53.保存族数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族数据实体</param>
        public int SaveFamilyData(XDataTypes xdataType, DbFamilyData data)
        {
            // Insert-or-update of one family entity in the store chosen by xdataType.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.SaveFamilyData(xdataType,data);
            }
            return dataBus.SaveFamilyData(xdataType,data); 
        }
        /// <summary>
        /// 54.更新族数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">数据实体</param>
        public int UpdateFamilyData(XDataTypes xdataType, DbFamilyData data)
        {
            // The entity form of the update; the bus's int result is returned unchanged.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyData(xdataType,data);
            }
            return dataBus.UpdateFamilyData(xdataType,data); 
        }
        /// <summary>
        /// 54.更新族数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyID">族唯一标识ID</param>
        /// <param name="strFamilyName">族名称</param>
        /// <param name="intInCategory">族大类，公制还是英制</param>
        public int UpdateFamilyData(XDataTypes xdataType, string strFamilyID, string strFamilyName, int intInCategory)
        {
            // The field-wise update passes the ID, name and intInCategory to the routed bus, for
            // callers that do not hold a full DbFamilyData.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyData(xdataType, strFamilyID,strFamilyName,intInCategory);
            }
            return dataBus.UpdateFamilyData(xdataType,strFamilyID,strFamilyName,intInCategory);
        }
        #endregion

        #region 6.族参数字典表
        /// <summary>
        /// 55.普通添加族参数定义
        /// </summary>
        public int AddFamilyParamDefData(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            // Adds one parameter definition to the store chosen by xdataType and returns the bus's
            // int.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.AddFamilyParamDefData(xdataType,data);
            }
            return dataBus.AddFamilyParamDefData(xdataType, data); 
        }
        /// <summary>
        /// 57.检查族参数定义名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strName">族参数名称</param>
        public bool CheckFamilyParamDefNameExists(XDataTypes xdataType, String strName)
        {
            // Checks the name only in the selected store's parameter definitions.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyParamDefNameExists(xdataType, strName);
            }
            return dataBus.CheckFamilyParamDefNameExists(xdataType, strName); 
        }
        /// <summary>
        /// 57.检查族参数定义名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strName">族参数名称</param>
        /// <param name="strID">族参数唯一标识ID</param>
        public bool CheckFamilyParamDefNameExists(XDataTypes xdataType, String strName, String strID)
        {
            // The three-argument form also passes strID on to the routed bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyParamDefNameExists(xdataType, strName,strID);
            }
            return dataBus.CheckFamilyParamDefNameExists(xdataType, strName, strID); 
        }
        /// <summary>
        /// 58.根据数据行创建族参数定义数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyParamDefData CreateFamilyParamDefData(DataRow dr)
        {
            // Conversion is local-first whenever the local bus is set, just like the class and
            // family converters above.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyParamDefData(dr);
            }
            return dataBus.CreateFamilyParamDefData(dr);
        }
        /// <summary>
        /// 59.根据数据行创建族参数定义数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyParamDefData CreateFamilyParamDefData(DbDataReader dr)
        {
            // The reader variant of the same local-first conversion.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyParamDefData(dr);
            }
            return dataBus.CreateFamilyParamDefData(dr); 
        }
        /// <summary>
        /// 60.删除族参数定义数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strParamDef_ID">族参数唯一标识ID</param>
        public int DeleteFamilyParamDefData(XDataTypes xdataType, String strParamDef_ID)
        {
            // Deletes the definition strParamDef_ID from the routed store only.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyParamDefData(xdataType, strParamDef_ID); 
            }
            return dataBus.DeleteFamilyParamDefData(xdataType, strParamDef_ID);
        }
        /// <summary>
        /// 61.获取族参数定义数据实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strParamDef_ID">族参数唯一标识ID</param>
        public DbFamilyParamDefData GetFamilyParamDefData(XDataTypes xdataType, String strParamDef_ID)
        {
            // Returns a single definition entity by its ID.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyParamDefData(xdataType, strParamDef_ID);
            }
            return dataBus.GetFamilyParamDefData(xdataType, strParamDef_ID);
        }
        /// <summary>
        /// 61.获取指定族参数定义数据实体组
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public List<DbFamilyParamDefData> GetFamilyParamDefDatas(XDataTypes xdataType, String strFamily_ID)
        {
            // Returns the definitions linked to family strFamily_ID, as built by the chosen bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyParamDefDatas(xdataType, strFamily_ID);
            }
            return dataBus.GetFamilyParamDefDatas(xdataType, strFamily_ID);
        }
        /// <summary>
        /// 62.获取一个族参数定义数据集(包括类别，名称)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strParamDef_ID">族参数唯一标识ID</param>
        public DataTable GetFamilyParamDefInfo(XDataTypes xdataType, String strParamDef_ID)
        {
            // Returns the DataTable form of one definition from the chosen bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyParamDefInfo(xdataType, strParamDef_ID); 
            }
            return dataBus.GetFamilyParamDefInfo(xdataType, strParamDef_ID);
        }
        /// <summary>
        /// 62.获取族参数定义数据集(包括类别，名称)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        public DataTable GetFamilyParamDefInfos(XDataTypes xdataType)
        {
            // Unfiltered: every definition row in the selected store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyParamDefInfos(xdataType);
            }
            return dataBus.GetFamilyParamDefInfos(xdataType);
        }
        /// <summary>
        /// 62.获取指定族参数定义数据集(包括类别，名称)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public DataTable GetFamilyParamDefInfos(XDataTypes xdataType, String strFamily_ID)
        {
            // Filtered to one family's definitions; the routing matches the unfiltered overload.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyParamDefInfos(xdataType, strFamily_ID); 
            }
            return dataBus.GetFamilyParamDefInfos(xdataType, strFamily_ID); 
        }
        /// <summary>
        /// 63.执行Insert或Update指令，保存族参数定义实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族参数实体</param>
        public int SaveFamilyParamDefInfo(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            // The insert-or-update path for parameter definitions, returning the bus's result.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.SaveFamilyParamDefInfo(xdataType,data);
            }
            return dataBus.SaveFamilyParamDefInfo(xdataType,data);
        }
        /// <summary>
        /// 64.更新族参数定义
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族参数实体</param>
        public int UpdateFamilyParamDefData(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            // Updates the definition in the routed store and returns that bus's result unchanged.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyParamDefData(xdataType,data);
            }
            return dataBus.UpdateFamilyParamDefData(xdataType,data); 
        }
        #endregion

        #region 12.族类型参数表
        /// <summary>
        /// 66.普通添加族类型定义表
        /// </summary>
        public int AddFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data)
        {
            // Adds a family type record to the store picked by xdataType.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.AddFamilyTypeData(xdataType,data); 
            }
            return dataBus.AddFamilyTypeData(xdataType, data); 
        }

        /// <summary>
        /// 68.检查族类型名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyTypeName">族类型名称</param>
        /// <param name="strFamilyType_ID">族类型唯一标识ID</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public bool CheckFamilyTypeNameExists(XDataTypes xdataType, String strFamilyTypeName, String strFamilyType_ID, String strFamily_ID)
        {
            // The type name, type ID and family ID are passed on in that order to the bus chosen
            // by xdataType.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyTypeNameExists(xdataType, strFamilyTypeName, strFamilyType_ID, 
                    strFamily_ID);
            }
            return dataBus.CheckFamilyTypeNameExists(xdataType, strFamilyTypeName, strFamilyType_ID,
                strFamily_ID); 
        }

        /// <summary>
        /// 69.根据数据行创建族类型定义数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyTypeData CreateFamilyTypeData(DataRow dr)
        {
            // Local-first conversion of a DataRow into a type entity.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyTypeData(dr);
            }
            return dataBus.CreateFamilyTypeData(dr); 
        }
        /// <summary>
        /// 70.根据数据行创建族类型定义数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyTypeData CreateFamilyTypeData(DbDataReader dr)
        {
            // Local-first conversion from a DbDataReader.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyTypeData(dr);
            }
            return dataBus.CreateFamilyTypeData(dr); 
        }
        /// <summary>
        /// 71.删除族类型定义数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyType_ID">族类型唯一标识ID</param>
        public int DeleteFamilyTypeData(XDataTypes xdataType, String strFamilyType_ID)
        {
            // Removes one type record from the routed store only. Its parameter values are handled
            // separately by the DeleteFamilyTypeParamValue* methods.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyTypeData(xdataType,strFamilyType_ID);
            }
            return dataBus.DeleteFamilyTypeData(xdataType, strFamilyType_ID); 
        }


        /// <summary>
        /// 71.获取一个族所属类型的所有族参数表
        /// </summary>
        public DataTable GetFamilyParamDefInfos2(XDataTypes xdataType, String strFamily_ID)
        {
            // Routed like GetFamilyParamDefInfos(xdataType, strFamily_ID) but calls the bus's
            // separate GetFamilyParamDefInfos2 method.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyParamDefInfos2(xdataType, strFamily_ID); 
            }
            return dataBus.GetFamilyParamDefInfos2(xdataType, strFamily_ID);
        }

        /// <summary>
        /// 71.获取一个族链接所属类型参数总条数
        /// </summary>
        public int GetFamilyParamDefInfosCount(XDataTypes xdataType, String strFamily_ID)
        {
            // Returns the routed bus's count as an int; neither the count nor the ID is checked
            // here.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyParamDefInfosCount(xdataType, strFamily_ID); 
            }
            return dataBus.GetFamilyParamDefInfosCount(xdataType, strFamily_ID); 
        }

        /// <summary>
        /// 72.获取某族类型定义数据实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyType_ID">族类型唯一标识ID</param>
        public DbFamilyTypeData GetFamilyTypeData(XDataTypes xdataType, String strFamilyType_ID)
        {
            // Returns one type entity by its ID from the chosen store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeData(xdataType, strFamilyType_ID); 
            }
            return dataBus.GetFamilyTypeData(xdataType, strFamilyType_ID);
        }
        /// <summary>
        /// 72.获取指定族类型定义数据组
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyID">族唯一标识</param>
        public List<DbFamilyTypeData> GetFamilyTypeDatas(XDataTypes xdataType, String strFamilyID)
        {
            // Returns the types of family strFamilyID as an entity list from the selected bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeDatas(xdataType, strFamilyID);
            }
            return dataBus.GetFamilyTypeDatas(xdataType, strFamilyID);
        }
        /// <summary>
        /// 73.获取族类型定义数据集(包括类别，名称)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyType_ID">族类型唯一标识ID</param>
        public DataTable GetFamilyTypeInfo(XDataTypes xdataType, String strFamilyType_ID)
        {
            // Returns the DataTable form of one type lookup.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeInfo(xdataType,strFamilyType_ID);
            }
            return dataBus.GetFamilyTypeInfo(xdataType,strFamilyType_ID); 
        }
        /// <summary>
        /// 73.获取指定上级の族类型定义数据集(包括类别，名称)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyID">族唯一标识ID</param>
        public DataTable GetFamilyTypeInfos(XDataTypes xdataType, String strFamilyID)
        {
            // Returns the DataTable of all types under one family in the chosen store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeInfos(xdataType,strFamilyID);
            }
            return dataBus.GetFamilyTypeInfos(xdataType,strFamilyID); 
        }
                /// <summary>
        /// 63.获取族类型参数集(包括类别，名称)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyType_ID">族类型唯一标识ID</param>
        public DataTable GetFamilyTypeParamInfos(XDataTypes xdataType, String strFamilyType_ID)
        {
            // Keyed by the type ID only. GetFamilyTypeParams below takes both the family ID and
            // the type ID.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeParamInfos(xdataType, strFamilyType_ID);
            }
            return dataBus.GetFamilyTypeParamInfos(xdataType, strFamilyType_ID); 
        }
        /// <summary>
        /// 74.获取族类型参数集(包括类别，名称)
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyID">族唯一标识ID</param>
        /// <param name="strFamilyTypeID">族类型唯一标识ID</param>
        public DataTable GetFamilyTypeParams(XDataTypes xdataType, String strFamilyID, String strFamilyTypeID)
        {
            // Both IDs are passed on in order (family, then type) to the routed bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeParams(xdataType, strFamilyID, strFamilyTypeID); 
            }
            return dataBus.GetFamilyTypeParams(xdataType, strFamilyID, strFamilyTypeID);
        }
        /// <summary>
        /// 75.执行Insert或Update指令，保存族类型定义实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">数据实体</param>
        public int SaveFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data)
        {
            // The insert-or-update path for type entities.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.SaveFamilyTypeData(xdataType,data);
            }
            return dataBus.SaveFamilyTypeData(xdataType,data);
        }
        /// <summary>
        /// 76.更新族类型定义
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">数据实体</param>
        public int UpdateFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data)
        {
            // Updates the type entity in the selected store and returns that bus's result.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyTypeData(xdataType,data);
            }
            return dataBus.UpdateFamilyTypeData(xdataType,data);
        }
        #endregion

        #region 13.族类型参数值表
        /// <summary>
        /// 77.普通添加族类型参数值定义
        /// </summary>
        public int AddFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            // Adds one type parameter value to the store picked by xdataType.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.AddFamilyTypeParamValueData(xdataType,data); 
            }
            return dataBus.AddFamilyTypeParamValueData(xdataType, data); 
        }
        /// <summary>
        /// 79.根据数据行创建族类型参数值数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(DataRow dr)
        {
            // Local-first conversion of a DataRow into a parameter value entity.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyTypeParamValueData(dr);
            }
            return dataBus.CreateFamilyTypeParamValueData(dr);
        }
        /// <summary>
        /// 80.根据数据行创建族类型参数值数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(DbDataReader dr)
        {
            // Local-first conversion from a DbDataReader.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyTypeParamValueData(dr);
            }
            return dataBus.CreateFamilyTypeParamValueData(dr); 
        }
        /// <summary>
        /// 81.删除族类型参数值数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strParamDef_ID">族类型参数值唯一标识ID</param>
        /// <param name="strFamilyType_ID">族类型参数值唯一标识ID</param>
        public int DeleteFamilyTypeParamValueData(XDataTypes xdataType, String strParamDef_ID, String strFamilyType_ID)
        {
            // A value is identified by the pair of parameter definition ID and type ID, and both
            // are needed to delete a single value.
            if (xdataType==XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyTypeParamValueData(xdataType, strParamDef_ID, strFamilyType_ID);
            }
            return dataBus.DeleteFamilyTypeParamValueData(xdataType, strParamDef_ID, strFamilyType_ID);
        }
        /// <summary>
        /// 82.删除族类型参数值数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyType_ID">族类型参数值唯一标识ID</param>
        public int DeleteFamilyTypeParamValueDatas(XDataTypes xdataType, String strFamilyType_ID)
        {
            // Takes only the type ID, so the routed bus receives no definition ID and works at the
            // level of the whole type.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyTypeParamValueDatas(xdataType, strFamilyType_ID);
            }
            return dataBus.DeleteFamilyTypeParamValueDatas(xdataType, strFamilyType_ID);
        }


        /// <summary>
        /// 83.获取族类型参数值实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strParamDef_ID">族类型参数值唯一标识ID</param>
        /// <param name="strFamilyType_ID">族类型参数值唯一标识ID</param>
        public DbFamilyTypeParamVData GetFamilyTypeParamValueData(XDataTypes xdataType, String strParamDef_ID,
            String strFamilyType_ID)
        {
            // Both IDs are passed on to the selected bus to fetch a single value entity.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeParamValueData(xdataType,strParamDef_ID,strFamilyType_ID);
            }
            return dataBus.GetFamilyTypeParamValueData(xdataType,strParamDef_ID,strFamilyType_ID);
        }
        /// <summary>
        /// 83.获取指定上级の族类型参数值实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyType_ID">族类型参数值唯一标识ID</param>
        public List<DbFamilyTypeParamVData> GetFamilyTypeParamValueDatas(XDataTypes xdataType, String strFamilyType_ID)
        {
            // Keyed by the type ID alone; returns a list from the routed bus.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeParamValueDatas(xdataType, strFamilyType_ID);
            }
            return dataBus.GetFamilyTypeParamValueDatas(xdataType, strFamilyType_ID); 
        }
        /// <summary>
        /// 84.获取族类型参数值信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strParamDef_ID">族类型参数值唯一标识ID</param>
        /// <param name="strFamilyType_ID">族类型参数值唯一标识ID</param>
        public DataTable GetFamilyTypeParamValueInfo(XDataTypes xdataType, String strParamDef_ID, String strFamilyType_ID)
        {
            // The DataTable form of the single-value lookup by definition ID and type ID.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeParamValueInfo(xdataType, strParamDef_ID, strFamilyType_ID);
            }
            return dataBus.GetFamilyTypeParamValueInfo(xdataType, strParamDef_ID, strFamilyType_ID);
        }
        /// <summary>
        /// 84.获取指定上级の族类型参数值信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyType_ID">族类型参数值唯一标识ID</param>
        public DataTable GetFamilyTypeParamValueInfos(XDataTypes xdataType, String strFamilyType_ID)
        {
            // The DataTable form of the per-type lookup.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyTypeParamValueInfos(xdataType, strFamilyType_ID);
            }
            return dataBus.GetFamilyTypeParamValueInfos(xdataType, strFamilyType_ID);
        }
        /// <summary>
        /// 85.执行Insert或Update指令，保存族类型参数值实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族类型参数值实体</param>
        public int SaveFamilyTypeParamValueInfo(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            // The insert-or-update path for parameter values.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.SaveFamilyTypeParamValueInfo(xdataType,data); 
            }
            return dataBus.SaveFamilyTypeParamValueInfo(xdataType, data);
        }
        /// <summary>
        /// 86.更新族类型参数值
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族类型参数值实体</param>
        public int UpdateFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            // Updates one value entity in the store chosen by xdataType.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyTypeParamValueData(xdataType,data);
            }
            return dataBus.UpdateFamilyTypeParamValueData(xdataType,data);

        }
        #endregion

        #region 11.族文件表
        /// <summary>
        /// 87.普通添加族文件
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族文件实体</param>
        public int AddFamilyFileData(XDataTypes xdataType, DbFamilyFileData data)
        {
            // Adds one family file record to the routed store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.AddFamilyFileData(xdataType,data);
            }
            return dataBus.AddFamilyFileData(xdataType,data); 
        }
        /// <summary>
        /// 89.检查族文件名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strName">文件名</param>
        public bool CheckFamilyFileNameExists(XDataTypes xdataType,String strName)
        {
            // Checks the name in the selected store only.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyFileNameExists(xdataType, strName); 
            }
            return dataBus.CheckFamilyFileNameExists(xdataType, strName);
        }
        /// <summary>
        /// 89.检查族文件名称是否已存在
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strName">服务器相对文件名</param>
        /// <param name="strID">族唯一标识ID</param>
        public bool CheckFamilyFileNameExists(XDataTypes xdataType, String strName, String strID)
        {
            // The overload with strID passes it on to the routed bus together with the name.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.CheckFamilyFileNameExists(xdataType, strName, strID); 
            }
            return dataBus.CheckFamilyFileNameExists(xdataType, strName, strID);
        }
        /// <summary>
        /// 90.根据数据行创建族数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyFileData CreateFamilyFileData(DataRow dr)
        {
            // Local-first conversion of a DataRow into a file entity.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyFileData(dr);
            }
            return dataBus.CreateFamilyFileData(dr); 
        }
        /// <summary>
        /// 91.根据数据行创建族文件数据实体
        /// </summary>
        /// <param name="dr">数据行</param>
        public DbFamilyFileData CreateFamilyFileData(DbDataReader dr)
        {
            // Local-first conversion from a DbDataReader.
            if (dataBusLite != null)
            {
                return dataBusLite.CreateFamilyFileData(dr);
            }
            return dataBus.CreateFamilyFileData(dr); 
        }
        /// <summary>
        /// 90.删除分类目录内置族文件
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strClassID">分类目录分类ID</param>
        /// <param name="dataService">文件服务器数据服务</param>
        public String DeleteClassData(XDataTypes xdataType, String strClassID, IFileService dataService)
        {
            // The IFileService is passed on to the bus along with the class ID, and the string
            // result of the bus call is returned unchanged.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteClassData(xdataType, strClassID, dataService); 
            }
            return dataBus.DeleteClassData(xdataType, strClassID, dataService);
        }
        /// <summary>
        /// 90.删除族数据
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="listFamilyIDs">族唯一标识ID</param>
        /// <param name="dataService">文件服务器数据服务</param>
        public String DeleteFamilyDatas(XDataTypes xdataType, String[] listFamilyIDs, IFileService dataService, bool transaction, bool deleteFileRecordAndServerFile)
        {
            // Both boolean flags and the file service are passed on as they are. The chosen bus
            // decides how to use them and produces the returned string.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyDatas(xdataType, listFamilyIDs, dataService, transaction, deleteFileRecordAndServerFile); 
            }
            return dataBus.DeleteFamilyDatas(xdataType, listFamilyIDs, dataService,transaction,deleteFileRecordAndServerFile);
        }
        /// <summary>
        /// 91.删除族文件
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public int DeleteFamilyFileData(XDataTypes xdataType, String strFamily_ID)
        {
            // Deletes the file records of one family in the selected store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyFileData(xdataType,strFamily_ID); 
            }
            return dataBus.DeleteFamilyFileData(xdataType,strFamily_ID); 
        }
        /// <summary>
        /// 91.删除族文件
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        /// <param name="strSerialNo">编号</param>
        public int DeleteFamilyFileData(XDataTypes xdataType, String strFamily_ID, String strSerialNo)
        {
            // The three-argument form also passes strSerialNo, so the bus can target one file of
            // the family.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DeleteFamilyFileData(xdataType, strFamily_ID, strSerialNo);
            }
            return dataBus.DeleteFamilyFileData(xdataType, strFamily_ID, strSerialNo);
        }
        /// <summary>
        /// 92.获取指定分类的族文件实体集
        /// </summary>
        /// <param name="dbClass">分类目录实体类</param>
        /// <param name="items">族文件实体集</param>
        public void GetClassDownloadInfos(DbClassData dbClass, out Dictionary<DbClassData, DbFamilyFileData[]> items)
        {
            // The store is read from dbClass.XDataType, so a null dbClass throws before any bus
            // call. Both branches pass items on as the out argument, so it is always assigned by
            // the bus that runs.
            if (dbClass.XDataType == XDataTypes.Local)
            {
                dataBusLite.GetClassDownloadInfos(dbClass, out items); 
            }
            else
                dataBus.GetClassDownloadInfos(dbClass, out items);
        }
        /// <summary>
        /// 93.获取族文件实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        /// <param name="strSerialNo">族文件标识ID</param>
        public DbFamilyFileData GetFamilyFileData(XDataTypes xdataType, String strFamily_ID, String strSerialNo)
        {
            // Looks up a single file by family ID and serial number in the routed store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileData(xdataType, strFamily_ID, strSerialNo);
            }
            return dataBus.GetFamilyFileData(xdataType, strFamily_ID, strSerialNo);
        }
        /// <summary>
        /// 93.获取指定族集下载信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="familyIds">族唯一标识ID</param>
        public List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, DbFamilyData[] familyIds)
        {
            // The entity-array overload passes DbFamilyData objects to the bus; a String overload
            // and a String[] overload follow.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileDatas(xdataType,familyIds);
            }
            return dataBus.GetFamilyFileDatas(xdataType,familyIds); 
        }
        /// <summary>
        /// 93.获取指定族集下载信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyId">族唯一标识ID</param>
        public List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, String strFamilyId)
        {
            // The single family ID overload returns the chosen bus's list.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileDatas(xdataType,strFamilyId);
            }
            return dataBus.GetFamilyFileDatas(xdataType,strFamilyId); 
        }

        /// <summary>
        /// 93.获取指定族集下载信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="familyIds">族唯一标识ID</param>
        public List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, String[] familyIds)
        {
            // The string-array overload passes the IDs on to the routed bus unchanged.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileDatas(xdataType,familyIds);
            }
            return dataBus.GetFamilyFileDatas(xdataType,familyIds); 
        }
        /// <summary>
        /// 94.获取族文件拓展名信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        public DataTable GetFamilyFileExtends(XDataTypes xdataType)
        {
            // Returns the routed bus's DataTable of file extension information.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileExtends(xdataType);
            }
            return dataBus.GetFamilyFileExtends(xdataType); 
        }
        /// <summary>
        /// 94.获取族文件信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        /// <param name="strSerialNo">族文件标识ID</param>
        public DataTable GetFamilyFileInfo(XDataTypes xdataType, String strFamily_ID, String strSerialNo)
        {
            // The DataTable form of the single-file lookup by family ID and serial number.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileInfo(xdataType, strFamily_ID, strSerialNo); 
            }
            return dataBus.GetFamilyFileInfo(xdataType, strFamily_ID, strSerialNo);
        }
        /// <summary>
        /// 94.获取族文件信息集
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        public DataTable GetFamilyFileInfos(XDataTypes xdataType)
        {
            // Unfiltered: every file row in the selected store.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileInfos(xdataType);
            }
            return dataBus.GetFamilyFileInfos(xdataType); 
        }
        /// <summary>
        /// 94.获取指定族集文件信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyId">族唯一标识ID</param>
        public DataTable GetFamilyFileInfos(XDataTypes xdataType, String strFamilyId)
        {
            // Limited to the files of one family.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileInfos(xdataType, strFamilyId); 
            }
            return dataBus.GetFamilyFileInfos(xdataType, strFamilyId);
        }
              /// <summary>
        /// 94.获取指定族集文件信息
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="familyIds">族唯一标识ID</param>
        public DataTable GetFamilyFileInfos(XDataTypes xdataType, String[] familyIds)
        {
            // Limited to the families whose IDs are in the array.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.GetFamilyFileInfos(xdataType, familyIds); 
            }
            return dataBus.GetFamilyFileInfos(xdataType, familyIds);
        }
        /// <summary>
        /// 95.执行Insert或Update指令，保存族文件实体
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族文件实体</param>
        public int SaveFamilyFileData(XDataTypes xdataType, DbFamilyFileData data)
        {
            // The insert-or-update path for file entities.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.SaveFamilyFileData(xdataType, data); 
            }
            return dataBus.SaveFamilyFileData(xdataType, data);
        }
        /// <summary>
        /// 24.发送族文件到历史文件目录
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strFamilyID">元族ID</param>
        /// <param name="strNewFamilyID">新族ID</param>
        public string SendFamilyIntoHistory(XDataTypes xdataType, String strFamilyID, out string strNewFamilyID)
        {
            // The out parameter is filled by whichever bus runs; this method returns the bus's
            // string result and sets no value of its own.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.SendFamilyIntoHistory(xdataType, strFamilyID,out strNewFamilyID);
            }
            return dataBus.SendFamilyIntoHistory(xdataType, strFamilyID, out  strNewFamilyID); 
        }
        /// <summary>
        /// 95.更新族文件目录级别。服务器相对路径
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族文件实体</param>
        public int UpdateFamilyFileData(XDataTypes xdataType, DbFamilyFileData data)
        {
            // Updates the file record in the selected store and returns that bus's int.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyFileData(xdataType, data);
            }
            return dataBus.UpdateFamilyFileData(xdataType, data);
        }
        /// <summary>
        /// 95.更新族文件下载次数
        /// </summary>
        /// <param name="familyFileEntiies">族文件实体数组</param>
        public int UpdateFamilyFileDownloadTimes(DbFamilyFileData[] familyFileEntiies)
        {
            // Only the first element's XDataType picks the bus, and the whole array goes to it. An
            // empty array makes the index throw IndexOutOfRangeException, and a null array throws
            // NullReferenceException.
            if (familyFileEntiies[0].XDataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyFileDownloadTimes(familyFileEntiies);
            }
            return dataBus.UpdateFamilyFileDownloadTimes(familyFileEntiies); 
        }
        /// <summary>
        /// 95.更新族文件下载次数
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="familyFileEntiies">族文件实体数组</param>
        public int UpdateFamilyFileDownloadTimes(XDataTypes xdataType, DbFamilyFileData[] familyFileEntiies)
        {
            // This overload takes the store explicitly, so the elements' own XDataType values play
            // no part in the routing.
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyFileDownloadTimes(xdataType,familyFileEntiies);
            }
            return dataBus.UpdateFamilyFileDownloadTimes(xdataType, familyFileEntiies);
        }
        /// <summary>
        /// 95.更新族文件缩略图
        /// </summary>
        /// <param name="xdataType">数据类型</param>
        /// <param name="data">族文件实体</param>
        public int UpdateFamilyFilePictures(XDataTypes xdataType, DbFamilyFileData data)
        {
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.UpdateFamilyFilePictures(xdataType, data);
            }
            return dataBus.UpdateFamilyFilePictures(xdataType, data);
        }
        #endregion

        #region 14.服务器族文件锁记录表
        /// <summary>
        /// 建立族文件记录(只操作一条记录)
        /// </summary>
        /// <param name="data">族文件锁实体</param>
        public int AddFamilyLockedData(DbFamilyLockedData data)
        {
            // Lock records exist only on the server bus. None of the lock methods reads the local
            // bus.
            return dataBus.AddFamilyLockedData(data);
        }

        /// <summary>
        /// 检查族文件名称是否已存在
        /// </summary>
        /// <param name="strName">名称</param>
        public bool CheckFamilyLockedNameExists(string strName)
        {
            // The name check runs only against the server's lock table.
            return dataBus.CheckFamilyLockedNameExists(strName);
        }

        /// <summary>
        /// 检查族文件名称是否已存在
        /// </summary>
        /// <param name="strName">名称</param>
        /// <param name="strID">唯一标识ID</param>
        public bool CheckFamilyLockedNameExists(string strName, string strID)
        {
            // The two-argument form also passes strID on to the server bus.
            return dataBus.CheckFamilyLockedNameExists(strName, strID);
        }

        /// <summary>
        /// 删除族文件
        /// </summary>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public int DeleteFamilyLockedData(string strFamily_ID)
        {
            // Removes the lock rows for strFamily_ID on the server and returns its count.
            return dataBus.DeleteFamilyLockedData(strFamily_ID);
        }

        /// <summary>
        /// 获取族文件记录(只操作一条记录)
        /// </summary>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public DbFamilyLockedData GetFamilyLockedData(string strFamily_ID)
        {
            // Returns the server's lock entity for the family.
            return dataBus.GetFamilyLockedData(strFamily_ID);
        }

        /// <summary>
        /// 获取族文件信息
        /// </summary>
        /// <param name="strFamily_ID">族唯一标识ID</param>
        public DataTable GetFamilyLockedInfo(string strFamily_ID)
        {
            // The DataTable form of the lock lookup for one family.
            return dataBus.GetFamilyLockedInfo(strFamily_ID);
        }

        /// <summary>
        /// 获取族文件信息
        /// </summary>
        public DataTable GetFamilyLockedInfos()
        {
            // Returns every lock row on the server.
            return dataBus.GetFamilyLockedInfos();
        }

        /// <summary>
        /// 保存族文件记录
        /// </summary>
        /// <param name="data">族文件锁实体</param>
        public int SaveFamilyLockedData(DbFamilyLockedData data)
        {
            // The insert-or-update path for a lock entity on the server.
            return dataBus.SaveFamilyLockedData(data);
        }

        /// <summary>
        /// 保存族文件记录
        /// </summary>
        /// <param name="strFamilyID">族唯一标识ID</param>
        /// <param name="xdataType">数据类型</param>
        /// <param name="strUsrID">用户ID</param>
        /// <param name="strClientFullFileName">客户端文件全名</param>
        public int SaveFamilyLockedData(string strFamilyID, XDataTypes xdataType, string strUsrID, string strClientFullFileName)
        {
            // xdataType is passed on to the server bus as data, not used as a routing switch, so
            // even XDataTypes.Local goes to the server.
            return dataBus.SaveFamilyLockedData(strFamilyID,xdataType,strUsrID,strClientFullFileName);
        }

        /// <summary>
        /// 更新族文件记录
        /// </summary>
        /// <param name="data">族文件锁实体</param>
        public int UpdateFamilyLockedData(DbFamilyLockedData data)
        {
            return dataBus.UpdateFamilyLockedData(data);

        }
        #endregion

        #region ITransaction 成员

        /// <summary>
        /// 指示事务是否已启动
        /// </summary>
        public bool IsStarted
        {
            // Reflects only the server bus's DataAccess. A transaction started through
            // BeginTransaction(XDataTypes.Local) does not show here; use GetIsStarted for that.
            get { return dataBus.DataAccess.IsStarted; }
        }
        /// <summary>
        /// 启动事务
        /// </summary>
        public void BeginTransaction()
        {
            // The parameterless transaction members all act on the server bus's DataAccess, and
            // the dataBus property is read again on each call. Begin and the matching Commit or
            // Rollback therefore reach the same object only while ManageObjects.SqlFamilyBus stays
            // the same between them.
            dataBus.DataAccess.BeginTransaction();
        }

        /// <summary>
        /// 启动带有指定IsolationLevel值的事务。
        /// </summary>
        /// <param name="isolationLevel">System.Data.IsolationLevel 值之一。</param>
        public void BeginTransaction(IsolationLevel isolationLevel)
        {
            // The isolationLevel is passed on unchanged to the server DataAccess.
            dataBus.DataAccess.BeginTransaction(isolationLevel);
        }
        /// <summary>
        /// 提交事务
        /// </summary>
        public void CommitTransaction()
        {
            // Commits on the server DataAccess; work done through the local bus is not affected.
            dataBus.DataAccess.CommitTransaction();
        }
        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollbackTransaction()
        {
            // Rolls back on the server DataAccess only.
            dataBus.DataAccess.RollbackTransaction();
        }

        #endregion

        #region IDataAccessor 成员

        /// <summary>
        /// 数据访问接口
        /// </summary>
        public IDataAccess DataAccess
        {
            // Returns the server bus's DataAccess. GetDataAccess(XDataTypes.Local) is the way to
            // reach the local one.
            get { return dataBus.DataAccess; }
        }

        #endregion

        #region IDisposable 成员
        /// <summary>释放由本实例使用的所有资源。</summary>
        public void Dispose()
        {
        }

        #endregion

        #region IDataBase 成员


        /// <summary>
        /// The per-store form of IsStarted. It uses the same Local versus everything-else split as
        /// the data methods, so a caller can check the store it is actually writing to.
        /// </summary>
        public bool GetIsStarted(XDataTypes xdataType)
        {
            if (xdataType==XDataTypes.Local)
            {
                return dataBusLite.DataAccess.IsStarted;
            }
            return dataBus.DataAccess.IsStarted;
        }

        /// <summary>
        /// Starts a transaction on the selected store's DataAccess only. Work on the other bus,
        /// such as the local half of AddServerData, stays outside it.
        /// </summary>
        public void BeginTransaction(XDataTypes xdataType)
        {
           if (xdataType==XDataTypes.Local)
            {
                dataBusLite.DataAccess.BeginTransaction();
            }
            else
                dataBus.DataAccess.BeginTransaction();
        }

        /// <summary>
        /// As above, with the isolation level passed on to the chosen DataAccess.
        /// </summary>
        public void BeginTransaction(XDataTypes xdataType, IsolationLevel isolationLevel)
        {
            if (xdataType == XDataTypes.Local)
            {
                dataBusLite.DataAccess.BeginTransaction(isolationLevel);
            }
            else
                dataBus.DataAccess.BeginTransaction(isolationLevel);
        }

        /// <summary>
        /// Must be given the same XDataTypes value used to begin, otherwise the commit reaches the
        /// other store's DataAccess and the open transaction stays pending.
        /// </summary>
        public void CommitTransaction(XDataTypes xdataType)
        {
           if (xdataType == XDataTypes.Local)
            {
                dataBusLite.DataAccess.CommitTransaction();
            }
            else
                dataBus.DataAccess.CommitTransaction();
        }

        /// <summary>
        /// Rolls back on the DataAccess picked by xdataType. Only changes made through that bus
        /// during its transaction are undone.
        /// </summary>
        public void RollbackTransaction(XDataTypes xdataType)
        {
            if (xdataType == XDataTypes.Local)
            {
                dataBusLite.DataAccess.RollbackTransaction();
            }
            else
                dataBus.DataAccess.RollbackTransaction();
        }

        /// <summary>
        /// Hands out the DataAccess of the store picked by xdataType, for callers that need to run
        /// commands beyond the methods offered here.
        /// </summary>
        public IDataAccess GetDataAccess(XDataTypes xdataType)
        {
            if (xdataType == XDataTypes.Local)
            {
                return dataBusLite.DataAccess;
            }
            return dataBus.DataAccess;
        }
        #endregion
    }
}
