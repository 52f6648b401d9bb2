/*
 * Names relative positions; many members alias one value, such as the Chinese corner names for
 * RightUp to LeftDown, and RightTop, TopRight and TopNW for I (11).
 */
namespace ZENTANOR.DotNetDll.Geometry
{
    /// <summary>
    /// 相对位置关系
    /// </summary>
    public enum RelationOptions
    {
        RightUp = 1,
        RightDown = 2,
        LeftUp = 3,
        LeftDown = 4,
        Left = 5,
        Right = 6,
        Up = 7,
        Down = 8,
        Override = 9,
        // 标高符号的方位 (the floor part's level tags name the corners so)
        右上 = RightUp,
        右下 = RightDown,
        左上 = LeftUp,
        左下 = LeftDown,
        // 向量相对 X 轴的象限方位（XYZExtend.QuadrantOptions）：坐标轴方向带 U，其间为四个象限
        EU = 10,
        I = 11,
        NU = 12,
        N = Left,
        WU = 13,
        W = 14,
        SU = 15,
        S = 16,
        E = 17,
        // 施工图导入（ZENTANOR.TsptToRevit）对同一方位的称呼
        X轴正半轴 = EU,
        Y轴正半轴 = NU,
        X轴负半轴 = WU,
        Y轴负半轴 = SU,
        RightTop = I,
        TopRight = I,
        TopNW = I,
        LeftTop = N,
        TopLeft = N,
        LeftBottom = W,
        BottomLeft = W,
        DownNW = W,
        RightBottom = S,
        BottomRight = S,
        DownSE = S
    }
}
