/*
 * Trims grids against a boundary the user picks and replaces each trimmed grid with new grids made
 * from the remaining pieces. GridCut wraps one transaction around the rectangle cut or the polygon
 * cut chosen on the form. GridCutPro cuts selected grids along a picked two-point line and keeps
 * the part away from a picked side point. Each cut path gathers dimensions with GetDimension,
 * builds replacements through CreateGrid, then calls CreateDim and last deletes the originals
 * gathered in an ElementSet. The rectangle picked in GridCut stays in the box field for roundCut,
 * which splits arc grids.
 */
namespace ZENTANOR.RevitGrid.Manages
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;
  using Autodesk.Revit.UI.Selection;
  using ExternalDataWrapper = ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper;
  using ZENTANOR.RevitBaseDll;
  using ZENTANOR.RevitBaseDll.Extends;
  using ZENTANOR.RevitGrid;
  using ZENTANOR.RevitGrid.Forms;

  public class GridCutManage : GridUtil
  {
    /// <summary>
    /// Set by the parameterless GridCut and read by roundCut, which needs it set before any arc is
    /// split.
    /// </summary>
    private PickedBox box;

    /// <summary>
    /// Four edges of the picked rectangle, stored by GridCut and intersected with every grid.
    /// </summary>
    private List<Curve> boxCurve;

    public GridCutManage(ExternalDataWrapper p_wrapper)
      : base(p_wrapper)
    {
    }

    /// <summary>
    /// Returns Succeeded after a commit and Cancelled when the pick was abandoned or refused.
    /// Returns Failed on an exception. It rolls back in the last two cases.
    /// </summary>
    public Autodesk.Revit.UI.Result GridCut(GridCutForm form)
    {
      Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(base.Wrapper.Doc, "ZentanorCutGrid");
      try
      {
        transaction.Start();
        bool isCut = false;
        if (form.IsRectangle)
        {
          isCut = this.GridCut();
        }
        else
        {
          isCut = this.PolygonCutGrid(form.IsBlock);
        }
        if (!isCut)
        {
          transaction.RollBack();
          return Autodesk.Revit.UI.Result.Cancelled;
        }
        transaction.Commit();
        return Autodesk.Revit.UI.Result.Succeeded;
      }
      catch (Exception exception)
      {
        if (transaction.HasStarted())
        {
          transaction.RollBack();
        }
        // Only a runtime type named exactly ArgumentException maps to Succeeded, although its
        // changes were rolled back; subclasses such as ArgumentNullException have other names and
        // give Failed.
        if (exception.GetType() != null && (!string.IsNullOrEmpty(exception.GetType().Name)&&exception.GetType().Name.Equals("ArgumentException")))
        {
          return Autodesk.Revit.UI.Result.Succeeded;
        }
        return Autodesk.Revit.UI.Result.Failed;
      }
    }

    /// <summary>
    /// Grids wholly inside the picked polygon are deleted; crossing grids are split at its edges
    /// and rebuilt from their outside pieces. Returns false when picking is cancelled or the chain
    /// is open without isBlock, and true otherwise, even when fewer than two curves were picked and
    /// nothing changed.
    /// </summary>
    private bool PolygonCutGrid(bool isBlock)
    {
      List<Curve> listRtn = base.Wrapper.UIApp.PickLines();
      bool result;
      if (listRtn == null)
      {
        result = false;
      }
      else
      {
        if (listRtn.Count > 1)
        {
          listRtn = this.ListNewZ(listRtn);
          Curve curve = listRtn[0];
          Curve curve2 = listRtn[listRtn.Count - 1];
          if (!curve.StartPoint().IsEqual2(curve2.EndPoint()))
          {
            if (!isBlock)
            {
              result = false;
              return result;
            }
            // Block mode closes an open chain with a line from the last end back to the first
            // start, so three picked sides make a closed four-sided profile.
            Line l = PubMethodR.CreateBound(curve2.EndPoint(), curve.StartPoint());
            listRtn.Add(l);
          }
          Dictionary<Dimension, ReferenceArray> dimension = this.GetDimension();
          ElementSet set = new ElementSet();
          Dictionary<Grid, List<XYZ>> crossingsByGrid = new Dictionary<Grid, List<XYZ>>();
          Dictionary<Grid, List<Curve>> piecesByGrid = new Dictionary<Grid, List<Curve>>();
          List<Grid> grids = base.Wrapper.Doc.GetGrids(null, false);
          // A grid counts as inside only if every piece ToLines makes from it with the 1000.0
          // argument lies in the polygon.
          List<Grid> insideGrids = grids.FindAll((Grid p) => this.CurveInPolygon(p.Curve, listRtn, 1000.0));
          insideGrids.ForEach(delegate(Grid p)
          {
            set.Insert(p);
          });
          // GetIntersection gives one XYZ per edge and grid, so crossingsByGrid holds at most one
          // point per polygon edge for each grid.
          using (IEnumerator<Curve> edgeEnumerator = listRtn.GetEnumerator())
          {
            while (edgeEnumerator.MoveNext())
            {
              Curve c = edgeEnumerator.Current;
              List<Grid> crossedGrids = grids.FindAll((Grid p) => p.Curve.IsIntersection(c));
              foreach (Grid grid in crossedGrids)
              {
                XYZ intersection = grid.Curve.GetIntersection(c);
                if (crossingsByGrid.ContainsKey(grid))
                {
                  crossingsByGrid[grid].Add(intersection);
                }
                else
                {
                  crossingsByGrid.Add(grid, new List<XYZ>
                  {
                    intersection
                  });
                }
              }
            }
          }
          foreach (Grid cutGrid in crossingsByGrid.Keys)
          {
            // If GetBreakCurves splits a grid crossing two edges of a square into three pieces,
            // the inside middle one is removed and the two outer ones are kept; with no piece left
            // the grid is only deleted.
            List<Curve> breakCurves = cutGrid.Curve.GetBreakCurves(crossingsByGrid[cutGrid].ToArray());
            breakCurves.RemoveAll((Curve p) => this.CurveInPolygon(p, listRtn, 1000.0));
            if (breakCurves.Count > 0)
            {
              if (piecesByGrid.ContainsKey(cutGrid))
              {
                piecesByGrid[cutGrid].AddRange(breakCurves);
              }
              else
              {
                piecesByGrid.Add(cutGrid, breakCurves);
              }
            }
            else
            {
              set.Insert(cutGrid);
            }
          }
          foreach (Grid rebuiltGrid in piecesByGrid.Keys)
          {
            List<Curve> gridPieces = piecesByGrid[rebuiltGrid];
            this.CreateGrid(rebuiltGrid, gridPieces, dimension);
            set.Insert(rebuiltGrid);
          }
          this.CreateDim(dimension);
          // Deletion comes last because CreateGrid reads and renames each original while building
          // its replacements.
          set.DeleteGrid(base.Wrapper.Doc);
        }
        result = true;
      }
      return result;
    }

    private List<Curve> ListNewZ(List<Curve> list)
    {
      if (list != null)
      {
        for (int i = 0; i < list.Count; i++)
        {
          list[i] = list[i].NewZ();
        }
      }
      return list;
    }

    /// <summary>
    /// True only if every line ToLines makes passes LineInPolygon, stopping at the first failure;
    /// an empty split counts as inside, and each piece is cast to Line.
    /// </summary>
    private bool CurveInPolygon(Curve curve, List<Curve> listProfile, double dSectLen)
    {
      bool inside = true;
      List<Curve> lines = curve.ToLines(dSectLen);
      foreach (Line line in lines)
      {
        inside = line.LineInPolygon(listProfile);
        if (!inside)
        {
          return inside;
        }
      }
      return inside;
    }

    /// <summary>
    /// Grids crossing the picked rectangle keep only their parts outside it, and grids passing the
    /// containment tests are deleted. Returns false only when the box pick is null; a box with zero
    /// width or height changes nothing yet returns true, so GridCut commits an empty transaction.
    /// </summary>
    private bool GridCut()
    {
      this.box = base.Wrapper.UIApp.PickBox("请从右到左框选要剪裁的轴线");
      if (box == null)
      {
        return false;
      }
      XYZ max = this.box.Max;
      XYZ min = this.box.Min;
      XYZ leftTop = new XYZ(min.X, max.Y, max.Z);
      XYZ rightBottom = new XYZ(max.X, min.Y, leftTop.Z);
      ElementSet set = new ElementSet();
      List<Curve> segments = new List<Curve>();
      Dictionary<Dimension, ReferenceArray> dimension = this.GetDimension();
      if (max.X != min.X && max.Y != min.Y)
      {
        this.boxCurve = this.GetBoxCurve(max, min, leftTop, rightBottom);
        List<Grid> grids = base.Wrapper.Doc.GetGrids(null, false);
        foreach (Grid grid in grids)
        {
          Curve curve = grid.Curve;
          List<XYZ> crossings = new List<XYZ>();
          for (int i = 0; i < this.boxCurve.Count; i++)
          {
            Curve boxEdge = this.boxCurve[i];
            XYZ firstCrossing;
            XYZ secondCrossing;
            curve.GetIntersection(boxEdge, out firstCrossing, out secondCrossing);
            if (firstCrossing != null)
            {
              crossings.Add(firstCrossing);
            }
            if (secondCrossing != null)
            {
              crossings.Add(secondCrossing);
            }
          }
          XYZ gridEnd = null;
          XYZ bound = null;
          XYZ otherGridEnd = null;
          XYZ otherBound = null;
          // Only the first two crossings are used, ranked on Y only when the grid ends compare
          // equal on X but not on Y, else on X. A grid from (0,0) to (10,0) crossing at x=3 and
          // x=6 gets gridEnd (10,0), bound (6,0), otherGridEnd (0,0) and otherBound (3,0).
          if (crossings.Count > 1)
          {
            if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) == 0)
            {
              GetMaxAndMinPointByCurve(curve, crossings, ref gridEnd, ref bound, ref otherGridEnd, ref otherBound, XYZOptions.X);
            }
            else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) == 0)
            {
              GetMaxAndMinPointByCurve(curve, crossings, ref gridEnd, ref bound, ref otherGridEnd, ref otherBound, XYZOptions.Y);
            }
            else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) != 0 && curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) != 0)
            {
              GetMaxAndMinPointByCurve(curve, crossings, ref gridEnd, ref bound, ref otherGridEnd, ref otherBound, XYZOptions.X);
            }
            if (!curve.IsArc())
            {
              // The span between the crossings is dropped: each end gets a grid running to the
              // crossing on its side, here (10,0)-(6,0) and (0,0)-(3,0).
              Line line = PubMethodR.CreateBound(gridEnd, bound);
              Line line2 = PubMethodR.CreateBound(otherGridEnd, otherBound);
              segments.Clear();
              segments.Add(line);
              segments.Add(line2);
              this.CreateGrid(grid, segments, dimension);
              set.Insert(grid);
            }
            else
            {
              this.roundCut(curve, grid, crossings, dimension);
              set.Insert(grid);
            }
          }
          else if (crossings.Count == 1)
          {
            // With one crossing, if the start lies in the box range on both X and Y, tested with
            // the corners in either order, the kept grid runs from the end to the crossing,
            // otherwise from the start; all three orientation branches apply this same test.
            gridEnd = curve.StartPoint();
            otherGridEnd = curve.EndPoint();
            if (!curve.IsArc())
            {
              if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) == 0)
              {
                Curve keptPiece = null;
                if (((gridEnd.X >= this.box.Min.X && gridEnd.X <= this.box.Max.X) || (gridEnd.X <= this.box.Min.X && gridEnd.X >= this.box.Max.X))
                  && ((gridEnd.Y >= this.box.Min.Y && gridEnd.Y <= this.box.Max.Y) || (gridEnd.Y <= this.box.Min.Y && gridEnd.Y >= this.box.Max.Y)))
                {
                  keptPiece = PubMethodR.CreateBound(otherGridEnd, crossings[0]);
                }
                else
                {
                  keptPiece = PubMethodR.CreateBound(gridEnd, crossings[0]);
                }
                segments.Clear();
                segments.Add(keptPiece);
                this.CreateGrid(grid, segments, dimension);
              }
              else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) == 0)
              {
                Curve keptPiece = null;
                if (((gridEnd.X >= this.box.Min.X && gridEnd.X <= this.box.Max.X) || (gridEnd.X <= this.box.Min.X && gridEnd.X >= this.box.Max.X))
                  && ((gridEnd.Y >= this.box.Min.Y && gridEnd.Y <= this.box.Max.Y) || (gridEnd.Y <= this.box.Min.Y && gridEnd.Y >= this.box.Max.Y)))
                {
                  keptPiece = PubMethodR.CreateBound(otherGridEnd, crossings[0]);
                }
                else
                {
                  keptPiece = PubMethodR.CreateBound(gridEnd, crossings[0]);
                }
                segments.Clear();
                segments.Add(keptPiece);
                this.CreateGrid(grid, segments, dimension);
              }
              else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) != 0 && curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) != 0)
              {
                Curve keptPiece = null;
                if (((gridEnd.X >= this.box.Min.X && gridEnd.X <= this.box.Max.X) || (gridEnd.X <= this.box.Min.X && gridEnd.X >= this.box.Max.X))
                  && ((gridEnd.Y >= this.box.Min.Y && gridEnd.Y <= this.box.Max.Y) || (gridEnd.Y <= this.box.Min.Y && gridEnd.Y >= this.box.Max.Y)))
                {
                  keptPiece = PubMethodR.CreateBound(otherGridEnd, crossings[0]);
                }
                else
                {
                  keptPiece = PubMethodR.CreateBound(gridEnd, crossings[0]);
                }
                segments.Clear();
                segments.Add(keptPiece);
                this.CreateGrid(grid, segments, dimension);
              }
              set.Insert(grid);
            }
            else
            {
              this.roundCut(curve, grid, crossings, dimension);
              set.Insert(grid);
            }
          }
          else
          {
            // With no crossings, a grid whose ends compare equal on Y is ordered by X and tested
            // against box corners ordered the same way, and any other grid uses Y; a match queues
            // it for deletion.
            if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) == 0)
            {
              GetCurveMaxAndMinPoint(curve, ref gridEnd, ref otherGridEnd, XYZOptions.X);
              if (this.box.Max.CompareTo(this.box.Min, XYZOptions.X) >= 0)
              {
                bound = this.box.Max;
                otherBound = this.box.Min;
              }
              else
              {
                bound = this.box.Min;
                otherBound = this.box.Max;
              }
              if (gridEnd.Y <= bound.Y && otherGridEnd.Y >= otherBound.Y && ((gridEnd.X >= otherBound.X && gridEnd.X <= bound.X) || (gridEnd.X <= otherBound.X && gridEnd.X >= bound.X)))
              {
                set.Insert(grid);
              }
            }
            else
            {
              GetCurveMaxAndMinPoint(curve, ref gridEnd, ref otherGridEnd, XYZOptions.Y);
              if (this.box.Max.CompareTo(this.box.Min, XYZOptions.Y) >= 0)
              {
                bound = this.box.Max;
                otherBound = this.box.Min;
              }
              else
              {
                bound = this.box.Min;
                otherBound = this.box.Max;
              }
              if (gridEnd.X <= bound.X && otherGridEnd.X >= otherBound.X && ((gridEnd.Y >= otherBound.Y && gridEnd.Y <= bound.Y) || (gridEnd.Y <= otherBound.Y && gridEnd.Y >= bound.Y)))
              {
                set.Insert(grid);
              }
            }
            if (curve.StartPoint().CompareTo(min, XYZOptions.Y) >= 0 && curve.StartPoint().CompareTo(min, XYZOptions.X) >= 0 && curve.StartPoint().CompareTo(max, XYZOptions.Y) <= 0 && curve.StartPoint().CompareTo(max, XYZOptions.X) <= 0 && curve.EndPoint().CompareTo(min, XYZOptions.Y) <= 0 && curve.EndPoint().CompareTo(min, XYZOptions.X) <= 0 && curve.EndPoint().CompareTo(max, XYZOptions.Y) <= 0 && curve.EndPoint().CompareTo(max, XYZOptions.X) <= 0)
            {
              set.Insert(grid);
            }
          }
        }
        this.CreateDim(dimension);
        set.DeleteGrid(base.Wrapper.Doc);
      }
      return true;
    }

    /// <summary>
    /// Returns the top, bottom, left and right edges, each passed through NewZ; GridCut passes max
    /// as rightTop and min as leftBottom.
    /// </summary>
    private List<Curve> GetBoxCurve(XYZ rightTop, XYZ leftBottom, XYZ leftTop, XYZ rightBottom)
    {
      Line line = PubMethodR.CreateBound(leftTop, rightTop);
      Line line2 = PubMethodR.CreateBound(leftBottom, rightBottom);
      Line line3 = PubMethodR.CreateBound(leftTop, leftBottom);
      Line line4 = PubMethodR.CreateBound(rightTop, rightBottom);
      return new List<Curve>
      {
        line.NewZ(),
        line2.NewZ(),
        line3.NewZ(),
        line4.NewZ()
      };
    }

    /// <summary>
    /// Makes one grid per curve, casting non-arcs to Line, and derives each title type from the
    /// original. It renames the original and the new grid because Revit grid names must be
    /// distinct, extends each new grid to all levels and hands only the first new grid to
    /// CreateDimension. An empty curves list makes newGrids[0] throw, as when roundCut drops every
    /// sub-arc.
    /// </summary>
    private void CreateGrid(Grid grid, List<Curve> curves, Dictionary<Dimension, ReferenceArray> dimdic)
    {
      List<Grid> newGrids = new List<Grid>();
      base.Wrapper.Doc.FilterElements<GridType>(null);
      GridTitleType gridTitleType = grid.GetGridTitleType();
      foreach (Curve curve in curves)
      {
        Grid grid2 = null;
        if (curve.IsArc())
        {
          grid2 = base.Wrapper.Doc.Create.NewGrid((Arc)curve);
        }
        else
        {
          grid2 = base.Wrapper.Doc.Create.NewGrid((Line)curve);
        }
        if (gridTitleType == GridTitleType.All)
        {
          if (curve.StartPoint().IsEqual(grid.Curve.StartPoint()) || curve.StartPoint().IsEqual(grid.Curve.EndPoint()))
          {
            grid2.GridType = grid.GridType.ChangeGridType(GridTitleType.Start);
          }
          else if (curve.EndPoint().IsEqual(grid.Curve.StartPoint()) || curve.EndPoint().IsEqual(grid.Curve.EndPoint()))
          {
            grid2.GridType = grid.GridType.ChangeGridType(GridTitleType.End);
          }
        }
        else if (gridTitleType == GridTitleType.End)
        {
          if (curve.IsArc())
          {
            this.OneEnd(grid, curve, grid2);
          }
          else
          {
            this.OneStart(grid, curve, grid2);
          }
        }
        else if (gridTitleType == GridTitleType.None)
        {
          grid2.GridType = grid.GridType.ChangeGridType(GridTitleType.None);
        }
        else if (gridTitleType == GridTitleType.Start)
        {
          if (curve.IsArc())
          {
            this.OneStart(grid, curve, grid2);
          }
          else
          {
            this.OneEnd(grid, curve, grid2);
          }
        }
        if (curves.Count == 1)
        {
          // The original is renamed first so its name is free, e.g. A becomes A-103015 and the
          // single replacement takes A.
          string name = grid.Name;
          grid.Name = name + DateTime.Now.ToString("-HHmmss");
          grid2.Name = name;
        }
        else
        {
          // With several pieces the name is cut at its first dash, so B-2 and B-103015 both give
          // B, GetGridName finds a free variant, and the original is renamed again on every pass.
          string baseName = grid.Name;
          int dashIndex = baseName.IndexOf("-");
          if (dashIndex != -1)
          {
            baseName = baseName.Substring(0, dashIndex);
          }
          baseName = this.GetGridName(baseName);
          grid.Name = baseName + DateTime.Now.ToString("-HHmmss");
          grid2.Name = baseName;
        }
        grid2.ExtendToAllLevels();
        newGrids.Add(grid2);
      }
      this.CreateDimension(grid, newGrids[0], dimdic);
    }

    /// <summary>
    /// Returns oldName if free, else the first unused of oldName-1, oldName-2 and so on; the lambda
    /// reads tempName, so each check sees the current candidate.
    /// </summary>
    private string GetGridName(string oldName)
    {
      int suffix = 1;
      List<Grid> grids = base.Wrapper.Doc.GetGrids(null, false);
      string tempName = oldName;
      while (grids.Exists((Grid p) => p.Name.Equals(tempName)))
      {
        tempName = oldName + "-" + (suffix++);
      }
      return tempName;
    }

    /// <summary>
    /// Keyed on the original start: Start if the piece starts there, End if it ends there, else
    /// None if it touches the original end; otherwise the type is left as it is.
    /// </summary>
    private void OneEnd(Grid grid, Curve line, Grid newGrid)
    {
      if (line.StartPoint().IsEqual(grid.Curve.StartPoint()))
      {
        newGrid.GridType = grid.GridType.ChangeGridType(GridTitleType.Start);
        return;
      }
      if (line.EndPoint().IsEqual(grid.Curve.StartPoint()))
      {
        newGrid.GridType = grid.GridType.ChangeGridType(GridTitleType.End);
        return;
      }
      if (line.StartPoint().IsEqual(grid.Curve.EndPoint()) || line.EndPoint().IsEqual(grid.Curve.EndPoint()))
      {
        newGrid.GridType = grid.GridType.ChangeGridType(GridTitleType.None);
      }
    }

    /// <summary>
    /// Same as OneEnd with the roles of the original start and end swapped, except for the final
    /// None test.
    /// </summary>
    private void OneStart(Grid grid, Curve line, Grid newGrid)
    {
      if (line.StartPoint().IsEqual(grid.Curve.EndPoint()))
      {
        newGrid.GridType = grid.GridType.ChangeGridType(GridTitleType.Start);
        return;
      }
      if (line.EndPoint().IsEqual(grid.Curve.EndPoint()))
      {
        newGrid.GridType = grid.GridType.ChangeGridType(GridTitleType.End);
        return;
      }
      // Past the end checks, the piece gets None unless both its ends equal the original start.
      if (!line.StartPoint().IsEqual(grid.Curve.StartPoint()) || !line.EndPoint().IsEqual(grid.Curve.StartPoint()))
      {
        newGrid.GridType = grid.GridType.ChangeGridType(GridTitleType.None);
      }
    }

    /// <summary>
    /// Splits an arc grid at its rectangle crossings and rebuilds only the sub-arcs not wholly
    /// inside the box. The caller's crossList gains the arc ends and is sorted in place before the
    /// local reference is replaced.
    /// </summary>
    private void roundCut(Curve grid, Grid item, List<XYZ> crossList, Dictionary<Dimension, ReferenceArray> dimdic)
    {
      XYZ gridStart = grid.StartPoint();
      XYZ gridEnd = grid.EndPoint();
      // Ends of an open arc that lie outside the box become split points; a closed arc's ends
      // coincide and add nothing.
      if (!gridStart.IsEqual(gridEnd))
      {
        if (!this.box.Contains(grid.StartPoint()))
        {
          crossList.Add(grid.StartPoint());
        }
        if (!this.box.Contains(grid.EndPoint()))
        {
          crossList.Add(grid.EndPoint());
        }
      }
      List<Curve> subArcs = new List<Curve>();
      crossList.Sort(new CurveXYZComparer(grid.GetArc()));
      int startIndex = crossList.IndexOf(gridStart);
      int endIndex = crossList.IndexOf(gridEnd);
      // When both ends are present, the list is rotated to start at the earlier one, e.g. [P, S,
      // Q, E] becomes [S, Q, E, P].
      if (startIndex != -1 && endIndex != -1)
      {
        int firstIndex = (startIndex < endIndex) ? startIndex : endIndex;
        List<XYZ> rotated = new List<XYZ>();
        for (int i = firstIndex; i < crossList.Count; i++)
        {
          rotated.Add(crossList[i]);
        }
        for (int j = 0; j < firstIndex; j++)
        {
          rotated.Add(crossList[j]);
        }
        crossList = rotated;
      }
      // Consecutive points become sub-arcs. A pair made only of arc ends is skipped and sets
      // gapSkipped, and the wrap-around pair from last to first is built only for a closed arc or
      // after such a skip.
      bool gapSkipped = false;
      for (int k = 0; k < crossList.Count; k++)
      {
        XYZ arcStart = null;
        XYZ arcEnd = null;
        if (k + 1 >= crossList.Count)
        {
          if (!gridStart.IsEqual(gridEnd) && !gapSkipped)
          {
            break;
          }
          arcStart = crossList[k];
          arcEnd = crossList[0];
        }
        else
        {
          arcStart = crossList[k];
          arcEnd = crossList[k + 1];
          if ((arcStart.IsEqual(gridStart) || arcStart.IsEqual(gridEnd)) && (arcEnd.IsEqual(gridStart) || arcEnd.IsEqual(gridEnd)))
          {
            gapSkipped = true;
            continue;
          }
        }
        subArcs.Add(this.CreateArc(grid, arcStart, arcEnd));
      }
      int l = 0;
      while (l < subArcs.Count)
      {
        Arc arc = subArcs[l] as Arc;
        if (this.box.Contains(arc.StartPoint()) && this.box.Contains(arc.EndPoint()) && this.box.Contains(arc.MiddlePoint()))
        {
          subArcs.RemoveAt(l);
        }
        else
        {
          l++;
        }
      }
      this.CreateGrid(item, subArcs, dimdic);
    }

    /// <summary>
    /// The third point comes from MiddlePoint on the grid's own arc for the pair, and NewArc passes
    /// through all three points.
    /// </summary>
    private Arc CreateArc(Curve grid, XYZ point1, XYZ point2)
    {
      Arc arc = grid.GetArc();
      XYZ point3 = arc.MiddlePoint(point1, point2);
      return PubMethodR.NewArc(point1, point2, point3);
    }

    /// <summary>
    /// Ranks the grid ends and the first two points of pointList on one axis, larger first;
    /// pointList needs two entries, and any later ones are ignored.
    /// </summary>
    private static void GetMaxAndMinPointByCurve(Curve grid, List<XYZ> pointList, ref XYZ maxGrid, ref XYZ maxPoint, ref XYZ minGrid, ref XYZ minPoint, XYZOptions options)
    {
      GetCurveMaxAndMinPoint(grid, ref maxGrid, ref minGrid, options);
      if (pointList[0].CompareTo(pointList[1], options) > 0)
      {
        maxPoint = pointList[0];
        minPoint = pointList[1];
        return;
      }
      maxPoint = pointList[1];
      minPoint = pointList[0];
    }

    /// <summary>
    /// The start counts as larger only when it compares greater; on a tie the end point is taken.
    /// </summary>
    private static void GetCurveMaxAndMinPoint(Curve grid, ref XYZ maxGrid, ref XYZ minGrid, XYZOptions options)
    {
      if (grid.StartPoint().CompareTo(grid.EndPoint(), options) > 0)
      {
        maxGrid = grid.StartPoint();
        minGrid = grid.EndPoint();
        return;
      }
      maxGrid = grid.EndPoint();
      minGrid = grid.StartPoint();
    }

    /// <summary>
    /// Grids are selected batch by batch until a pick returns null. With no batch the run is rolled
    /// back, which also removes the helper detail curves drawn while picking, and Cancelled is
    /// returned; an exception is shown and also gives Cancelled.
    /// </summary>
    public Autodesk.Revit.UI.Result GridCutPro(GridCutNewForm form)
    {
      Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(base.Wrapper.Doc, "ZentanorGridCutPro");
      transaction.Start();
      Autodesk.Revit.UI.Result result;
      try
      {
        List<DetailCurve> list = null;
        Curve cutGridCurve = this.GetCutGridCurve(out list);
        if (cutGridCurve != null)
        {
          cutGridCurve = cutGridCurve.NewZ();
          XYZ sidePoint = base.Wrapper.UIApp.PickPointT("在剪裁侧任点一点：");
          if (sidePoint != null)
          {
            bool anySelected = false;
            while (true)
            {
              List<Element> selection = this.GetElement(form.IsSingle);
              if (selection == null)
              {
                break;
              }
              anySelected=true;
              this.NewCutGrid(cutGridCurve, selection, sidePoint);
            }
            if (anySelected)
            {
              // Helper curves are deleted inside the same transaction, so only the grid changes
              // remain after the commit.
              this.DeleteDetailCurve(list);
              transaction.Commit();
              return Autodesk.Revit.UI.Result.Succeeded;
            }
          }
        }
      }
      catch (Exception exception)
      {
        if (transaction.HasStarted())
        {
          transaction.RollBack();
        }
        MessageShow.Show(exception);
      }
      finally
      {
        // After a commit HasStarted is false, so this only rolls back runs that did not commit.
        if (transaction.HasStarted())
        {
          transaction.RollBack();
        }
      }
      result = Autodesk.Revit.UI.Result.Cancelled;
      return result;
    }

    private void DeleteDetailCurve(List<DetailCurve> list)
    {
      if (list != null && list.Count > 0)
      {
        List<Element> elements = list.ToList<Element>();
        base.Wrapper.Doc.Deletes(elements);
      }
    }

    /// <summary>
    /// A null result ends the selection loop in GridCutPro.
    /// </summary>
    private List<Element> GetElement(bool isSingle)
    {
      List<Element> result = null;
      string statusPrompt = "请选择轴线";
      if (isSingle)
      {
        Element element = base.Wrapper.UIApp.PickElement(statusPrompt, SelectionFilters.Grid, ObjectType.Element);
        if (element != null)
        {
          result = new List<Element>
          {
            element
          };
        }
      }
      else
      {
        result = base.Wrapper.UIApp.WindowSelectElement(statusPrompt, SelectionFilters.Grid);
      }
      return result;
    }

    /// <summary>
    /// Returns the line between two picked points, or null if either pick returns null. dcList
    /// collects the helper curves from GetCorssLine at each point and from NewTraceLine so they can
    /// be deleted later; after a null second pick it holds only the first point's curves.
    /// </summary>
    private Curve GetCutGridCurve(out List<DetailCurve> dcList)
    {
      Curve result = null;
      dcList = null;
      XYZ startPoint = base.Wrapper.UIApp.PickPointT("点取剪裁边界线起点<结束>：");
      if (startPoint != null)
      {
        dcList = startPoint.GetCorssLine();
        XYZ endPoint = base.Wrapper.UIApp.PickPointT("点取剪裁边界线终点：");
        if (endPoint != null)
        {
          dcList.AddRange(endPoint.GetCorssLine());
          dcList.AddRange(startPoint.NewTraceLine(endPoint));
          result = PubMethodR.CreateBound(startPoint, endPoint);
        }
      }
      return result;
    }

    /// <summary>
    /// cutSide is the unit direction from refCurve to the picked point, and the grid end on that
    /// side is replaced by the intersection. With refCurve on the X axis and the point at (0,5,0),
    /// cutSide is (0,1,0) if VerticalPoint gives (0,0,0); a grid from (2,8) to (2,-4) then keeps
    /// (2,0) to (2,-4).
    /// </summary>
    private void NewCutGrid(Curve refCurve, List<Element> elemList, XYZ point)
    {
      if (point != null)
      {
        XYZ foot = refCurve.VerticalPoint(point.NewZ());
        XYZ cutSide = point.NewZ().Subtract(foot).Normalize();
        ElementSet set = new ElementSet();
        Dictionary<Dimension, ReferenceArray> dimension = this.GetDimension();
        foreach (Element element in elemList)
        {
          Grid grid = element as Grid;
          if (grid != null)
          {
            XYZ intersection = grid.Curve.GetIntersection(refCurve);
            if (intersection != null)
            {
              XYZ newStart = grid.Curve.StartPoint();
              XYZ newEnd = grid.Curve.EndPoint();
              foot = refCurve.VerticalPoint(newStart);
              XYZ startSide = newStart.Subtract(foot).Normalize();
              // Any start direction not equal to cutSide, including the far side, moves the end
              // instead.
              if (startSide.IsEqual(cutSide))
              {
                newStart = intersection;
              }
              else
              {
                newEnd = intersection;
              }
              List<Curve> list = new List<Curve>();
              // A grid whose kept ends coincide is neither rebuilt nor deleted.
              if (!newStart.IsEqual(newEnd))
              {
                if (grid.Curve.IsLine())
                {
                  Line line = PubMethodR.CreateBound(newStart, newEnd);
                  if (line != null)
                  {
                    list.Add(line);
                  }
                }
                else
                {
                  Arc arc = this.CreateArc(grid.Curve, newStart, newEnd);
                  if (arc != null)
                  {
                    list.Add(arc);
                  }
                }
                this.CreateGrid(grid, list, dimension);
                set.Insert(grid);
              }
            }
          }
        }
        this.CreateDim(dimension);
        set.DeleteGrid(base.Wrapper.Doc);
      }
    }
  }
}
