namespace ZENTANOR.DotNetDll
{
    #region 方法委托
    /// <summary>
    /// 移动/复制实体委托
    /// </summary>
    /// <param name="e">e</param>
    public delegate void DTranEventHandler(OperateEventArgs e);
    /// <summary>
    /// 定时器回调函数委托
    /// </summary>
    /// <param name="values">回调函数参数组</param>
    public delegate void TimeoutCallbackHandler(object[] values);
    #endregion
    #region 枚举列表
    /// <summary>
    /// 定义校验计算方式枚举
    /// </summary>
    public enum ComputeOptions
    {
        /// <summary>
        /// The numeric values are fixed, so persisted or transmitted options keep their meaning if
        /// members are reordered.
        /// </summary>
        ComputeMD5 = 0,
        ComputeCRC32 = 1,
        ComputeSHA1 = 2
    }
    /// <summary>
    /// 定义构件类型枚举
    /// </summary>
    public enum MemberType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// 梁构件
        /// </summary>
        Beam = 0,
        /// <summary>
        /// 柱构件
        /// </summary>
        Column = 1,
        /// <summary>
        /// 墙构件
        /// </summary>
        Wall = 2,
        /// <summary>
        /// 板构件
        /// </summary>
        Slab = 3,
        /// <summary>
        /// 结构构件
        /// </summary>
        Structure = 4
    }
    /// <summary>
    /// 注册表根节选项枚举
    /// </summary>
    public enum RegistryKeyOption
    { 
        //
        // 摘要:
        //     Windows 注册表：HKEY_CLASSES_ROOT 部分的别名，定义类型（或类）以及有关那些类型的属性。
        //     不应直接修改此字段。
        HKEY_CLASSES_ROOT = 0,
        //
        // 摘要:
        //     Windows 注册表：HKEY_CURRENT_USER 部分的别名，包含当前用户首选项的根信息。不应直接修改此字段。
        HKEY_CURRENT_USER = 1,
        //
        // 摘要:
        //     Windows 注册表：HKEY_LOCAL_MACHINE 部分的别名，包含本地计算机的配置信息，包括硬件和操作系统信息。
        //     不应直接修改此字段。
        HKEY_LOCAL_MACHINE = 2,
        //
        // 摘要:
        //     Windows 注册表：HKEY_USERS 部分的别名，包含默认用户配置和所有活动的用户配置文件。不应直接修改此字段。
        HKEY_USERS = 3,
        //
        // 摘要:
        //     Windows 注册表：HKEY_PERFORMANCE_DATA 部分的别名，包含用于跟踪软件组件（包括软件组件）的性能计数器以及低级别内核代码的信息。
        //     不应直接修改此字段。
        HKEY_PERFORMANCE_DATA = 4,
        //
        // 摘要:
        //     Windows 注册表：HKEY_CURRENT_CONFIG 部分的别名。HKEY_CURRENT_CONFIG
        //     包含计算机启动时使用的配置文件中的特定于显示驱动程序的信息。不应直接修改此字段。
        HKEY_CURRENT_CONFIG = 5,
        //
        // 摘要:
        //     Windows 注册表：HKEY_DYN_DATA 部分的别名，包含有关性能统计信息的动态数据。无论平台/操作系统如何，此字段都不受支持。
        HKEY_DYN_DATA        
    }
    #endregion
}
