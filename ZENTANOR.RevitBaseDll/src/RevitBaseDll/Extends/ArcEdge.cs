/*
 * Represents a directed edge between two NodePoint vertices, optionally carrying the Revit Curve
 * it follows. Direction, a signed Index and Reverse() model the two traversals of one edge: the
 * reverse swaps the endpoints, flips Direction and negates Index. Equals matches the exact
 * traversal, while EqualsUnsigned and GetHashCodeUnsigned accept either endpoint order.
 * GetPolygons and GetPolygonsUnsigned filter a TopologyPolygonSet through its edge lists' Contains
 * and ContainsUnsigned. Visited is a traversal flag that Reset clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;




namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 弧边
    /// </summary>
    public class ArcEdge : IEquatable<ArcEdge>
    {

        /// <summary>
        /// 弧边构造函数
        /// </summary>
        /// <param name="start">起点节点</param>
        /// <param name="end">终点节点</param>
        /// <param name="direction">方向，true:正方向，false:反方向</param>
        public ArcEdge(NodePoint start,NodePoint end, bool direction)
        {
            // Index starts at 0 and is assigned later through its internal setter. Visited starts
            // cleared.
            Start = start;
            End = end;   
            Visited = false;      
            Direction = direction;
            Index = 0;
        }

        /// <summary>
        /// true:正方向，false:反方向
        /// </summary>
        public bool Direction { get; private set; }

        /// <summary>
        /// 是否记录对比弧边
        /// </summary>
        private bool SupportArcCheck = true;

        /// <summary>
        /// 弧边的起点
        /// </summary>
        public NodePoint Start { get; private set; }

        /// <summary>
        /// 弧边得终点
        /// </summary>
        public NodePoint End { get; private set; }

        /// <summary>
        /// 遍历时的标识，用来标注边是否已经被访问
        /// </summary>
        public bool Visited { get; set; }

        /// <summary>
        /// 弧边的编号
        /// </summary>
        public int Index { get; internal set; } 

        /// <summary>
        /// 弧边的曲线
        /// </summary>
        public Autodesk.Revit.DB.Curve Curve { get; set; }

        /// <summary>
        /// 标记带符号的索引
        /// </summary>
        public string IndexString
        {
            // Index -3 gives "-A3", 5 gives "A5" and 0 gives "A0", so an edge and its Reverse()
            // differ only by the leading minus.
            get { return (Index < 0 ? "-A" : "A") + Math.Abs(Index); }
        }

        /// <summary>
        /// 标记不带符号的索引
        /// </summary>
        public string IndexStringUnsigned
        {
            // Index -3 and 3 both give "A3", naming the edge regardless of traversal.
            get { return "A" + Math.Abs(Index); }
        }

        /// <summary>
        /// 获取相对某一点的方向符号
        /// </summary>
        /// <param name="fixPoint">给定的节点</param>
        /// <returns></returns>
        public int GetDirection(NodePoint fixPoint)
        {
            // Returns +1 when the edge leaves fixPoint and -1 when it arrives there. If Start and
            // End are equal, the Start test wins. A point that is neither endpoint throws
            // ArgumentException.
            if (fixPoint.Equals(Start))
            {
                return 1;
            }

            if (fixPoint.Equals(End))
            {
                return -1;
            }

            throw new ArgumentException("获取方向无效，无法匹配给定节点");
        }

        /// <summary>
        /// 获取另外一个点
        /// </summary>
        /// <param name="fixPoint"></param>
        /// <returns></returns>
        public NodePoint GetOtherPoint(NodePoint fixPoint)
        {
            // Matching works as in GetDirection. A point that is neither endpoint throws rather
            // than returning null.
            if (fixPoint.Equals(Start))
            {
                return End;
            }

            if (fixPoint.Equals(End))
            {
                return Start;
            }

            throw new ArgumentException("未找到另一个节点");
        }

        /// <summary>
        /// 获取当前弧边的反弧边
        /// </summary>
        /// <returns></returns>
        public ArcEdge Reverse()
        {
            // Negating Index maps A3 to -A3 and back. The reverse shares the same Curve object,
            // and that curve's own geometry is not reversed.
            return new ArcEdge(End, Start, !Direction)
            {
                Index = -Index,
                Visited = false,
                Curve = Curve
            };
        }

        public void Reset()
        {
            Visited = false;
        }


        #region  相等比较

        /// <summary>
        /// 相等
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ArcEdge other)
        {
            if (other == null)
            {
                return false;
            }
            // 优先判断曲线
            if (this.Curve != null && SupportArcCheck)
            {
                // When this edge has a Curve, an edge without one never matches. When this edge
                // has none, the other's Curve is ignored, so the result can depend on which side
                // calls.
                if (other.Curve == null)
                {
                    return false;
                }

                // A signed match needs the same Start, End and Direction, so an edge never equals
                // its own Reverse().
                return this.Start.Equals(other.Start) && this.End.Equals(other.End)
                    && this.Direction == other.Direction && this.Curve.IsEqual2(other.Curve);
            }
            else
            {
                return this.Start.Equals(other.Start) && this.End.Equals(other.End)
                    && this.Direction == other.Direction;
            }

        }

        /// <summary>
        /// 给定的顶点是否为弧边的端点
        /// </summary>
        /// <param name="vertex"></param>
        /// <returns></returns>
        public bool Contains(XYZ vertex)
        {
            // Only the endpoint vertices are tested, via IsEqual with XYZOptions.Z; points along
            // the Curve are not checked.
            return Start.Vertex.IsEqual(vertex, XYZOptions.Z) || End.Vertex.IsEqual(vertex, XYZOptions.Z);
        }

        /// <summary>
        /// 比较无符号等效对象
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool EqualsUnsigned(ArcEdge other)
        {
            if (other == null)
            {
                return false;
            }
            // 优先判断曲线
            if (this.Curve != null && SupportArcCheck)
            {
                if (other.Curve == null)
                {
                    return false;
                }

                var sameDirection = this.Start.Equals(other.Start) && this.End.Equals(other.End) && this.Curve.IsEqual2(other.Curve);
                // Endpoints are accepted in either order while still requiring IsEqual2 on the
                // curves. Direction is not compared.
                var reversed = this.Start.Equals(other.End) && this.End.Equals(other.Start) && this.Curve.IsEqual2(other.Curve);

                return sameDirection || reversed;
            }
            else
            {
                // Without curve checks, the endpoints alone decide, in either order.
                return this.Start.Equals(other.Start) && this.End.Equals(other.End) || this.Start.Equals(other.End) && this.End.Equals(other.Start);
            }

        }

        #endregion

        #region 重载

        public override bool Equals(object obj)
        {
            return Equals(obj as ArcEdge);
        }

        /// <summary>
        /// The hash uses only fields that Equals also compares, so equal edges get equal hashes as
        /// long as NodePoint's hash agrees with its Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Summing the parts makes the hash independent of which endpoint is first; only
            // Direction separates an edge from its reverse.
            return Start.GetHashCode() + End.GetHashCode() + Direction.GetHashCode();
        }

        public override string ToString()
        {
            if (this.Curve != null && SupportArcCheck)
            {
                // The text holds the index string, both endpoints' ToString and "Line" or "Arc"
                // from Curve.IsLine(). For example, index -2 starts with "-A2：".
                return string.Format("{0}：{1} {2} {3}", IndexString, Start, End, Curve.IsLine()?"Line":"Arc"); 
            }
            else
            {
                return string.Format("{0}：{1} {2}", IndexString, Start, End);    
            }
        }

        public int GetHashCodeUnsigned()
        {
            // Summing keeps endpoint order out of the hash. When curve checks apply, the Curve's
            // own hash is added.
            if (this.Curve != null && SupportArcCheck)
            {
                return Start.GetHashCode() + End.GetHashCode() + Curve.GetHashCode();
            }
            else
            {
                return Start.GetHashCode() + End.GetHashCode(); 
            }
        }
        #endregion

        /// <summary>
        /// 获取含有这条边的封闭区域
        /// </summary>
        /// <param name="polygons"></param>
        /// <returns></returns>
        public TopologyPolygon[] GetPolygons(TopologyPolygonSet polygons)
        {
            // Scans the whole set and keeps, in the set's order, each polygon whose
            // ArcEdges.Contains accepts this edge. With no match the array is empty.
            List<TopologyPolygon> list = new List<TopologyPolygon>();

           
            foreach (var item in polygons)
            {
                if (item.ArcEdges.Contains(this))
                {
                    list.Add(item);
                }
            }

           
            return list.ToArray();
        }

        /// <summary>
        /// 获取含有这条边(不带符号判定)的封闭区域
        /// </summary>
        /// <param name="polygons"></param>
        /// <returns></returns>
        public TopologyPolygon[] GetPolygonsUnsigned(TopologyPolygonSet polygons)
        {
            // Uses the same scan as GetPolygons, with ArcEdges.ContainsUnsigned as the test.
            List<TopologyPolygon> list = new List<TopologyPolygon>();


            foreach (var item in polygons)
            {
                if (item.ArcEdges.ContainsUnsigned(this))
                {
                    list.Add(item);
                }
            }

            return list.ToArray();
        }

        
    }

}
