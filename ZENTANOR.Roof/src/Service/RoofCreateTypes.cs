using System;

namespace ZENTANOR.Roof.Service
{
    /// <summary>
    /// 屋顶边界的来源构件，可组合
    /// </summary>
    [Flags]
    public enum RoofCreateTypes
    {
        None = 0,
        /// <summary>
        /// 墙
        /// </summary>
        Wall = 0x01,
        /// <summary>
        /// 楼板
        /// </summary>
        Floor = 0x02,
        /// <summary>
        /// 梁
        /// </summary>
        Beam = 0x04,
        /// <summary>
        /// 幕墙
        /// </summary>
        Curtain = 0x08,
        /// <summary>
        /// 轴网
        /// </summary>
        Grid = 0x10,
        /// <summary>
        /// 参照平面
        /// </summary>
        Plan = 0x20,
        // The four slope setup's name of the reference plane source.
        Plane = Plan,
    }
}
