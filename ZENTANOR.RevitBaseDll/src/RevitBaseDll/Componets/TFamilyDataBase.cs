using System;
using System.Collections.Generic;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// The local standard family library as the add-ins use it: the class tree of a class group
    /// (its families load when first read), and adding, removing and saving family types with
    /// their parameter values.
    /// </summary>
    public class TFamilyDataBase
    {
        private readonly IStandDataBase m_DataBase = new SQLiteStandDataBase();

        /// <summary>
        /// 类别组的根分类及其全部下级分类；没有时为null
        /// </summary>
        public DbClass GetDbClass(DbClassGroups group)
        {
            return LoadClass(m_DataBase.GetClass((int)group));
        }

        /// <summary>
        /// 指定上级下的同名分类及其全部下级分类；没有时为null
        /// </summary>
        public DbClass GetDbClass(string superID, string className)
        {
            return LoadClass(m_DataBase.GetClass(superID, className));
        }

        private DbClass LoadClass(DbClassData data)
        {
            if (data == null)
            {
                return null;
            }
            data.DataBase = m_DataBase;
            foreach (DbClassData child in m_DataBase.GetChildClasies(data.Class_ID))
            {
                child.Parent = data;
                data.Childs.Add(LoadClass(child));
            }
            return data;
        }

        /// <summary>
        /// 新增族类型及其参数值；类型得到新ID
        /// </summary>
        public void AddType(DbFamilyType dbFamilyType)
        {
            string strNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            DbFamilyTypeData data = new DbFamilyTypeData
            {
                FamilyType_ID = m_DataBase.GetNewKey(),
                FamilyTypeName = dbFamilyType.FamilyTypeName,
                DisplayName = dbFamilyType.DisplayName ?? string.Empty,
                Family_ID = dbFamilyType.FamilyInfo.Family_ID,
                IsShow = dbFamilyType.IsShow,
                DataOrder = dbFamilyType.DataOrder,
                OperUsrID = LoginUserInfo.LoginUserID,
                OperDate = strNow
            };
            m_DataBase.BeginTransaction();
            try
            {
                if (!m_DataBase.AddFamilyType(data))
                {
                    throw new Exception("族类型 " + data.FamilyTypeName + " 添加失败");
                }
                foreach (DbFamilyTypeParamV p in dbFamilyType.TypeParameters)
                {
                    p.FamilyType_ID = data.FamilyType_ID;
                    m_DataBase.AddDbFTypeParamValue(CreateParamValueData(p, strNow));
                }
                m_DataBase.CommitTransaction();
            }
            catch
            {
                m_DataBase.RollbackTransaction();
                throw;
            }
            dbFamilyType.FamilyType_ID = data.FamilyType_ID;
            dbFamilyType.Family_ID = data.Family_ID;
            dbFamilyType.XDataType = m_DataBase.XDataType;
        }

        private static DbFamilyTypeParamVData CreateParamValueData(DbFamilyTypeParamV p, string strNow)
        {
            return new DbFamilyTypeParamVData
            {
                ParamDef_ID = p.ParamDef_ID,
                FamilyType_ID = p.FamilyType_ID,
                HasValue = p.HasValue,
                StorageValue = p.StorageValue,
                StorageValueString = p.StorageValueString,
                OperUsrID = LoginUserInfo.LoginUserID,
                OperDate = strNow
            };
        }

        /// <summary>
        /// 删除族类型及其参数值
        /// </summary>
        public void RemoveType(DbFamilyType dbFamilyType)
        {
            m_DataBase.DeleteDbFTypeParamValue(dbFamilyType.FamilyType_ID);
            m_DataBase.RomoveFamilyType(dbFamilyType.FamilyType_ID);
        }

        /// <summary>
        /// 保存族类型：族中已有同名类型时改写其参数值，否则新增类型并加入族的类型表。失败时为null
        /// </summary>
        public DbFamilyType SaveType(DbFamily dbFamily, string strTypeName, Dictionary<string, ParamValuePair> ps)
        {
            try
            {
                DbFamilyType dbFamilyType = dbFamily.Types.Find(t => t.FamilyTypeName == strTypeName);
                if (dbFamilyType == null)
                {
                    dbFamilyType = new DbFamilyType(dbFamily, strTypeName, ps);
                    dbFamilyType.DataOrder = dbFamily.Types.Count;
                    AddType(dbFamilyType);
                    dbFamily.Types.Add(dbFamilyType);
                    return dbFamilyType;
                }
                dbFamilyType.PairParameters = ps;
                string strNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                foreach (DbFamilyTypeParamV p in dbFamilyType.TypeParameters)
                {
                    p.FamilyType_ID = dbFamilyType.FamilyType_ID;
                    DbFamilyTypeParamVData data = CreateParamValueData(p, strNow);
                    if (m_DataBase.GetDbFTypeParamValue(dbFamilyType.FamilyType_ID, p.ParamDef_ID) != null)
                    {
                        m_DataBase.UpdateDbFTypeParamValue(data);
                    }
                    else
                    {
                        m_DataBase.AddDbFTypeParamValue(data);
                    }
                }
                m_DataBase.UpdateFamilyTypeOperDate(dbFamilyType.FamilyType_ID);
                return dbFamilyType;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
