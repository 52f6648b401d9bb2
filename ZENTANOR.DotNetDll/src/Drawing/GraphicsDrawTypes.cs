/*
 * Combinable drawing kinds; DrawLine | DrawString gives 5, and None is 0.
 */
using System;

namespace ZENTANOR.DotNetDll.Drawing
{
    /// <summary>
    /// 绘制类型
    /// </summary>
    [Flags]
    public enum GraphicsDrawTypes
    {
        None = 0,
        DrawLine = 1,
        DrawImage = 2,
        DrawString = 4,
        DrawEllipse = 8
    }
}
