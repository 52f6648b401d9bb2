using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 内外墙线数据
    /// </summary>
    public class CurveData : EntityData
    {
        public CurveData()
        {
            m_TypeId = BusinessDeal.CommonClass.EntityType.CURVE;
        }
        /// <summary>
        /// 起点
        /// </summary>
        public XYZ StartPoint { get; set; }
        /// <summary>
        /// 终点
        /// </summary>
        public XYZ EndPoint { get; set; }
        /// <summary>
        /// 突度
        /// </summary>
        public double Bulge { get; set; }
       
        /// <summary>
        /// 开始位置
        /// </summary>
        public int BeamNo { get; set; }
        /// <summary>
        /// 截取段数
        /// </summary>
        public int BeamStrideNo { get; set; }
        /// <summary>
        /// 窄墙体的曲线数据
        /// </summary>
        public List<Curve> ThinCurveList { get; set; }
        /// <summary>
        /// 宽墙体的曲线数据
        /// </summary>
        public List<Curve> WideCurveList { get; set; }

        /// <summary>
        /// Builds the centre curve from the two end points. Bulge decides whether NewCurve makes a
        /// line or an arc; each call creates a new curve.
        /// </summary>
        public Curve CreateCurve()
        {
            XYZPair p = new XYZPair(StartPoint, EndPoint);
            return p.NewCurve(Bulge);
        }

    }
    
}
