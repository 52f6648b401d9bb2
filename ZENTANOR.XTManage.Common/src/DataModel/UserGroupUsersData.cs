/*
 * Maps Base_UserGroupUsers_Tb, whose rows are identified by a Group_ID and Usr_ID pair, to
 * UserGroupUsersData objects, with that pair held in UserGroupUsersDataKey.
 */
using System;

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common.DataModel
{
    [Serializable]
    public class UserGroupUsersDataKey
    {
        [Castle.ActiveRecord.KeyProperty]

        public string Group_ID { get; set; }
        [Castle.ActiveRecord.KeyProperty]

        public string Usr_ID { get; set; }

        /// <summary>
        /// Two keys are equal only when both parts match under C# string equality, which is
        /// ordinal; null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            UserGroupUsersDataKey key = obj as UserGroupUsersDataKey;
            if (key == null)
            {
                return false;
            }
            return key.Group_ID == this.Group_ID && key.Usr_ID == this.Usr_ID;
        }

        public override string ToString()
        {
            return Group_ID + " " + Usr_ID;
        }

        /// <summary>
        /// Equal keys produce equal ToString text and so equal hashes, which keeps hashing
        /// consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }

    [ActiveRecord("Base_UserGroupUsers_Tb")]
    public class UserGroupUsersData : ZentanorRecordBase<UserGroupUsersData>
    {

        [Castle.ActiveRecord.CompositeKey(Access = Castle.ActiveRecord.PropertyAccess.Property)]
        public UserGroupUsersDataKey UserGroupUsersDataKey { get; set; }


        /// <summary>
        /// Read-only copy of a key column: with Insert and Update off, only the value inside
        /// UserGroupUsersDataKey is written, and this one is filled when a row is loaded.
        /// </summary>
        [Castle.ActiveRecord.Property(Update = false, Insert = false)]
        public string Group_ID { get; set; }


        [Castle.ActiveRecord.Property(Update = false, Insert = false)]
        public string Usr_ID { get; set; }

        #region ActiveRecord 字段属性名常量(用于Where条件约束)定义
        public static class Properties
        {
            public static readonly string Group_ID = "Group_ID";
            public static readonly string Usr_ID = "Usr_ID";
        }
        #endregion
    }
}
