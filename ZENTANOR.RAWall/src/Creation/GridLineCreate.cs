// ==============================================
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RAWall.Service;
using ZENTANOR.RAWall.Forms;
// ==============================================
namespace ZENTANOR.RAWall.Creation
{
    /// <summary>
    /// 幕墙网格线
    /// </summary>
    public class GridLineCreate : FamilyInstanceCreate,
        IGridLineCreate
    {
        /// <summary>
        /// The setup supplies the window whose disposal is checked in Execute and, through Config,
        /// the create type and the four widths used when lines are added.
        /// </summary>
        protected IGridLineSetup setup;

        /// <summary>
        /// The wrapper is stored by the base class and the setup is kept for Execute; nothing is
        /// picked or created until Execute runs.
        /// </summary>
        public GridLineCreate(
            ExternalDataWrapper wrapper,
            IGridLineSetup setup
            ) : base(wrapper)
        {
            this.setup = setup;
        }

        public ExternalDataWrapper Wrapper
        {
            get { return this.wrapper; }
        }

        /// <summary>
        /// Config returns the same setup object seen as IGridLineConfig, so validation and widths
        /// read the values held by the setup.
        /// </summary>
        public IGridLineConfig Config
        {
            get { return this.setup; }
        }

        /// <summary>
        /// Returns Cancelled when the setup window is closed, no wall is picked, the pick is
        /// aborted or any other exception occurs, and Failed only when the parameters do not
        /// validate.
        /// </summary>
        public Result Execute()
        {
            try
            {
                // A disposed setup window means the user has closed it, so no wall is picked.
                if (setup.OwnerForm.IsDisposed)
                {
                    return Result.Cancelled;
                }
                // 1.选择整体墙
                var csUtils = new CreateStyleUnitls(this.wrapper);
                // The kind of pick depends on the setup's create type, and a null result stops the
                // command before any transaction opens.
                Wall[] walls = csUtils.PickCurtainWalls(setup.CreateType);
                if (walls == null)
                {
                    return Result.Cancelled;
                }
                // 2.处理数据
                // set data
                try
                {
                    // Parameters are checked after the pick and before the transaction opens, so a
                    // failed check leaves the model untouched.
                    if (!Config.ValidateParams())
                    {
                        return Result.Failed;
                    }
                    var gl = setup.Parameters;

                    // 3.创建网格线
                    TransManager.BeginTransaction();
                    // All picked walls share one transaction, so an exception on any wall also
                    // rolls back the lines already added to earlier walls.
                    foreach (var wall in walls)
                    {
                        CurtainGrid cgrid = wall.CurtainGrid;
                        this.AddGridLines(cgrid, Config);
                    }
                    wrapper.Doc.Regenerate();
                    TransManager.CommitTransaction();
                }
                catch
                {
                    // The rollback comes before the rethrow, so the outer handlers see an
                    // exception with the transaction already closed.
                    TransManager.RollBackTransaction();
                    throw;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // A cancelled pick ends quietly, with no message shown.
                return Result.Cancelled;
            }
            catch (Exception e)
            {
                // Any other error is shown to the user and still reported as Cancelled, not
                // Failed.
                MessageShow.Show(e);
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 添加网格线
        /// </summary>
        private void AddGridLines(
            CurtainGrid cgrid, IGridLineConfig config)
        {
            // 获取已有的网格线
            var uLines = cgrid.GetUGridLineIds().ToElements<CurtainGridLine>();
            // Both id lists are read before anything is added, so lines added by this call are not
            // visited again as neighbours.
            var vLines = cgrid.GetVGridLineIds().ToElements<CurtainGridLine>();
            List<CurtainGridLine>[] grids
                = new List<CurtainGridLine>[] {
                    uLines, vLines, };
            // isUg is parallel to grids: index 0 holds the U lines and index 1 the V lines.
            bool[] isUg = new bool[] { true, false, };
            for (int i = 0; i < grids.Length; i++)
            {
                var glines = grids[i];
                // A direction with no existing lines gets no offset lines at all.
                if (glines.Count <= 0)
                {
                    continue;
                }
                bool isUgridLine = isUg[i];
                for (int j = 0; j < glines.Count; j++)
                {
                    // Neighbours follow the order in which the grid returns the ids; the first
                    // line has no previous line and the last has no next.
                    var cgridLinePrev = (j - 1) >= 0 ? glines[j - 1] : null;
                    var cgridLineThis = glines[j];
                    var cgridLineNext = (j + 1) < glines.Count ? glines[j + 1] : null;
                    // A line is skipped when either neighbour is curved, because the direction and
                    // distance below assume straight neighbours.
                    if (cgridLinePrev != null && cgridLinePrev.FullCurve.IsNotLine())
                    {
                        continue;
                    }
                    if (cgridLineNext != null && cgridLineNext.FullCurve.IsNotLine())
                    {
                        continue;
                    }

                    // 单线
                    var lineThis = this.CreateSingleLine(cgridLineThis);
                    // Only the neighbours are tested for curvature; the current line may be curved
                    // and is straightened here between its end points.
                    var linePrev = this.CreateSingleLine(cgridLinePrev);
                    var lineNext = this.CreateSingleLine(cgridLineNext);

                    XYZ dirMove = null;
                    // 用下一个确定方向
                    if (lineNext != null)
                    {
                        // dirMove points from this line's start to its perpendicular foot on the
                        // next line. Example: a horizontal line at Z 0 and the next at Z 3 give
                        // dirMove (0,0,1).
                        var p0 = lineThis.StartPoint();
                        var p2 = lineNext.VerticalPoint(p0);
                        dirMove = (p2 - p0).Normalize();
                    }
                    // 用上一个确定方向
                    else if (linePrev != null)
                    {
                        // Going from the previous line toward this one gives the same sense as
                        // going toward a next line, so TopWidth and LeftWidth keep pointing away
                        // from the previous line.
                        var p0 = linePrev.StartPoint();
                        var p1 = lineThis.VerticalPoint(p0);
                        dirMove = (p1 - p0).Normalize();
                    }
                    // 用向上确定方向
                    else
                    {
                        var lineRes = lineThis;
                        // With no neighbours, the line is ordered so its start is not above its
                        // end before being turned by a quarter turn, which makes the direction
                        // depend on height.
                        if (lineRes.StartPoint().Z.IsThan(lineRes.EndPoint().Z))
                        {
                            lineRes = lineRes.Reverse();
                        }
                        dirMove = lineRes.RotateByStart(Math.PI / 2).Direction.Normalize();
                    }

                    // 判断边耗尽
                    // ----------------------
                    if (!this.CheckCellWidth(
                        config,
                        isUgridLine,
                        cgridLinePrev,
                        cgridLineThis,
                        cgridLineNext))
                    {
                        // When either offset is too large for its gap, neither offset is added for
                        // this line.
                        continue;
                    }

                    // Offsets start from the start of the full curve, not from the straightened
                    // line.
                    var p0This = cgridLineThis.FullCurve.StartPoint();
                    // U lines use TopWidth along dirMove and BottomWidth against it; V lines use
                    // LeftWidth along it and RightWidth against it, matching the pairs checked in
                    // CheckCellWidth.
                    if (isUgridLine)
                    {
                        if (config.TopWidth != null)
                        {
                            try
                            {
                                // Each added line has its own empty catch, so a rejected point
                                // drops only that line and the other offset is still tried.
                                var p1Pre = p0This + dirMove * (config.TopWidth.Value.ToAPI());
                                // The false argument is oneSegmentOnly, so the new line runs
                                // across every segment of the grid.
                                cgrid.AddGridLine(isUgridLine, p1Pre, false);
                            }
                            catch { }
                        }
                        if (config.BottomWidth != null)
                        {
                            try
                            {
                                // Example: a width that converts to 0.5, with dirMove (0,0,1) and
                                // a start at Z 2, gives lines through Z 2.5 and Z 1.5.
                                var p2Pre = p0This + (-dirMove) * (config.BottomWidth.Value.ToAPI());
                                cgrid.AddGridLine(isUgridLine, p2Pre, false);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        if (config.LeftWidth != null)
                        {
                            try
                            {
                                var p1Pre = p0This + dirMove * (config.LeftWidth.Value.ToAPI());
                                cgrid.AddGridLine(isUgridLine, p1Pre, false);
                            }
                            catch { }
                        }
                        if (config.RightWidth != null)
                        {
                            try
                            {
                                var p2Pre = p0This + (-dirMove) * (config.RightWidth.Value.ToAPI());
                                cgrid.AddGridLine(isUgridLine, p2Pre, false);
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rejects an offset that is larger than half the distance to the neighbour on that side.
        /// Example: with 2.0 to the next line, the next-side width may be at most 1.0 in API units.
        /// </summary>
        private bool CheckCellWidth(
            IGridLineConfig config, bool isUgridLine,
            CurtainGridLine cgridLinePrev,
            CurtainGridLine cgridLineThis,
            CurtainGridLine cgridLineNext)
        {
            // A distance stays null when there is no neighbour on that side, and the width for
            // that side is then not checked.
            double? distPre = null;
            double? distNext = null;

            if (cgridLineNext != null)
            {
                // The gap is measured from this line's curve to the neighbour's start point, which
                // equals the spacing when the lines are parallel.
                distNext = cgridLineThis.FullCurve.Distance(
                    cgridLineNext.FullCurve.StartPoint());
            }
            if (cgridLinePrev != null)
            {
                distPre = cgridLineThis.FullCurve.Distance(
                    cgridLinePrev.FullCurve.StartPoint());
            }

            if (isUgridLine)
            {
                // For U lines the bottom width faces the previous line and the top width faces the
                // next, as in AddGridLines.
                if (config.BottomWidth != null && distPre != null)
                {
                    // Half the gap is used because the neighbour may add its own offset toward
                    // this line, and the two offsets must not cross.
                    if ((distPre.Value / 2).IsLess(config.BottomWidth.Value.ToAPI()))
                    {
                        return false;
                    }
                }
                if (config.TopWidth != null && distNext != null)
                {
                    if ((distNext.Value / 2).IsLess(config.TopWidth.Value.ToAPI()))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (config.LeftWidth != null && distNext != null)
                {
                    if ((distNext.Value / 2).IsLess(config.LeftWidth.Value.ToAPI()))
                    {
                        return false;
                    }
                }
                if (config.RightWidth != null && distPre != null)
                {
                    if ((distPre.Value / 2).IsLess(config.RightWidth.Value.ToAPI()))
                    {
                        return false;
                    }
                }
            }
            // It also returns true when every width is null or there is no neighbour at all.
            return true;
        }

        /// <summary>
        /// Returns null for a missing neighbour; a curved grid line is replaced by a straight line
        /// between its end points.
        /// </summary>
        private Line CreateSingleLine(CurtainGridLine cgrid)
        {
            if (cgrid == null)
            {
                // A null result tells AddGridLines which direction rule to use.
                return null;
            }
            var curve = cgrid.FullCurve;
            if (curve.IsLine())
            {
                // A straight curve is returned as its own Line.
                return curve.GetLine();
            }
            var start = curve.StartPoint();
            var end = curve.EndPoint();
            // The straight line runs from the curve's start point to its end point, so any bulge
            // between them is ignored.
            return PubMethodR.CreateBound(start, end);
        }
    }
}
