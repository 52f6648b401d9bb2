/*
 * Builds plan-view linear dimensions in Revit: it finds references on wall edges, on grids, or on
 * newly created reference planes, plus edge references of wall-hosted doors and windows, and
 * places a Dimension offset from a wall. createOutDimensitions drives the flow: it offsets the
 * wall's location line to get the dimension line, takes opening references from
 * GetWindowAndDoorRef, and adds one reference at each wall end through GetReference. GetReference
 * tries wall edges, then grids, and creates a reference plane only when both fail. The point-based
 * helpers compute the same opening extents as XYZ points rather than references. All methods share
 * the wrapper's document, on which the constructor calls SetUintType first; creating planes and
 * dimensions changes the document, so Revit requires an open transaction around those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using static ZENTANOR.RevitBaseDll.Extends.CurveExtend;
using static ZENTANOR.RevitBaseDll.Extends.DoubleExtend;
using static ZENTANOR.RevitBaseDll.Extends.DocumentExtend;
using static ZENTANOR.RevitBaseDll.Extends.ElementExtend;
using static ZENTANOR.RevitBaseDll.Extends.GridExtend;
using static ZENTANOR.RevitBaseDll.Extends.LineExtend;
using static ZENTANOR.RevitBaseDll.Extends.ParameterExtend;
using static ZENTANOR.RevitBaseDll.Extends.PubMethodR;
using static ZENTANOR.RevitBaseDll.Extends.XYZExtend;
using static ZENTANOR.RevitBaseDll.Extends.Configuration;

namespace ZENTANOR.RevitDimension.Dimensions
{
    /// <summary>
    /// 平面标注
    /// </summary>
    public class PlaneDimension
    {
        /// <summary>
        /// Offset, passed through ConvertToAPI, that pushes the outer dimension line away from the
        /// wall along the side vector.
        /// </summary>
        protected const double YQW = 1500;  //远去外标注
        protected const double QB = 700;
        protected ExternalDataWrapper wrapper;  //外部数据包装器
        /// <summary>
        /// Length, after ConvertToAPI, of the reference lines drawn outward from each wall end in
        /// createOutDimensitions.
        /// </summary>
        protected double ModelCurveLength = 100000.ConvertToAPI();  // 模型的长度  
        /// <summary>
        /// Length, after ConvertToAPI, of the reference plane that GetReference creates when no
        /// wall edge or grid matches.
        /// </summary>
        protected double NewModelCurveLength = 1.ConvertToAPI();    // 新建模型的长度 
        /// <summary>
        /// 平面标注
        /// </summary>
        public PlaneDimension(ExternalDataWrapper p_wrapper)
        {
            wrapper = p_wrapper;
            // Runs at construction, so it has happened before any other method of this instance
            // touches the document.
            wrapper.Doc.SetUintType();
        }

        /// <summary>
        /// Collects the distinct start and end points of every wall that has a curve location,
        /// sorts them with XYZComparer and returns a line from the first to the last point. Shared
        /// joints are counted once, so two walls meeting end to end give three points. The result
        /// is null for an empty list or when fewer than two distinct points remain.
        /// </summary>
        protected Line GetWallsLine(List<Wall> walls)
        {
            List<XYZ> points = new List<XYZ>();
            foreach (Wall wall in walls)
            {
                LocationCurve lc = wall.Location as LocationCurve;
                if (lc != null)
                {
                    // IsEqual2 is the equality test for the duplicate check, so a tolerance-equal
                    // point is not added twice.
                    if (!points.Exists(p=>p.IsEqual2(lc.Curve.StartPoint())))
                    {
                        points.Add(lc.Curve.StartPoint());
                    }
                    if (!points.Exists(p=>p.IsEqual2(lc.Curve.EndPoint())))
                    {
                        points.Add(lc.Curve.EndPoint());
                    }
                }
            }
            points.Sort(new XYZComparer());

            if (points.Count>1)
            {
                XYZ start = points[0];
                XYZ end = points[points.Count - 1];

                Line line = start.CreateBound(end);

                return line;
            }
            return null;
        }

        /// <summary>
        /// Keeps one point per line through each point along vector and mutates and returns the
        /// caller's list. Because each pass restarts from index 0, an earlier point has always been
        /// processed before any later point on its line, so the earliest point in list order
        /// survives.
        /// </summary>
        protected List<XYZ> disinct(List<XYZ> points,XYZ vector)
        {
            for (int i = 0; i < points.Count; i++)
            {
                XYZ end = points[i] + vector * 100;
                // The probe line runs 100 units along vector from the current point; every point
                // IsInLine reports on it, the current point included, is collected in list order.
                List<XYZ> temp = points.FindAll(p => p.IsInLine(points[i], end));
                if (temp.Count>1)
                {
                    // Dropping the first match keeps it; all the other matches are removed from
                    // points.
                    temp.RemoveAt(0);
                    points.RemoveAll(p => temp.Exists(d => d.IsEqual(p)));
                    // Set to -1 so the loop increment restarts the scan at 0 after the list
                    // shrank.
                    i = -1;
                }

            }
            return points;
        }

        /// <summary>
        /// 返回线的参照
        /// </summary>
        public ReferencePlane CreateDimensionReferencePlane(XYZ bubbleEnd, XYZ freeEnd)
        {
            // A vertical cut vector makes the plane stand upright through the two plan points, so
            // it shows as a line in the plan view.
            XYZ vector = new XYZ(0, 0, 0.1);

            ReferencePlane rp = wrapper.DocCreater.NewReferencePlane(bubbleEnd, freeEnd, vector, wrapper.Doc.ActiveView);
            // Regenerates so the new plane's Reference can be used in a dimension right away.
            wrapper.Doc.Regenerate();
            return rp;
        }




        /// <summary>
        /// 返回墙参照
        /// </summary>
        protected Reference GetWallReference(Curve curve, List<Element> list)
        {
            // Searches the elements' edges first, and the first match wins; grids are tried only
            // if no edge matched.
            Reference rf = null;
            if (list != null && list.Count > 0 && curve != null)
            {
                foreach (Element el in list)
                {
                    //找出墙里平等并共位面的线
                    List<Edge> edges = el.GetEdges();
                    if (edges != null)
                    {
                        foreach (Edge edge in edges)
                        {
                            if (edge != null)
                            {
                                Curve c = edge.AsCurve();
                                // Only straight edges are compared, and only when the target curve
                                // is also a line.
                                if (c != null && c.IsLine() && curve.IsLine())
                                {
                                    // Horizontal edges only, by exact Z equality; the edge is then
                                    // moved to the target curve's Z so the comparison is made in
                                    // one plane.
                                    if (c.StartPoint().Z.Equals(c.EndPoint().Z))
                                    {
                                        c = c.NewZ(curve.StartPoint().Z);
                                        if (c != null && c.IsOnCurve(curve))
                                        {
                                            Line c1 = c as Line;
                                            Line c2 = curve as Line;
                                            // The edge must lie on the curve and also be parallel
                                            // to it; a crossing edge that merely touches the curve
                                            // is skipped.
                                            if (c1.IsParallel(c2))
                                            {
                                                //反回墙的参照
                                                rf = edge.Reference;
                                                // Stops at the first matching edge of this element;
                                                // the check below then ends the outer loop too.
                                                break;
                                            }//end if
                                        }//end if
                                    }//if
                                }//end if
                            }//end if
                        }//end foreach
                        if (rf != null)
                        {
                            break;
                        }

                    }
                }//end foreach
            }//end if

            // The grid fallback runs only when no edge matched and the curve is not null.
            if (curve != null && rf == null)
            {
                //找出轴线
                List<Grid> grids = wrapper.Doc.GetGrids();  //找出所有轴网
                foreach (Grid grid in grids)
                {
                    Curve c = grid.Curve;
                    Curve curve1 = curve.NewZ();
                    // The first grid whose curve the flattened target lies on is used.
                    if (curve1.IsOnLine(c))
                    {
                        // 轴线的z应该为0所以要调转成0。
                        rf = new Reference(grid);
                        break;
                    }
                }
            }


            // Null when the curve is null or nothing matched; the GetReference overloads never
            // return this null because they fall back to a new plane.
            return rf;
        }

        /// <summary>
        /// 找出墙的dimension reference Reference 相对于墙本身
        /// </summary>
        protected Reference GetReference(XYZ start,XYZ end,XYZ vector,Wall wall)
        {
            // Wraps the single wall so that all overloads reach the List<Element> version.
            return GetReference(start, end, vector, new List<Wall>() { wall });
        }

        protected Reference GetReference(XYZ start, XYZ end, XYZ vector,List<Wall> walls)
        {
            List<Element> elems = new List<Element>();
            // The walls are copied because a List<Wall> cannot be passed where a List<Element> is
            // expected.
            walls.ForEach(p => { elems.Add(p); });
            return GetReference(start,end,vector,elems);
        }

        /// <summary>
        /// 获取和相对于墙的参照
        /// </summary>
        public Reference GetReference(XYZ start, XYZ end, XYZ vector, List<Element> walls)
        {
            // Without a vector the direction runs from end toward start.
            if (vector == null)
            {
                vector = start.Subtract(end).Normalize();
            }
            //先找出墙线
            Line curve = start.CreateBound(end);
            
            //找出墙的位面线的参照，且是平等的先

            Reference rf = GetWallReference(curve, walls);

            // The new plane below is created only if no wall edge or grid reference was found.
            if (rf != null)
            {
                return rf;
            }

            //否则需要创建位面线寻找位面线的参照

            start = end + vector * NewModelCurveLength;

            // The fallback plane passes through end and extends NewModelCurveLength along vector;
            // every call that gets here adds one more reference plane to the document.
            ReferencePlane rp = CreateDimensionReferencePlane(start, end);
            return rp.Reference;
        }

        /// <summary>
        /// 创建外标注
        /// </summary>
        protected void createOutDimensitions(XYZ location,Wall item,List<FamilyInstance> list)
        {
            //创建墙的线
            Line line = null;
            // Holds the dimension references; it is replaced by the opening references before the
            // wall-end references are appended.
            ReferenceArray ra = new ReferenceArray();
            LocationCurve lc = item.Location as LocationCurve;

            // Only walls with a straight location line are dimensioned; otherwise line stays null
            // and nothing is created.
            if (lc!=null&&lc.Curve.IsLine())
            {
                Curve c = lc.Curve.NewZ();
                location = location.NewZ();
                XYZ vert = c.VerticalPoint(location);

                if (vert!=null)
                {
                    // Unit vector from vert toward location, which sets the side of the wall the
                    // dimension is placed on.
                    XYZ vector = location.Subtract(vert).Normalize();
                    double getLevel = wrapper.ActiveView.GenLevel.Elevation;
                    //创建外标注
                    line = (c.StartPoint() + vector * YQW.ConvertToAPI()).CreateBound(c.EndPoint() + vector * YQW.ConvertToAPI());
                    // The dimension line is the wall line shifted YQW along the side vector,
                    // placed at the elevation of the view's level.
                    line = line.NewZ(wrapper.ActiveView.GenLevel.Elevation);


                    //创建外标注的标注线
                    XYZ start = (c.StartPoint() + vector * ModelCurveLength).NewZ(getLevel);
                    // The first reference line runs from the wall's start point outward
                    // ModelCurveLength along the side vector, at level elevation.
                    XYZ end = c.StartPoint().NewZ(getLevel);
                    end.CreateBound(start);
                    //找出墙的位面线的参照，且是平等的先
                    ra = GetWindowAndDoorRef(list);
                    
                    // The order in ra is the opening references first, then the wall-start
                    // reference, then the wall-end reference.
                    Reference rf = GetReference(end, start, vector, item);
                    if (rf!=null)
                    {
                        ra.Append(rf);
                    }

                    //同理做第二条dimension reference
                    start = (c.EndPoint() + vector * ModelCurveLength).NewZ(getLevel);
                    end = c.EndPoint().NewZ(getLevel);
                    end.CreateBound(start);
                    // Same lookup for the wall's end point; a reference that matches a wall edge
                    // or grid can be the same as the one found for the start.
                    rf = GetReference(end, start, vector, item);
                    if (rf != null)
                    {
                        ra.Append(rf);
                    }
                }
            }

            // A dimension is created only when there is a line and at least one reference.
            if (line!=null&&ra.Size>0)
            {
                //创建datum标注
                Dimension dt = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, ra);
                
                // Keeps the default type from NewDimension when GetDimensionType returns null.
                DimensionType dimType = wrapper.Doc.GetDimensionType();
                if (dimType != null)
                {
                    dt.DimensionType = dimType;
                } 

            }
        }


        /// <summary>
        /// 获取门窗的标注点
        /// </summary>
        protected List<XYZ> GetWindowAndDoorPoint(FamilyInstance instance)
        {
            // For a wall-hosted instance, maps each straight edge by the instance transform,
            // extends it and intersects it with the flattened wall centerline. Intersections are
            // grouped by whether the direction from the instance location to them equals the wall
            // vector. The farthest intersection in each group is kept. Two points are returned
            // only when both groups have one; otherwise the list is empty.
            List<XYZ> startRefList = new List<XYZ>();
            if (instance != null)
            {
                Wall wall = instance.Host as Wall;
                if (wall != null)
                {
                    List<Edge> edges = instance.GetEdges();
                    if (edges != null)
                    {
                        // Passed to ExtendLengthMm so each edge is lengthened enough to reach the
                        // wall centerline.
                        double max = 100000;    // 最大长度

                        double hannd1max = 0;    // 拉伸长度 
                        XYZ point1 = null; // 点

                        double handmax2 = 0;
                        XYZ point2 = null;

                        LocationCurve locat = wall.Location as LocationCurve;
                        Curve wallLine = locat.Curve; //墙的中线


                        LocationPoint lp = instance.Location as LocationPoint;

                        // Points from the wall's end toward its start; intersections lying that
                        // way from the instance go to the first group.
                        XYZ wallVector = wallLine.StartPoint().Subtract(wallLine.EndPoint()).Normalize();   // 墙的向量

                        Transform trans = instance.GetTransform();


                        //排除圆弧,排除空线
                        edges.RemoveAll(p=>p.AsCurve().IsArc()||p.AsCurve().NewZ()==null);

                        foreach (Edge item in edges)
                        {
                            // 找出最大值
                            Curve c = item.AsCurve();
                            if (!c.IsArc())
                            {
                                c = c.NewZ();
                                if (c==null)
                                {
                                    continue;
                                }

                                XYZ p1 = c.StartPoint();
                                XYZ p2 = c.EndPoint();

                                p1 = trans.OfPoint(p1);
                                p2 = trans.OfPoint(p2);
                                c = p1.CreateBound(p2);

                                c = c.ExtendLengthMm(max);

                                XYZ inter = wallLine.NewZ().GetIntersection(c.NewZ());

                                if (inter != null)
                                {
                                    // Planar distance from the instance location, used to keep the
                                    // farthest intersection on each side.
                                    double value = inter.FindDistance2(lp.Point.NewZ());
                                    // 取模型的向量

                                    XYZ angle = inter.NewZ().Subtract(lp.Point.NewZ()).Normalize();

                                    if (angle.IsEqual2(wallVector))
                                    {
                                        if (point1 == null || hannd1max < value)
                                        {
                                            point1 = inter;
                                            hannd1max = value;
                                        }
                                    }
                                    else
                                    {
                                        if (point2 == null || handmax2 < value)
                                        {
                                            point2 = inter;
                                            handmax2 = value;
                                        }
                                    }
                                }
                            }
                        }

                        if (point1 != null && point2 != null)
                        {
                            startRefList.Add(point1);
                            startRefList.Add(point2);
                        }
                    }
                }
            }
            return startRefList;

        }

        /// <summary>
        /// 获取门窗的标注点
        /// </summary>
        protected List<XYZ> GetWindowAndDoorPoint1(FamilyInstance instance)
        {
            // Computes two points along the instance's hand orientation, one on each side of its
            // location. By default both sides are half of GENERIC_WIDTH. When the type has a "门宽度"
            // parameter, the positive side is half of that value and the negative side is the rest
            // of the width. For example, width 1200 and 门宽度 800 give x = 400 and y = 800, so the
            // span is still 1200 but off-center.
            List<XYZ> startRefList = new List<XYZ>();
            if (instance != null)
            {
                XYZ ori = instance.HandOrientation;   // 商向量

                // 门的宽度
                double wdith = instance.Symbol.GetParameterDouble(BuiltInParameter.GENERIC_WIDTH);

                double x = wdith / 2;   // 点1 需要拉伸的x距离
                double y = x;           // 点2 需要拉伸的Y距离

                // Looked up by name on the type, so types without that parameter keep the
                // symmetric split.
                Parameter p = instance.Symbol.GetParameter("门宽度");
                // 判断是否子宣立体警报为没有宽度
                if (p != null)
                {
                    double m = p.AsDouble() / 2;
                    y = wdith - m;
                    x = m;
                }

                Wall wall = instance.Host as Wall;

                // Only wall-hosted instances give points; any other host returns an empty list.
                if (wall!=null)
                {
                    LocationCurve locat = wall.Location as LocationCurve;

                    Curve wallLine = locat.Curve; //墙的中线

                    LocationPoint lp = instance.Location as LocationPoint;

                    XYZ point1 = lp.Point + ori * x;
                    XYZ point2 = lp.Point - ori * y;

                    startRefList.Add(point1);
                    startRefList.Add(point2);
                }
                

            }
            return startRefList;

        }

        /// <summary>
        /// 返回一个集合
        /// </summary>
        protected List<XYZ> GetWindowAndDoorPoint(List<FamilyInstance> list)
        {
            // Builds the points for one group of instances, taking the wall ends from the first
            // instance's host. Points are added in list order, two per instance. A wall end
            // covered by an instance's span is dropped.
            List<XYZ> refList = new List<XYZ>();

            if (list != null && list.Count > 0)
            {
                Wall wallInstance = list[0].Host as Wall;
                XYZ start = null;
                XYZ end = null;

                if (wallInstance != null)
                {
                    LocationCurve wallLoc = wallInstance.Location as LocationCurve;
                    start = wallLoc.Curve.StartPoint();
                    end = wallLoc.Curve.EndPoint();
                }



                foreach (FamilyInstance instance in list)
                {   //找出startRefList 
                    List<XYZ> startRefList = GetWindowAndDoorPoint1(instance);

                    if(startRefList.Count>1)
                    {
                        XYZ p1 = startRefList[0];
                        XYZ p2 = startRefList[1];

                        Line line = p1.CreateBound(p2);
                        // 如果发现标注1里面某个点合墙的某个点相等，则排除这个点

                        if (line.IsOnCurve(start))
                        {
                            // This only affects points already added for earlier instances,
                            // because this instance's own points are appended after the check.
                            refList.RemoveAll(p => p.IsEqual(start));
                        }

                        if (line.IsOnCurve(end))
                        {
                            refList.RemoveAll(p => p.IsEqual(end));
                        }
                    }

                    // 如果发现已经包含的引用相等，排除改引用的
                    startRefList.RemoveAll(p => refList.Exists(d => d.IsEqual2(p)));
                    // Points that IsEqual2 matches to earlier ones are not added, so an edge
                    // shared by adjacent openings appears once.
                    refList.AddRange(startRefList);

                }
            }
            return refList;
        }

        /// <summary>
        /// 返回一个集合
        /// </summary>
        protected List<XYZ> GetWindowAndDoorPoint(List<List<FamilyInstance>> list)
        {
            // Flattens all groups into one list, and the duplicate check also works across groups.
            List<XYZ> refList = new List<XYZ>();

            if (list != null)
            {
                foreach (List<FamilyInstance> lit in list)
                {
                    List<XYZ> startRefList = GetWindowAndDoorPoint(lit);

                    // 如果发现已经包含的引用相等，排除改引用的
                    startRefList.RemoveAll(p => refList.Exists(d => d.IsEqual2(p)));
                    refList.AddRange(startRefList);
                }
            }
            return refList;
        }

        /// <summary>
        /// 创建多个门窗的面积引用
        /// </summary>
        protected List<Reference> GetWindowAndDoorRef(FamilyInstance instance)
        {
            // Uses the same edge selection as the point version: each straight edge is
            // transformed, extended by 10000, intersected with the flattened wall centerline and
            // grouped by side. The result is the original edges' references, not the transformed
            // curves. Exactly two references are returned when both sides have an edge; otherwise
            // the list is empty.
            List<Reference> rrt = new List<Reference>();
            if (instance != null)
            {
                Wall wall = instance.Host as Wall;
                if (wall != null)
                {
                    List<Edge> edges = instance.GetEdges();
                    if (edges != null)
                    {
                        double hannd1max = 0;
                        Edge edge1 = null;

                        double handmax2 = 0;
                        Edge edge2 = null;

                        LocationCurve locat = wall.Location as LocationCurve;
                        Curve wallLine = locat.Curve; //墙的中线


                        LocationPoint lp = instance.Location as LocationPoint;

                        XYZ wallVector = wallLine.StartPoint().Subtract(wallLine.EndPoint()).Normalize();   // 墙的向量

                        Transform trans = instance.GetTransform();
                        foreach (Edge item in edges)
                        {
                            // 找出最大值
                            Curve c = item.AsCurve();
                            if (!c.IsArc())
                            {
                                c = c.NewZ();
                                if (c == null)
                                {
                                    continue;
                                }

                                XYZ p1 = c.StartPoint();
                                XYZ p2 = c.EndPoint();

                                p1 = trans.OfPoint(p1);
                                p2 = trans.OfPoint(p2);
                                c = p1.CreateBound(p2);

                                c = c.ExtendLengthMm(10000);

                                XYZ inter = wallLine.NewZ().GetIntersection(c.NewZ());

                                if (inter != null)
                                {
                                    double value = inter.FindDistance2(lp.Point.NewZ());
                                    // 取模型的向量

                                    XYZ angle = inter.NewZ().Subtract(lp.Point.NewZ()).Normalize();

                                    // Edges are assigned by the direction from the instance
                                    // location to the intersection, and the farthest edge on each
                                    // side is kept.
                                    if (angle.IsEqual2(wallVector))
                                    {
                                        if (edge1 == null || hannd1max < value)
                                        {
                                            edge1 = item;
                                            hannd1max = value;
                                        }
                                    }
                                    else
                                    {
                                        if (edge2 == null || handmax2 < value)
                                        {
                                            edge2 = item;
                                            handmax2 = value;
                                        }
                                    }
                                }
                            }
                        }

                        if (edge1 != null && edge2 != null)
                        {
                            // The stored Edge objects are the untransformed ones from GetEdges, so
                            // their references point at the instance geometry.
                            rrt.Add(edge1.Reference);
                            rrt.Add(edge2.Reference);
                        }
                    }
                }
            }
            return rrt;
        }

        /// <summary>
        /// Appends up to two references per instance in list order, with no duplicate check; a null
        /// list gives an empty array.
        /// </summary>
        protected ReferenceArray GetWindowAndDoorRef(List<FamilyInstance> list)
        {
            ReferenceArray ary = new ReferenceArray();
            List<Reference> rs = new List<Reference>();
            if (list!=null)
            {
                foreach (FamilyInstance item in list)
                {
                    List<Reference> r = GetWindowAndDoorRef(item);
                    rs.AddRange(r);
                }
            }
            rs.ForEach(p=> { ary.Append(p); });
            return ary;
        }

        /// <summary>
        /// Does the same for nested groups, flattening them in order; instances that yield no pair
        /// add nothing.
        /// </summary>
        protected ReferenceArray GetWindowAndDoorRef(List<List<FamilyInstance>> list)
        {
            ReferenceArray ary = new ReferenceArray();
            List<Reference> rs = new List<Reference>();
            if (list != null)
            {
                foreach (List<FamilyInstance> lit in list)
                {
                    foreach (FamilyInstance item in lit)
                    {
                        rs.AddRange( GetWindowAndDoorRef(item));
                    }
                }
            }
            rs.ForEach(p => { ary.Append(p); });
            return ary;
        }



    }
}
