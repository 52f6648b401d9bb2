/*
 * Declares the data-access contracts for a family library. IDataBase is one large store covering
 * servers, classes, families, parameter definitions, family types, their parameter values, family
 * files and locks, and most of its calls take an XDataTypes argument. IStandDataBase holds its
 * XDataTypes as a property and offers a smaller set of calls that return bool. Both interfaces are
 * transactional and disposable, so the caller owns each instance's disposal. Rows come back either
 * as a DataTable or as entities built from a DataRow or a DbDataReader, the same mapping that
 * IDataBuilder<T> describes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.DotNetDll.DataService;
using ZENTANOR.RevitBaseDll;
namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// Values are explicit (Add 0, Update 1, Delete 2), so any code that stores or compares them as
    /// integers depends on these numbers staying fixed.
    /// </summary>
    public enum OperateOptions
    { 
        Add=0,
        Update=1,
        Delete=2
    }

    /// <summary>
    /// Marked [Flags], yet Project is 3, the bitwise OR of SqlSever (1) and SQLite (2).
    /// HasFlag(XDbTypes.SQLite) is therefore true for Project as well, so tell the three apart with
    /// ==, not with flag tests.
    /// </summary>
    [Flags]
    public enum XDbTypes
    {
        /// <summary>
        /// Sql Sever
        /// </summary>
        SqlSever = 1,

        /// <summary>
        /// SQLite
        /// </summary>
        SQLite = 2,

        /// <summary>
        /// Project本地Access
        /// </summary>
        Project = 3,
    }


    /// <summary>
    /// Extends DataAccess.ITransaction and IDisposable, so every store carries the transaction
    /// members and must be disposed by its owner. Within each commented group, the Info-style
    /// members return a raw DataTable, the Data-style members return entities, and Create*Data
    /// turns a single row into an entity.
    /// </summary>
    public interface IDataBase:DataAccess.ITransaction,IDisposable
    {
        XDbTypes XDbType { get; }
        int AddServerData(DbServerData data);
        bool CheckServerNameExists(string strName, string strID);
        DbServerData CreateServerInfoData(DataRow dr);
        int DeleteServerData(string strServer_ID);
        /// <summary>
        /// This is the only server member that takes an XDataTypes, and it returns a single
        /// DbServerData. GetFamilySavePathEntities and GetFamilySavePaths take no argument and
        /// return save paths as an array or as a DataTable.
        /// </summary>
        DbServerData GetFamilySavePath(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType);
        DbServerData[] GetFamilySavePathEntities();
        DataTable GetFamilySavePaths();
        DataTable GetServerInfo(string strServer_ID);
        int SaveServerData(DbServerData data);
        int UpdateServerData(DbServerData data);
        //Class
        List<DbTCategoryData> GetDbTCategoryDatas(XDataTypes xdataType);
        int AddClassData(XDataTypes xdataType, DbClassData data);
        bool CheckClassNameExists(XDataTypes xdataType, string strSuperID, string strClassName);
        bool CheckClassNameExists(XDataTypes xdataType, string strSuperID, string strClassName, string strClassID);
        DbClassData CreateClassData(DataRow dr);
        /// <summary>
        /// This reader overload maps the reader's current row, so Read must already have returned
        /// true. DbDataReader exposes no column values before that.
        /// </summary>
        DbClassData CreateClassData(System.Data.Common.DbDataReader dr);
        DbClassData ExistsClassPath(XDataTypes xdataType, string strClassPath);
        DbClassData[] GetALLClassDatas(XDataTypes xdataType, string strClassID);
        List<DbClassData> GetParentClassDatas(XDataTypes xdataType, string strClassID);
        DbClassData GetClassData(XDataTypes xdataType, string strClassID);
        List<DbClassData> GetClassDatas(XDataTypes xdataType, string strSuperID);
        List<DbClassData> GetClassDatasByGroup(XDataTypes xdataType, int intGroup);
        DataTable GetClassInfo(XDataTypes xdataType, string strClassID);
        string GetClassPath(XDataTypes xdataType, string strClassID);
        DataTable GetClassPathById(XDataTypes xdataType, string strClassID);
        DataTable GetClassPaths(XDataTypes xdataType);
        DataTable GetClassPaths(XDataTypes xdataType, string strSuperID);
        DataTable GetClasss(XDataTypes xdataType, string strSuperID);
        DbClassData GetClassData(XDataTypes xdataType, string strSuperID, string strClassName);
        DataTable GetClass(XDataTypes xdataType, string strSuperID, string strClassName);
        string GetCnName(string strUserID);
        DataTable QueryClassies(XDataTypes xdataType, string strZentanorCategory, string strClassName);
        int SaveClassData(XDataTypes xdataType, DbClassData data);
        int UpdateClassData(XDataTypes xdataType, DbClassData data);
        /// <summary>
        /// These four overloads share the XDataTypes argument and differ in what else they take:
        /// nothing, an array of DbClassData, one class ID, or an array of class IDs.
        /// UpdateClassLevelSQLite takes the ID array alone, with no XDataTypes.
        /// </summary>
        void UpdateClassLevel(XDataTypes xdataType);
        void UpdateClassLevel(XDataTypes xdataType, DbClassData[] classIds);
        void UpdateClassLevel(XDataTypes xdataType, string classId);
        void UpdateClassLevel(XDataTypes xdataType, string[] classIds);
        void UpdateClassLevelSQLite(string[] classIds);
        //Family
        int AddFamilyData(XDataTypes xdataType, DbFamilyData data);
        bool CheckFamilyNameExists(XDataTypes xdataType, string strClassID, string strFamilyName);
        bool CheckFamilyNameExists(XDataTypes xdataType, string strClassID, string strFamilyName, string strFamilyID);
        /// <summary>
        /// CheckFamilyNameExists2 takes no class ID, unlike CheckFamilyNameExists, so no argument
        /// narrows its check to one class.
        /// </summary>
        bool CheckFamilyNameExists2(XDataTypes xdataType, string strFamilyName);
        bool CheckFamilyNameExists2(XDataTypes xdataType, string strFamilyName, string strFamilyID);
        DbFamilyData CreateFamilyData(DataRow dr);
        /// <summary>
        /// This overload maps a whole DataTable to a List&lt;DbFamilyData&gt; instead of returning
        /// one entity.
        /// </summary>
        List<DbFamilyData> CreateFamilyData(DataTable table);
        DbFamilyData CreateFamilyData(System.Data.Common.DbDataReader dr);
        int DeleteFamilyData(XDataTypes xdataType, string strFamily_ID);
        DbFamilyData GetFamilyData(XDataTypes xdataType, string strFamily_ID);
        List<DbFamilyData> GetFamilyDatas(XDataTypes xdataType, string strClassID);
        List<DbFamilyData> GetFamilyHistoryDatas(string strOwnerFamilyID);
        string GetFamilyId(XDataTypes xdataType, string strShortClientFile);
        DataTable GetFamilyInfo(XDataTypes xdataType, string strFamily_ID);
        DataTable GetFamilys(XDataTypes xdataType);
        DataTable GetFamilys(XDataTypes xdataType, string strClassID);
        /// <summary>
        /// This overload and QueryFamilyDatas carry their criteria inside the QueryData object and
        /// take no separate XDataTypes. The other QueryFamilies overload takes XDataTypes, a level
        /// ID and a keyword string.
        /// </summary>
        DataTable QueryFamilies(QueryData queryData);
        DataTable QueryFamilies(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strLevelID, string strKeywords);
        List<DbFamilyData> QueryFamilyDatas(QueryData queryData);
        int SaveFamilyData(XDataTypes xdataType, DbFamilyData data);
        int UpdateFamilyData(XDataTypes xdataType, DbFamilyData data);
        /// <summary>
        /// Updates directly from an ID, a name and an int category value, without building a
        /// DbFamilyData entity.
        /// </summary>
        int UpdateFamilyData(XDataTypes xdataType, string strFamilyID, string strFamilyName, int intInCategory);


        //FamilyParamDef
        int AddFamilyParamDefData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyParamDefData data);
        bool CheckFamilyParamDefNameExists(XDataTypes xdataType, string strName);
        bool CheckFamilyParamDefNameExists(XDataTypes xdataType, string strName, string strID);
        DbFamilyParamDefData CreateFamilyParamDefData(DataRow dr);
        DbFamilyParamDefData CreateFamilyParamDefData(System.Data.Common.DbDataReader dr);
        int DeleteFamilyParamDefData(XDataTypes xdataType, string strParamDef_ID);
        DbFamilyParamDefData GetFamilyParamDefData(XDataTypes xdataType, string strParamDef_ID);
        List<DbFamilyParamDefData> GetFamilyParamDefDatas(XDataTypes xdataType, string strFamily_ID);
        DataTable GetFamilyParamDefInfo(XDataTypes xdataType, string strParamDef_ID);
        DataTable GetFamilyParamDefInfos(XDataTypes xdataType);
        DataTable GetFamilyParamDefInfos(XDataTypes xdataType, string strFamily_ID);
        int SaveFamilyParamDefInfo(XDataTypes xdataType, DbFamilyParamDefData data);
        int UpdateFamilyParamDefData(XDataTypes xdataType, DbFamilyParamDefData data);

        //FamilyType
        int AddFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data);
        /// <summary>
        /// Takes the type name, the type's own ID and the family ID together in a single signature,
        /// where the other name checks split the ID into a second overload.
        /// </summary>
        bool CheckFamilyTypeNameExists(XDataTypes xdataType, string strFamilyTypeName, string strFamilyType_ID, string strFamily_ID);
        DbFamilyTypeData CreateFamilyTypeData(DataRow dr);
        DbFamilyTypeData CreateFamilyTypeData(System.Data.Common.DbDataReader dr);
        int DeleteFamilyTypeData(XDataTypes xdataType, string strFamilyType_ID);
        DataTable GetFamilyParamDefInfos2(XDataTypes xdataType, string strFamily_ID);
        int GetFamilyParamDefInfosCount(XDataTypes xdataType, string strFamily_ID);
        DbFamilyTypeData GetFamilyTypeData(XDataTypes xdataType, string strFamilyType_ID);
        List<DbFamilyTypeData> GetFamilyTypeDatas(XDataTypes xdataType, string strFamilyID);
        DataTable GetFamilyTypeInfo(XDataTypes xdataType, string strFamilyType_ID);
        DataTable GetFamilyTypeInfos(XDataTypes xdataType, string strFamilyID);
        DataTable GetFamilyTypeParamInfos(XDataTypes xdataType, string strFamilyType_ID);
        DataTable GetFamilyTypeParams(XDataTypes xdataType, string strFamilyID, string strFamilyTypeID);
        int SaveFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data);
        int UpdateFamilyTypeData(XDataTypes xdataType, DbFamilyTypeData data);


        //FamilyTypeParamValue
        int AddFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data);
        DbFamilyTypeParamVData CreateFamilyTypeParamValueData(DataRow dr);
        DbFamilyTypeParamVData CreateFamilyTypeParamValueData(System.Data.Common.DbDataReader dr);
        /// <summary>
        /// A single parameter value is addressed by a parameter definition ID together with a
        /// family type ID. DeleteFamilyTypeParamValueDatas takes only the type ID.
        /// </summary>
        int DeleteFamilyTypeParamValueData(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID);
        int DeleteFamilyTypeParamValueDatas(XDataTypes xdataType, string strFamilyType_ID);
        DbFamilyTypeParamVData GetFamilyTypeParamValueData(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID);
        List<DbFamilyTypeParamVData> GetFamilyTypeParamValueDatas(XDataTypes xdataType, string strFamilyType_ID);
        DataTable GetFamilyTypeParamValueInfo(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID);
        DataTable GetFamilyTypeParamValueInfos(XDataTypes xdataType, string strFamilyType_ID);
        int SaveFamilyTypeParamValueInfo(XDataTypes xdataType, DbFamilyTypeParamVData data);
        int UpdateFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data);

        //FamilyFile
        int AddFamilyFileData(XDataTypes xdataType, DbFamilyFileData data);
        bool CheckFamilyFileNameExists(XDataTypes xdataType, string strName);
        bool CheckFamilyFileNameExists(XDataTypes xdataType, string strName, string strID);
        DbFamilyFileData CreateFamilyFileData(DataRow dr);
        DbFamilyFileData CreateFamilyFileData(System.Data.Common.DbDataReader dr);
        /// <summary>
        /// DeleteClassData and DeleteFamilyDatas return a string instead of an int and must be
        /// given an IFileService along with the database. DeleteFamilyDatas also takes the
        /// transaction and deleteFileRecordAndServerFile bools, and the interface supplies no
        /// defaults for them.
        /// </summary>
        string DeleteClassData(XDataTypes xdataType, string strClassID, IFileService dataService);
        string DeleteFamilyDatas(XDataTypes xdataType, string[] listFamilyIDs, IFileService dataService, bool transaction, bool deleteFileRecordAndServerFile);
        int DeleteFamilyFileData(XDataTypes xdataType, string strFamily_ID);
        /// <summary>
        /// A family file is addressed by a family ID plus a serial number; the two-argument
        /// overload passes only the family ID.
        /// </summary>
        int DeleteFamilyFileData(XDataTypes xdataType, string strFamily_ID, string strSerialNo);
        /// <summary>
        /// Results come back only through the out dictionary, which maps each DbClassData key to an
        /// array of DbFamilyFileData. Dictionary matches keys by DbClassData's Equals and
        /// GetHashCode, so unless that type overrides them, lookups succeed only with the same key
        /// objects.
        /// </summary>
        void GetClassDownloadInfos(DbClassData dbClass, out Dictionary<DbClassData, DbFamilyFileData[]> items);
        DbFamilyFileData GetFamilyFileData(XDataTypes xdataType, string strFamily_ID, string strSerialNo);
        List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, DbFamilyData[] familyIds);
        List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, string strFamilyId);
        List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, string[] familyIds);
        DataTable GetFamilyFileExtends(XDataTypes xdataType);
        DataTable GetFamilyFileInfo(XDataTypes xdataType, string strFamily_ID, string strSerialNo);
        DataTable GetFamilyFileInfos(XDataTypes xdataType);
        DataTable GetFamilyFileInfos(XDataTypes xdataType, string strFamilyId);
        DataTable GetFamilyFileInfos(XDataTypes xdataType, string[] familyIds);
        int SaveFamilyFileData(XDataTypes xdataType, DbFamilyFileData data);
        /// <summary>
        /// Returns a string and also hands back strNewFamilyID through out, which C# requires every
        /// implementation to assign before returning.
        /// </summary>
        string SendFamilyIntoHistory(XDataTypes xdataType, string strFamilyID, out string strNewFamilyID);
        int UpdateFamilyFileData(XDataTypes xdataType, DbFamilyFileData data);
        /// <summary>
        /// Both overloads take the same array of file entities; only the second adds an XDataTypes.
        /// </summary>
        int UpdateFamilyFileDownloadTimes(DbFamilyFileData[] familyFileEntiies);
        int UpdateFamilyFileDownloadTimes(XDataTypes xdataType, DbFamilyFileData[] familyFileEntiies);
        int UpdateFamilyFilePictures(XDataTypes xdataType, DbFamilyFileData data);

        //FamilyLocked
        int AddFamilyLockedData(DbFamilyLockedData data);
        bool CheckFamilyLockedNameExists(string strName);
        bool CheckFamilyLockedNameExists(string strName, string strID);
        int DeleteFamilyLockedData(string strFamily_ID);
        DbFamilyLockedData GetFamilyLockedData(string strFamily_ID);
        DataTable GetFamilyLockedInfo(string strFamily_ID);
        DataTable GetFamilyLockedInfos();
        int SaveFamilyLockedData(DbFamilyLockedData data);
        /// <summary>
        /// Saves a lock from its parts: family ID, XDataTypes, user ID and the client's full file
        /// name. It is the only locked member that takes an XDataTypes.
        /// </summary>
        int SaveFamilyLockedData(string strFamilyID, XDataTypes xdataType, string strUsrID, string strClientFullFileName);
        int UpdateFamilyLockedData(DbFamilyLockedData data);
    }

    /// <summary>
    /// Maps one row to an entity of a type derived from BaseEntity, from either of the two sources
    /// that the IDataBase Create*Data members also accept.
    /// </summary>
    public interface IDataBuilder<T> where T :ZENTANOR.RevitBaseDll.Componets.BaseEntity
    {
        T Build(System.Data.DataRow dataRow);
        /// <summary>
        /// Reads the reader's current row, so the caller must call Read before Build.
        /// </summary>
        T Build(System.Data.Common.DbDataReader dataReader);
    }

    /// <summary>
    /// Shares IDataBase's transaction and disposal contract, but XDataType belongs to the instance,
    /// so none of its methods take an XDataTypes argument. Every write method reports success as a
    /// bool rather than an int.
    /// </summary>
    public interface IStandDataBase : DataAccess.ITransaction, IDisposable
    {
        XDbTypes XDbType { get; }
        XDataTypes XDataType { get; }
        /// <summary>
        /// Both load methods take a DbClass or DbFamily object and return void, so anything they
        /// load can reach the caller only through that object or through other state.
        /// </summary>
        void LoadDbFamily(ZENTANOR.RevitBaseDll.Componets.DbClass dbClass);
        void LoadFamilyParamsAndTypeParams(ZENTANOR.RevitBaseDll.Componets.DbFamily dbFamily);
        //Class
        DbClassData GetClass(int intGroup);
        DbClassData GetClass(string superID, string strClassName);
        List<DbClassData> GetChildClasies(string strSuperID);
        /// <summary>
        /// Returns a new key as a string, matching the string IDs used throughout both interfaces.
        /// </summary>
        string GetNewKey();
        //Family
        List<DbFamilyData> GetFamilys(string strClassID);
        //FamilyType
        bool AddFamilyType(DbFamilyTypeData dbFamilyType);
        bool UpdateFamilyType(DbFamilyTypeData dbFamilyType);
        bool RomoveFamilyType(string strFamilyTypeID);
        DbFamilyTypeData GetFamilyType(string strFamilyTypeID);
        DbFamilyTypeData GetFamilyType(string strFamilyID, string strTypeName);
        bool ChangeToFirst(DbFamilyTypeData dbFamilyType);
        bool UpdateFamilyTypeOperDate(string strFamilyType_ID);
        List<DbFamilyTypeData> GetFamilyTypies(string strFamilyID);
        //FamilyParamDef
        List<DbFamilyParamDefData> GetFamilyParamDefs(string strFamilyID);
        //FamilyTypeParamValue
        bool AddDbFTypeParamValue(DbFamilyTypeParamVData dbFTypeParamValue);
        bool UpdateDbFTypeParamValue(DbFamilyTypeParamVData dbFTypeParamValue);
        /// <summary>
        /// One overload takes a family type ID alone; the other adds a parameter definition ID, the
        /// same pair GetDbFTypeParamValue uses to address one value.
        /// </summary>
        bool DeleteDbFTypeParamValue(string strFamilyTypeID);
        bool DeleteDbFTypeParamValue(string strFamilyTypeID, string strParamDefID);
        DbFamilyTypeParamVData GetDbFTypeParamValue(string strFamilyTypeID, string strParamDefID);
        List<DbFamilyTypeParamVData> GetDbFTypeParamValues(string strFamilyTypeId);
        //FamilyFile
        DbFamilyFileData GetFamilyFile(string strFamilyID);
        List<DbFamilyFileData> GetFamilyFiles(string strFamilyID);
    }
}
