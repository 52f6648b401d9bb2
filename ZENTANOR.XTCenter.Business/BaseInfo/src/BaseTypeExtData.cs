using System.Data;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.BaseInfo.DataModel
{
    /// <summary>
    /// Maps Base_TypeExt_Tb: one extended property (TypeExt_ID, shown as TypeExtName) that the
    /// folders and archives of type Type_ID carry.
    /// </summary>
    [ActiveRecord("Base_TypeExt_Tb")]
    public class BaseTypeExtData : ZentanorRecordBase<BaseTypeExtData>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "TypeExt_ID")]
        public string TypeExt_ID { get; set; }
        [Property("Type_ID")]
        public string Type_ID { get; set; }
        [Property("TypeExtName")]
        public string TypeExtName { get; set; }

        /// <summary>
        /// Builds a record from a query row that carries the Base_TypeExt_Tb columns.
        /// </summary>
        public static BaseTypeExtData CreateTypeExtData(DataRow dr)
        {
            BaseTypeExtData typeExtData = new BaseTypeExtData();
            typeExtData.TypeExt_ID = dr["TypeExt_ID"].ToString();
            typeExtData.Type_ID = dr["Type_ID"].ToString();
            typeExtData.TypeExtName = dr["TypeExtName"].ToString();
            return typeExtData;
        }
    }
}
