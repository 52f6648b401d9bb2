/*
 * Tilts a slab-shape-edited surface about one of its creases. GetNearLine picks the crease nearest
 * a given point. SetLineDirection makes it unbound, finds the bound-crease start point farthest
 * from it, and orients the line so that point lies to the left. Each SetSlope then offsets every
 * vertex by its distance from that line, with the sign chosen by which side of the line the vertex
 * lies on.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 屋面编辑
    /// </summary>
    public static class SlabShapeEditorExtend
    {
        /// <summary>
        /// 设置放坡角度 正值外扩 负值内收(当前面不支持)
        /// </summary>
        public static void SetSlope(this SlabShapeEditor sSE, XYZ pt, double dz)
        {
            SlabShapeCreaseArray sSCA = sSE.SlabShapeCreases;
            Line unboundLine = sSCA.GetNearLine(pt);
            // A null line or no bound crease gives a null point, and then no vertex is modified.
            XYZ ptInLine = sSCA.SetLineDirection(ref unboundLine);
            if (ptInLine != null)
            {
                // The farthest crease point sets the scale: vertices on the crease get dz, and on
                // the far side the offset falls to 0.
                double baseDistance = unboundLine.Distance(ptInLine);
                foreach (SlabShapeVertex ssv in sSE.SlabShapeVertices)
                {
                    IntersectionResult ir = unboundLine.Project(ssv.Position);
                    // AngleOnPlaneTo above π means the vertex is on the right, opposite the far
                    // point. With dz 300 and baseDistance 6000, a vertex 3000 to the left gets 300
                    // - 150 = 150, and one 3000 to the right gets 450.
                    double leng=unboundLine.Direction.AngleOnPlaneTo(ssv.Position - ir.XYZPoint, XYZ.BasisZ)>Math.PI? dz + (dz * ir.Distance / baseDistance):dz - (dz * ir.Distance / baseDistance);
                    sSE.ModifySubElement(ssv, leng);
                }
            }
        }
        /// <summary>
        /// 设置放坡（当前面不支持）
        /// </summary>
        /// <param name="angle">向下为负，向上为正弧度</param>
        public static void SetSlope(this SlabShapeEditor sSE, double angle, XYZ pt)
        {
            SlabShapeCreaseArray sSCA = sSE.SlabShapeCreases;
            Line unboundLine = sSCA.GetNearLine(pt);
            XYZ ptInLine = sSCA.SetLineDirection(ref unboundLine);
            if (ptInLine != null)
            {
                foreach (SlabShapeVertex ssv in sSE.SlabShapeVertices)
                {
                    IntersectionResult ir = unboundLine.Project(ssv.Position);
                    // Vertices on the far point's side rise by distance × tan(angle) and those on
                    // the other side drop by it. With angle 0.1 rad, a vertex 10 units away on the
                    // far side gets about +1.003.
                    double dz = unboundLine.Direction.AngleOnPlaneTo(ssv.Position - ir.XYZPoint, XYZ.BasisZ)<Math.PI?ir.Distance * Math.Tan(angle):-ir.Distance * Math.Tan(angle);
                    sSE.ModifySubElement(ssv, dz);
                }
            }
        }
        /// <summary>
        /// 找到最近的线
        /// </summary>
        public static Line GetNearLine(this SlabShapeCreaseArray sSCA, XYZ pt)
        {
            CurveArray cA = new CurveArray();
            foreach (SlabShapeCrease slabShapeCrease in sSCA)
            {
                cA.Append(slabShapeCrease.Curve);
            }
            // The crease curves are gathered into a CurveArray only so that GetNearCurve can pick
            // the one nearest pt. A non-line nearest curve is replaced by the straight line
            // between its endpoints, and no creases give null.
            Curve tempCurve = cA.GetNearCurve(pt);
            if (null != tempCurve && !(tempCurve is Line))
            {
                tempCurve = PubMethodR.CreateBound(tempCurve.StartPoint(),tempCurve.EndPoint());
            }
            return tempCurve as Line;
        }
        /// <summary>
        /// 找到线的方向
        /// </summary>
        public static XYZ SetLineDirection(this SlabShapeCreaseArray sSCA, ref Line unboundLine)
        {
            if (null == unboundLine)
            {
                return null;
            }
            // MakeUnbound changes the line object itself, and the reversal below replaces the
            // caller's reference, which is why the line is passed by ref.
            unboundLine.MakeUnbound();//创建无界线
            // Starting below zero lets the first bound crease always be taken. Unbound creases are
            // ignored.
            double max = -1;
            XYZ re = null;
            foreach (SlabShapeCrease slabShapeCrease in sSCA)
            {
                Curve tempCurve = slabShapeCrease.Curve;
                if (tempCurve.IsBound && unboundLine.Distance(tempCurve.StartPoint()) > max)
                {
                    re = tempCurve.StartPoint();
                    max = unboundLine.Distance(tempCurve.StartPoint());
                }
            }
            if (re != null)
            {
                XYZ p = unboundLine.Project(re).XYZPoint;
                // An angle above π about +Z puts the far point on the right. Reversing the line
                // moves it to the left, the side both SetSlope overloads treat as below π.
                if (unboundLine.Direction.AngleOnPlaneTo(re - p, XYZ.BasisZ) > Math.PI)
                {
                    unboundLine = unboundLine.Reverse();
                }
            }
            return re;
        }
    }
}
