/*
 * Maps one row of the Base_UserGroup_Tb table through Castle ActiveRecord, holding a group's ID,
 * name, operator ID and an optional operation date.
 */
using System;
using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common.DataModel
{
    [ActiveRecord("Base_UserGroup_Tb")]    
    public class UserGroupData : ZentanorRecordBase<UserGroupData>
    {
        public static class Properties
        {
            public static readonly string GroupID = "Group_ID";
            public static readonly string GroupName = "GroupName";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string OperDate = "OperDate";
        }

        /// <summary>
        /// The key is Assigned, so Group_ID must be set before saving because no value is generated
        /// for it.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "Group_ID")]
        public string Group_ID { get; set; }

        [Property("GroupName")]
        public string GroupName { get; set; }


        [Property("OperUsrID")]
        public string OperUsrID { get; set; }

        [Property("OperDate")]
        public DateTime? OperDate { get; set; }

    }
}
