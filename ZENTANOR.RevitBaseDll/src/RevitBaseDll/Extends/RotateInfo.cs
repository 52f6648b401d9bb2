using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 构件在轴线交点处的旋转信息
    /// </summary>
    public class RotateInfo
    {
        /// <summary>
        /// 切线（直线轴网时为轴线本身）
        /// </summary>
        public Line QLine { get; set; }

        /// <summary>
        /// 半径线（直线轴网时为轴线本身）
        /// </summary>
        public Line RLine { get; set; }

        /// <summary>
        /// 交点
        /// </summary>
        public XYZ XPoint { get; set; }

        /// <summary>
        /// 旋转角度（度）
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// 旋转角度（弧度）
        /// </summary>
        public double Radian
        {
            get { return Angle.ToRadian(); }
        }

        /// <summary>
        /// 弧形轴网
        /// </summary>
        public Arc ArcLine { get; set; }

        /// <summary>
        /// 弧形轴网的圆心
        /// </summary>
        public XYZ ArcCenter { get; set; }

        /// <summary>
        /// 旋转轴（过交点的竖直线）
        /// </summary>
        public Line Axis { get; set; }
    }
}
