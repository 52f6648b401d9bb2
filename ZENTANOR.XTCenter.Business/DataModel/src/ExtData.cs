using System;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>Key of a folder's value of one extended property.</summary>
    [Serializable]
    public class ClassExtDataKey
    {
        [KeyProperty]
        public string Class_ID { get; set; }

        [KeyProperty]
        public string TypeExt_ID { get; set; }

        public override bool Equals(object obj)
        {
            ClassExtDataKey key = obj as ClassExtDataKey;
            if (key == null)
                return false;
            return key.Class_ID == this.Class_ID && key.TypeExt_ID == this.TypeExt_ID;
        }

        public override string ToString()
        {
            return Class_ID + " " + TypeExt_ID;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    /// <summary>Maps Proj_ClassExt_Tb: a folder's value of one extended property.</summary>
    [ActiveRecord("Proj_ClassExt_Tb")]
    public class ClassExtData : ZentanorRecordBase<ClassExtData>
    {
        [CompositeKey]
        public ClassExtDataKey KEY { get; set; }

        [Property("ExtValue")]
        public string ExtValue { get; set; }
    }

    /// <summary>Key of an archive's value of one extended property.</summary>
    [Serializable]
    public class ArchExtTypeKey
    {
        [KeyProperty]
        public string Arch_ID { get; set; }

        [KeyProperty]
        public string TypeExt_ID { get; set; }

        public override bool Equals(object obj)
        {
            ArchExtTypeKey key = obj as ArchExtTypeKey;
            if (key == null)
                return false;
            return key.Arch_ID == this.Arch_ID && key.TypeExt_ID == this.TypeExt_ID;
        }

        public override string ToString()
        {
            return Arch_ID + " " + TypeExt_ID;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    /// <summary>Maps Proj_ArchivesExt_Tb: an archive's value of one extended property.</summary>
    [ActiveRecord("Proj_ArchivesExt_Tb")]
    public class ArchivesExtData : ZentanorRecordBase<ArchivesExtData>
    {
        [CompositeKey]
        public ArchExtTypeKey ArchTypeKey { get; set; }

        [Property("ExtValue")]
        public string ExtValue { get; set; }
    }
}
