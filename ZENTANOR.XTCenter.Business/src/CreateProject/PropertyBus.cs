/*
 * Loads and stores the extended property values shown for folders and archives. Each reader runs
 * one SQL query that finds the object's type, lists every extension field that type defines and
 * left-joins the values stored for the object; each row is then mapped to a ShowPropertyData. The
 * two save methods upsert one value keyed by object ID and extension ID, so a field that reading
 * showed without a value gains a row on its first save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENTANOR.BaseInfo.DataModel;
using ZENTANOR.XTCenter.DataModel;
using ZENTANOR.XTManage.Common;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;

namespace ZENTANOR.XTCenter.Business.CreateProject
{
    public class PropertyBus
    {
        public static List<ShowPropertyData> GetShowPropertyDatas(ClassData project)
        {
            // Type_ID is the first non-null, non-blank value from the union of the folder's own
            // type and the default type whose BasicType matches the template node's; if neither
            // yields one, the comparison is against NULL and the list comes back empty.
            string strSql = @"
            select y.Class_ID ObjectID,y.ExtValue,x.* from 
            (
                select a.* from Base_TypeExt_Tb a
                where a.Type_ID = 
                (
                    select top 1 t.Type_ID from 
                    (
						select top 1 a.Type_ID from Proj_Class_Tb a where a.Class_ID = {0}
						union all
						select top 1 a.Type_ID from Base_Type_Tb a where a.IsDefault = 1 and a.BasicType = 
							(
								select top 1 x.BasicType from Proj_TemplateNode_Tb x where x.TNode_ID = {1}
							)
                    ) t where t.Type_ID is not null and t.Type_ID <> ''
                )
            ) x
            left join Proj_ClassExt_Tb y on y.Class_ID = {0} and x.TypeExt_ID = y.TypeExt_ID ";
            // {0} is filled with Class_ID and {1} with TNode_ID, in that order; {0} appears twice
            // in the query.
            DataTable dt = ActiveRecordBase.DataAccess.GetDataTable(strSql, project.Class_ID, project.TNode_ID);
            List<ShowPropertyData> datas = new List<ShowPropertyData>(dt.Rows.Count);
            foreach (DataRow dr in dt.Rows)
            {
                // Fields with no stored value come back with ExtValue as DBNull, which ToString
                // turns into an empty string; ObjectID is taken from the argument rather than the
                // row, since the joined column is null in that case.
                datas.Add(new ShowPropertyData()
                {
                    ObjectID = project.Class_ID,
                    TypeExt_ID = dr["TypeExt_ID"].ToString(),
                    TypeExtName = dr["TypeExtName"].ToString(),
                    ExtValue = dr["ExtValue"].ToString(),
                    TypeExtData = BaseTypeExtData.CreateTypeExtData(dr),
                    PropertyType = PropertyType.Property,
                    SuperID = "1"
                });
            }
            return datas;
        }

        /// <summary>
        /// Same query and mapping as the folder overload, but the archive's type is read from
        /// Proj_Archives_Tb and its values from Proj_ArchivesExt_Tb, keyed by Arch_ID.
        /// </summary>
        public static List<ShowPropertyData> GetShowPropertyDatas(ArchivesData project)
        {
            string strSql = @"
            select y.Arch_ID ObjectID,y.ExtValue,x.* from 
            (
                select a.* from Base_TypeExt_Tb a
                where a.Type_ID = 
                (
                    select top 1 t.Type_ID from 
                    (
						select top 1 a.Type_ID from Proj_Archives_Tb a where a.Arch_ID = {0}
						union all
						select top 1 a.Type_ID from Base_Type_Tb a where a.IsDefault = 1 and a.BasicType = 
							(
								select top 1 x.BasicType from Proj_TemplateNode_Tb x where x.TNode_ID = {1}
							)
                    ) t where t.Type_ID is not null and t.Type_ID <> ''
                )
            ) x
            left join Proj_ArchivesExt_Tb y on y.Arch_ID = {0} and x.TypeExt_ID = y.TypeExt_ID ";
            DataTable dt = ActiveRecordBase.DataAccess.GetDataTable(strSql, project.Arch_ID, project.TNode_ID);
            List<ShowPropertyData> datas = new List<ShowPropertyData>(dt.Rows.Count);
            foreach (DataRow dr in dt.Rows)
            {
                datas.Add(new ShowPropertyData()
                {
                    ObjectID = project.Arch_ID,
                    TypeExt_ID = dr["TypeExt_ID"].ToString(),
                    TypeExtName = dr["TypeExtName"].ToString(),
                    ExtValue = dr["ExtValue"].ToString(),
                    TypeExtData = BaseTypeExtData.CreateTypeExtData(dr),
                    PropertyType = PropertyType.Property,
                    SuperID = "1"
                });
            }
            return datas;
        }

        public void SaveFolderProterty(string classId, string typeExtId, string value)
        {
            // Finds the stored value by its composite key; when none exists, a new entity with
            // that key is built, and Save then inserts or updates as needed.
            var result = from extData in ActiveRecordLinq.AsQueryable<ClassExtData>()
                         where extData.KEY.Class_ID == classId && extData.KEY.TypeExt_ID == typeExtId
                         select extData;
            ClassExtData extDatainDb = result.FirstOrDefault<ClassExtData>();
            if (extDatainDb == null)
            {
                extDatainDb = new ClassExtData() { KEY = new ClassExtDataKey() { Class_ID = classId, TypeExt_ID = typeExtId }};
            }
            extDatainDb.ExtValue = value;
            extDatainDb.Save();
        }

        public void SaveArchivesProterty(string classId, string typeExtId, string value)
        {
            // classId is matched against Arch_ID here; otherwise the upsert works like
            // SaveFolderProterty.
            var result = from extData in ActiveRecordLinq.AsQueryable<ArchivesExtData>()
                         where extData.ArchTypeKey.Arch_ID == classId && extData.ArchTypeKey.TypeExt_ID == typeExtId
                         select extData;
            ArchivesExtData extDatainDb = result.FirstOrDefault<ArchivesExtData>();
            if (extDatainDb == null)
            {
                extDatainDb = new ArchivesExtData() { ArchTypeKey = new ArchExtTypeKey() { Arch_ID = classId, TypeExt_ID = typeExtId } };
            }
            extDatainDb.ExtValue = value;
            extDatainDb.Save();
        }

    }
}
