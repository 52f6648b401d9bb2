using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Maps Proj_Archives_Tb: one file (archive) filed in a project folder. Alias is the name the
    /// file is stored under in the project's storage.
    /// </summary>
    [ActiveRecord("Proj_Archives_Tb")]
    public class ArchivesData : ZentanorRecordBase<ArchivesData>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "Arch_ID")]
        public string Arch_ID { get; set; }
        [Property("Class_ID")]
        public string Class_ID { get; set; }
        [Property("ArchName")]
        public string ArchName { get; set; }
        [Property("ShowName")]
        public string ShowName { get; set; }
        [Property("Alias")]
        public string Alias { get; set; }
        [Property("FileSize")]
        public long? FileSize { get; set; }
        [Property("Storage_ID")]
        public string Storage_ID { get; set; }
        [Property("Proj_ID")]
        public string Proj_ID { get; set; }
        [Property("ClassPath")]
        public string ClassPath { get; set; }
        [Property("Package_ID")]
        public string Package_ID { get; set; }
        [Property("TNode_ID")]
        public string TNode_ID { get; set; }
        [Property("Spec_ID")]
        public string Spec_ID { get; set; }
        [Property("Phase_ID")]
        public string Phase_ID { get; set; }

        public static class Properties
        {
            public static readonly string ArchID = "Arch_ID";
            public static readonly string ClassID = "Class_ID";
            public static readonly string ProjID = "Proj_ID";
        }
    }
}
