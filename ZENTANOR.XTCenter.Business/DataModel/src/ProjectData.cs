using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Maps Proj_Project_Tb: a project, its root folder (Class_ID), its package and the storage
    /// that holds its files.
    /// </summary>
    [ActiveRecord("Proj_Project_Tb")]
    public class ProjectData : ZentanorRecordBase<ProjectData>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "Proj_ID")]
        public string Proj_ID { get; set; }
        [Property("Class_ID")]
        public string Class_ID { get; set; }
        [Property("ProjName")]
        public string ProjName { get; set; }
        [Property("Package_ID")]
        public string Package_ID { get; set; }
        [Property("Storage_ID")]
        public string Storage_ID { get; set; }

        public static class Properties
        {
            public static readonly string ProjID = "Proj_ID";
            public static readonly string ClassID = "Class_ID";
            public static readonly string ProjName = "ProjName";
        }
    }
}
