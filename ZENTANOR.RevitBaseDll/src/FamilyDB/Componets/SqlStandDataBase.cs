/*
 * Implements IStandDataBase for SQL Server by passing each query, write and transaction call on to
 * a SqlFamilyFileBus, with the ServerLocal data type on its data queries and writes. LoadDbFamily
 * builds the object graph for a class. It reads the class's families, attaches each family's file
 * record, then calls LoadFamilyParamsAndTypeParams. That method loads parameter definitions before
 * family types, so that each type's parameter values can be linked to a definition by ID. Write
 * methods turn the bus's affected-row count into a boolean. DbDataEnumable wraps a DbDataReader as
 * a single-pass sequence that builds one entity per row through an IDataBuilder.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ZENTANOR.DotNetDll;

using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.DataAccess;
using System.IO;
using System.Data;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// Sql族文件库数据存储器
    /// </summary>
    public class SqlStandDataBase:IStandDataBase
    {
        /// <summary>
        /// Taken from ManageObjects.SqlFamilyBus when the instance is constructed; every query,
        /// write, key request and transaction in this class goes through this one bus object.
        /// </summary>
        private SqlFamilyFileBus dataBus = ManageObjects.SqlFamilyBus;
        
        #region 类型
        public XDbTypes XDbType
        {
            get { return XDbTypes.SqlSever; }
        }

        /// <summary>
        /// Passed as the first argument of the data queries and writes below, so all of them
        /// address the ServerLocal data.
        /// </summary>
        public XDataTypes XDataType
        {
            get { return XDataTypes.ServerLocal; }
        }

        #endregion

        #region 族文件数据库查询任务
        /// <summary>
        /// 读取数据存储器中为指定的族族库配置对象填充指定的族库包对象
        /// </summary>
        /// <param name="dbClass">族库配置对象</param>
        public void LoadDbFamily(DbClass dbClass)
        {
            // A null or empty result leaves dbClass unchanged.
            List<DbFamilyData> datas = GetFamilys(dbClass.Class_ID);
            if (datas != null && datas.Count > 0)
            {
                foreach (DbFamilyData p in datas)
                {
                    p.ClassInfo = dbClass;
                    // Each family is added to dbClass before its file and parameters are loaded,
                    // so an exception during loading leaves a partly filled family in
                    // dbClass.Familys.
                    dbClass.Familys.Add(p);
                    // Only the record the bus selects with the fixed third argument "0" is read.
                    // FileInfo is assigned in both branches, so a family with no such record gets
                    // null and any earlier value is replaced.
                    DbFamilyFileData fileData = GetFamilyFile(p.Family_ID);
                    if (fileData != null)
                    {
                        p.FileInfo = fileData;
                    }
                    else
                        p.FileInfo = null;
                    LoadFamilyParamsAndTypeParams(p);
                }
            }
        }

        /// <summary>
        /// 读取数据存储器中为指定的族对象填充该族对象的族参数定义，族类型及族类型参数值
        /// </summary>
        /// <param name="dbFamily"></param>
        public void LoadFamilyParamsAndTypeParams(DbFamily dbFamily)
        {
            //初始化ParamDef
            List<DbFamilyParamDefData> dataParams = GetFamilyParamDefs(dbFamily.Family_ID);
            // Definitions must be in place before the types below, because each type parameter
            // value is linked to a definition in this list by ParamDef_ID.
            if (dataParams != null && dataParams.Count > 0)
            {
                foreach (DbFamilyParamDefData p in dataParams)
                {
                    p.FamilyInfo = dbFamily;
                    // Definitions are appended, not replaced, so loading the same family twice
                    // doubles its Parameters.
                    dbFamily.Parameters.Add(p);
                }
            }
            List<DbFamilyTypeData> dataTypes = GetFamilyTypies(dbFamily.Family_ID);
            if (dataTypes != null && dataTypes.Count > 0)
            {
                foreach (DbFamilyTypeData dataType in dataTypes)
                {
                    dataType.FamilyInfo = dbFamily;

                    //初始化TypeParameterValue
                    List<DbFamilyTypeParamVData> dataTPVs = GetDbFTypeParamValues(dataType.FamilyType_ID);
                    if (dataTPVs != null && dataTPVs.Count > 0)
                    {
                        foreach (DbFamilyTypeParamVData p in dataTPVs)
                        {
                            // Find returns the first definition with a matching ParamDef_ID, so
                            // with duplicated definitions the earliest one is linked.
                            DbFamilyParamDef def = dbFamily.Parameters.Find(pa => pa.ParamDef_ID == p.ParamDef_ID);
                            if (def == null)
                            {
                                // A value without a definition aborts the whole load. Types added
                                // earlier stay on dbFamily, while the current type is not added.
                                throw new Exception("类型参数对应的族参数定义不匹配");
                            }
                            p.Definition = def;
                            dataType.TypeParameters.Add(p);
                        }
                    }
                    // The type is attached only after all of its values have been linked.
                    dbFamily.Types.Add(dataType);
                }
            }
        }
        #endregion

        #region 基础操作

        #region ID获取器
        /// <summary>
        /// Key generation is left wholly to the bus; no data type is passed.
        /// </summary>
        public string GetNewKey()
        {
            return dataBus.GetNewKey();
        }
        #endregion



        public DbClassData GetClass(int intGroup)
        {
            List<DbClassData> datas = dataBus.GetClassDatasByGroup(XDataType, intGroup);
            // Only the first class of the group is returned; an empty list gives null.
            if (datas.Count <= 0)
                return null;
            return datas[0];
        }
        public List<DbClassData> GetChildClasies(string strSuperID)
        {
            return dataBus.GetClassDatas(XDataType, strSuperID);
        }
       
        public List<DbFamilyData> GetFamilys(string strClassID)
        {
            return dataBus.GetFamilyDatas(XDataType, strClassID);
        }

        public bool AddFamilyType(DbFamilyTypeData dbFamilyType)
        {
            // Each write reports success as a row count above zero, so a call that affects no row
            // returns false rather than throwing.
            return dataBus.AddFamilyTypeData(XDataType, dbFamilyType)> 0;
        }

        public bool UpdateFamilyType(DbFamilyTypeData dbFamilyType)
        {
            return dataBus.UpdateFamilyTypeData(XDataType, dbFamilyType) > 0;
        }

        public bool RomoveFamilyType(string strFamilyTypeID)
        {
            return dataBus.DeleteFamilyTypeData(XDataType, strFamilyTypeID) > 0;
        }
        public DbFamilyTypeData GetFamilyType(string strFamilyTypeID)
        {
            return dataBus.GetFamilyTypeData(XDataType, strFamilyTypeID);
        }

        public DbFamilyTypeData GetFamilyType(string strFamilyID, string strTypeName)
        {
            return dataBus.GetFamilyTypeData(XDataType, strFamilyID, strTypeName);
        }

        public bool ChangeToFirst(DbFamilyTypeData dbFamilyType)
        {
            return dataBus.ChangeToFirst(XDataType, dbFamilyType);
        }

        public bool UpdateFamilyTypeOperDate(string strFamilyType_ID)
        {
            return dataBus.UpdateFamilyTypeDataOperDate(XDataType, strFamilyType_ID) > 0;
        }

        public List<DbFamilyTypeData> GetFamilyTypies(string strFamilyID)
        {
            return dataBus.GetFamilyTypeDatas(XDataType, strFamilyID);
        }

        public List<DbFamilyParamDefData> GetFamilyParamDefs(string strFamilyID)
        {
            return dataBus.GetFamilyParamDefDatas(XDataType, strFamilyID);
        }

        public bool AddDbFTypeParamValue(DbFamilyTypeParamVData dbFTypeParamValue)
        {
            return dataBus.AddFamilyTypeParamValueData(XDataType, dbFTypeParamValue) > 0;
        }

        public bool UpdateDbFTypeParamValue(DbFamilyTypeParamVData dbFTypeParamValue)
        {
            return dataBus.UpdateFamilyTypeParamValueData(XDataType, dbFTypeParamValue) > 0;
        }

        public bool DeleteDbFTypeParamValue(string strFamilyTypeID)
        {
            return dataBus.DeleteFamilyTypeParamValueDatas(XDataType, strFamilyTypeID) > 0;
        }

        public bool DeleteDbFTypeParamValue(string strFamilyTypeID, string strParamDefID)
        {
            return dataBus.DeleteFamilyTypeParamValueData(XDataType, strFamilyTypeID, strParamDefID) > 0;
        }

        public DbFamilyTypeParamVData GetDbFTypeParamValue(string strFamilyTypeID, string strParamDefID)
        {
            // The bus receives the parameter definition ID first and the family type ID second,
            // the reverse of this method's own parameter order.
            return dataBus.GetFamilyTypeParamValueData(XDataType, strParamDefID, strFamilyTypeID);
        }

        public List<DbFamilyTypeParamVData> GetDbFTypeParamValues(string strFamilyTypeId)
        {
            return dataBus.GetFamilyTypeParamValueDatas(XDataType, strFamilyTypeId);
        }

        public DbFamilyFileData GetFamilyFile(string strFamilyID)
        {
            // GetFamilyFiles below returns every file record of the family, not just this one.
            return dataBus.GetFamilyFileData(XDataType, strFamilyID,"0");
        }

        public List<DbFamilyFileData> GetFamilyFiles(string strFamilyID)
        {
            return dataBus.GetFamilyFileDatas(XDataType, strFamilyID);
        }
        #endregion


        public bool IsStarted
        {
            // Transaction state lives in the bus, so a transaction begun here spans the data calls
            // of this class, which all use the same bus.
            get { return dataBus.IsStarted; }
        }
        public void BeginTransaction()
        {
            dataBus.BeginTransaction();
        }
        public void BeginTransaction(IsolationLevel isolationLevel)
        {
            dataBus.BeginTransaction(isolationLevel);
        }

        public void CommitTransaction()
        {
            dataBus.CommitTransaction();
        }

        public void RollbackTransaction()
        {
            dataBus.RollbackTransaction();
        }

        public IDataAccess DataAccess
        {
            // Always null; this store gives no access object through this property.
            get { return null; }
        }

        public void Dispose()
        {
        }

        public DbClassData GetClass(string superID, string strClassName)
        {
            // Any call throws NotSupportedException, so classes have to be looked up through
            // GetClass(int) or GetChildClasies.
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// 数据库读取器
    /// </summary>
    /// <typeparam name="T">支持的实体类</typeparam>
    public class DbDataEnumable<T> : IEnumerable<T>, IEnumerator<T>
        where T : BaseEntity
    {
        private IDataBuilder<T> dataBuilder;
        private DbDataReader dataReader;

        /// <summary>
        /// 实体构建器
        /// </summary>
        /// <param name="dataReader"></param>
        /// <param name="dataBuilder"></param>
        public DbDataEnumable(DbDataReader dataReader, IDataBuilder<T> dataBuilder)
        {
            // The reader is kept as given and read lazily, so it must stay open for the whole
            // enumeration.
            this.dataReader = dataReader;
            this.dataBuilder = dataBuilder;

        }

        public void Reset()
        {
            // Reset is not supported, so a sequence can be walked only once.
            throw new NotSupportedException();
        }

        public bool MoveNext()
        {
            // Each step advances the reader by one row; false at the end of the result set ends
            // the enumeration.
            return dataReader.Read();
        }

        public T Current
        {
            get
            {
                // A new entity is built on every read of Current, so reading it twice for the same
                // row yields two separate objects.
                return dataBuilder.Build(dataReader);
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return dataBuilder.Build(dataReader) as T; }
        }

        /// <summary>
        /// Does nothing, so ending a foreach does not close the reader; whoever created it has to
        /// close it.
        /// </summary>
        public void Dispose()
        {
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Returns this same object, so a second foreach continues from the reader's current
            // position instead of starting again.
            return this;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this;
        }
    } 
}
