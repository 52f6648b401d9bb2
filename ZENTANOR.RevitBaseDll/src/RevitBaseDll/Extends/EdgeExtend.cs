/*
 * Adds Edge helpers that work from each edge's tessellated points, its curve or its two adjoining
 * faces. The direction checks (vertical, parallel, cross product) use vectors between tessellated
 * points. The face helpers compare the faces at indices 0 and 1 of two edges. HasSameVertex
 * compares curve endpoints within tolerance. ToCurveArray turns an EdgeArray into curves,
 * optionally moved by a transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class EdgeExtend
    {
        /// <summary>
        /// 是否为垂直边
        /// </summary>
        /// <param name="edge"></param>
        /// <returns></returns>
        public static bool IsVerticalEdge(this Edge edge)
        {
            var list = edge.Tessellate() as List<XYZ>;
            XYZ normal = new XYZ(0, 0, 1);
            XYZ sPoint = list[0];
            for (int i = 1; i < list.Count; i++)
            {
                var ePoint = list[i];
                // Each point is measured from the first point, and a segment pointing up or down
                // along Z, of any length, counts as vertical.
                var newVectory = ePoint.Subtract(sPoint);
                if (newVectory.IsParallel(normal))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsParallel(this Edge edgeA, Edge edgeB)
        {
            var lstA = edgeA.Tessellate() as List<XYZ>;
            var lstB = edgeB.Tessellate() as List<XYZ>;
            // Only the first tessellated segment of each edge is compared, so for a curved edge
            // only its starting direction counts.
            var normalA = lstA[1] - lstA[0];
            var normalB = lstB[1] - lstB[0];
            return normalA.IsParallel(normalB);
        }

        public static XYZ ComputeCrossProduct(this Edge edgeA, Edge edgeB)
        {
            var lstA = edgeA.Tessellate() as List<XYZ>;
            var lstB = edgeB.Tessellate() as List<XYZ>;
           

            // The vectors are not normalized, so the result's length depends on the segment
            // lengths: (2,0,0) × (0,3,0) gives (0,0,6).
            var normalA = lstA[1] - lstA[0];
            var normalB = lstB[1] - lstB[0];
            return normalA.CrossProduct(normalB);
        }

        public static CurveArray ToCurveArray(this EdgeArray ea,Transform tf=null)
        {
            CurveArray ca = new CurveArray();
            Curve c;
            foreach (Edge se in ea)
            {
                // With no transform, the curves stay in the edge's own coordinates; otherwise each
                // curve goes through VersionAdapter.GetTransformedEx. The curves follow the
                // EdgeArray's order.
                if (tf == null)
                {
                    c = se.AsCurve();
                }
                else
                {
                    c = VersionAdapter.GetTransformedEx(se.AsCurve(), tf);
                }
                ca.Append(c);
            }
            return ca;
        }
        /// <summary>
        /// 获取相同的面
        /// </summary>
        /// <param name="edgeA"></param>
        /// <param name="edgeB"></param>
        /// <returns></returns>
        public static Face SameFace(this Edge edgeA, Edge edgeB)
        {
            // A null edge gives null rather than an exception, so callers must handle a null
            // result.
            if (null == edgeA || null == edgeB)
            {
                return null;
            }

            Face tempfaceAIndex0 = edgeA.GetFaceEx(0);
            Face tempfaceAIndex1 = edgeA.GetFaceEx(1);

            Face tempfaceBIndex0 = edgeB.GetFaceEx(0);
            Face tempfaceBIndex1 = edgeB.GetFaceEx(1);

            // Face 0 of edgeA is checked first. If both of edgeA's faces also border edgeB, face 0
            // is the one returned.
            Face face = (tempfaceAIndex0.Equals(tempfaceBIndex0) || tempfaceAIndex0.Equals(tempfaceBIndex1)) ? tempfaceAIndex0 : null;

            if (face == null)
            {
                face = (tempfaceAIndex1.Equals(tempfaceBIndex0) || tempfaceAIndex1.Equals(tempfaceBIndex1)) ? tempfaceAIndex1 : null;
            }

            return face;
        }

        /// <summary>
        /// 获取某edge指定Index的face
        /// </summary>
        /// <param name="edge"></param>
        /// <param name="index"></param>
        /// <returns></returns>
		public static Face GetFaceEx(this Edge edge, int index)
        {
            return edge.get_Face(index);
        }

        /// <summary>
        /// 获取相同的平面
        /// </summary>
        /// <param name="edgeA"></param>
        /// <param name="edgeB"></param>
        /// <returns></returns>
        public static PlanarFace SamePlanarFace(this Edge edgeA, Edge edgeB)
        {
            // Null either when no face is shared or when the shared face is not planar, because
            // the "as" cast yields null.
            return SameFace(edgeA, edgeB) as PlanarFace;
        }

        /// <summary>
        /// 是否拥有相同的顶点
        /// </summary>
        /// <param name="edgeA"></param>
        /// <param name="edgeB"></param>
        /// <returns></returns>
        public static bool HasSameVertex(this Edge edgeA, Edge edgeB)
        {
            // A null edge counts as having no shared vertex.
            if (null == edgeA || null == edgeB)
            {
                return false;
            }

            Curve curveA = edgeA.AsCurve();
            XYZ aPointStart = curveA.StartPoint();
            XYZ aPointEnd = curveA.EndPoint();

            Curve curveB = edgeB.AsCurve();
            XYZ bPointStart = curveB.StartPoint();
            XYZ bPointEnd = curveB.EndPoint();

            // Any one of the four start/end pairings is enough. For A (0,0,0)-(1,0,0) and B
            // (1,0,0)-(1,1,0), B's start matches A's end, so the result is true.
            return bPointStart.IsAlmostEqualTo(aPointStart) || bPointStart.IsAlmostEqualTo(aPointEnd) || bPointEnd.IsAlmostEqualTo(aPointStart) || bPointEnd.IsAlmostEqualTo(aPointEnd);
        }


    }
}
