namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 组织机构数据实体类
    /// </summary>
    public class DeptDataEntity
    {
        /// <summary>
        /// 组织机构数据实体类
        /// </summary>
        public DeptDataEntity()
        { }

        /// <summary>
        /// 组织机构数据实体类
        /// </summary>
        /// <param name="strDeptID"></param>
        /// <param name="strDeptName"></param>
        private DeptDataEntity(string strDeptID, string strDeptName)
        {
            this.Dept_ID = strDeptID;
            this.DeptName = strDeptName;
        }

        /// <summary>
        /// A shared sentinel node with a fixed Id; because Equals compares Id and name, any node
        /// built with the same values equals it.
        /// </summary>
        public static readonly DeptDataEntity FindResultNode = new DeptDataEntity("FINDRESULT", "查找结果");

        /// <summary>
        /// 组织机构ID
        /// </summary>
        public string Dept_ID { get; set; }

        /// <summary>
        /// 父部门ID
        /// </summary>
        public string SuperID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// 简称
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// 次序
        /// </summary>
        public string DataOrder { get; set; }

        /// <summary>
        /// 操作人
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

        /// <summary>
        /// 子部门数量
        /// </summary>
        public int ChildCount { get; set; }

        /// <summary>
        /// Tag属性，使用者可以自行赋值任何类型。
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 是否加载过
        /// </summary>
        public bool IsLoaded { get; set; }


        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            DeptDataEntity node = obj as DeptDataEntity;
            if (node == null)
            {
                return false;
            }
            // Equality uses only Dept_ID and DeptName, while GetHashCode stays reference-based, so
            // equal nodes can hash differently in dictionaries.
            return (node.Dept_ID == this.Dept_ID) && (node.DeptName == this.DeptName);
        }

        /// <summary>
        /// 转字符窜
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// 或的哈希代码
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
