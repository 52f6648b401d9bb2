/*
 * Builds prefabricated floor panels inside a closed region the user picks in Revit. Create gathers
 * boundary elements through the form's two element filters and turns their curves into polygons.
 * It keeps the smallest polygon around the picked point and can optionally replace that polygon
 * through ClosedArea.GetInterCurves. Then, in one transaction, it lifts each loop to the level
 * elevation plus the slab offset and passes it to CreatePrefabricateFloor, which accepts only
 * four-line rectangles and tiles them with strips built by DocCreateFloor. The form given to
 * Create is stored in a field that those later steps read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;

using RevitZENTANOR = ZENTANOR.RevitBaseDll;


namespace ZENTANOR.RevitSlab.Floors
{
    public class FloorPrefabricateCreate
    {
        /// <summary>
        /// Supplies the UI application, document, active view and document creator that every step
        /// uses.
        /// </summary>
        ExternalDataWrapper wrapper;

        /// <summary>
        /// Set at the start of Create; CreatePrefabricateFloor and DocCreateFloor read floor width,
        /// floor type, structural flag and grade from it, so Create must run first.
        /// </summary>
        FloorPrefabricate m_frmCreate;

        public FloorPrefabricateCreate(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// Returns false only when the point pick yields null; every other path returns true,
        /// including warnings and caught exceptions, after showing a message where one applies.
        /// </summary>
        public bool Create(FloorPrefabricate frmCreate)
        {
            m_frmCreate = frmCreate;

            XYZ pt = null;
            List<Element> refEle = null;
            Level level = frmCreate.BaseLevel;

            ElementFilter extFilter = frmCreate.EleFilter1;
            ElementFilter secondExtFilter = frmCreate.EleFilter2;
            try
            {
                double boundOffset = frmCreate.BoundaryLevelOffset;
                // The picked point has three jobs: it locates boundary elements, it selects the
                // polygon that encloses it, and it later picks which rectangle side and which end
                // the strips start from.
                pt = wrapper.UIApp.PickPointT("请在起始方向选择一点,靠近放置边!");
                if (null == pt)
                    return false;

                if (extFilter != null)
                {
                    // The first filter collects elements relative to the picked point within the
                    // boundary offset; the second adds every matching element in the active view
                    // to the same list.
                    refEle = wrapper.Doc.GetElements(pt, extFilter, boundOffset);
                }

                if (secondExtFilter != null)
                {
                    if ( null == refEle)
                        refEle = new List<Element>();

                    List<Element> temp = wrapper.Doc.GetElements(wrapper.ActiveView, secondExtFilter);
                    if ( temp != null)
                        refEle.AddRange(temp);
                }

                List<CurveArray> curveArrays = new List<CurveArray>();

                double dExtend = frmCreate.BoundaryExtend;
                // Checked after the lookups, so with neither filter set nothing was collected and
                // the command ends with a warning.
                if (extFilter == null && secondExtFilter == null )
                {
                    MessageShow.Show("板边界最少选择一种!");
                    return true;
                }

                if ( 0 == refEle.Count)
                {
                    MessageShow.Show("未找板的边界构件！");
                    return true;
                }

                List<Curve> curves = ClosedArea.GetElementCurves(wrapper, refEle);
                // Each curve is lengthened by BoundaryExtend plus 20 before the polygon search; an
                // extend of 100 adds 120.
                curves = curves.ExtendLength(dExtend + 20);
                TopologyPolyFinder finder = new TopologyPolyFinder(curves, 0, false);
                TopologyPolygonSet polys = finder.Find();
                TopologyPolygon minPolygon;
                if ( null != pt )
                {
                    // The smallest polygon enclosing the picked point becomes the only candidate
                    // loop; if none encloses it, the list stays empty and the not-found warning
                    // below fires.
                    minPolygon =polys.FindMinPolygon(pt);
                    if ( null != minPolygon )
                    {
                        curveArrays.Add(minPolygon.CurveArray);
                    }
                }
                else
                {
                    TopologyPolygon maxArea = polys.MaxCombinPolygon;
                    if ( null != maxArea)
                    {
                        curveArrays.Add(maxArea.CurveArray);
                    }
                }

                // Loops are copied to temps because curveArrays is cleared and refilled; each loop
                // is replaced by GetInterCurves at the base level's elevation, and a null result
                // drops that loop.
                if ( true == frmCreate.IsInnerLine && extFilter != null)
                {
                    List<CurveArray> temps = new List<CurveArray>();
                    foreach(CurveArray ca in curveArrays)
                    {
                        temps.Add(ca);
                    }
                    curveArrays.Clear();
                    foreach (CurveArray ca in temps)
                    {
                        CurveArray curves2 = ClosedArea.GetInterCurves(wrapper, ca.ToList(), extFilter, level.Elevation);
                        if ( null != curves2)
                        {
                            curveArrays.Add(curves2);
                        }
                    }
                }
                if ( 0 == curveArrays.Count)
                {
                    MessageShow.Show("经过搜索，未找到封闭区域！");
                    return true;
                }

                using (Transaction ts = new Transaction(wrapper.Doc, "CreateFloor"))
                {
                    try
                    {
                        ts.Start();
                        double dSlabOffset = frmCreate.FloorLevelOffset.ConvertToAPI();

                        List<CurveArray> temp = new List<CurveArray>();
                        // Every loop is rebuilt at Z = level elevation + slab offset; elevation 10
                        // with offset 0.5 puts all curves at Z 10.5.
                        curveArrays.ForEach(p => temp.Add(p.NewZ(level.Elevation + dSlabOffset)));
                        curveArrays = temp;

                        // Floors are built only when ExistElement returns true for the moved
                        // loops; otherwise the transaction commits with nothing created.
                        bool bRet = wrapper.Doc.ExistElement(curveArrays);
                        if (bRet)
                        {
                            foreach (CurveArray ca in curveArrays)
                            {
                                CurveArray curves2 = ca.CombinOnLineCurves();
                                try
                                {
                                    // A failure on one loop is swallowed, so the remaining loops
                                    // still get floors in the same transaction.
                                    CreatePrefabricateFloor(pt, curves2, level, dSlabOffset);
                                }
                                catch
                                {

                                }
                            }
                        }
                        ts.Commit();
                    }
                    catch (System.Exception)
                    {
                        // Any exception that escapes the loop rolls back the whole transaction, so
                        // no panel from this call stays in the model.
                        ts.RollBack();
                    }
                }
            }
            catch( System.Exception ex)
            {
                MessageShow.Show(ex);
            }

            return true;
        }

        /// <summary>
        /// Tiles a rectangular loop with strips that start at the picked point's nearer end of the
        /// nearest side, advance along that side by the form width, and each span across to the
        /// opposite side.
        /// </summary>
        private void CreatePrefabricateFloor(XYZ pt, CurveArray curves, Level level, double dSlabOffset)
        {
            int line0 = 0;
            bool bRet = IsRectangle(curves, pt, ref line0);
            if ( true == bRet)
            {
                Line line = curves[line0] as Line;
                // The endpoint nearer to pt becomes the origin, and the strip step points away
                // from it along that side.
                bool bStart = (pt.DistanceTo(line.StartPoint()) < pt.DistanceTo(line.EndPoint()));
                XYZ ptStart = bStart ? line.StartPoint() : line.EndPoint();
                XYZ vectorWidth = bStart ? line.Direction : -line.Direction;

                // Sides are indexed 0–3 around the loop, so the opposite side is two away: 0↔2,
                // 1↔3.
                line0 = line0 >= 2 ? line0 - 2 : line0 + 2;
                Line line2 = curves[line0] as Line;
                // The end of the opposite side nearer pt pairs with ptStart, so the first strip's
                // cross edge sits at the picked corner.
                XYZ ptEnd = pt.DistanceTo(line2.StartPoint()) < pt.DistanceTo(line2.EndPoint()) ?
                    line2.StartPoint() : line2.EndPoint();

                double width = m_frmCreate.FloorWidth.ConvertToAPI();
                double length = line.Length;
                XYZ vEx = vectorWidth * width;

                FloorType ft = m_frmCreate.FloorType;
                // Strip count is length/width truncated: a side of 10 with width 3 gives 3 strips
                // covering 9, and the remaining 1 gets no strip.
                for( int i = 0; i < Convert.ToInt32(Math.Truncate(length/width)); i++)
                {
                    XYZ ptStart2 = ptStart + vEx;
                    XYZ ptEnd2 = ptEnd + vEx;
                    CurveArray ca = new CurveArray();
                    ca.Append(PubMethodR.CreateBound(ptStart, ptEnd));
                    ca.Append(PubMethodR.CreateBound(ptEnd, ptEnd2));
                    ca.Append(PubMethodR.CreateBound(ptEnd2, ptStart2));
                    ca.Append(PubMethodR.CreateBound(ptStart2, ptStart));

                    DocCreateFloor(ca, ft, level, dSlabOffset);
                    ptStart = ptStart2;
                    ptEnd = ptEnd2;
                }
            }
            else
            {
                MessageShow.Show("预制板目前只支持矩形内创建");
            }
        }

        /// <summary>
        /// Creates one floor from the loop and, when the creator returns a floor, sets its height
        /// above level to dSlabOffset and its concrete grade from the form.
        /// </summary>
        private void DocCreateFloor (CurveArray curves, FloorType floorType, Level level,double dSlabOffset)
        {
            Floor floor = wrapper.DocCreater.NewFloor(curves, floorType, level,m_frmCreate.IsStructFloor);
            if (floor != null)
            {
                floor.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, dSlabOffset);
                floor.SetConcreteGrade(m_frmCreate.Hard);
            }
        }

        /// <summary>
        /// True only for exactly four Line curves whose consecutive directions meet at right
        /// angles, last against first included; setNum receives the index of the side nearest pt.
        /// </summary>
        private bool IsRectangle(CurveArray ca, XYZ pt, ref int setNum)
        {
            List<Line> lineLs = new List<Line>();
            if (4 == ca.Size)
            {
                foreach (Curve c in ca)
                {
                    Line l = c as Line;
                    if (null == l)
                    {
                        return false;
                    }
                    lineLs.Add(l);
                }

                // Repeating the first line lets the loop compare the fourth side with the first.
                lineLs.Add(lineLs[0]);

                double pi = Math.PI / 2.0;
                double dDis = 999999;
                for (int i = 0; i < lineLs.Count-1; i++)
                {
                    Line l = lineLs[i];
                    // Any angle that IsEqual does not match to π/2, such as a trapezoid's, rejects
                    // the loop.
                    double dAng = l.Direction.AngleTo(lineLs[i + 1].Direction);

                    if (!dAng.IsEqual(pi))
                    {
                        return false;
                    }
                    double dDis2 = l.Distance(pt);
                    // The comparison is strict, so on a tie the earlier side index is kept.
                    if (dDis2 < dDis)
                    {
                        dDis = dDis2;
                        setNum = i;
                    }
                    
                }
                return true;
            }
            return false;
        }
    }
}
