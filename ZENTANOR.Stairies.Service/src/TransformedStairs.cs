/*
 * Holds a single transform and maps points and curves through it, so stair parts can be laid out
 * in local coordinates and turned into global ones. The parameterless constructor uses the
 * identity transform. Every overload for a point, curve, line or curve list applies the same
 * stored transform.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ArchitectureStairs = Autodesk.Revit.DB.Architecture.Stairs;
using ArchitectureStairsRun = Autodesk.Revit.DB.Architecture.StairsRun;
using ArchitectureStairsLanding = Autodesk.Revit.DB.Architecture.StairsLanding;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.Stairies.Service
{
    public class TransformedStairs
    {
        /// <summary>
        /// Set only in the constructors and has no setter, so it stays the same for the life of the
        /// object.
        /// </summary>
        private Transform m_transform;
        
        /// <summary>
        /// 初始化变换矩阵，该对象的创建者，可在构造函数传变换矩阵
        /// </summary>
        public TransformedStairs()
        {
            m_transform = Autodesk.Revit.DB.Transform.Identity;
        }
        public TransformedStairs(Transform transform)
        {
            m_transform = transform;
        }

        /// <summary>
        /// 通过矩阵 将点 向量转化 为全局的点和向量
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public XYZ Transform(XYZ point)
        {
            // Treats the input as a point, so the translation part of the transform is applied.
            return m_transform.OfPoint(point);
        }

        /// <summary>
        /// 通过转化矩阵，将线转化为新的线
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public Curve Transform(Curve curve)
        {
            return GeometryUtils.TransformCurve(curve, m_transform);
        }

        /// <summary>
        /// 转化为线
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public Line Transform(Line line)
        {
            // Goes through the Curve overload and casts back to Line, giving null if the result is
            // not a Line.
            return Transform(line as Curve) as Line;
        }

        /// <summary>
        /// 转换多条线
        /// </summary>
        /// <param name="inputs"></param>
        /// <returns></returns>
        public IList<Curve> Transform(IList<Curve> inputs)
        {
            return GeometryUtils.TransformCurves(inputs, m_transform);
        }
    }

}
