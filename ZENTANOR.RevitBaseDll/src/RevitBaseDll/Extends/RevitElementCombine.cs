/*
 * Turns a set of Revit curves into closed polygons. TopologyPolyFinder lazily derives BreakCurves
 * from the source curves: it applies an optional temporary extension, joins pieces lying on one
 * line, splits them at crossings and drops curves crossed fewer than twice. It then lazily builds
 * a NodeArcTable graph whose nodes are shared endpoints and whose edges are those curves. Find
 * walks the graph from every node, at each node taking the edge after the incoming one, and keeps
 * each valid closed walk as a TopologyPolygon. ElementCombineData is a plain holder for one group
 * of combined elements and their merged curve.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ElementCombineData
    {
        private List<Element> m_Elements = new List<Element>();
        public List<Element> Elements { get { return m_Elements; } }

        private Curve m_Curve;
        public Curve Curve { get { return m_Curve; } }

        private ElementCombineData() { }
        /// <summary>
        /// The list is stored by reference, not copied, so the caller and the Elements property
        /// share the same instance.
        /// </summary>
        public ElementCombineData(List<Element> elements, Curve curve)
        {
            m_Elements = elements;
            m_Curve = curve;
        }
    }

    public class TopologyPolyFinder
    {
        #region 参数,字段
        private List<Curve> _Items;
        private Curve[] breakCurves;
        private NodeArcTable nodeArcTable;
        private TopologyPolygonSet __FindPolygons;
        private double extendLength;
        private bool _IsCombine;                //用来搜索的线是否先合并.
        #endregion

        /// <summary>
        /// The source curves are copied into a new list. Nothing else is computed here; break
        /// curves, the graph and the polygons are all built on first use.
        /// </summary>
        public TopologyPolyFinder(IEnumerable<Curve> enumable, double extendLength, bool IsCombine = false)
        {
            _Items = new List<Curve>(enumable);
            this.extendLength = extendLength;
            nodeArcTable = null;
            breakCurves = null;
            __FindPolygons = null;
            _IsCombine = IsCombine;
        }

        #region 属性

        /// <summary>
        /// 原始的定位线位置
        /// </summary>
        public Curve[] SourceCurves { get { return _Items.ToArray(); } }

        /// <summary>
        /// 处理后的线,主要是加了length以后进行打断后可用于测试的定位线.
        /// </summary>
        public Curve[] BreakCurves
        {
            get
            {
                // Computed once and then cached; the graph in NodeArcTables is built from this
                // cached array.
                if (breakCurves == null)
                {
                    Curve[] curves = SourceCurves;

                    // When extendLength.IsThan(0) holds, each curve is extended before joining;
                    // otherwise clones, not the source curves themselves, go into the joining
                    // step.
                    if (extendLength.IsThan(0))
                    {
                        breakCurves = ExtendLength(curves, extendLength);
                    }
                    else
                    {
                        breakCurves = new Curve[curves.Length];

                        for (int i = 0; i < curves.Length; i++)
                        {
                            breakCurves[i] = curves[i].Clone();
                        }
                    }
                    var  lc = new CurveArray();
                    foreach (var i in breakCurves)
                    {
                        lc.Append(i);
                    }
                    // CombinOnLineCurves joins the pieces that lie on one line; after that the
                    // same length is applied again with its sign flipped.
                    lc =  lc.CombinOnLineCurves();
                    if (extendLength.IsThan(0))
                    {
                        lc = ExtendCurveArrayLength(lc, -extendLength);
                    }
                    breakCurves = lc.ToList().ToArray();
                    // When IsCombine is false, the curves are also split at their crossings. In
                    // either case only curves crossed at two or more points are kept.
                    breakCurves = GetCanClosedCurves(breakCurves, !_IsCombine);

                }
                return breakCurves;
            }
        }

        /// <summary>
        ///  返回的是"打断和处理过的线生成的封闭图"
        /// </summary>
        private NodeArcTable NodeArcTables
        {
            get
            {
                // Each curve's endpoints are looked up before new nodes are created, so curves
                // that share an endpoint share one NodePoint and become adjacent edges.
                if (nodeArcTable == null)
                {
                    nodeArcTable = new NodeArcTable();
                    Curve[] curves = BreakCurves;
                    foreach (Curve curve in curves)
                    {
                        XYZ start = curve.StartPoint();
                        XYZ end = curve.EndPoint();
                        NodePoint nodeStart = nodeArcTable.Find(start);
                        NodePoint nodeEnd = nodeArcTable.Find(end);
                        if (nodeStart == null)
                        {
                            nodeStart = new NodePoint(start);
                            nodeArcTable.AddVertexUnCheck(nodeStart);
                        }
                        if (nodeEnd == null)
                        {
                            nodeEnd = new NodePoint(end);
                            nodeArcTable.AddVertexUnCheck(nodeEnd);
                        }
                        nodeArcTable.AddEdge(nodeStart, nodeEnd, curve);
                    }
                }
                return nodeArcTable;
            }
        }

        /// <summary>
        /// 方格形坐标系
        /// </summary>
        private NodeArcTable CreateTestTable()
        {
            var nodeArcTable = new NodeArcTable();

            var parames = nodeArcTable;
            int x = 2, y = 3;
            int xIndex = 0, yIndex = 0;
            NodePoint[,] vs = new NodePoint[x, y];
            for (int i = 0; i < x; i++)
            {
                xIndex = 0;
                yIndex = i * 10;
                for (int j = 0; j < y; j++)
                {
                    xIndex = j * 10;
                    NodePoint v = new NodePoint(new XYZ(xIndex, yIndex, 0));
                    vs[i, j] = v;
                    parames.AddVertexsUnCheck(new[] { v });
                    if (j > 0)
                        parames.AddEdgeUnCheck(vs[i, j - 1], vs[i, j]);
                }
            }
            for (int i = 0; i < x; i++)
            {
                if (i > 0)
                {
                    for (int j = 0; j < y; j++)
                    {
                        parames.AddEdgeUnCheck(vs[i - 1, j], vs[i, j]);
                    }
                }
            }
            return nodeArcTable;
        }
        #endregion

        public TopologyPolygonSet Find()
        {
            // The graph is cached across calls and FindHelper records its progress in the edges'
            // Visited flags, so the table is reset before each walk. The result is also kept in
            // __FindPolygons.
            NodeArcTables.Reset();
            var poly = FindHelper(NodeArcTables);
            __FindPolygons = poly;
            return poly;
        }
        public TopologyPolygonSet FindOnlyTopology()
        {
            TopologyPolygonSet polySet = Find();
            return polySet.OnlyTopologyPolygons;
        }
        public TopologyPolygonSet FindCombinAll()
        {
            TopologyPolygonSet polySet = Find();
            return polySet.CombinAll();
        }
        #region 内部方法
        /// <summary>
        /// Each edge ends up in at most one polygon, because a walk accepts only unvisited edges
        /// and every edge of an accepted polygon is then marked Visited. For a square whose corners
        /// each have two edges, the walk from v0 along e0 reaches v1, whose other edge e1 leads to
        /// v2, then e2 and e3 lead back to v0, giving one four-edge polygon.
        /// </summary>
        private TopologyPolygonSet FindHelper(NodeArcTable nodeArcTable)
        {
            TopologyPolygonSet setPoly = new TopologyPolygonSet();
            //找闭合图形

            //对于每个点进行顺时针找一圈, 第一次找的是顺时针的图形, 第二次找的是逆时针的图形.
            foreach (NodePoint vertex in nodeArcTable.NodePoints)                   //遍历点
            {
                List<ArcEdge> listEdge = new List<ArcEdge>();
                for (int j = 0; j < vertex.ArcEdges.Length; j++)            //遍历点连接的边
                {
                    listEdge.Clear();
                    #region 找外层
                    ArcEdge edgeFirst = vertex.ArcEdges[j];                  //第一个边
                    if (edgeFirst.Visited == false)
                    {

                        listEdge.Add(edgeFirst);
                        NodePoint otherVertex = edgeFirst.GetOtherPoint(vertex); //顺着第一条边找的第二个点
                        ArcEdge[] listOtherEdge = otherVertex.ArcEdges;          //第二个点连接的边数组
                        ArcEdge edgeNext = null;                                //下一个找到的点.线.
                        // FindIndexUnsigned gives the position of the arriving edge in the next
                        // node's edge list. The edge after it is taken, wrapping to 0 at the end
                        // of the list, so at a node with two edges the walk always takes the other
                        // edge.
                        int index = listOtherEdge.FindIndexUnsigned(edgeFirst);
                        //这步是判断死胡同的.
                        if (index == 0 && listOtherEdge.Length == 1)
                        {
                            continue;
                        }
                        if (index > -1)
                        {
                            edgeNext = listOtherEdge[(index + 1 < listOtherEdge.Length) ? index + 1 : 0];
                        }
                        if (edgeNext != null && edgeNext.Visited == false)
                        {
                            listEdge.Add(edgeNext);                        //第一个圈找的是外侧圈,至于是顺时针还是逆时针是由添加Index的正负号来定的.所以只需要第三个点按顺时针找
                            ArcEdge[] lastEdgestemp = null;
                            bool checkLast = false;
                            //下个点开始查找.
                            while (true)
                            {
                                // Each step moves to the far node of edgeNext and repeats the same
                                // next-edge choice there.
                                NodePoint otherVertextemp = edgeNext.GetOtherPoint(otherVertex);
                                lastEdgestemp = otherVertextemp.ArcEdges;
                                ArcEdge edgetemp = null;
                                index = lastEdgestemp.FindIndexUnsigned(edgeNext);
                                if (index == 0 && lastEdgestemp.Length == 1)     //如果是一条线,即"死胡同"
                                    break;
                                if (index > -1)
                                {
                                    edgetemp = lastEdgestemp[(index + 1 < lastEdgestemp.Length) ? index + 1 : 0];
                                }
                                if (edgetemp != null && edgetemp.Visited == false)
                                {
                                    if (listEdge.Contains(edgetemp))//有重复的退出.
                                    {
                                        // Reaching an edge that is already in the walk closes a
                                        // loop. The whole walk, including any lead-in edges, is
                                        // then tested and kept if valid.
                                        if (CheckPolygonInvlidaed(listEdge) == true)
                                        {
                                            foreach (var item in listEdge)
                                            {
                                                item.Visited = true;
                                            }
                                            TopologyPolygon poly = new TopologyPolygon(listEdge);
                                            setPoly.Add(poly);
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        listEdge.Add(edgetemp);
                                        NodePoint v = edgetemp.GetOtherPoint(otherVertextemp);
                                        if (v.Equals(vertex))//回到起点结束,并添加.
                                        {
                                            if (CheckPolygonInvlidaed(listEdge) == true)
                                            {
                                                foreach (var item in listEdge)
                                                {
                                                    item.Visited = true;
                                                }
                                                TopologyPolygon poly = new TopologyPolygon(listEdge);
                                                setPoly.Add(poly);
                                            }
                                            break;
                                        }
                                        // Stops when the walk makes no progress, that is, when the
                                        // chosen edge or the reached node is the same as in the
                                        // previous step.
                                        if (edgeNext == edgetemp || otherVertex == otherVertextemp)//循环检测.
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            edgeNext = edgetemp;
                                            otherVertex = otherVertextemp;
                                        }
                                    }
                                }
                                else
                                {
                                    // An edge that is already visited ends the walk; the check
                                    // below still accepts the walk if the last node's first edge
                                    // touches the start vertex.
                                    checkLast = true;
                                    break;
                                }
                            }
                            if (checkLast && lastEdgestemp.Length > 0)
                            {
                                if (lastEdgestemp[0].Start.Equals(vertex) || lastEdgestemp[0].End.Equals(vertex))
                                {
                                    if (CheckPolygonInvlidaed(listEdge) == true)
                                    {
                                        foreach (var item in listEdge)
                                        {
                                            item.Visited = true;
                                        }
                                        TopologyPolygon poly = new TopologyPolygon(listEdge);
                                        setPoly.Add(poly);
                                    }
                                }
                            }
                        }
                    }
                }
                    #endregion
            }
            return setPoly;
        }

        /// <summary>
        /// 检查多边形的是否是合法
        /// </summary>
        private bool CheckPolygonInvlidaed(List<ArcEdge> listEdges)
        {
            ArcEdge[] arcs = listEdges.ToArray();
            for (int j = 0; j < arcs.Length; j++)            //遍历点连接的边
            {
                var arc = arcs[j];
                for (int k = 0; k < arcs.Length; k++)            //遍历点连接的边
                {
                    if (j != k)
                    {
                        var arc2 = arcs[k];
                        if (Math.Abs(arc.Index) == Math.Abs(arc2.Index))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies ExtendLengthMm to each curve with the given length. ExtendCurveArrayLength does
        /// the same for a CurveArray, and BreakCurves calls it with the negated length.
        /// </summary>
        private Curve[] ExtendLength(Curve[] listCurve, double length)
        {
            List<Curve> rets = new List<Curve>();
            foreach (var item in listCurve)
            {
                rets.Add(item.ExtendLengthMm(length));
            }
            return rets.ToArray();
        }
        private CurveArray ExtendCurveArrayLength(CurveArray listCurve, double length)
        {
            CurveArray rets = new CurveArray();
            foreach (Curve item in listCurve)
            {
                rets.Append(item.ExtendLengthMm(length));
            }
            return rets;
        }
        /// <summary>
        /// 最小拆分单位
        /// </summary>
        private Curve[] GetCanClosedCurves(Curve[] listCurve,bool isBreak)
        {
            XPointInfoArray infos = new XPointInfoArray();
            foreach (var curve1 in listCurve)
            {
                foreach (var curve2 in listCurve)
                {
                    if (!curve1.IsEqual(curve2))
                    {
                        var info = XPointInfo.Create(curve1, curve2);
                        foreach (var vi in info)
                        {
                            if (vi.IsIntersect)
                            {
                                infos.Add(vi);
                            }
                        }
                    }
                }
            }
            // With isBreak set, each curve with at least two crossing points is split at them and
            // pieces already present are skipped. Curves crossed fewer than twice are dropped at
            // this stage.
            if (isBreak)
            {
                List<Curve> retBreaks = new List<Curve>();
                foreach (var item in infos.RefenceCurves)
                {
                    var crossPoints = infos.GetPoints(item);
                    if (crossPoints.Length >= 2)
                    {
                        var lc = item.GetBreakCurves(crossPoints, false);
                        foreach (var piece in lc)
                        {
                            if (!piece.ExsitsInlist(retBreaks))
                                retBreaks.Add(piece);
                        }
                    }
                }
                listCurve = retBreaks.ToArray();
            }
            // Intersections are recomputed because the split pieces are new curves whose crossings
            // must be found again.
            infos.Clear();

            foreach (var curve1 in listCurve)
            {
                foreach (var curve2 in listCurve)
                {
                    if (!curve1.IsEqual(curve2))
                    {
                        var info = XPointInfo.Create(curve1, curve2);
                        foreach (var vi in info)
                        {
                            if (vi.IsIntersect)
                            {
                                infos.Add(vi);
                            }
                        }
                    }
                }
            }

            // Only curves with two or more crossing points are returned, so a segment that meets
            // the rest at one end only is dropped.
            List<Curve> retList = new List<Curve>();
            foreach (var item in infos.RefenceCurves)
            {
                var crossPoints = infos.GetPoints(item);
                if (crossPoints.Length >= 2)
                {
                    retList.Add(item);                                          //这里把数值线段重新返回.
                }
            }
            return retList.ToArray();
        }

        #endregion
    }
}
