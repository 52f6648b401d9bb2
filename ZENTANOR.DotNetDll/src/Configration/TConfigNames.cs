/*
 * Lists configuration keys for the font family, size and scale of normal and measure text,
 * numbered 0 to 5 in declaration order.
 */
using System;

namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// 类、结构分别定义，枚举统一定义
    /// </summary>
    [Serializable]
    public enum TConfigNames : int
    {
        // 文字字体设置常量
        Text_Normer_FontFamily,
        Text_Normer_FontSize,
        Text_Normer_FontScale,
        Text_Measure_FontFamily,
        Text_Measure_FontSize,
        Text_Measure_FontScale,
    }
}
