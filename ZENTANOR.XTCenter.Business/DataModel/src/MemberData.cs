using System;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Key of a project member: the project, the user and the kind of membership.
    /// </summary>
    [Serializable]
    public class MemberDataKey
    {
        [KeyProperty]
        public string Proj_ID { get; set; }

        [KeyProperty]
        public string Usr_ID { get; set; }

        [KeyProperty]
        public int MemberType { get; set; }

        public override bool Equals(object obj)
        {
            MemberDataKey key = obj as MemberDataKey;
            if (key == null)
                return false;
            return key.Proj_ID == this.Proj_ID && key.Usr_ID == this.Usr_ID && key.MemberType == this.MemberType;
        }

        public override string ToString()
        {
            return Proj_ID + " " + Usr_ID + " " + MemberType.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    /// <summary>
    /// Maps Proj_Member_Tb: a user's membership of a project, in one discipline (Spec_ID).
    /// Proj_ID, Usr_ID and MemberType are read-only copies of the key columns, for queries.
    /// </summary>
    [ActiveRecord("Proj_Member_Tb")]
    public class MemberData : ZentanorRecordBase<MemberData>
    {
        [CompositeKey]
        public MemberDataKey KEY { get; set; }

        [Property("Proj_ID", Insert = false, Update = false)]
        public string Proj_ID { get; set; }
        [Property("Usr_ID", Insert = false, Update = false)]
        public string Usr_ID { get; set; }
        [Property("MemberType", Insert = false, Update = false)]
        public int MemberType { get; set; }
        [Property("Spec_ID")]
        public string Spec_ID { get; set; }

        public static class Properties
        {
            public static readonly string ProjID = "Proj_ID";
            public static readonly string UsrID = "Usr_ID";
            public static readonly string MemberType = "MemberType";
            public static readonly string SpecID = "Spec_ID";
        }
    }
}
