/*
 * Creates interior wall dimensions in the active Revit view. The user window-selects walls and
 * picks a side point. Walls hosting no door or window are dropped, and the rest are grouped into
 * straight, collinear, parallel runs. For each run, the dimension line is the wall line offset
 * toward the picked side and set to the view level's elevation. Its references come from
 * door/window points (GetArray), plus grid or wall-end references at both ends and grid crossings
 * along the run (GetGridReference). Both sources pass each point through the private GetReference,
 * which offsets it along the same side vector before deferring to the base class.
 */
namespace ZENTANOR.RevitDimension.Dimensions
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.DotNetDll;
    using Extends = ZENTANOR.RevitBaseDll.Extends;

    /// <summary>
    ///     内墙标注
    /// </summary>
    public class InDimension : PlaneDimension
    {
        /// <summary>构造</summary>
        /// <param name="p_wrapper">The ex wrapper.</param>
        public InDimension(Extends.ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        {
        }

        /// <summary>
        /// 分组一个方向上的相同墙体。
        /// </summary>
        /// <param name="walls">The walls.</param>
        /// <returns></returns>
        private static List<List<Wall>> GetGroupWalls(List<Wall> walls)
        {
            var groupWalls = new List<List<Wall>>();
            // Arc walls are removed from the caller's list itself, so the list passed in is
            // changed by this call.
            walls.RemoveAll(p => p.LocationCurveH().IsArc());
            var allWallList = walls;
            // The increment step leaves wallid at 0, so each pass seeds a group with the first
            // remaining wall. That seed is removed at the end of the pass, so the list shrinks
            // every time and the loop ends once it is empty.
            for (var wallid = 0; wallid < allWallList.Count; wallid--, wallid++)
            {
                var groupWall = new List<Wall>();
                groupWall.Add(allWallList[wallid]);
                for (var index = 0; index < allWallList.Count; index++)
                {
                    // The seed matches itself by Id and must not be added to its own group twice.
                    if (allWallList[wallid].Id.Equals(allWallList[index].Id))
                    {
                        continue;
                    }

                    var wlocation1 = allWallList[wallid].Location as LocationCurve;
                    var wlocation2 = allWallList[index].Location as LocationCurve;
                    // A wall joins the group only when both locations are lines, the second lies
                    // on the first wall's curve, and the two lines are parallel.
                    if (wlocation1 != null && wlocation2 != null && wlocation1.Curve.IsLine()
                        && wlocation2.Curve.IsLine() && wlocation1.Curve.IsOnCurve(wlocation2.Curve)
                        && ((Line)wlocation1.Curve).IsParallel((Line)wlocation2.Curve, false))
                    {
                        groupWall.Add(allWallList[index]);
                        allWallList.Remove(allWallList[index]);
                        // Removing the match shifts the next wall into this slot, so the index
                        // steps back to test it instead of skipping it.
                        index--;
                    }
                }

                // The seed is removed last because earlier removals all sit after it and do not
                // move it.
                allWallList.Remove(allWallList[wallid]);
                groupWalls.Add(groupWall);
            }

            return groupWalls;
        }

        /// <summary>
        /// 创建一套单向
        /// </summary>
        public bool CreateDimension()
        {
            var sketchPlane = wrapper.ActiveView.SketchPlane;

            var elements = wrapper.UIApp.WindowSelectElement("请框选需要标注的墙。", SelectionFilters.Wall);
            if (elements == null || elements.Count <= 0)
            {
                // Cancelling the selection still reports success; nothing is created.
                return true;
            }

            var point = wrapper.UIApp.PickPointT("请选择标注方向:");
            // With no picked point nothing is dimensioned, but the method still returns true.
            if (point != null)
            {
                var walls = elements.ToList<Wall>();
                var dwList = this.getAllWindowAndDoor(walls);
                // Keeps only walls that host at least one door or window found by
                // getAllWindowAndDoor.
                walls.RemoveAll(p => !dwList.Exists(a => a.Host.Id.IntegerValue.Equals(p.Id.IntegerValue)));
                var groupWalls = GetGroupWalls(walls);
                var dType = wrapper.Doc.GetDimensionType();
                foreach (var groupWall in groupWalls)
                {
                    var wall = groupWall[0];
                    var wallLine = GetWallsLine(groupWall);
                    if (wallLine == null)
                    {
                        // Falls back to the first wall's own line when no combined line is
                        // returned for the group.
                        wallLine = wall.Location.GetLine();
                    }

                    // Grids are looked up from the first wall of the group only.
                    var allGrids = GetAllGrids(wall);

                    Autodesk.Revit.DB.XYZ vector;
                    var line = this.GetDimensionLine(wall, point, out vector);
                    if (line == null)
                    {
                        continue;
                    }

                    var arrays = this.GetArray(groupWall, vector);
                    // Groups with no door or window reference are skipped, so grid references
                    // alone never produce a dimension.
                    if (arrays.Size <= 0)
                    {
                        continue;
                    }

                    var apeakGrids = this.GetApeakGrid(allGrids, wallLine);
                    var gRefs = this.GetGridReference(apeakGrids, groupWall, vector, wallLine);
                    // Grid and end references are appended after the door/window references into
                    // the same array.
                    gRefs.ForEach(p => arrays.Append(p));
                    this.CreateDimension(arrays, line, dType);
                }
            }

            return true;
        }

        /// <summary>
        /// 得到墙体用于标注的轴线
        /// </summary>
        /// <param name="wall">The wall.</param>
        /// <returns>List&lt;Grid&gt;.</returns>
        private List<Grid> GetAllGrids(Wall wall)
        {
            var allGrids = GridExtend.GetGrids(wrapper.Doc, wrapper.ActiveView, true);
            var wallLine = wall.Location.GetLine();
            // Takes the first grid that crosses or lies on the wall line and expands it to its
            // grid group. With no such grid, the result is empty, so the dimension ends fall back
            // to wall end points.
            var searchGrid = allGrids.Find(p => p.Curve.IsIntersection(wallLine) || p.Curve.IsOnLine(wallLine));
            if (searchGrid != null)
            {
                allGrids = searchGrid.GetGroupGrid(allGrids);
            }
            else
            {
                allGrids = new List<Grid>();
            }

            return allGrids;
        }

        /// <summary>
        /// 得到一天墙的几何参照
        /// </summary>
        /// <param name="walls">The wall.</param>
        /// <param name="vector">The location.</param>
        /// <returns>ReferenceArray.</returns>
        public ReferenceArray GetArray(List<Wall> walls, XYZ vector)
        {
            var array = new ReferenceArray();
            var dwList = this.getAllWindowAndDoor(walls);
            // An empty array here makes CreateDimension skip the whole group.
            if (dwList.Count <= 0)
            {
                return array;
            }

            var pList = this.GetWindowAndDoorPoint(dwList);
            if (pList != null)
            {
                // Reference points are placed at the view level's elevation so they sit on the
                // same plane as the dimension line.
                var elevation = this.wrapper.ActiveView.GenLevel.Elevation;
                foreach (var item in pList)
                {
                    var reference = this.GetReference(vector, walls, elevation, item);
                    if (reference != null)
                    {
                        array.Append(reference);
                    }
                }
            }

            return array;
        }

        /// <summary>
        /// 得到一垂直方向的轴线，即内墙标注的两端的轴线.
        /// </summary>
        /// <param name="allGrids">All grids.</param>
        /// <param name="line">The line.</param>
        /// <returns>List&lt;Grid&gt;.</returns>
        public List<Grid> GetApeakGrid(List<Grid> allGrids, Line line)
        {
            var apeakGrids = new List<Grid>();
            // A null line yields an empty list rather than an exception from IsVertical.
            if (line != null)
            {
                apeakGrids = allGrids.FindAll(p => p.Curve.GetLine().IsVertical(line));
            }

            return apeakGrids;
        }

        /// <summary>
        /// 得到两端轴线到墙的参照
        /// </summary>
        /// <param name="apeakGrids">The apeak grids.</param>
        /// <param name="walls">The wall.</param>
        /// <param name="vector">The location.</param>
        /// <param name="line">The line.</param>
        /// <returns>List&lt;Reference&gt;.</returns>
        public List<Reference> GetGridReference(List<Grid> apeakGrids, List<Wall> walls, XYZ vector, Line line)
        {
            var referList = new List<Reference>();
            var pList = new List<XYZ>();
            {
                // Both wall-line ends are flattened with NewZ so they can be compared with the
                // flattened grid curves.
                var startPoint = line.StartPoint().NewZ();
                var endPoint = line.EndPoint().NewZ();
                // The start probe runs backward along the wall line and the end probe runs
                // forward, so each searches outward from its own end.
                var startLine =
                    startPoint.PointToLine(-line.UnitVector());
                var endLine =
                    endPoint.PointToLine(
                        line.UnitVector());
                var startGrid = GetGridRefByWall(apeakGrids, startLine, startPoint);
                var endGrid = GetGridRefByWall(apeakGrids, endLine, endPoint);
                if (startGrid != null)
                {
                    // A grid found at an end is removed from apeakGrids so the crossing loop below
                    // does not reference it again.
                    referList.Add(new Reference(startGrid));
                    apeakGrids.RemoveAll(p => p.IsEqual(startGrid));
                }
                else
                {
                    // With no grid beyond this end, the wall end point itself becomes a reference
                    // point.
                    pList.Add(startPoint);
                }

                if (endGrid != null)
                {
                    referList.Add(new Reference(endGrid));
                    apeakGrids.RemoveAll(p => p.IsEqual(endGrid));
                }
                else
                {
                    pList.Add(endPoint);
                }
            }

            foreach (var greidModel in apeakGrids)
            {
                var point = greidModel.Curve.GetIntersection(line);
                // Intersections already collected, such as a wall end, are skipped to avoid
                // duplicate references.
                if (point != null && !pList.Exists(p => p.IsEqual(point)))
                {
                    pList.Add(point);
                }
            }

            {
                if (pList.Count > 0)
                {
                    var elevation = wrapper.ActiveView.GenLevel.Elevation;
                    foreach (var item in pList)
                    {
                        // Points that yield no wall reference are dropped silently, so the list
                        // may hold fewer entries than pList.
                        var reference = this.GetReference(vector, walls, elevation, item);
                        if (reference != null)
                        {
                            referList.Add(reference);
                        }
                    }
                }

                return referList;
            }
        }

        /// <summary>
        /// 得到标注的尺寸线
        /// </summary>
        /// <param name="wall">The wall.</param>
        /// <param name="location">The location.</param>
        /// <param name="vector">The wall line.</param>
        /// <returns>Line.</returns>
        public Line GetDimensionLine(Wall wall, XYZ location, out XYZ vector)
        {
            // If the wall has no line, vector stays a zero vector and null is returned, which the
            // caller skips.
            vector = new XYZ();
            var wallLine = wall.Location.GetLine();
            if (wallLine != null)
            {
                wallLine = wallLine.NewZ();
                location = location.NewZ();
                // The picked point is projected onto the flattened wall line. The unit vector from
                // that foot to the pick gives the side on which the dimension is drawn.
                var vPoint = wallLine.VerticalPoint(location);
                vector = location.Subtract(vPoint).Normalize();
                // Both ends are shifted by YQW after ConvertToAPI along that side vector, so the
                // dimension line runs parallel to the wall.
                var start = wallLine.StartPoint() + vector * YQW.ConvertToAPI();
                var end = wallLine.EndPoint() + vector * YQW.ConvertToAPI();
                wallLine = start.CreateBound(end);
                wallLine = wallLine.NewZ(this.wrapper.ActiveView.GenLevel.Elevation);
            }

            return wallLine;
        }

        /// <summary>
        /// 创建尺寸标注
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="line">The line.</param>
        /// <param name="type">The type.</param>
        /// <returns>Dimension.</returns>
        public Dimension CreateDimension(ReferenceArray array, Line line, DimensionType type)
        {
            Dimension dimension = null;
            // No dimension is created for an empty reference array or a null line; null is
            // returned.
            if (array.Size > 0 && line != null)
            {
                dimension = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, line, array);
                // The dimension type is only overridden when one was found; otherwise the new
                // dimension keeps the document default.
                if (dimension != null && type != null)
                {
                    dimension.DimensionType = type;
                }
            }

            return dimension;
        }

        /// <summary>
        /// 得到所有墙上的门窗
        /// </summary>
        /// <param name="walls">The wall.</param>
        /// <returns>List&lt;FamilyInstance&gt;.</returns>
        private List<FamilyInstance> getAllWindowAndDoor(List<Wall> walls)
        {
            var familyResult = new List<FamilyInstance>();
            // All doors and windows are fetched once, and each wall then filters its own hosted
            // instances from that set.
            var doorwindows = wrapper.Doc.GetDoorWindow();
            foreach (var wallItem in walls)
            {
                familyResult.AddRange(wallItem.GetDoorWindow(doorwindows));
            }

            return familyResult;
        }

        /// <summary>
        /// 得到一垂直方向的线与所有垂直方向轴线的交点。
        /// </summary>
        /// <param name="apeakGrids">The apeak grids.</param>
        /// <param name="tLine">The t line.</param>
        /// <param name="point">指定点的位置，必须和点在同层.</param>
        /// <returns>Grid.</returns>
        private static Grid GetGridRefByWall(List<Grid> apeakGrids, Line tLine, XYZ point)
        {
            // Only grids that cross the probe line are considered, and each candidate is checked
            // again on its flattened curve.
            var filterGrids = apeakGrids.FindAll(p => p.Curve.IsIntersection(tLine));
            Grid result = null;
            double distance = 0;
            foreach (var grid in filterGrids)
            {
                var intersection = grid.Curve.NewZ().GetIntersection(tLine);
                if (intersection == null)
                {
                    continue;
                }

                var pointDistance = point.FindDistance2(intersection);
                var unitVector = intersection.NewZ().Subtract(point.NewZ()).Normalize();
                // Keeps intersections lying ahead along the probe direction, or exactly at the
                // point. For example, with the point at the origin and the probe along +X, a
                // crossing at x = -2 is skipped, while crossings at x = 3 and x = 5 remain.
                if (!unitVector.IsEqual(tLine.Direction)
                    && !pointDistance.IsEqual(0d))
                {
                    continue;
                }

                // Keeps the nearest remaining candidate, so in that example the grid at x = 3
                // wins.
                if (result != null && distance <= pointDistance)
                {
                    continue;
                }

                result = grid;
                distance = pointDistance;
            }

            return result;
        }

        private Reference GetReference(XYZ vector, List<Wall> walls, double elevation, XYZ item)
        {
            // The second point lies ModelCurveLength along the side vector, and both points are
            // set to the level elevation before the base class resolves the wall reference.
            var refPoint = item + vector * ModelCurveLength;
            return base.GetReference(item.NewZ(elevation), refPoint.NewZ(elevation), vector, walls);
        }
    }
}
