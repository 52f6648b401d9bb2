using System;
using System.Collections.Generic;
namespace ZENTANOR.RevitBaseDll.ZentanorElementTypes
{
    /// <summary>
    /// Describes one editable element parameter. Name must match the property it maps to, and
    /// ValueType selects the editor; Options applies only when ValueType is the enumerable kind.
    /// </summary>
    public class ParameterSchema
    {
        /// <summary>
        /// 参数名称，属性文件名必须和该名称相同
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 参数显示名称
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// 参数类型
        /// 1. string
        /// 2. double
        /// 3. bool
        /// 4. float?
        /// 5. int?
        /// 6. enum 可枚举属性
        /// </summary>
        public string ValueType { get; set; }
        /// <summary>
        /// 参数分组
        /// </summary>
        public ParameterGroup ParameterGroup { get; set; }
        /// <summary>
        /// 只读属性
        /// </summary>
        public bool ReadOnly { get; set; }
        /// <summary>
        /// 参数默认值
        /// </summary>
        public object DefaultValue { get; set; }
        /// <summary>
        /// 可枚举属性的枚举值
        /// </summary>
        public String[] Options { get; set; }
    }
    /// <summary>
    /// A named type record whose parameters are stored by parameter name; values are untyped, so
    /// readers must cast according to the matching ParameterSchema.
    /// </summary>
    public class EType
    {
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 类型参数
        /// </summary>
        public Dictionary<string, object> TypeParameters { get; set; }
    }
}
