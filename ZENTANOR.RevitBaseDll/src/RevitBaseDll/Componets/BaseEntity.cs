using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// 基础数据实体类。
    /// </summary>
    public class BaseEntity
    {
        /// <summary>
        /// 基础数据实体类
        /// </summary>
        public BaseEntity()
        { }

        /// <summary>
        /// Tag属性，是TreeNode的Tag属性，在Tree上存储附加的属性信息；使用者可以自行赋值任何类型。
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 项目记录的标记 区分1用户的2公共的和服务器的
        /// </summary>
        public XDataTypes XDataType { get; set; }
    }
}
