/*
 * Loads, searches and deletes project classes (directories) and result files. It mixes
 * ActiveRecord criteria queries with raw SQL run through the data access layer, where numbered {n}
 * placeholders are filled from parameter arrays. Rows from the raw queries are mapped by hand into
 * ClassData or ClassArchData. CreateClassArchData is the shared mapper and, when asked, also
 * builds a ClassPermData from the permission columns. Queries that return permissions join the
 * permission table on the logged-in user's ID, so their results depend on who is logged in.
 * Project deletion removes storage folders on disk before the database rows.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Data;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework.Config;
using NHibernate.Criterion;
using ZENTANOR.XTCenter.DataModel;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.Business
{
    public class ProjectBus
    {
        /// <summary>
        /// 更新目录，并刷新子目录数量
        /// </summary>
        /// <param name="data"></param>
        public static void RefrenshClass(ClassData data)
        {
            // The entity is reloaded from the database first, so unsaved changes on data are
            // discarded before the child count is taken. The new counts are set only on the object
            // and are not saved here.
            data.Refresh();
            // Counts the classes whose SuperID is this class's ID. For example, three direct
            // children give ChildCount = 3, and ChildFlag gets the same 3.
            data.ChildCount = ClassData.Count(Expression.Eq(ClassData.Properties.SuperID, data.Class_ID));
            data.ChildFlag = data.ChildCount;
        }

        /// <summary>
        /// 查找项目数目的第一个目录
        /// </summary>
        /// <param name="strPackageId">项目包ID</param>
        /// <returns></returns>
        public static ClassData[] FindFirstClassByPackage(string strPackageId)
        {
            // Picks root classes (empty SuperID) that belong to a project in the given package.
            // ChildFlag is a subquery count of direct children. The LEFT JOIN adds the current
            // user's permission columns, which stay null where that user has no matching row.
            const string selStr = @"SELECT 
                (SELECT count(1) FROM Proj_Class_Tb x WHERE x.SuperID = a.Class_ID) ChildFlag,
                a.* ,
                b.IsALL,b.IsView,b.IsNew,b.IsModify,b.IsDelete,
                b.IsProperty,b.IsDown,b.IsShowPerm
                FROM Proj_Class_Tb a 
                LEFT JOIN Proj_ClassPerm_Tb b ON b.XType = 0 
                        AND a.Class_ID = b.Class_ID AND b.ObjectID = {1}
                JOIN Proj_Project_Tb c ON a.Class_ID = c.Class_ID                 
                WHERE a.SuperID = '' AND c.Package_ID = {0} ";
            // Order matters here: {0} is the package ID and {1} is the logged-in user's ID.
            object[] parameters = new object[] { strPackageId, LoginUserInfo.LoginUserID };
            DataTable dT = ActiveRecordBase.DataAccess.GetDataTable(selStr, parameters);
            List<ClassData> datas = new List<ClassData>(dT.Rows.Count);
            foreach (DataRow dr in dT.Rows)
            {
                datas.Add(ClassData.CreateClassData(dr, true));
            }
            return datas.ToArray();
        }

        /// <summary>
        /// 根据节点获取文档模版数据("PartTemplate","ProjTemplate",""...)
        /// </summary>
        /// <param name="strTNodeID"></param>
        /// <returns></returns>
        public static TemplateData GetTemplateData(string strTNodeID)
        {
            //目录模版表节点
            TemplateNodeData data = ActiveRecordBase<TemplateNodeData>.Get(strTNodeID);
            // A missing node gives null rather than an exception.
            if (data != null)
            {
                return data.TemplateData;
            }
            return null;
        }

        /// <summary>
        /// 根据目录ID查找目录下的项目信息
        /// </summary>
        /// <param name="strClassID">目录ID</param>
        /// <returns></returns>
        public static List<ClassArchData> FindChildsByClassId(string strClassID)
        {
            // Reads the direct children of a class from a view that holds both sub-classes and
            // result files. Permission columns are joined only for rows with BaseType 0, so other
            // rows get nulls there and CreateClassArchData builds no permission for them.
            const string selStr = @"SELECT a.*,
                b.IsALL,b.IsView,b.IsNew,b.IsModify,b.IsDelete,
                b.IsProperty,b.IsDown,b.IsShowPerm
                FROM Proj_AllResource_Vw a
                LEFT JOIN Proj_ClassPerm_Tb b ON a.BaseType = 0 
                   AND a.ObjectID = b.Class_ID AND b.ObjectID = {1}
                WHERE a.SuperID = {0} ";

            string strUsrID = ZENTANOR.XTManage.Common.LoginUserInfo.LoginUserID;
            // The parent, with the user's permission, is loaded once, and that same instance is
            // set as Parent on every child.
            ClassData parentData = ClassData.LoadDataAndPermission(strClassID, strUsrID);
            object[] parameters = new object[] { strClassID, strUsrID };
            DataTable selData = ActiveRecordBase.DataAccess.GetDataTable(selStr, parameters);
            List<ClassArchData> datas = new List<ClassArchData>(selData.Rows.Count);
            foreach (DataRow dr in selData.Rows)
            {
                ClassArchData fileData = CreateClassArchData(dr, true);
                fileData.Parent = parentData;
                datas.Add(fileData);
            }

            return datas;
        }
        /// <summary>
        /// 删除项目，删除文件，删除数据
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public static bool DeleteProjectInfo(string strProjID)
        {
            //获取项目信息和存储信息
            ProjectData prjData = ActiveRecordBase<ProjectData>.Get(strProjID);
            // An unknown project ID deletes nothing and returns false.
            if (prjData == null) { return false; }
            StorageData storageData = ActiveRecordBase<StorageData>.Get(prjData.Storage_ID);
            // Without a storage row the disk cleanup is skipped, but the database rows are still
            // deleted.
            if (storageData != null)
            {
                // The RVT subfolder is removed as a share before the whole storage folder is
                // deleted.
                string shareDir = Path.Combine(storageData.SubPath, "RVT");
                //删除共享文件
                FileOperate.DeleteShareFolder(shareDir);
                //删除项目文件，和文件夹
                FileOperate.DeleteFolder(storageData.SubPath);
            }

            //删除数据
            ArchivesData.DeleteAll(Expression.Eq(ArchivesData.Properties.ProjID, strProjID));

            // Each DeleteAll matches on project ID. Rows go archives first, then classes, then
            // storage, and the project row last.
            ClassData.DeleteAll(Expression.Eq(ClassData.Properties.ProjID, strProjID));

            StorageData.DeleteAll(Expression.Eq(StorageData.Properties.ProjID, strProjID));

            ProjectData.DeleteAll(Expression.Eq(ProjectData.Properties.ProjID, strProjID));
          
            // Returns true once the deletes finish; a failing delete throws rather than returning
            // false.
            return true;
        }
        /// <summary>
        /// 创建项目子目录或成果文件的数据
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="isCreatePermission">是否构造权限</param>
        /// <returns></returns>
        public static ClassArchData CreateClassArchData(DataRow dr, bool isCreatePermission = false)
        {
            ClassArchData fileData = new ClassArchData();
            // Every column named here must exist in the row's table, or the indexer throws, so
            // callers' queries must supply them all. Text columns use ToString, which turns DBNull
            // into an empty string.
            fileData.ObjectID = dr["ObjectID"].ToString();
            fileData.ObjectName = dr["ObjectName"].ToString();
            fileData.SuperID = dr["SuperID"].ToString();
            fileData.FirstClassID = dr["FirstClassID"].ToString();
            // Numeric columns fall back to 0 on DBNull.
            fileData.BaseType = dr["BaseType"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["BaseType"]);
            fileData.ClassPath = dr["ClassPath"].ToString();
            fileData.FileSize = dr["FileSize"].Equals(DBNull.Value) ? 0 : Convert.ToInt64(dr["FileSize"]);
            fileData.OperUsrID = dr["OperUsrID"].ToString();
            fileData.OperCnName = dr["OperCnName"].ToString();
            fileData.OperDate = dr["OperDate"].ToString();
            fileData.ModifyUsrID = dr["ModifyUsrID"].ToString();
            fileData.ModifyCnName = dr["ModifyCnName"].ToString();
            fileData.ModifyDate = dr["ModifyDate"].ToString();
            fileData.Status = dr["Status"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["Status"]);
            fileData.CheckOutUsrID = dr["CheckOutUsrID"].ToString();
            fileData.CheckOutCnName = dr["CheckOutCnName"].ToString();
            fileData.CheckOutDate = dr["CheckOutDate"].ToString();
            fileData.CheckInDetails = dr["CheckInDetails"].ToString();
            fileData.Type_ID = dr["Type_ID"].ToString();
            fileData.TypeName = dr["TypeName"].ToString();
            fileData.Proj_ID = dr["Proj_ID"].ToString();
            fileData.ProjName = dr["ProjName"].ToString();
            fileData.ProjCode = dr["ProjCode"].ToString();
            fileData.Spec_ID = dr["Spec_ID"].ToString();
            fileData.SpecName = dr["SpecName"].ToString();
            fileData.Phase_ID = dr["Phase_ID"].ToString();
            fileData.PhaseName = dr["PhaseName"].ToString();
            fileData.Package_ID = dr["Package_ID"].ToString();
           
            if (isCreatePermission)
            {
                // A null IsALL, as from an unmatched LEFT JOIN, becomes an empty string here. In
                // that case no permission object is built and Permission is not assigned.
                if (dr["IsALL"].ToString().Length > 0)
                {
                    ClassPermData per = new ClassPermData();
                    per.Class_ID = fileData.ObjectID;
                    // The permission is attributed to the logged-in user, with the file's own ID
                    // as its class ID.
                    per.ObjectID = ZENTANOR.XTManage.Common.LoginUserInfo.LoginUserID;
                    per.ClassArchName = fileData.ObjectName;
                    per.ClassArchPath = fileData.ClassPath;
                    per.IsALL = dr["IsALL"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsALL"]);
                    per.IsView = dr["IsView"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsView"]);
                    per.IsNew = dr["IsNew"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsNew"]);
                    per.IsModify = dr["IsModify"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsModify"]);
                    per.IsDelete = dr["IsDelete"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsDelete"]);
                    per.IsProperty = dr["IsProperty"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsProperty"]);
                    per.IsDown = dr["IsDown"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsDown"]);
                    per.IsShowPerm = dr["IsShowPerm"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsShowPerm"]);
                    per.IsDefault = false;
                    fileData.Permission = per;
                }
            }

            return fileData;
        }

        /// <summary>
        /// 根据目录ID查找项目
        /// </summary>
        /// <param name="strClassID"></param>
        /// <returns></returns>
        public static ClassData GetClassProjByID(string strClassID)
        {
            // FindOne gives null when no class has this ID.
            return ClassData.FindOne(Expression.Eq(ClassData.Properties.ClassID, strClassID));
        }

        /// <summary>
        /// 根据类型查找项目数据
        /// </summary>
        /// <param name="strClassID"></param>
        /// <returns></returns>
        public static ProjectData GetProjectDataByClassId(string strClassID)
        {
            return ProjectData.FindOne(Expression.Eq(ProjectData.Properties.ClassID, strClassID));
        }

        /// <summary>
        /// 根据项目ID获取项目数据信息
        /// </summary>
        /// <param name="strProjID"></param>
        /// <returns></returns>
        public static ProjectData GetProjectInfoByProjID(string strProjID)
        {
            return ProjectData.FindOne(Expression.Eq(ProjectData.Properties.ProjID, strProjID));
        }

        /// <summary>
        /// 根据父ID查找项目
        /// </summary> 
        /// <param name="superID"></param>
        /// <returns></returns>
        public static List<ClassData> GetClassProjBySuperID(string superID)
        {
            // A superID with no children gives an empty list.
            return ClassData.FindAll(Expression.Eq(ClassData.Properties.SuperID, superID)).ToList();
        }

        /// <summary>
        /// 根据关键字查找目录，返回表格
        /// </summary>
        const string m_BaseSearchStr = @"
            SELECT a.*,b.CnName FROM Proj_FileView_Vw a 
            LEFT JOIN Base_User_Tb b ON a.OperUsrID = b.Usr_ID ";

        public static DataTable GetClassProjsForTable(string keyWord, int? intBaseType)
        {
            string strSql = "";
            // A null base type searches names only. Otherwise the base type is also filtered, and
            // the placeholder numbers shift so that keyWord becomes {1}.
            if (intBaseType == null)
            {
                strSql = m_BaseSearchStr + "WHERE ObjectName LIKE '%' + {0} + '%'";
                // A null keyword becomes an empty string, making the pattern '%%', which matches
                // every non-null name.
                return ActiveRecordBase.DataAccess.GetDataTable(strSql, keyWord ?? "");
            }
            else
            {
                strSql = m_BaseSearchStr + "WHERE BaseType = {0} AND ObjectName LIKE '%' + {1} + '%'";
                return ActiveRecordBase.DataAccess.GetDataTable(strSql, intBaseType.Value, keyWord ?? "");
            }
        }


        /// <summary>
        ///  //通过扩展属性获取匹配目录ID或成果ID
        /// </summary>
        /// <param name="typeExt_ID"></param>
        /// <param name="extValue"></param>
        /// <returns></returns>
        public static List< string> GetClassIDByTypeExt(string typeExt_ID, string extValue)
        {
            // Both SELECTs pass TypeExt_ID as a parameter, so the two halves are built the
            // same way.
            string strSql = @"SELECT ARCH_ID ObjectID FROM Proj_ArchivesExt_Tb
                            WHERE TypeExt_ID= {0} AND ExtValue LIKE '%' + {1} + '%'
                            UNION ALL
                            SELECT Class_ID ObjectID FROM Proj_ClassExt_Tb
                            WHERE TypeExt_ID= {0} AND ExtValue LIKE '%' + {1} + '%'";

            // The same extValue feeds both LIKE tests. UNION ALL keeps duplicates, so an ID
            // matched in both halves is listed twice.
            DataTable dt = ActiveRecordBase.DataAccess.GetDataTable(strSql, typeExt_ID, extValue ?? "");
            List<string> strIDs = new List<string>(dt.Rows.Count);
            foreach (DataRow dr in dt.Rows)
            {
                strIDs.Add(dr["ObjectID"].ToString());
            }
            return strIDs;
        }

        public static DataTable SearchResources(string keyWord,string typeExt_ID,string extValue, int? intBaseType)
        {
            // The stored procedure runs only when a base type is given; with null, the caller gets
            // an empty table with no columns.
            if (intBaseType != null)
            {
                 return ActiveRecordBase.DataAccess.GetDataTableByProc("dbo.Proj_FindClassArchData_Sp",
                     keyWord, intBaseType, typeExt_ID, extValue);
            }
            return new DataTable();

        }


        public static DataTable GetClassNameAndPath( string keyWord,string superID,string operData,string packAgeID)
        {
            // keyWord always takes {0}, and each optional filter is numbered from the current
            // parameter count, so placeholders stay consecutive. For example, with superID empty
            // and operData set, the date filter becomes {1}, not {2}.
            List<object> parameters = new List<object>();
            parameters.Add(keyWord ?? "");
            string strSql = "SELECT ClassName,Class_ID,ClassPath FROM Proj_Class_Tb WHERE ClassName LIKE '%' + {0} + '%' ";
            if (!string.IsNullOrEmpty(superID))
            {
                strSql = strSql + "AND SuperID={" + parameters.Count + "} ";
                parameters.Add(superID);
            }
            if (!string.IsNullOrEmpty(operData))
            {
                 strSql = strSql + "AND OperDate > {" + parameters.Count + "}";
                 parameters.Add(operData);
            }
            return ActiveRecordBase.DataAccess.GetDataTable(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 根据关键字查找目录
        /// </summary>
        /// <param name="keyWord"></param>
        /// <returns></returns>
        public static List<ClassData> GetClassProjs(string keyWord)
        {
            // Uses the name-only search, so all base types are included and a null keyword matches
            // every row.
            DataTable table = GetClassProjsForTable(keyWord, null);
            List<ClassData> datas = new List<ClassData>();
            ClassData data;
            foreach (DataRow dr in table.Rows)
            {
                data = new ClassData();
                data.Class_ID = dr["Class_ID"].ToString();
                data.SuperID = dr["SuperID"].ToString();
                data.LevelID = dr["LevelID"].ToString();
                data.FirstClassID = dr["FirstClassID"].ToString();
                data.Proj_ID = dr["Proj_ID"].ToString();
                // These direct casts unbox, so each column must come back as exactly int; any
                // other numeric type throws InvalidCastException. A null becomes 0.
                data.FileCount = dr["FileCount"].Equals(DBNull.Value) ? 0 : (int)dr["FileCount"];
                data.ChildFlag = dr["ChildFlag"].Equals(DBNull.Value) ? 0 : (int)dr["ChildFlag"];
                data.Version = dr["Version"].Equals(DBNull.Value) ? 0 : (int)dr["Version"];
                data.ClassName = dr["ClassName"].ToString();
                data.BasicType = dr["BasicType"].Equals(DBNull.Value) ? 0 : (int)dr["BasicType"];
                data.IsArch = dr["IsArch"].Equals(DBNull.Value) ? 0 : (int)dr["IsArch"];
                data.ProjCode = dr["ProjCode"].ToString();
                data.CheckOutUsrID = dr["CheckOutUsrID"].ToString();
                // Null dates are replaced by the fixed fallback DateTime built here rather than
                // left empty.
                data.CheckOutDate = dr["CheckOutDate"].Equals(DBNull.Value) ? new DateTime(2000, 1, 1) : (DateTime)dr["CheckOutDate"];
                data.DataOrder = dr["DataOrder"].Equals(DBNull.Value) ? 0 : (int?)dr["DataOrder"];
                data.Picture_ID = dr["Picture_ID"].ToString();
                data.Type_ID = dr["Type_ID"].ToString();
                data.TypeName = dr["TypeName"].ToString();
                data.OperUsrID = dr["OperUsrID"].ToString();
                data.OperDate = dr["OperDate"].Equals(DBNull.Value) ? new DateTime(2000, 1, 1) : (DateTime?)dr["OperDate"];
                data.IsDelete = dr["IsDelete"].Equals(DBNull.Value) ? 0 : (int?)dr["IsDelete"];
                data.DeleteUsrID = dr["DeleteUsrID"].ToString();
                data.IsPass = dr["IsPass"].Equals(DBNull.Value) ? 0 : (int?)dr["IsPass"];
                data.PassUsrID = dr["PassUsrID"].ToString();
                data.IsInRes = dr["IsInRes"].Equals(DBNull.Value) ? 0 : (int?)dr["IsInRes"];
                data.Remark = dr["Remark"].ToString();
                datas.Add(data);
            }
            return datas;
        }       

        /// <summary>
        /// 表格转换为文件数据
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static List<ClassArchData> TableToFileViewData(DataTable table)
        {
            List<ClassArchData> viewDatas = new List<ClassArchData>(table.Rows.Count);
            ClassArchData viewData;
            foreach (DataRow dr in table.Rows)
            {
                // Passing false skips permission building, so the table need not carry permission
                // columns. It must still have every other column that CreateClassArchData reads.
                viewData = CreateClassArchData(dr, false);
                viewDatas.Add(viewData);
            }
            return viewDatas;
        }

    }
}
