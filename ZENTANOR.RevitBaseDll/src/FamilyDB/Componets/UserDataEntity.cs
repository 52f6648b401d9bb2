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

        /// <summary>
        /// Held as a plain string and copied as is by Clone, so every clone carries the same
        /// password value.
        /// </summary>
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
            // Shallow copy: strings are immutable so sharing them is harmless, but Tag is shared
            // by reference, so a mutable object in Tag is seen by both the original and the clone.
            UserDataEntity obj = new UserDataEntity();
            obj.CnName = this.CnName;
            obj.Dept_ID = this.Dept_ID;
            obj.DeptName = this.DeptName;
            obj.EnableDate = this.EnableDate;
            obj.IsEnable = this.IsEnable;
            obj.IsOnline = this.IsOnline;
            obj.OperDate = this.OperDate;
            obj.OperUsrID = this.OperUsrID;
            obj.Remark = this.Remark;
            obj.RoleNames = this.RoleNames;
            obj.Sex = this.Sex;
            obj.Spec_ID = this.Spec_ID;
            obj.SpecName = this.SpecName;
            // Tag is copied as the same reference, not duplicated; changes made through one
            // record's Tag show in the other.
            obj.Tag = this.Tag;
            obj.Usr_ID = this.Usr_ID;
            obj.UsrName = this.UsrName;
            obj.UsrPassword = this.UsrPassword;
            obj.WorkPath = this.WorkPath;
            obj.WorkServer = this.WorkServer;
            return obj;
        }

        #endregion
    }
}
