using System;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 特征显示特性
    /// 用于WinSim加密工具生成代码时调用
    /// 添加或注册功能特性时必须使用此特性进行功能特性备注。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class FeatureDisplayAttribute:Attribute
    {
        /// <summary>
        /// 特性备注
        /// </summary>
        public FeatureDisplayAttribute()
        {
        }

        /// <summary>
        /// 特性备注
        /// </summary>
        /// <param name="displayName"></param>
        public FeatureDisplayAttribute(string displayName)
        {
            // DisplayName is left null when the parameterless constructor is used.
            this.DisplayName = displayName;
        }

        /// <summary>
        /// 特性名称
        /// </summary>
        public string DisplayName { get; set; }
    }
}
