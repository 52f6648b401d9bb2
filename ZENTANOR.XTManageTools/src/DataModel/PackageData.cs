/*
 * Maps one row of the Proj_Package_Tb table to an ActiveRecord entity and back. Each mapped
 * property reads and writes a private field. CreatePackageData builds an entity from a DataRow
 * that carries all seven columns. The nested Properties class gives column names as strings for
 * code that refers to columns by name.
 */
using System;
using System.Data;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTManageTools.DataModel
{
    /// <summary>
    /// Package_ID is Assigned, so ActiveRecord never generates it: callers must set it before the
    /// first save.
    /// </summary>
    [ActiveRecord("Proj_Package_Tb")]
    public class PackageData : ZentanorRecordBase<PackageData>
    {
        private string package_id;
        private string packageName;
        private Nullable<int> dataOrder;
        private string operUsrID;
        private Nullable<DateTime> operDate;
        private string iconFileId;
        private string remark;

        [PrimaryKey(PrimaryKeyType.Assigned, "Package_ID")]
        public string Package_ID
        {
            get { return package_id; }
            set { package_id = value; }
        }

        [Property("PackageName")]
        public string PackageName
        {
            get { return packageName; }
            set { packageName = value; }
        }

        [Property("DataOrder")]
        public Nullable<int> DataOrder
        {
            get { return dataOrder; }
            set { dataOrder = value; }
        }

        [Property("OperUsrID")]
        public string OperUsrID
        {
            get { return operUsrID; }
            set { operUsrID = value; }
        }

        [Property("OperDate")]
        public Nullable<DateTime> OperDate
        {
            get { return operDate; }
            set { operDate = value; }
        }


        [Property("IconFileId")]
        public string IconFileId
        {
            get { return iconFileId; }
            set { iconFileId = value; }
        }

        [Property("Remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public static PackageData CreatePackageData(DataRow dr)
        {
            // A DBNull text column becomes an empty string through ToString, not null. A DBNull
            // DataOrder becomes 0, so a package read this way never has a null DataOrder.
            PackageData package = new PackageData();
            package.Package_ID = dr["Package_ID"].ToString();
            package.PackageName = dr["PackageName"].ToString();
            package.DataOrder = dr["DataOrder"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["DataOrder"]);
            package.OperUsrID = dr["OperUsrID"].ToString();
            // DBNull converts to an empty string, so a null OperDate fails this test and the
            // property stays null rather than throwing in Convert.ToDateTime.
            if (dr["OperDate"].ToString().Length > 0)
                package.OperDate = Convert.ToDateTime(dr["OperDate"]);
            package.IconFileId = dr["IconFileId"].ToString();
            package.Remark = dr["Remark"].ToString();
            return package;
        }

        /// <summary>
        /// Each value equals the column name in the matching Property or PrimaryKey attribute, so
        /// renaming a column means changing both places.
        /// </summary>
        public static class Properties
        {
            public static readonly string PackageID = "Package_ID";
            public static readonly string PackageName = "PackageName";
            public static readonly string DataOrder = "DataOrder";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string OperDate = "OperDate";
            public static readonly string Remark = "Remark";
        }
    }
}
