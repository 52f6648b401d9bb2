namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 角色对象类
    /// </summary>
    public class RoleDataEntity:RoleUserDataEntity
    {
        /// <summary>
        /// 数据顺序
        /// </summary>
        public string DataOrder { get; set; }
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string OperUsrID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
