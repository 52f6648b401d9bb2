/*
 * Builds Revit floor slabs from the settings on a FloorCreate form. Create first gathers boundary
 * input according to the form's creation style: a picked point or box plus boundary elements,
 * boundary elements selected from the active view, or a drawn closed curve set. Boundary elements
 * are turned into curves, lengthened and searched for closed polygons, and the loops can then be
 * reduced to inner edges. Each loop is lifted to the slab elevation and built as a floor, and all
 * floors share one transaction. m_frmCreate is set at the start of Create and is read by
 * CreatePrefabricateFloor, DocCreateFloor and AlignToTopFloor, so those can run only after Create
 * has set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitSlab.Floors
{
    public class FloorCreateParams
    {
        /// <summary>
        /// Supplies the UI application, document, active view and creator used for picking, element
        /// queries and floor creation.
        /// </summary>
        ExternalDataWrapper wrapper;
        public FloorCreateParams(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        /// <summary>
        /// Holds the form from the latest Create call; the helpers read floor type, width, concrete
        /// grade, levels and flags from it.
        /// </summary>
        FloorCreate m_frmCreate;
        /// <summary>
        /// Returns false only when the user cancels a pick or the closed-area drawing yields no
        /// curves; every other path returns true, including the message exits and caught
        /// exceptions.
        /// </summary>
        public bool Create(FloorCreate frmCreate)
        {
            m_frmCreate = frmCreate;
            XYZ pt = null;
            List<Element> eles = null;
            Level level = frmCreate.BaseLevel;
            ElementFilter filter1 = frmCreate.EleFilter1;
            ElementFilter filter2 = frmCreate.EleFilter2;
            try
            {
                // Passed unchanged to the point and box element queries.
                double bOffset = frmCreate.BoundaryLevelOffset;
                CurveArray boundaryCurves = null;
                switch (frmCreate.CreateType)
                {
                    case CreateStyles.By_Point:
                        {
                            string message = frmCreate.IsPrefabricate ? "请在起始方向选择一点,靠近放置边!" : "请选择一点!";
                            // pt is set only in By_Point mode; later a non-null pt selects one
                            // polygon, and prefabricated mode uses it to choose the starting edge.
                            pt = wrapper.UIApp.PickPointT(message);
                            if (pt == null)
                            {
                                return false;
                            }
                            if (filter1 != null)
                            {
                                eles = wrapper.Doc.GetElements(pt, filter1, bOffset);
                            }
                            if (filter2 != null)
                            {
                                if (eles == null)
                                {
                                    eles = new List<Element>();
                                }
                                // Filter2 elements are taken from the whole active view, not just
                                // near the point, so the polygon search sees every matching line
                                // in view.
                                var grids = wrapper.Doc.GetElements(wrapper.ActiveView, filter2);
                                if (grids != null)
                                {
                                    eles.AddRange(grids);
                                }
                            }
                        }
                        break;
                    case CreateStyles.By_Rectangle:
                        {
                            PickedBox pickedBox = wrapper.UIApp.PickBox("请框选要放置楼板的区域");
                            if (pickedBox == null)
                            {
                                return false;
                            }
                            // When the box top differs from the base level elevation, both corners
                            // are moved onto it before the element query and the grid intersection
                            // test.
                            if (!pickedBox.Max.Z.IsEqual(level.Elevation))
                            {
                                pickedBox.Max = pickedBox.Max.NewZ(level.Elevation);
                                pickedBox.Min = pickedBox.Min.NewZ(level.Elevation);
                            }
                            if (filter1 != null)
                            {
                                eles = wrapper.Doc.GetElements(pickedBox, filter1, bOffset);
                            }
                            if (filter2 != null)
                            {
                                if (eles == null)
                                {
                                    eles = new List<Element>();
                                }
                                // Unlike the point case, filter2 elements are kept here only when
                                // getGridInBox finds that their line meets the picked box.
                                eles.AddRange(getGridInBox(pickedBox, filter2));
                            }
                        }
                        break;
                    case CreateStyles.By_Closed_Area:
                        {
                            ElementCreateStyle creater = new ElementCreateStyle(wrapper, 0);
                            List<Curve> curves = creater.GetCreateCurve(CreateStyles.By_Closed_Area);
                            if (curves == null || curves.Count <= 0)
                            {
                                return false;
                            }
                            CurveLoop curveLoop = CurveLoop.Create(curves);
                            // An open drawn outline ends the command with no floor but returns
                            // true, so it is not treated as a cancel.
                            if (curveLoop.IsOpen())
                            {
                                return true;
                            }
                            boundaryCurves = curves.ToCurveArray();
                        }
                        break;
                    case CreateStyles.By_Selection:
                        // When both filters are set, elements that match either are used as
                        // boundaries.
                        ElementFilter all = filter1;
                        if (filter2 != null)
                        {
                            all = filter1 == null ? filter2 : new LogicalOrFilter(filter1, filter2);
                        }
                        // Selection mode sets no point, so the polygon search below uses the
                        // max-area branch or the all-polygons branch.
                        eles = wrapper.Doc.GetElements(wrapper.ActiveView, all);
                        break;
                    // Model-line and room-boundary styles leave eles null, so they stop at one of
                    // the two boundary messages below.
                    case CreateStyles.By_Model_Line:
                        break;
                    case CreateStyles.By_Room_Boundary:
                        break;
                    default:
                        break;
                }
                List<CurveArray> listClosedLoops = new List<CurveArray>();
                if (frmCreate.CreateType != CreateStyles.By_Closed_Area)
                {
                    bool isUseMaxArea = frmCreate.IsUseMaxArea;
                    double bExtend = frmCreate.BoundaryExtend;
                    // This is checked only after the pick, so the user can pick first and then get
                    // this message.
                    if (filter1 == null && filter2 == null)
                    {
                        MessageShow.Show("板边界最少选择一种!");
                        return true;
                    }
                    List<Element> virtualBeams = new List<Element>();
                    virtualBeams.AddRange(virtualBeams.ToArray());
                    if (eles == null || eles.Count == 0)
                    {
                        MessageShow.Show("未找板的边界构件！");
                        return true;
                    }
                    // The GetElementCurves call receives 50, and each curve is lengthened by the
                    // form's extend value plus 500 before TopologyPolyFinder searches for closed
                    // polygons.
                    List<Curve> ls = ClosedArea.GetElementCurves(wrapper, eles, 50);
                    ls = ClosedArea.ExtendLength(ls, bExtend + 500);
                    TopologyPolyFinder poly = new TopologyPolyFinder(ls, 0, false);
                    TopologyPolygonSet sets = poly.Find();
                    TopologyPolygon selectPoly = null;
                    // With a point, only the smallest polygon FindMinPolygon returns for it is
                    // used; with max-area, only the combined largest polygon is used; otherwise
                    // every polygon in OnlyTopologyPolygons is used.
                    if (pt != null)
                    {
                        selectPoly = sets.FindMinPolygon(pt);
                        if (selectPoly != null)
                        {
                            listClosedLoops.Add(selectPoly.CurveArray);
                        }
                    }
                    else if (isUseMaxArea)
                    {
                        TopologyPolygon max = sets.MaxCombinPolygon;
                        if (max != null)
                        {
                            listClosedLoops.Add(max.CurveArray);
                        }
                    }
                    else
                    {
                        TopologyPolygonSet polys = sets.OnlyTopologyPolygons;
                        if (polys != null)
                        {
                            listClosedLoops.AddRange(polys.Select(poly1 => poly1.CurveArray));
                        }
                    }
                    // Each loop is replaced by GetInterCurves against the filter1 elements at the
                    // level elevation; loops that give null are dropped, which can empty the list
                    // and reach the message below.
                    if (frmCreate.IsInnerLine && filter1 != null)
                    {
                        // The loops are copied first because listClosedLoops is cleared and
                        // refilled from the copy.
                        List<CurveArray> backList = new List<CurveArray>();
                        foreach (CurveArray loop in listClosedLoops)
                        {
                            backList.Add(loop);
                        }
                        listClosedLoops.Clear();
                        foreach (CurveArray loop in backList)
                        {
                            CurveArray newArray = ClosedArea.GetInterCurves(wrapper, loop.ToList(), filter1, level.Elevation);
                            if (newArray != null)
                            {
                                listClosedLoops.Add(newArray);
                            }
                        }
                    }
                    if (listClosedLoops.Count == 0)
                    {
                        MessageShow.Show("经过搜索，未找到封闭区域！");
                        return true;
                    }
                }
                else
                {
                    listClosedLoops.Add(boundaryCurves);
                }

                // One exception from a single floor is caught inside the loop and shown, so the
                // other floors still commit; an exception outside that inner try rolls back the
                // whole transaction.
                using (Transaction trans = new Transaction(wrapper.Doc, "CreateFloor"))
                {
                    try
                    {
                        trans.Start();
                        // The converted offset is used twice: to move the loop curves to the level
                        // elevation plus the offset, and as each floor's height-above-level
                        // parameter.
                        double dSlabOffset = frmCreate.FloorLevelOffset.ConvertToAPI();
                        List<CurveArray> temp = new List<CurveArray>();
                        listClosedLoops.ForEach(p => { temp.Add(p.NewZ(level.Elevation + dSlabOffset)); });
                        listClosedLoops = temp;
                        // Floors are built only when ExistElement returns true for the loops;
                        // otherwise the transaction commits with nothing created.
                        bool isContains = wrapper.Doc.ExistElement(listClosedLoops);
                        if (isContains)
                        {
                            foreach (var item in listClosedLoops)
                            {
                                CurveArray currentArray = item.CombinOnLineCurves();
                                try
                                {
                                    if (frmCreate.IsPrefabricate)
                                    {
                                        CreatePrefabricateFloor(pt, currentArray, level, dSlabOffset);
                                    }
                                    else
                                    {
                                        Floor floor = DocCreateFloor(currentArray, m_frmCreate.FloorType, level, dSlabOffset);
                                        // Regenerate refreshes the new floor's geometry so that
                                        // AlignToTopFloor reads a current bounding box.
                                        wrapper.Doc.Regenerate();
                                        if (m_frmCreate.IsUnderBeam)
                                        {
                                            AlignToTopFloor(floor);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageShow.Show(ex);
                                }

                            }
                        }
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        MessageShow.Show(ex);
                        trans.RollBack();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
            }
            return true;
        }
        ////预制板
        void CreatePrefabricateFloor(XYZ pt, CurveArray curves, Level level, double dSlabOffset)
        {
            // IsRectangle sets setNum to the edge nearest pt. The strips start at that edge's end
            // nearer pt and run along it, the opposite edge gives the second corner, and each
            // strip is a four-line rectangle one FloorWidth deep. Example: an edge 3.5 widths long
            // gives Truncate 3, so three strips are made and the last half width gets no strip.
            int setNum = 0;
            if (IsRectangle(curves, pt, ref setNum))
            {
                Line line = curves[setNum] as Line;
                bool isfromStart = pt.DistanceTo(line.StartPoint()) < pt.DistanceTo(line.EndPoint());
                XYZ startpoint = isfromStart ? line.StartPoint() : line.EndPoint();
                XYZ dir = isfromStart ? line.Direction : -line.Direction;
                // Maps 0↔2 and 1↔3, which gives the edge opposite the chosen one in the four-edge
                // loop.
                setNum = setNum >= 2 ? setNum - 2 : setNum + 2;
                Line line1 = curves[setNum] as Line;
                XYZ endpoint = pt.DistanceTo(line1.StartPoint()) < pt.DistanceTo(line1.EndPoint()) ? line1.StartPoint() : line1.EndPoint();
                double fWidth = m_frmCreate.FloorWidth.ConvertToAPI();
                double fLen = line.Length;
                XYZ vec = dir * fWidth;
                FloorType tmpFloorType = m_frmCreate.FloorType;
                for (int i = 0; i < Convert.ToInt32(Math.Truncate(fLen / fWidth)); i++)
                {
                    XYZ ptmp1 = startpoint + vec;
                    XYZ ptmp2 = endpoint + vec;
                    CurveArray tmpCurveArray = new CurveArray();
                    tmpCurveArray.Append(startpoint.CreateBound(endpoint));
                    tmpCurveArray.Append(endpoint.CreateBound(ptmp2));
                    tmpCurveArray.Append(ptmp2.CreateBound(ptmp1));
                    tmpCurveArray.Append(ptmp1.CreateBound(startpoint));
                    // Strips go through DocCreateFloor, so they get the offset and concrete grade
                    // but not the under-beam wall alignment.
                    DocCreateFloor(tmpCurveArray, tmpFloorType, level, dSlabOffset);
                    startpoint = ptmp1;
                    endpoint = ptmp2;
                }
            }
            else
            {
                MessageShow.Show("预制板目前只支持矩形内创建");
            }
        }
        Floor DocCreateFloor(CurveArray curves, FloorType floorType, Level level, double dSlabOffset)
        {
            // The structural flag comes from the form; the offset and concrete grade are set only
            // when a floor is returned.
            Floor result = wrapper.DocCreater.NewFloor(curves, floorType, level, m_frmCreate.IsStructFloor);
            if (result != null)
            {
                result.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, dSlabOffset);
                result.SetConcreteGrade(m_frmCreate.Hard);
            }
            return result;
        }
        ////是否是矩形
        bool IsRectangle(CurveArray ca, XYZ pt, ref int setNum)
        {
            // Returns true only for exactly four lines whose consecutive directions, including the
            // last to the first, meet at an angle that IsEqual matches to π/2. setNum becomes the
            // index of the line closest to pt, and on a tie the earlier index is kept.
            List<Line> cvs = new List<Line>();
            if (4 == ca.Size)
            {
                foreach (Curve cv in ca)
                {
                    Line curveLine = cv as Line;
                    if (null == curveLine)
                    {
                        return false;
                    }
                    cvs.Add(curveLine);
                }
                // Appending the first line again lets the loop compare the fourth edge with the
                // first.
                cvs.Add(cvs[0]);
                double min = Math.PI / 2;
                // If every edge is 999999 or more from pt, setNum keeps its incoming value.
                double minDistance = 999999;
                for (int i = 0; i < cvs.Count - 1; i++)
                {
                    Line line = cvs[i];
                    double angle = line.Direction.AngleTo(cvs[i + 1].Direction);
                    if (!angle.IsEqual(min))
                    {
                        return false;
                    }
                    double distance = line.Distance(pt);
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        setNum = i;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        //construction grid
        public List<Element> getGridInBox(PickedBox pickedBox, ElementFilter filter)
        {
            // Keeps the Grid and ReferencePlane elements from the view whose line IsIntersectCurve
            // reports as meeting the box; other element types are skipped, and any exception
            // returns the matches found so far.
            List<Element> grids = new List<Element>();
            try
            {
                List<Element> selGrids = wrapper.Doc.GetElements(wrapper.ActiveView, filter);
                if (null != selGrids)
                {
                    foreach (Element gridEle in selGrids)
                    {
                        Curve curve = null;
                        if (gridEle is Grid)
                        {
                            curve = ((Grid)gridEle).Curve;
                        }
                        else if (gridEle is ReferencePlane)
                        {
                            curve = ((ReferencePlane)gridEle).GetLine();
                        }
                        if (null != curve)
                        {
                            bool isIn = pickedBox.IsIntersectCurve(curve);
                            if (isIn)
                            {
                                grids.Add(gridEle);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return grids;
        }
        //顶面标高一致
        void AlignToTopFloor(Floor floor)
        {
            // The search box runs from PreLevel elevation up to base elevation plus
            // BoundaryLevelOffset over the floor's plan extent; only walls on PreLevel are
            // adjusted.
            BoundingBoxXYZ box = floor.get_BoundingBox(null);
            double z = m_frmCreate.BaseLevel.Elevation + m_frmCreate.BoundaryLevelOffset;
            // When there is no previous level, no wall is changed, though the bounding box has
            // already been read.
            if (m_frmCreate.PreLevel == null)
            {
                return;
            }
            Outline outline = new Outline(box.Min.NewZ(m_frmCreate.PreLevel.Elevation), (box.Max.NewZ(z)));
            List<Wall> listWall = new List<Wall>();
            var eList = wrapper.Doc.GetElements(outline);
            foreach (Element e in eList)
            {
                if (e is Wall && e.GetLevel().Id == m_frmCreate.PreLevel.Id)
                {
                    listWall.Add(e as Wall);
                }
            }
            foreach (Wall wall in listWall)
            {
                // Example: base elevation 3000 and floor bottom at 2880 give z1 = 120, so each
                // wall gets top offset -120; the same value applies to every wall.
                double z1 = m_frmCreate.BaseLevel.Elevation - box.Min.Z;
                wall.SetTopOffset(-z1);
            }
        }
    }
}
