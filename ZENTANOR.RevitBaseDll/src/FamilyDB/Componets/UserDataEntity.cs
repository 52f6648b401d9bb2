/*
 * Holds one user's record as independent string properties plus a free-form Tag object, and can
 * copy itself through ICloneable. The class is marked serializable so instances can pass through
 * .NET serialization. No property validates or converts its value, so flags such as IsEnable and
 * IsOnline and dates such as EnableDate stay in whatever text form the caller assigns.
 */
using System;



namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 用户信息
    /// </summary>
    [Serializable]
    public class UserDataEntity : ICloneable
    {
        #region 值属性

        public string Usr_ID
        {
            get;
            set;
        }

        public string Dept_ID
        {
            get;
            set;
        }

        public string DeptName
        {
            get;
            set;
        }

        public string UsrName
        {
            get;
            set;
        }

        public string CnName
        {
            get;
            set;
        }

        public string UsrPassword
        {
            get;
            set;
        }

        public string Spec_ID
        {
            get;
            set;
        }

        public string SpecName
        {
            get;
            set;
        }

        public string RoleNames
        {
            get;
            set;
        }
        public string Sex
        {
            get;
            set;
        }

        public string IsEnable
        {
            get;
            set;
        }

        public string EnableDate
        {
            get;
            set;
        }
        public string IsOnline
        {
            get;
            set;
        }
        public string WorkPath
        {
            get;
            set;
        }
        public string WorkServer
        {
            get;
            set;
        }
        public string OperUsrID
        {
            get;
            set;
        }

        public string OperDate
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }
  
        /// <summary>
        /// 自定义的一个对象
        /// </summary>
        public object Tag
        {
            get;
            set;
        }
        #endregion

        #region ICloneable 成员
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Builds the copy by assigning each of the nineteen properties by hand, so a property
            // later added to the class is not carried into clones unless it is also added to this
            // list.
            UserDataEntity clone = new UserDataEntity();
            clone.CnName = this.CnName;
            clone.Dept_ID = this.Dept_ID;
            clone.DeptName = this.DeptName;
            clone.EnableDate = this.EnableDate;
            clone.IsEnable = this.IsEnable;
            clone.IsOnline = this.IsOnline;
            clone.OperDate = this.OperDate;
            clone.OperUsrID = this.OperUsrID;
            clone.Remark = this.Remark;
            clone.RoleNames = this.RoleNames;
            clone.Sex = this.Sex;
            clone.Spec_ID = this.Spec_ID;
            clone.SpecName = this.SpecName;
            // Tag is assigned by reference, so the clone and the original share the same Tag
            // object and a change made through one is visible through the other; the string
            // properties are immutable and need no deeper copy.
            clone.Tag = this.Tag;
            clone.Usr_ID = this.Usr_ID;
            clone.UsrName = this.UsrName;
            clone.UsrPassword = this.UsrPassword;
            clone.WorkPath = this.WorkPath;
            clone.WorkServer = this.WorkServer;
            return clone;
        }

        #endregion
    }
}
