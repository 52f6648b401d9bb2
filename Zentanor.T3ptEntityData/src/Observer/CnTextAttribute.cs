using System;

namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 获取中文特性
    /// </summary>
    public class CnTextAttribute : Attribute
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CnTextAttribute(string strName)
        {
            // The name is stored as given; null or empty is not rejected.
            Name = strName;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

    }
}
