using System;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Key of a folder permission: the folder and the user (or other owner) it is given to.
    /// </summary>
    [Serializable]
    public class ClassPermDataKey
    {
        [KeyProperty]
        public string Class_ID { get; set; }

        [KeyProperty]
        public string ObjectID { get; set; }

        public override bool Equals(object obj)
        {
            ClassPermDataKey key = obj as ClassPermDataKey;
            if (key == null)
                return false;
            return key.Class_ID == this.Class_ID && key.ObjectID == this.ObjectID;
        }

        public override string ToString()
        {
            return Class_ID + " " + ObjectID;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    /// <summary>
    /// Maps Proj_ClassPerm_Tb: the rights one owner has on one folder, each an int flag (1 given,
    /// 0 not). XType is the kind of owner, 0 for a user. Class_ID and ObjectID are read-only
    /// copies of the key columns, for queries; ClassArchName, ClassArchPath and IsDefault describe
    /// the folder for display and are not stored.
    /// </summary>
    [ActiveRecord("Proj_ClassPerm_Tb")]
    public class ClassPermData : ZentanorRecordBase<ClassPermData>
    {
        [CompositeKey]
        public ClassPermDataKey KEY { get; set; }

        [Property("Class_ID", Insert = false, Update = false)]
        public string Class_ID { get; set; }
        [Property("ObjectID", Insert = false, Update = false)]
        public string ObjectID { get; set; }
        [Property("XType")]
        public int XType { get; set; }
        [Property("IsALL")]
        public int IsALL { get; set; }
        [Property("IsView")]
        public int IsView { get; set; }
        [Property("IsNew")]
        public int IsNew { get; set; }
        [Property("IsModify")]
        public int IsModify { get; set; }
        [Property("IsDelete")]
        public int IsDelete { get; set; }
        [Property("IsProperty")]
        public int IsProperty { get; set; }
        [Property("IsDown")]
        public int IsDown { get; set; }
        [Property("IsShowPerm")]
        public int IsShowPerm { get; set; }

        public string ClassArchName { get; set; }
        public string ClassArchPath { get; set; }
        public bool IsDefault { get; set; }

        public static class Properties
        {
            public static readonly string ClassID = "Class_ID";
            public static readonly string ObjectID = "ObjectID";
        }
    }
}
