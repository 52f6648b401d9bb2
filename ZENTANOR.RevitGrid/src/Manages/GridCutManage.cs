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

  /// <summary>
  /// Trims grid lines by a rectangle, a polygon or a picked boundary line. Each cut grid is
  /// replaced by new segments that carry its head display, name and dimensions, and the original is
  /// deleted.
  /// </summary>
  public class GridCutManage : GridUtil
  {
    private PickedBox box;

    private List<Curve> boxCurve;

    public GridCutManage(ExternalDataWrapper p_wrapper)
      : base(p_wrapper)
    {
    }

    /// <summary>
    /// Runs a rectangle or polygon cut in one transaction. It commits only when the cut reports
    /// true; a cancelled pick rolls back.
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
        // An ArgumentException is reported as Succeeded even though the transaction has already
        // been rolled back, so no change reaches the model. Any other exception reports Failed.
        if (exception.GetType() != null && (!string.IsNullOrEmpty(exception.GetType().Name)&&exception.GetType().Name.Equals("ArgumentException")))
        {
          return Autodesk.Revit.UI.Result.Succeeded;
        }
        return Autodesk.Revit.UI.Result.Failed;
      }
    }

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
          // The picked lines are flattened with NewZ so that the intersection and containment
          // tests compare them on the same plane as the grids.
          listRtn = this.ListNewZ(listRtn);
          Curve curve = listRtn[0];
          Curve curve2 = listRtn[listRtn.Count - 1];
          // An open pick is closed with a segment from the last end back to the first start, but
          // only in block mode. Otherwise the command cancels and the transaction rolls back.
          if (!curve.StartPoint().IsEqual2(curve2.EndPoint()))
          {
            if (!isBlock)
            {
              result = false;
              return result;
            }
            Line l = PubMethodR.CreateBound(curve2.EndPoint(), curve.StartPoint());
            listRtn.Add(l);
          }
          Dictionary<Dimension, ReferenceArray> dimension = this.GetDimension();
          ElementSet set = new ElementSet();
          Dictionary<Grid, List<XYZ>> dictionary = new Dictionary<Grid, List<XYZ>>();
          Dictionary<Grid, List<Curve>> dictionary2 = new Dictionary<Grid, List<Curve>>();
          List<Grid> grids = base.Wrapper.Doc.GetGrids(null, false);
          // Grids lying wholly inside the polygon are queued for deletion and are not rebuilt. The
          // containment test splits each grid into pieces of at most 1000 units and requires every
          // piece to lie inside.
          List<Grid> insideGrids = grids.FindAll((Grid p) => this.CurveInPolygon(p.Curve, listRtn, 1000.0));
          insideGrids.ForEach(delegate(Grid p)
          {
            set.Insert(p);
          });
          using (IEnumerator<Curve> enumerator = listRtn.GetEnumerator())
          {
            while (enumerator.MoveNext())
            {
              Curve c = enumerator.Current;
              // A grid crossed by several boundary edges collects all of its crossing points
              // before it is split, so it is cut once, at every crossing.
              List<Grid> crossedGrids = grids.FindAll((Grid p) => p.Curve.IsIntersection(c));
              foreach (Grid grid in crossedGrids)
              {
                XYZ intersection = grid.Curve.GetIntersection(c);
                if (dictionary.ContainsKey(grid))
                {
                  dictionary[grid].Add(intersection);
                }
                else
                {
                  dictionary.Add(grid, new List<XYZ>
                  {
                    intersection
                  });
                }
              }
            }
          }
          foreach (Grid grid2 in dictionary.Keys)
          {
            List<Curve> breakCurves = grid2.Curve.GetBreakCurves(dictionary[grid2].ToArray());
            // Pieces lying inside the polygon are dropped. If no piece is left, the grid is only
            // deleted.
            breakCurves.RemoveAll((Curve p) => this.CurveInPolygon(p, listRtn, 1000.0));
            if (breakCurves.Count > 0)
            {
              if (dictionary2.ContainsKey(grid2))
              {
                dictionary2[grid2].AddRange(breakCurves);
              }
              else
              {
                dictionary2.Add(grid2, breakCurves);
              }
            }
            else
            {
              set.Insert(grid2);
            }
          }
          // Every grid that is rebuilt is also queued for deletion, so its name and dimensions
          // pass to the new segments.
          foreach (Grid grid3 in dictionary2.Keys)
          {
            List<Curve> gridPieces = dictionary2[grid3];
            this.CreateGrid(grid3, gridPieces, dimension);
            set.Insert(grid3);
          }
          // Replacement grids and their dimensions are created before the originals are deleted,
          // all inside the caller's transaction.
          this.CreateDim(dimension);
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

    private bool GridCut()
    {
      // The picked box's Max and Min are used as two opposite corners. The tests below accept
      // either order of coordinates.
      this.box = base.Wrapper.UIApp.PickBox("请从右到左框选要剪裁的轴线");
      if (box == null)
      {
        return false;
      }
      XYZ max = this.box.Max;
      XYZ min = this.box.Min;
      // Builds the other two corners so that the four box edges can be made. For example, Min
      // (0,0) and Max (10,5) give the corners (0,5) and (10,0).
      XYZ xyz = new XYZ(min.X, max.Y, max.Z);
      XYZ xyz2 = new XYZ(max.X, min.Y, xyz.Z);
      ElementSet set = new ElementSet();
      List<Curve> segments = new List<Curve>();
      Dictionary<Dimension, ReferenceArray> dimension = this.GetDimension();
      // A box with zero width or zero height is skipped. The method still returns true, so the
      // transaction commits with no change.
      if (max.X != min.X && max.Y != min.Y)
      {
        this.boxCurve = this.GetBoxCurve(max, min, xyz, xyz2);
        List<Grid> grids = base.Wrapper.Doc.GetGrids(null, false);
        foreach (Grid grid in grids)
        {
          Curve curve = grid.Curve;
          List<XYZ> crossings = new List<XYZ>();
          for (int i = 0; i < this.boxCurve.Count; i++)
          {
            Curve curve2 = this.boxCurve[i];
            XYZ xyz3;
            XYZ xyz4;
            curve.GetIntersection(curve2, out xyz3, out xyz4);
            if (xyz3 != null)
            {
              crossings.Add(xyz3);
            }
            if (xyz4 != null)
            {
              crossings.Add(xyz4);
            }
          }
          XYZ xyz5 = null;
          XYZ xyz6 = null;
          XYZ xyz7 = null;
          XYZ xyz8 = null;
          // With two or more crossings, only the first two points are used. They split a straight
          // grid into two outer pieces, each running from a grid end to the nearer crossing, and
          // the span between the crossings is discarded.
          if (crossings.Count > 1)
          {
            // Horizontal grids are ordered by X, vertical grids by Y, and sloped grids by X.
            if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) == 0)
            {
              GetMaxAndMinPointByCurve(curve, crossings, ref xyz5, ref xyz6, ref xyz7, ref xyz8, XYZOptions.X);
            }
            else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) == 0)
            {
              GetMaxAndMinPointByCurve(curve, crossings, ref xyz5, ref xyz6, ref xyz7, ref xyz8, XYZOptions.Y);
            }
            else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) != 0 && curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) != 0)
            {
              GetMaxAndMinPointByCurve(curve, crossings, ref xyz5, ref xyz6, ref xyz7, ref xyz8, XYZOptions.X);
            }
            if (!curve.IsArc())
            {
              Line line = PubMethodR.CreateBound(xyz5, xyz6);
              Line line2 = PubMethodR.CreateBound(xyz7, xyz8);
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
            xyz5 = curve.StartPoint();
            xyz7 = curve.EndPoint();
            if (!curve.IsArc())
            {
              if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) == 0)
              {
                Curve curve3 = null;
                if (((xyz5.X >= this.box.Min.X && xyz5.X <= this.box.Max.X) || (xyz5.X <= this.box.Min.X && xyz5.X >= this.box.Max.X))
                  && ((xyz5.Y >= this.box.Min.Y && xyz5.Y <= this.box.Max.Y) || (xyz5.Y <= this.box.Min.Y && xyz5.Y >= this.box.Max.Y)))
                {
                  curve3 = PubMethodR.CreateBound(xyz7, crossings[0]);
                }
                else
                {
                  curve3 = PubMethodR.CreateBound(xyz5, crossings[0]);
                }
                segments.Clear();
                segments.Add(curve3);
                this.CreateGrid(grid, segments, dimension);
              }
              else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) == 0)
              {
                Curve curve4 = null;
                if (((xyz5.X >= this.box.Min.X && xyz5.X <= this.box.Max.X) || (xyz5.X <= this.box.Min.X && xyz5.X >= this.box.Max.X))
                  && ((xyz5.Y >= this.box.Min.Y && xyz5.Y <= this.box.Max.Y) || (xyz5.Y <= this.box.Min.Y && xyz5.Y >= this.box.Max.Y)))
                {
                  curve4 = PubMethodR.CreateBound(xyz7, crossings[0]);
                }
                else
                {
                  curve4 = PubMethodR.CreateBound(xyz5, crossings[0]);
                }
                segments.Clear();
                segments.Add(curve4);
                this.CreateGrid(grid, segments, dimension);
              }
              else if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) != 0 && curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.X) != 0)
              {
                Curve curve5 = null;
                if (((xyz5.X >= this.box.Min.X && xyz5.X <= this.box.Max.X) || (xyz5.X <= this.box.Min.X && xyz5.X >= this.box.Max.X))
                  && ((xyz5.Y >= this.box.Min.Y && xyz5.Y <= this.box.Max.Y) || (xyz5.Y <= this.box.Min.Y && xyz5.Y >= this.box.Max.Y)))
                {
                  curve5 = PubMethodR.CreateBound(xyz7, crossings[0]);
                }
                else
                {
                  curve5 = PubMethodR.CreateBound(xyz5, crossings[0]);
                }
                segments.Clear();
                segments.Add(curve5);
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
            // With no crossing, the grid is deleted when it lies within the box's span on both
            // axes and is not rebuilt. A grid that lies outside the box is left untouched.
            if (curve.StartPoint().CompareTo(curve.EndPoint(), XYZOptions.Y) == 0)
            {
              GetCurveMaxAndMinPoint(curve, ref xyz5, ref xyz7, XYZOptions.X);
              if (this.box.Max.CompareTo(this.box.Min, XYZOptions.X) >= 0)
              {
                xyz6 = this.box.Max;
                xyz8 = this.box.Min;
              }
              else
              {
                xyz6 = this.box.Min;
                xyz8 = this.box.Max;
              }
              if (xyz5.Y <= xyz6.Y && xyz7.Y >= xyz8.Y && ((xyz5.X >= xyz8.X && xyz5.X <= xyz6.X) || (xyz5.X <= xyz8.X && xyz5.X >= xyz6.X)))
              {
                set.Insert(grid);
              }
            }
            else
            {
              GetCurveMaxAndMinPoint(curve, ref xyz5, ref xyz7, XYZOptions.Y);
              if (this.box.Max.CompareTo(this.box.Min, XYZOptions.Y) >= 0)
              {
                xyz6 = this.box.Max;
                xyz8 = this.box.Min;
              }
              else
              {
                xyz6 = this.box.Min;
                xyz8 = this.box.Max;
              }
              if (xyz5.X <= xyz6.X && xyz7.X >= xyz8.X && ((xyz5.Y >= xyz8.Y && xyz5.Y <= xyz6.Y) || (xyz5.Y <= xyz8.Y && xyz5.Y >= xyz6.Y)))
              {
                set.Insert(grid);
              }
            }
            // This is a second containment test on the raw start and end points against Min and
            // Max.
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
    /// Returns the four box edges, top, bottom, left and right, all flattened with NewZ.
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
    /// Creates one grid per curve and gives each the head display of the original according to
    /// which original end it keeps. It then renames the grids and dimensions the first new grid
    /// only.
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
          // A grid with heads at both ends gives each segment a head only on the end it shares
          // with the original.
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
          // For the single-head types, OneEnd and OneStart are swapped between arcs and lines.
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
        // A single replacement takes the original name. The original gets a "-HHmmss" suffix
        // first, so the two names never clash while both exist.
        if (curves.Count == 1)
        {
          string name = grid.Name;
          grid.Name = name + DateTime.Now.ToString("-HHmmss");
          grid2.Name = name;
        }
        else
        {
          // With several segments, the base name is the text before the first '-', made unique by
          // GetGridName. For example, "A-3" becomes "A", or "A-1" if "A" is taken.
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
      // Only the first new segment takes over the original's dimension references. This fails if
      // the list is empty.
      this.CreateDimension(grid, newGrids[0], dimdic);
    }

    /// <summary>
    /// Appends "-1", "-2" and so on until no grid in the document has that name. The check runs
    /// against the current document, so grids created earlier in the same loop count as taken.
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
    /// Sets the head display from which end of the original the segment shares. A segment that
    /// shares only the original's end point gets no head.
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
      if (!line.StartPoint().IsEqual(grid.Curve.StartPoint()) || !line.EndPoint().IsEqual(grid.Curve.StartPoint()))
      {
        newGrid.GridType = grid.GridType.ChangeGridType(GridTitleType.None);
      }
    }

    /// <summary>
    /// Cuts an arc grid. The arc ends lying outside the box are added to the crossing points, which
    /// are then sorted along the arc, and consecutive points form sub-arcs.
    /// </summary>
    private void roundCut(Curve grid, Grid item, List<XYZ> crossList, Dictionary<Dimension, ReferenceArray> dimdic)
    {
      XYZ xyz = grid.StartPoint();
      XYZ xyz2 = grid.EndPoint();
      if (!xyz.IsEqual(xyz2))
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
      // The lookup matches the endpoint objects added above, so both ends are found only when both
      // were added.
      int startIndex = crossList.IndexOf(xyz);
      int endIndex = crossList.IndexOf(xyz2);
      if (startIndex != -1 && endIndex != -1)
      {
        // Rotates the list so that it begins at the earlier grid end, so that consecutive pairs
        // follow the arc.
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
      bool gapSkipped = false;
      for (int k = 0; k < crossList.Count; k++)
      {
        XYZ arcStart = null;
        XYZ arcEnd = null;
        // The pair that wraps from the last point back to the first is used only for a closed arc,
        // where start equals end, or after a span between the two grid ends was skipped.
        if (k + 1 >= crossList.Count)
        {
          if (!xyz.IsEqual(xyz2) && !gapSkipped)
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
          // A pair made of the two grid ends is skipped so that no sub-arc is built across the
          // gap.
          if ((arcStart.IsEqual(xyz) || arcStart.IsEqual(xyz2)) && (arcEnd.IsEqual(xyz) || arcEnd.IsEqual(xyz2)))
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
        // A sub-arc whose start, end and midpoint all lie in the box is treated as inside and
        // dropped.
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
    /// Builds the arc through the two points, using the midpoint on the original arc between them
    /// to fix which side it bulges.
    /// </summary>
    private Arc CreateArc(Curve grid, XYZ point1, XYZ point2)
    {
      Arc arc = grid.GetArc();
      XYZ point3 = arc.MiddlePoint(point1, point2);
      return PubMethodR.NewArc(point1, point2, point3);
    }

    /// <summary>
    /// Takes the grid's extreme ends and the first two crossing points, each ordered by the given
    /// axis. It needs at least two points.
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
    /// Cuts grids along a drawn boundary line. The user then picks a side point and grid selections
    /// repeatedly until cancelling.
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
          XYZ xyz = base.Wrapper.UIApp.PickPointT("在剪裁侧任点一点：");
          if (xyz != null)
          {
            bool flag = false;
            while (true)
            {
              List<Element> element = this.GetElement(form.IsSingle);
              if (element == null)
              {
                break;
              }
              flag=true;
              this.NewCutGrid(cutGridCurve, element, xyz);
            }
            // The transaction commits only when at least one selection was processed. Otherwise
            // the finally block rolls it back and the guide curves drawn during picking disappear
            // with it.
            if (flag)
            {
              // The guide curves drawn during picking are removed before commit so they are not
              // left in the model.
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
    /// Draws markers at both picked points and a trace line between them, and returns them in
    /// dcList for later deletion. The result is null if either pick is cancelled.
    /// </summary>
    private Curve GetCutGridCurve(out List<DetailCurve> dcList)
    {
      Curve result = null;
      dcList = null;
      XYZ xyz = base.Wrapper.UIApp.PickPointT("点取剪裁边界线起点<结束>：");
      if (xyz != null)
      {
        dcList = xyz.GetCorssLine();
        XYZ xyz2 = base.Wrapper.UIApp.PickPointT("点取剪裁边界线终点：");
        if (xyz2 != null)
        {
          dcList.AddRange(xyz2.GetCorssLine());
          dcList.AddRange(xyz.NewTraceLine(xyz2));
          result = PubMethodR.CreateBound(xyz, xyz2);
        }
      }
      return result;
    }

    private void NewCutGrid(Curve refCurve, List<Element> elemList, XYZ point)
    {
      if (point != null)
      {
        // The unit vector from the foot of the perpendicular on the boundary towards the picked
        // point marks the side to cut away.
        XYZ xyz = refCurve.VerticalPoint(point.NewZ());
        XYZ xyz2 = point.NewZ().Subtract(xyz).Normalize();
        ElementSet set = new ElementSet();
        Dictionary<Dimension, ReferenceArray> dimension = this.GetDimension();
        foreach (Element element in elemList)
        {
          Grid grid = element as Grid;
          if (grid != null)
          {
            XYZ intersection = grid.Curve.GetIntersection(refCurve);
            // A grid that does not meet the boundary is left untouched.
            if (intersection != null)
            {
              XYZ xyz3 = grid.Curve.StartPoint();
              XYZ xyz4 = grid.Curve.EndPoint();
              xyz = refCurve.VerticalPoint(xyz3);
              XYZ xyz5 = xyz3.Subtract(xyz).Normalize();
              // If the grid start lies on the picked side, the start is moved to the crossing;
              // otherwise the end is moved. Either way, the part on the picked side is removed.
              if (xyz5.IsEqual(xyz2))
              {
                xyz3 = intersection;
              }
              else
              {
                xyz4 = intersection;
              }
              List<Curve> list = new List<Curve>();
              // A grid cut to zero length produces no new grid and is not deleted.
              if (!xyz3.IsEqual(xyz4))
              {
                if (grid.Curve.IsLine())
                {
                  Line item = PubMethodR.CreateBound(xyz3, xyz4);
                  if (item != null)
                  {
                    list.Add(item);
                  }
                }
                else
                {
                  Arc item2 = this.CreateArc(grid.Curve, xyz3, xyz4);
                  if (item2 != null)
                  {
                    list.Add(item2);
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
