/*
 * Implements the standard family-database operations for the local store by forwarding queries,
 * writes and transaction calls to one bus object, passing XDataType, which is fixed at Local, with
 * each data call. LoadDbFamily builds an object graph under a class: each family gets its class
 * back-reference and its file record, and LoadFamilyParamsAndTypeParams then adds its parameter
 * definitions and types. Each type's parameter values are linked to the matching definition. Most
 * write methods turn the bus's integer result into a bool that is true when it is above zero.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.IO;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll;


namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// SQLite标准数据操作实现类
    /// </summary>
    public class SQLiteStandDataBase : IStandDataBase, ZENTANOR.DataAccess.ITransaction, IDisposable
    {
         /// <summary>
         /// Captured once when the instance is created; every data and transaction call below goes
         /// to this object.
         /// </summary>
         private SqlFamilyFileBus dataBus = ManageObjects.SQLiteFamilyBus;
        #region IStandDataBase 成员
        public XDbTypes XDbType
        {
            get
            {
                return XDbTypes.SQLite;
            }
        }
        public XDataTypes XDataType
        {
            get 
            {
                return XDataTypes.Local;
            }
        }
        public string GetNewKey()
        {
            return dataBus.GetNewKey();
        }

        // 装载与该数据库类相关的族信息
        public void LoadDbFamily(DbClass dbClass)
        {
            // Families are appended to the existing dbClass.Familys list, and nothing here clears
            // it, so the caller decides whether it starts empty.
            List<DbFamilyData> fs = GetFamilys(dbClass.Class_ID);
            if (fs != null && fs.Count > 0)
            {
                foreach (DbFamilyData data in fs)
                {
                    data.ClassInfo = dbClass;

                    dbClass.Familys.Add(data);

                    // Only the record GetFamilyFile selects with its fixed "0" argument is
                    // attached; a family without one gets FileInfo null.
                    DbFamilyFileData dfile = GetFamilyFile(data.Family_ID);
                    if (dfile != null)
                    {
                        data.FileInfo = dfile;
                    }
                    else
                    {
                        data.FileInfo = null;
                    }
                    

                    // Runs once per family, after its file record is set, issuing one query for
                    // definitions, one for types and one per type for values.
                    LoadFamilyParamsAndTypeParams(data);
                }
            }
        }

        // 装载族参数定义及族实例类型参数值
        public void LoadFamilyParamsAndTypeParams(DbFamily dbFamily)
        {
            // Definitions are added before any type is read because the value loop below looks
            // each one up in dbFamily.Parameters; reversing these blocks would make those lookups
            // fail and throw.
            List<DbFamilyParamDefData> paramDefs = GetFamilyParamDefs(dbFamily.Family_ID);
            if (paramDefs != null && paramDefs.Count > 0)
            {
                foreach (DbFamilyParamDefData data in paramDefs)
                {
                    data.FamilyInfo = dbFamily;
                    dbFamily.Parameters.Add(data);
                }
            }
            List<DbFamilyTypeData> familyTypes = GetFamilyTypies(dbFamily.Family_ID);
            if (familyTypes != null && familyTypes.Count > 0)
            {
                foreach (DbFamilyTypeData data in familyTypes)
                {
                    data.FamilyInfo = dbFamily;

                    // 装载该族类型参数值
                    List<DbFamilyTypeParamVData> ltpvs = GetDbFTypeParamValues(data.FamilyType_ID);
                    if (ltpvs != null && ltpvs.Count > 0)
                    {
                        foreach (DbFamilyTypeParamVData tpv in ltpvs)
                        {
                            // 将参数定义直接赋予族类型参数值
                            DbFamilyParamDef fparamDef = dbFamily.Parameters.Find(p => p.ParamDef_ID == tpv.ParamDef_ID);
                            // A value whose ParamDef_ID has no definition aborts the whole load;
                            // families and types added before this point stay in their lists,
                            // while the current type is not added.
                            if (fparamDef == null)
                            {
                                // 理论上不可能为空
                                throw new Exception("类型参数对应的族参数定义不匹配");
                            }
                            tpv.Definition = fparamDef; 

                            data.TypeParameters.Add(tpv);
                        }
                    }
                    // The type is added only after all its values are attached, so a throw above
                    // leaves it out of dbFamily.Types.
                    dbFamily.Types.Add(data);
                }
            }
        }
        #region IStandDataBase 成员 Class
        /// <summary>
        /// 获取分类
        /// </summary>
        /// <param name="intGroup"></param>
        /// <returns></returns>
        public DbClassData GetClass(int intGroup)
        {
            // Only the first class of the group is returned and an empty result gives null;
            // listDatas must not be null, since Count is read unguarded.
            List<DbClassData> listDatas = dataBus.GetClassDatasByGroup(XDataType, intGroup);
            if (listDatas.Count <= 0)
            {
                return null;
            }
            return listDatas[0];
        }
        /// <summary>
        /// 获取分类
        /// </summary>
        /// <param name="superID"></param>
        /// <param name="strClassName"></param>
        /// <returns></returns>
        public DbClassData GetClass(string superID, string strClassName)
        {
            return dataBus.GetClassData(XDataType, superID, strClassName);
        }
        /// <summary>
        /// 获取分类子类
        /// </summary>
        /// <param name="strSuperID"></param>
        /// <returns></returns>
        public List<DbClassData> GetChildClasies(string strSuperID)
        {
            return dataBus.GetClassDatas(XDataType, strSuperID);
        }

        #endregion

        #region IStandDataBase 成员 Family
        /// <summary>
        /// 获取某个分类下的族数据
        /// </summary>
        /// <param name="strClassID"></param>
        /// <returns></returns>
        public List<DbFamilyData> GetFamilys(string strClassID)
        {
            return dataBus.GetFamilyDatas(XDataType, strClassID);
        }
        #endregion
        #region IStandDataBase 成员 ClassData
        public bool AddClassData(DbClassData data)
        {
            // Any bus result above zero maps to true, so a result of 0 reports failure.
            return dataBus.AddClassData(XDataType, data) > 0;
        }
        #endregion
        /// <summary>
        /// 增加族类型
        /// </summary>
        /// <param name="dbFamilyType"></param>
        /// <returns></returns>
        public bool AddFamilyType(DbFamilyTypeData dbFamilyType)
        {
            return dataBus.AddFamilyTypeData(XDataType, dbFamilyType) > 0;
        }
        /// <summary>
        /// 更新族类型
        /// </summary>
        /// <param name="dbFamilyType"></param>
        /// <returns></returns>
        public bool UpdateFamilyType(DbFamilyTypeData dbFamilyType)
        {
            return dataBus.UpdateFamilyTypeData(XDataType, dbFamilyType) > 0;
        }
        /// <summary>
        /// 删除族类型
        /// </summary>
        /// <param name="strFamilyTypeID"></param>
        /// <returns></returns>
        public bool RomoveFamilyType(string strFamilyTypeID)
        {
            return dataBus.DeleteFamilyTypeData(XDataType, strFamilyTypeID)>0;
        }
        /// <summary>
        /// 获取某个族类型
        /// </summary>
        /// <param name="strFamilyTypeID"></param>
        /// <returns></returns>
        public DbFamilyTypeData GetFamilyType(string strFamilyTypeID)
        {
            return dataBus.GetFamilyTypeData(XDataType, strFamilyTypeID);
        }
        /// <summary>
        /// 获取某个族类型
        /// </summary>
        /// <param name="strFamilyID"></param>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public DbFamilyTypeData GetFamilyType(string strFamilyID, string strTypeName)
        {
            return dataBus.GetFamilyTypeData(XDataType, strFamilyID, strTypeName);
        }
        /// <summary>
        /// 族类型位置信息移动到第一
        /// </summary>
        /// <param name="dbFamilyType"></param>
        /// <returns></returns>
        public bool ChangeToFirst(DbFamilyTypeData dbFamilyType)
        {
            // Unlike the other writes, the bus already returns a bool here, and it is passed
            // through unchanged.
            return dataBus.ChangeToFirst(XDataType, dbFamilyType);
        }
        /// <summary>
        /// 更新族类型操作日期
        /// </summary>
        /// <param name="strFamilyType_ID"></param>
        /// <returns></returns>
        public bool UpdateFamilyTypeOperDate(string strFamilyType_ID)
        {
            return dataBus.UpdateFamilyTypeDataOperDate(XDataType, strFamilyType_ID) > 0;
        }

        /// <summary>
        /// 获取某族的族类型
        /// </summary>
        /// <param name="strFamilyID"></param>
        /// <returns></returns>
        public List<DbFamilyTypeData> GetFamilyTypies(string strFamilyID)
        {
            return dataBus.GetFamilyTypeDatas(XDataType, strFamilyID);
        }
        /// <summary>
        /// 获取族参数定义
        /// </summary>
        /// <param name="strFamilyID"></param>
        /// <returns></returns>
        public List<DbFamilyParamDefData> GetFamilyParamDefs(string strFamilyID)
        {
            return dataBus.GetFamilyParamDefDatas(XDataType, strFamilyID);
        }
        /// <summary>
        /// 更新族参数定义，只是操作时间不等功能
        /// </summary>
        /// <param name="dbFTypeParamValue"></param>
        /// <returns></returns>
        public bool UpdateFamilyParamDef(DbFamilyParamDefData dbFTypeParamValue)
        {
            return dataBus.UpdateFamilyParamDefData(XDataType, dbFTypeParamValue) > 0;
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
            // Removes all values of one family type; a type that has no values yields false.
            return dataBus.DeleteFamilyTypeParamValueDatas(XDataType, strFamilyTypeID) > 0;
        }

        public bool DeleteDbFTypeParamValue(string strFamilyTypeID, string strParamDefID)
        {
            // Removes only the single value keyed by both the type ID and the parameter definition
            // ID.
            return dataBus.DeleteFamilyTypeParamValueData(XDataType, strFamilyTypeID, strParamDefID) > 0;
        }

        public DbFamilyTypeParamVData GetDbFTypeParamValue(string strFamilyTypeID, string strParamDefID)
        {
            // The bus takes the parameter definition ID before the type ID, the reverse of this
            // method's own parameter order.
            return dataBus.GetFamilyTypeParamValueData(XDataType, strParamDefID, strFamilyTypeID);
        }

        public List<DbFamilyTypeParamVData> GetDbFTypeParamValues(string strFamilyTypeId)
        {
            return dataBus.GetFamilyTypeParamValueDatas(XDataType, strFamilyTypeId);
        }

        public DbFamilyFileData GetFamilyFile(string strFamilyID)
        {
            // Passes the fixed string "0" as the third key, so one record is returned;
            // GetFamilyFiles fetches the list form.
            return dataBus.GetFamilyFileData(XDataType, strFamilyID, "0");
        }

        public int UpdateFamilyFile(DbFamilyFileData data)
        {
            // Returns the bus's integer result unchanged instead of converting it to a bool.
            return dataBus.UpdateFamilyFileData(XDataType, data);
        }

        public List<DbFamilyFileData> GetFamilyFiles(string strFamilyID)
        {
            return dataBus.GetFamilyFileDatas(XDataType, strFamilyID);
        }
        #endregion
       
       public bool IsStarted
        {
            get { return dataBus.IsStarted; }
        }

        /// <summary>
        /// Begin, commit and rollback all act on the captured bus, so each BeginTransaction should
        /// be paired with one CommitTransaction or RollbackTransaction.
        /// </summary>
        public void BeginTransaction()
        {
            dataBus.BeginTransaction();
        }

        public void BeginTransaction(System.Data.IsolationLevel isolationLevel)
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

        public ZENTANOR.DataAccess.IDataAccess DataAccess
        {
            // Always null; callers must work through the methods of this class, not a data-access
            // object.
            get { return null; }
        }

        /// <summary>
        /// Does nothing, so the captured bus is not released here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
