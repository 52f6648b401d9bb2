using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Maps Proj_Storage_Tb: the folder (SubPath) that holds one project's files.
    /// </summary>
    [ActiveRecord("Proj_Storage_Tb")]
    public class StorageData : ZentanorRecordBase<StorageData>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "Storage_ID")]
        public string Storage_ID { get; set; }
        [Property("SubPath")]
        public string SubPath { get; set; }
        [Property("Proj_ID")]
        public string Proj_ID { get; set; }

        public static class Properties
        {
            public static readonly string ProjID = "Proj_ID";
        }
    }
}
