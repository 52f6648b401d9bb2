/*
 * Models a closed polygon as an ordered list of ArcEdge objects, each with start and end
 * NodePoints, an optional Curve, a Direction flag and an Index. A polygon is built either from
 * curves already in order, checked first by IsPolygon, or through Create. Create chains loose
 * edges end to start, reversing those that point the wrong way, and rejects results that leave
 * edges unused, do not close or give a vertex other than two edges. The properties rebuild
 * vertices, 2D points, curves, area and winding from the edge list on each read, optionally
 * splitting arcs into tessellated chords. Equality and hashing compare unsigned edge indices, not
 * geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.Geometry;
using static ZENTANOR.DotNetDll.Geometry.Geometry2d;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 拓扑多边形
    /// </summary>
    public class TopologyPolygon:IEquatable<TopologyPolygon>
    {
        /// <summary>
        /// 带边信息的边列表
        /// </summary>
        private List<ArcEdge> _arcEdges;
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="arcEdges">不检查边是否按序组合</param>
        public TopologyPolygon(IEnumerable<ArcEdge> arcEdges)
        {
            // The incoming edges are copied into a new list in the order given; Index starts at -1
            // until set from inside the assembly.
            this._arcEdges = new List<ArcEdge>();
            this._arcEdges.AddRange(arcEdges);
            Index = -1;
        }
        /// <summary>
        /// 通过边集合生成多边形，边是按方向排列的
        /// </summary>
        /// <param name="arcEdges"></param>
        public TopologyPolygon(IEnumerable<Curve> arcEdges)
        {
            _arcEdges = new List<ArcEdge>();
            // Validation runs before any edge is built, so an open or too-short chain throws
            // ArgumentException and no partial polygon results.
            if (!IsPolygon(arcEdges))
            {
                throw new ArgumentException("不是有效的多边形");
            }
            Curve[] curves = arcEdges.ToArray();
           
            //拓扑内环
            var tempArcEdges = new List<ArcEdge>();
            for (int i = 0; i < curves.Length; i++)
            {
                var thisStart = curves[i].StartPoint();
                var thisEnd = curves[i].EndPoint();
                NodePoint start = new NodePoint(thisStart);
                NodePoint end = new NodePoint(thisEnd);
                // Only the two endpoints are passed to ArcEdge, with direction true; edges are
                // numbered from 1 in input order and marked Visited.
                ArcEdge itopo = new ArcEdge(start, end, true);
                itopo.Index = i + 1;
                itopo.Visited = true;
                tempArcEdges.Add(itopo);
            }
            _arcEdges.AddRange(tempArcEdges);

            Index = -1;
        }

        /// <summary>
        /// 边列表
        /// </summary>
        public ArcEdge[] ArcEdges
        {
            get
            {
                return this._arcEdges.ToArray();
            }
        }
        /// <summary>
        /// 顶点坐标列表
        /// </summary>
        public XYZ[] Vertexs
        {
            get
            {
                List<XYZ> points = new List<XYZ>();
                // Only each edge's start is taken: in a closed chain every end equals the next
                // start, so n edges give n corners with no repeats.
                foreach (var iArcEdge in this._arcEdges)
                {
                    XYZ start = iArcEdge.Start.Vertex;
                    points.Add(start);
                }
                return points.ToArray();
            }
        }
        /// <summary>
        /// 顶点集合，曲线边用端点价格多个顶点表示
        /// </summary>
        public XYZ[] VertexsBreakArc
        {
            get
            {
                List<XYZ> points = new List<XYZ>();
                foreach (var iArcEdge in this._arcEdges)
                {
                    // Arcs are expanded into tessellation points along the traversal, reversing
                    // the curve first when Direction is false.
                    if (iArcEdge.Curve != null && iArcEdge.Curve.IsArc())
                    {
                        if (iArcEdge.Direction)
                        {
                            var tempPoints = iArcEdge.Curve.Tessellate();
                            // The last tessellation point is skipped because it equals the next
                            // edge's start, which that edge adds; an arc tessellated into 5 points
                            // contributes 4.
                            for (int i = 0; i < tempPoints.Count-1; i++)
                            {
                                points.Add(tempPoints[i]);
                            }
                        }
                        else
                        {
                            var tempPoints = iArcEdge.Curve.Reverse().Tessellate();
                            for (int i = 0; i < tempPoints.Count-1; i++)
                            {
                                points.Add(tempPoints[i]);
                            }
                        }
                    }
                    else
                    {
                        XYZ start = iArcEdge.Start.Vertex;
                        points.Add(start);
                    }
                }
                return points.ToArray();
            }
        }
        /// <summary>
        /// 平面二维点集
        /// </summary>
        public PointD[] Points2d
        {
            get
            {
                List<PointD> points = new List<PointD>();
                // Built from Vertexs, so an arc is represented only by its start point, flattened
                // by ToGeometry2d.
                foreach (var iArcEdge in this.Vertexs)
                {
                    points.Add(iArcEdge.ToGeometry2d());
                }
                return points.ToArray();
            }
        }
        /// <summary>
        /// 多边形面积
        /// </summary>
        public double Area
        {
            get
            {
                // Uses the corner vertices only, so arc edges are measured by their chords.
                return GetPolygonArea(this.Vertexs);
            }
        }

        public static double GetPolygonArea(XYZ[] polygon)
        {
            // Shoelace formula written as the sum of y_i·(x_(i-1) − x_(i+1)) with wrapping
            // indices; fewer than three points give 0.
            int n = polygon.Length;
            if (n < 3)
                return 0;

            // Index 0 is handled outside the loop because its predecessor is n-1. For the unit
            // square (0,0),(1,0),(1,1),(0,1) the terms are 0, 0, 1, 1, so sum is 2 and the area 1.
            // Math.Abs makes the result independent of winding, and only X and Y are read.
            double sum = polygon[0].Y * (polygon[n - 1].X - polygon[1].X);
            for (int i = 1; i < n; i++)
            {
                sum = sum + polygon[i].Y * (polygon[i - 1].X - polygon[(i + 1) % n].X);
            }
            return Math.Abs(sum / 2);
        }

        /// <summary>
        /// Each edge becomes a curve oriented along the traversal. When Direction is true, the
        /// stored curve is used, or a segment from start to end. When it is false, the stored curve
        /// is reversed, or a segment is built from end to start.
        /// </summary>
        public Curve[] Curves
        {
            get
            {
                List<Curve> curves = new List<Curve>();
                foreach (var iArcEdge in this._arcEdges)
                {
                    XYZ start = iArcEdge.Start.Vertex;
                    XYZ end = iArcEdge.End.Vertex;

                    if (iArcEdge.Direction)
                    {
                        if (iArcEdge.Curve != null)
                        {
                            curves.Add(iArcEdge.Curve);
                        }
                        else
                        {
                            curves.Add(PubMethodR.CreateBound(start, end));
                        }
                    }
                    else
                    {
                        if (iArcEdge.Curve != null)
                        {
                            curves.Add(iArcEdge.Curve.Reverse());
                        }
                        else
                        {
                            curves.Add(PubMethodR.CreateBound(end, start));
                        }
                    }
                }
                return curves.ToArray();
            }
        }
        /// <summary>
        /// Follows the same orientation rules as Curves, except that arcs become straight segments
        /// between consecutive tessellation points, so 4 points yield 3 segments. Edges without a
        /// curve become one segment, and other curve types are kept whole.
        /// </summary>
        public Curve[] CurvesBreakArc
        {
            get
            {
                List<Curve> curves = new List<Curve>();
                foreach (var iArcEdge in this._arcEdges)
                {
                    XYZ start = iArcEdge.Start.Vertex;
                    XYZ end = iArcEdge.End.Vertex;

                    if (iArcEdge.Curve == null)
                    {
                        if (iArcEdge.Direction)
                        {
                            curves.Add(PubMethodR.CreateBound(start, end));
                        }
                        else
                        {
                            curves.Add(PubMethodR.CreateBound(end, start));
                        }
                    }
                    else if (iArcEdge.Curve.IsArc())
                    {
                        IList<XYZ> pts = null;
                        if (iArcEdge.Direction)
                        {
                            pts = (iArcEdge.Curve.Tessellate());
                        }
                        else
                        {
                            pts = (iArcEdge.Curve.Reverse().Tessellate());
                        }
                        for (int i = 0; i < pts.Count - 1; i++)
                        {
                            XYZ p1 = pts[i];
                            XYZ p2 = pts[i + 1];
                            curves.Add(PubMethodR.CreateBound(p1, p2));
                        }
                    }
                    else
                    {
                        if (iArcEdge.Direction)
                        {
                            curves.Add(iArcEdge.Curve);
                        }
                        else
                        {
                            curves.Add(iArcEdge.Curve.Reverse());
                        }
                    }
                }
                return curves.ToArray();
            }
        }
        /// <summary>
        /// 曲线列表
        /// </summary>
        public CurveArray CurveArray
        {
            get
            {
                CurveArray curveArray = new CurveArray();
                // Wraps the Curves result in a Revit CurveArray in the same order, keeping stored
                // arcs as arcs.
                foreach (var iCurve in this.Curves)
                {
                    curveArray.Append(iCurve);
                }
                return curveArray;
            }
        }
        /// <summary>
        /// 逆时针排列
        /// </summary>
        /// <returns></returns>
        public bool IsConterClock
        {
            get
            {
                PointD[] points2d = this.Points2d;
                // The count passed is the array length, and a polygon with arcs is judged only by
                // its corner points.
                return Geometry2d.IsConterClock(points2d.Length, points2d);
            }
        }
        public bool IsClock
        {
            get
            {
                // Plain negation: whatever IsConterClock reports as false counts as clockwise,
                // with no separate result for other cases.
                return !IsConterClock;
            }
        }
        /// <summary>
        /// 曲线列表将曲边拆分成直线
        /// </summary>
        public CurveArray CurveArrayBreakArc
        {
            get
            {
                CurveArray curveArray = new CurveArray();
                // Same as CurveArray but filled from CurvesBreakArc, so it holds no arcs.
                foreach (var iCurve in this.CurvesBreakArc)
                {
                    curveArray.Append(iCurve);
                }
                return curveArray;
            }
        }
        /// <summary>
        /// 拓扑面索引
        /// </summary>
        public int Index
        {
            // Both constructors set -1; only code in this assembly can assign it.
            get;
            internal set;
        }
        /// <summary>
        /// 索引字符
        /// </summary>
        public string IndexString
        {
            get
            {
                // With the default Index of -1 this yields "B-1".
                return "B" + Index;
            }
        }
        /// <summary>
        /// 边的索引集合
        /// </summary>
        public int[] ArcEdgeIndexs
        {
            get
            {
                // Signed indices as stored on the edges, in edge order.
                List<int> results = new List<int>();
                foreach (var iArcEdge in this._arcEdges)
                {
                    results.Add(iArcEdge.Index);
                }
                return results.ToArray();
            }
        }
        /// <summary>
        /// 边的索引字符
        /// </summary>
        public string ArcEdgeIndexsString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var iArcEdge in this._arcEdges)
                {
                    // A comma goes before every entry but the first, giving the edges' IndexString
                    // values joined in edge order.
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(iArcEdge.IndexString);
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 边的index集合,加绝对值
        /// </summary>
        public int[] ArcEdgeIndexsUnsigned
        {
            get
            {
                List<int> results = new List<int>();
                foreach (var iArcEdge in this._arcEdges)
                {
                    // Math.Abs drops the sign, so an edge counts the same whichever sign its Index
                    // carries; Math.Abs throws OverflowException for int.MinValue.
                    results.Add(Math.Abs(iArcEdge.Index));
                }
                return results.ToArray();
            }
        }
        /// <summary>
        /// 边的索引字符 加绝对值
        /// </summary>
        public string ArcEdgeIndexsUnsignedString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var iArcEdge in this._arcEdges)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    // Like ArcEdgeIndexsString, but joins each edge's IndexStringUnsigned.
                    sb.Append(iArcEdge.IndexStringUnsigned);
                }
                return sb.ToString();
            }
        }
        public override bool Equals(object obj)
        {
            return base.Equals(obj as TopologyPolygon);
        }

        /// <summary>
        /// Sums the unsigned indices, so edge order does not matter: edges 1,2,3 and 3,1,2 both
        /// hash to 6. LINQ Sum on int throws OverflowException if the total exceeds int range.
        /// </summary>
        public override int GetHashCode()
        {
            //可能发生冲突,但是可以接受
            return this.ArcEdgeIndexsUnsigned.Sum();
        }

        /// <summary>
        /// 是否和另一个多边形相同
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(TopologyPolygon other)
        {
            if (other == null)
            {
                return false;
            }

            // Both sides use unsigned indices, so edge order and sign are ignored.
            int[] thisIndexs = this.ArcEdgeIndexsUnsigned;
            int[] otherIndexs = other.ArcEdgeIndexsUnsigned;
            // Except yields this polygon's distinct indices that other lacks; any such index makes
            // the polygons unequal.
            var equalCount = thisIndexs.Except(otherIndexs);
            if (equalCount.Count() > 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 包含顶点p的所有边
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public ArcEdge[] FindArcEdges(XYZ p)
        {
            // Collects every edge with p at either end using the default IsEqual comparison;
            // Create relies on a valid corner yielding exactly two edges here.
            List<ArcEdge> findArcs = new List<ArcEdge>();
            foreach (var iArc in this._arcEdges)
            {
                XYZ s=iArc.Start.Vertex;
                XYZ e=iArc.End.Vertex;
                if (p.IsEqual(s) || p.IsEqual(e))
                {
                    findArcs.Add(iArc);
                }
            }
            return findArcs.ToArray();
        }
        /// <summary>
        /// 多边形是否包含p
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool Contains(XYZ p)
        {
            // The point-in-polygon test is delegated to GeometryPolygon with this polygon as the
            // boundary.
            return GeometryPolygon.Contains(this, p);
        }
        /// <summary>
        /// 顶点都在本多边形内, 因为已经是按逆时针排序了，顶点可沿本多边形边界
        /// </summary>
        /// <param name="polygon"></param>
        /// <returns></returns>
        public bool Contains(TopologyPolygon polygon)
        {
            // Only vertices are tested, returning false at the first one outside; a polygon with
            // no edges counts as contained.
            foreach (var p in polygon.Vertexs)
            {
                if (!GeometryPolygon.Contains(this, p))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 是否是合法的多边形曲线
        /// </summary>
        /// <param name="arcEdges"></param>
        /// <returns></returns>
        public static bool IsPolygon(IEnumerable<Curve> arcEdges)
        {
            // Fewer than three curves cannot close a polygon.
            Curve[] curves = arcEdges.ToArray();
            if (curves.Length < 3)
            {
                return false;
            }

            //先判断首位是否封闭
            XYZ start=curves[0].StartPoint();
            XYZ end=curves[curves.Length - 1].EndPoint();
            // The first curve's start must match the last curve's end, compared with XYZOptions.Z.
            if (!start.IsEqual(end,XYZOptions.Z))
            {
                return false;
            }
            //判断尾首是否相接
            for (int i = 0; i < curves.Length; i++)
            {
                var thisEnd = curves[i].EndPoint();
                var nextStart = curves[(i + 1) % curves.Length].StartPoint();

                if (!thisEnd.IsEqual(nextStart,XYZOptions.Z))
                {
                    return false;
                }
            }
            return true;
        }

        public static TopologyPolygon Create(IEnumerable<ArcEdge> arcEdges)
        {
            // An empty sequence gives null rather than an empty polygon.
            if (arcEdges.Count() <= 0)
            {
                return null;
            }
            List<ArcEdge> tempArcs = arcEdges.ToList();  
            List<ArcEdge> resultArcs = new List<ArcEdge>();      
            //从第一个边开始
            ArcEdge theArc = tempArcs[0];
            tempArcs.RemoveAt(0);

            do
            {  
                //记录正方向的顶点                    
                resultArcs.Add(theArc);
                XYZ lastVertex = theArc.End.Vertex;
                ArcEdge nextArc = null;

                for (int i = 0; i < tempArcs.Count; i++)
                {
                    var candidate = tempArcs[i];
                    //找到下一条边，转换方向
                    if (candidate.Start.Vertex.IsEqual(lastVertex,XYZOptions.Z))
                    {
                        nextArc = candidate;
                        tempArcs.RemoveAt(i);
                        break;
                    }
                    else if (candidate.End.Vertex.IsEqual(lastVertex, XYZOptions.Z))
                    {
                        nextArc = candidate.Reverse();
                        tempArcs.RemoveAt(i);
                        break;
                    }
                }               
                //如果找不到下一条边，这里肯定结束
                if (nextArc == null)
                {
                    break;
                }
                theArc = nextArc;
            }
            while (theArc != null);

            //首位相接，并且边已经用完
            if (tempArcs.Count > 0)
            {
                return null;
            }
            // Two or fewer chained edges cannot enclose an area.
            if (resultArcs.Count <=2)
            {
                return null;
            }
            // The chain must return to its first vertex: edges AB, BC, CD chain fully, but D
            // differs from A, so the result is null.
            if (!(resultArcs[0].Start.Vertex.IsEqual(resultArcs[resultArcs.Count-1].End.Vertex,XYZOptions.Z)))
            {
                return null;
            }
            // For triangle edges AB, CB, CA the chain is AB, BC (CB reversed), CA; it closes at A
            // and each corner then has exactly two edges.
            TopologyPolygon polygon = new TopologyPolygon(resultArcs);

            //每个顶点只能连接两条边，后续没有不相交边检测，本处简单检测
            foreach (var iVertex in polygon.Vertexs)
            {
                var findArcEdges = polygon.FindArcEdges(iVertex);
                if (findArcEdges == null || findArcEdges.Length != 2)
                {
                    return null;
                }
            }
            return polygon;
            
        }
    }
}
