using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 构件数据：创建柱或墙所需的类型、标高、偏移、位置与角度
    /// </summary>
    public class ElementData
    {
        /// <summary> 构件类型（柱为族类型，墙为墙类型） </summary>
        public ElementType EleType { get; set; }

        /// <summary> 底标高 </summary>
        public Level BaseLevel { get; set; }

        /// <summary> 顶标高 </summary>
        public Level TopLevel { get; set; }

        /// <summary> 底偏移（内部单位） </summary>
        public double BaseOffset { get; set; }

        /// <summary> 顶偏移（内部单位） </summary>
        public double TopOffset { get; set; }

        /// <summary> 高度（内部单位，墙用） </summary>
        public double Height { get; set; }

        /// <summary> 平面位置（柱用） </summary>
        public UV Point2D { get; set; }

        /// <summary> 定位线（墙用） </summary>
        public Curve LCurve { get; set; }

        /// <summary> 旋转角度（弧度，柱用） </summary>
        public double Angle { get; set; }
    }
}
