using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Maps Proj_ClassPermPack_Tb: a permission group of a project.
    /// </summary>
    [ActiveRecord("Proj_ClassPermPack_Tb")]
    public class ClassPermPackData : ZentanorRecordBase<ClassPermPackData>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "Pack_ID")]
        public string Pack_ID { get; set; }
        [Property("Proj_ID")]
        public string Proj_ID { get; set; }

        public static class Properties
        {
            public static readonly string PackID = "Pack_ID";
            public static readonly string ProjID = "Proj_ID";
        }
    }
}
