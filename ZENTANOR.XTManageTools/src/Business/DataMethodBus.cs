/*
 * Reads the project tree's data: the child folders of a class node with their child and file
 * counts, the archives under a node, whether a package has root nodes, all packages, the templates
 * for a spec and the project bound to a node. Raw SQL goes through ActiveRecordBase.DataAccess,
 * and each row becomes a model object through the model's Create method. The other lookups use
 * ActiveRecord FindAll or FindOne with NHibernate restrictions. The methods are static and keep no
 * state, but ActiveRecord must be initialized before any of them is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Castle.ActiveRecord;
using ZENTANOR.XTManageTools.DataModel;
using NHibernate.Criterion;

namespace ZENTANOR.XTManageTools.Business
{
    public class DataMethodBus
    {
        public static ClassData[] GetChildClass(string strClassID, string packageID)
        {
            // Each row carries ChildFlag, the number of classes whose SuperID is this row's
            // Class_ID, and FileCount, the number of its archives with ArchType 2 or 3. A leaf
            // folder with no files gives 0 and 0.
            string strSql = @"SELECT 
                (SELECT count(1) FROM Proj_Class_Tb x WHERE x.SuperID = a.Class_ID) ChildFlag,
                (SELECT count(1) FROM Proj_Archives_Tb x WHERE x.Class_ID = a.Class_ID AND x.ArchType IN (2,3)) FileCount,
                 a.* FROM Proj_Class_Tb a WHERE a.SuperID = {0} AND a.Package_ID={1} ";

            object[] paramList;
            // The order matters: strClassID fills {0}, the parent, and packageID fills {1}.
            paramList = new object[] { strClassID,packageID };
            DataTable dt = ActiveRecordBase.DataAccess.GetDataTable(strSql, paramList);
            List<ClassData> listParts = new List<ClassData>(dt.Rows.Count);
            foreach (DataRow row in dt.Rows)
            {
                listParts.Add(ClassData.CreateClassData(row));
            }
            return listParts.ToArray();
        }
        public static ArchivesData[] GetArchivesData(string strClassID)
        {
            // Only RVT and RVT2 archives (the types FileCount counts) are returned; other archive
            // types under the same folder are left out.
            return ActiveRecordBase<ArchivesData>.FindAll(Restrictions.Eq(ArchivesData.Properties.ClassID, strClassID),
                Restrictions.In(ArchivesData.Properties.ArchType, new int[] { (int)ArchTypes.RVT, (int)ArchTypes.RVT2 }));

        }
        public static bool hasChildren(string package_ID)
        {
            // A package's top-level classes are those whose SuperID is the empty string, so this
            // tells whether the package's tree has any root node.
            string strSql = "SELECT COUNT(*) AS ChildFlag FROM Proj_Class_Tb WHERE Package_ID={0} AND SuperID=''";

            object[] paramList;
            paramList = new object[] { package_ID };
            DataTable dt = ActiveRecordBase.DataAccess.GetDataTable(strSql, paramList);
            // An aggregate without GROUP BY gives one row, so the Rows.Count check only guards an
            // empty result, which reads as no children.
            if (dt.Rows.Count > 0)
                return (int)dt.Rows[0]["ChildFlag"] > 0;
            else
                return false;
        }

        public static PackageData[] GetAllPackageData()
        {
            string strSql = @"SELECT * FROM Proj_Package_Tb";

            DataTable dt = ActiveRecordBase.DataAccess.GetDataTable(strSql, null);
            List<PackageData> listParts = new List<PackageData>(dt.Rows.Count);
            foreach (DataRow row in dt.Rows)
            {
                listParts.Add(PackageData.CreatePackageData(row));
            }
            return listParts.ToArray();
        }

        /// <summary>
        /// 通过模板规范的ID和类型获取模板数据列表
        /// </summary>
        /// <param name="specID">规范ID</param>
        /// <param name="xType">模板类型（0表示不按类型筛选)</param>
        /// <returns>模板数据列表</returns>
        public static List<RevitTemplateData> GetTmplatesBySpecID(string specID, int xType = 0)
        {
            // An xType of 0 means no type filter. For example, xType 3 adds a second restriction,
            // so only templates whose SpecID equals specID and whose XType is 3 are returned.
            if (xType == 0)
            {
                return ActiveRecordBase<RevitTemplateData>.FindAll(Restrictions.Eq(RevitTemplateData.Properties.SpecID, specID)).ToList();
            }
            else
            {
                return ActiveRecordBase<RevitTemplateData>.FindAll(Restrictions.Eq(RevitTemplateData.Properties.SpecID, specID),
                    Restrictions.Eq(RevitTemplateData.Properties.XType, xType)).ToList();
            }
        }

        /// <summary>
        /// 通过节点id获取项目数据
        /// </summary>
        /// <param name="strClassID">节点ID</param>
        /// <returns>项目数据</returns>
        public static ProjectData GetProjectDataByClassId(string strClassID)
        {
            ProjectData project;
            // FindOne gives null when no project is bound to the node, so callers must check the
            // result.
            project = ActiveRecordBase<ProjectData>.FindOne(
                 Restrictions.Eq(ProjectData.Properties.ClassID, strClassID));
            return project;
        }


    }
}
