/*
 * Wraps a SQLite SqlDataAccess opened on the local atlas database file and offers fixed lookup
 * queries plus two methods that run caller-supplied SQL. Each query method runs one statement and
 * returns the first table of the resulting DataSet.
 */
using Autodesk.Revit.DB;
using ZENTANOR.FamilyDB.Componets;
using System;
using System.Data;
using ZENTANOR.DataAccess;

namespace ZENTANOR.Room
{
    public class SqlHelper
    {
        SqlDataAccess sqlDataAccess;
        /// <summary>
        /// The path comes from ManageObjects.LocalAtlasDBFullFileName and is read once, when each
        /// instance's fields are initialised.
        /// </summary>
        String strConnectString = @"Data Source=" + ManageObjects.LocalAtlasDBFullFileName + @";Initial Catalog=sqlite;Integrated Security=True;Max Pool Size=10";

        public SqlHelper()
        {
            sqlDataAccess = new SqlDataAccess(ProviderTypes.SQLite, strConnectString);
        }

        public DataTable GetAtlasTable()
        {
            String sql = @"SELECT ID,Name FROM ATLAS ";
            return sqlDataAccess.GetDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 获取做法表中相应做法类别的做法名称
        /// </summary>
        /// <param name="practiseName">参数为做法类别名称</param>
        /// <returns></returns>
        public DataTable GetParctiseTable(String practiseName)
        {
            // Single quotes are doubled so the name can sit inside the quoted SQL literal; for
            // example, a'b becomes a''b. A null argument becomes an empty string.
            String safeName = (practiseName ?? string.Empty).Replace("'", "''");
            String sql = @"SELECT  A.PRACTISENAME,A.ID,A.MATERIALID,A.GROUPNAME,A.DianCengID    FROM PRACTISE A INNER JOIN PRACTISECATEGORY B ON A.CATEGORYID==B.CATEGORYID AND B.CATEGORYNAME=='" + safeName + "'ORDER BY A.[PractiseID]";
            return sqlDataAccess.GetDataSet(sql).Tables[0];
        }


        public DataTable GetMaterialTable() 
        {
            String sql = @"SELECT  MATERIALID,MATERIALNAME FROM WALLMATERIAL";
            return sqlDataAccess.GetDataSet(sql).Tables[0];
        }

        public DataTable GetDianCengTable()
        {
            String sql = @"SELECT DianCengID,DianCengName FROM  DianCeng  ";
            return sqlDataAccess.GetDataSet(sql).Tables[0];
        }

        /// <summary>
        /// The command text is passed through exactly as given, and the count returned by
        /// SqlDataAccess.ExecuteSql is handed back. GetTable below likewise runs the caller's text
        /// unchanged, so any quoting is up to the caller.
        /// </summary>
        public int ExecuteSql(string cmdText)
        {
            return sqlDataAccess.ExecuteSql(cmdText);
        }

        public DataTable  GetTable(String cmdText)
        {
            return sqlDataAccess.GetDataSet(cmdText).Tables[0];
        }
    }
}
