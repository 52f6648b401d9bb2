using System;

namespace ZENTANOR.RevitBaseDll
{
    /// <summary>
    /// 中文显示文字特性（枚举字段的中文名，CnTexts 与界面读取 Name）
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CnTextAttribute : Attribute
    {
        public CnTextAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 中文名称
        /// </summary>
        public string Name { get; set; }
    }
}
