namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 角色用户对象类
    /// </summary>
    public class RoleUserDataEntity
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        public string Role_ID { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string Usr_ID { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string CnName { get; set; }
        /// <summary>
        /// 扩展属性
        /// </summary>
        public object Tag { get; set; }

    }
}
