/*
 * Adds Revit grids from interactive picks and a dialog-entered offset, and rebuilds dimensions
 * around a new grid. AddLine and CreateReferenceGrid both get a distance from GetOffSetLength,
 * offset an existing grid's curve toward a picked point through CreateGrid, then extend the new
 * grid to every level and copy the source grid's type. AddLine names the result from its source
 * grid, while CreateReferenceGrid tags it as a reference grid with its own name. CreateAnyGrid
 * picks a line or arc, lengthens it and wraps its work in its own transaction; the other two
 * create elements without opening one themselves. CutDimension chains GetNeedCutDim, GetCutDim and
 * GetNoCutDim, then CreateGridInDim and CreateGridOnDim, which rebuild matching active-view
 * dimensions with the new grid added and queue the old ones in a shared ElementSet that is deleted
 * once at the end.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// 添加轴网管理
    /// </summary>
    public class AddGridManage : GridNameManage
    {
        /// <summary>
        /// 添加轴网管理
        /// </summary>
        /// <param name="p_wrapper">Wrapper外部数据包装类型</param>
        public AddGridManage(ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        {
        }

        /// <summary>
        /// 添加轴线
        /// </summary>
        /// <param name="firstGrid">标准轴网</param>
        /// <param name="pt">点</param>
        /// <returns></returns>
        public bool AddLine(Grid firstGrid, XYZ pt)
        {
            // A zero length comes back when the offset dialog is not confirmed; the method still
            // returns true, so the caller sees no failure and no grid is created.
            var length = GetOffSetLength(firstGrid, false);
            if (length.Equals(0d))
            {
                return true;
            }
            pt = pt.NewZ();
            var grid = CreateGrid(firstGrid, pt, length);
            if (grid != null)
            {
                // The new grid is flagged as newly created in its element data and extended to all
                // levels before SetGridName derives its name from firstGrid and its grid type and
                // title type are copied from the source.
                grid.SetElementData<bool>(DataEnum.IsNewCreate, true);
                grid.ExtendToAllLevels();
                SetGridName(firstGrid, grid);
                grid.ChangeGridType(firstGrid.GridType, firstGrid.GetGridTitleType());
            }

            return true;
        }

        /// <summary>
        /// Offsets the curve by value using pt, which the pick prompts describe as a point on the
        /// side where the grid goes; a straight result becomes a line grid and anything else is
        /// read as an arc, so only lines and arcs are expected.
        /// </summary>
        private Grid CreateGrid(Curve curve, XYZ pt, double value)
        {
            Grid grid = null;
            curve = curve.Offset(pt, value);
            if (curve.IsLine())
            {
                grid = Wrapper.DocCreater.NewGrid(curve.GetLine());
            }
            else
            {
                grid = Wrapper.DocCreater.NewGrid(curve.GetArc());
            }
            return grid;
        }

        /// <summary>
        /// Uses the source grid's own curve, so the new grid keeps the source's shape and extent
        /// before the offset is applied.
        /// </summary>
        private Grid CreateGrid(Grid firstGrid, XYZ pt, double value)
        {
            return CreateGrid(firstGrid.Curve, pt, value);
        }

        /// <summary>
        /// 裁剪尺寸
        /// </summary>
        private void CutDimension(Grid newGrid, Grid referenGrid)
        {
            // Old dimensions are collected here while replacements are created, and all of them
            // are deleted together at the end.
            ElementSet elemSet = new ElementSet();
            var allDims = Wrapper.Doc.FilterElements<Dimension>(null);
            var allGrids = newGrid.GetGroupGrid(Wrapper.Doc.GetGrids(null, false));
            if (allDims != null)
            {
                // Keeps only dimensions whose view name matches the active view's name; dimensions
                // with no view are dropped as well.
                allDims.RemoveAll(p => { return p.View == null || !p.View.Name.Equals(Wrapper.ActiveView.ViewName); });
            }
            if (allDims != null && allDims.Count > 0)
            {
                // Regenerates the document before newGrid.Curve and the dimension references are
                // read below.
                Wrapper.Doc.Regenerate();
                var needCutDim = GetNeedCutDim(referenGrid, newGrid, allDims, allGrids);
                Curve gridCurve = newGrid.Curve;
                // Candidates whose parallel referenced lines straddle the new grid count as
                // inside; GetNoCutDim returns every other candidate as outside the span.
                var inDimension = GetCutDim(needCutDim, gridCurve);
                var onDimension = GetNoCutDim(needCutDim, inDimension);
                DimensionType dType = Wrapper.Doc.GetDimensionType();
                CreateGridInDim(newGrid, elemSet, needCutDim, inDimension, dType);
                CreateGridOnDim(newGrid, elemSet, gridCurve, onDimension, dType);
                if (elemSet.Size > 0)
                {
                    Wrapper.Doc.Deletes(elemSet);
                }
            }
        }

        private void CreateGridOnDim(Grid newGrid, ElementSet elemSet, Curve gridCurve, List<Dimension> onDimension, DimensionType dType)
        {
            foreach (var dim in onDimension)
            {
                var curve = dim.Curve as Line;
                if (curve != null)
                {
                    Line bound = curve.Origin.CreateBound(curve.Origin + curve.Direction * 100);
                    var refes = dim.References;
                    // For a two-reference dimension, the new grid is appended and the three
                    // references are keyed by start-point X or Y so that only the outermost pair
                    // is kept.
                    if (refes.Size == 2)
                    {
                        refes.Append(new Reference(newGrid));
                        #region 更改线的端点
                        Dictionary<double, Reference> dic = new Dictionary<double, Reference>();
                        foreach (Reference refer in refes)
                        {
                            Element refeElem = Wrapper.Doc.GetElement(refer);
                            Curve refeCurve = null;
                            if (refeElem is Grid)
                            {
                                Grid referGrid = refeElem as Grid;
                                refeCurve = referGrid.Curve;
                            }
                            else if (refeElem is ModelCurve)
                            {
                                ModelCurve referModelLine = refeElem as ModelCurve;
                                refeCurve = referModelLine.GeometryCurve;
                            }
                            else if (refeElem is ReferencePlane)
                            {
                                ReferencePlane referencePlane = refeElem as ReferencePlane;
                                refeCurve = referencePlane.BubbleEnd.CreateBound(referencePlane.FreeEnd);
                            }
                            // Equal start and end X means the grid runs along Y, so references are
                            // ordered by X; otherwise they are ordered by Y. Duplicate keys keep
                            // the first reference seen.
                            if (gridCurve.StartPoint().X.IsEqual(gridCurve.EndPoint().X))
                            {
                                if (!dic.ContainsKey(refeCurve.StartPoint().X))
                                {
                                    dic.Add(refeCurve.StartPoint().X, refer);
                                }
                            }
                            else
                            {
                                if (!dic.ContainsKey(refeCurve.StartPoint().Y))
                                {
                                    dic.Add(refeCurve.StartPoint().Y, refer);
                                }
                            }
                        }
                        // Example: references at Y = 0 and Y = 10 with the new grid at Y = 15 give
                        // sorted keys 0, 10, 15, so the rebuilt dimension spans 0 to 15. With
                        // fewer than three distinct keys, all appended references stay.
                        if (dic.Count > 2)
                        {
                            var keys = dic.Keys.ToList();
                            keys.Sort();
                            refes.Clear();
                            refes.Append(dic[keys[0]]);
                            refes.Append(dic[keys[2]]);
                        }
                        #endregion
                    }
                    else
                    {
                        // Dimensions that already have more than two references simply gain the
                        // new grid as one more segment point.
                        refes.Append(new Reference(newGrid));
                    }
                    var newDim = Wrapper.DocCreater.NewDimension(Wrapper.ActiveView, bound, refes);
                    if (dType != null)
                    {
                        newDim.DimensionType = dType;
                    }
                    elemSet.Insert(dim);
                }
            }
        }

        /// <summary>
        /// Counts the inside dimensions with exactly two parallel lines and compares that count
        /// with every candidate in dic. Only when all candidates are two-line inside dimensions
        /// does each inside dimension get the new grid appended, which splits its span.
        /// </summary>
        private void CreateGridInDim(Grid newGrid, ElementSet elemSet,
            Dictionary<Dimension, List<Line>> dic, List<Dimension> inDimension, DimensionType dType)
        {
            #region 尺寸里包含两根线
            int count = 0;
            foreach (var dim in inDimension)
            {
                var list = dic[dim];
                if (list.Count == 2)
                {
                    count++;
                }
            }
            if (count == dic.Values.Count)
            {
                foreach (var dim in inDimension)
                {
                    var curve = dim.Curve as Line;
                    if (curve != null)
                    {
                        Line bound = curve.Origin.CreateBound(curve.Origin + curve.Direction * 100);
                        var refes = dim.References;
                        refes.Append(new Reference(newGrid));
                        var newDim = Wrapper.DocCreater.NewDimension(Wrapper.ActiveView, bound, refes);
                        if (dType != null)
                        {
                            newDim.DimensionType = dType;
                        }
                        elemSet.Insert(dim);
                    }
                }
            }
            else if (count < dic.Values.Count)
            {
                foreach (var dim in inDimension)
                {
                    if (dim.References.Size > 2)
                    {
                        var curve = dim.Curve as Line;
                        if (curve != null)
                        {
                            Line bound = curve.Origin.CreateBound(curve.Origin + curve.Direction * 100);
                            var refes = dim.References;
                            refes.Append(new Reference(newGrid));
                            var newDim = Wrapper.DocCreater.NewDimension(Wrapper.ActiveView, bound, refes);
                            if (dType != null)
                            {
                                newDim.DimensionType = dType;
                            }
                            elemSet.Insert(dim);
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Returns the candidate keys minus the inside list, matching entries by their element Id
        /// text.
        /// </summary>
        private static List<Dimension> GetNoCutDim(Dictionary<Dimension, List<Line>> dic, List<Dimension> inDimension)
        {
            List<Dimension> onDimension = dic.Keys.ToList();
            onDimension.RemoveAll(p => { return inDimension.Exists(x => { return p.Id.ToString().Equals(x.Id.ToString()); }); });
            return onDimension;
        }
        /// <summary>
        /// Walks consecutive pairs of parallel lines in reference order and marks the dimension
        /// inside at the first pair whose start-point coordinates strictly enclose the grid's start
        /// coordinate. Example: lines at X = 0 and X = 6 with a vertical grid at X = 3 give inside;
        /// a grid exactly at X = 6 does not.
        /// </summary>
        private static List<Dimension> GetCutDim(Dictionary<Dimension, List<Line>> dic, Curve gridCurve)
        {
            List<Dimension> inDimension = new List<Dimension>();
            foreach (var dim in dic.Keys)
            {
                var curveList = dic[dim];
                for (int i = 0; i < curveList.Count; i++)
                {
                    if (i + 1 < curveList.Count)
                    {
                        if (gridCurve.StartPoint().X.IsEqual(gridCurve.EndPoint().X))
                        {
                            var con1X = curveList[i].StartPoint().X;
                            var con2X = curveList[i + 1].StartPoint().X;
                            var gridX = gridCurve.StartPoint().X;
                            if ((con1X < gridX && gridX < con2X) || (con2X < gridX && gridX < con1X))
                            {
                                inDimension.Add(dim);
                                break;
                            }
                        }
                        else
                        {
                            var con1Y = curveList[i].StartPoint().Y;
                            var con2Y = curveList[i + 1].StartPoint().Y;
                            var gridY = gridCurve.StartPoint().Y;
                            if ((con1Y < gridY && gridY < con2Y) || (con2Y < gridY && gridY < con1Y))
                            {
                                inDimension.Add(dim);
                                break;
                            }
                        }
                    }
                }
            }
            return inDimension;
        }
        /// <summary>
        /// Keeps a dimension only if it references referenceGrid, at least one of its straight
        /// referenced curves intersects some grid in allGrids, and at least one referenced line is
        /// parallel to the new grid. The stored list holds those parallel lines in reference order;
        /// an arc or null new grid yields an empty dictionary.
        /// </summary>
        private Dictionary<Dimension, List<Line>> GetNeedCutDim(Grid referenceGrid, Grid newGrid,List<Dimension> dimList,List<Grid> allGrids)
        {
            Dictionary<Dimension, List<Line>> dic = new Dictionary<Dimension, List<Line>>();
            if (newGrid != null && newGrid.Curve.IsLine())
            {
                var newCurve = newGrid.Curve as Line;

                #region 获取尺寸集
                foreach (Dimension dim in dimList)
                {
                    var refes = dim.References;
                    List<Line> lineList = new List<Line>();
                    bool hasIntersection = false;//是否有尺寸线和被添加轴线相交
                    bool hasSameGrid = false;//是否包含当前轴线
                    foreach (Reference refer in refes)
                    {
                        Element refeElem = Wrapper.Doc.GetElement(refer);
                        Curve refeCurve = null;
                        if (refeElem is Grid)
                        {
                            Grid referGrid = refeElem as Grid;
                            if (referGrid.IsEqual(referenceGrid))
                            {
                                hasSameGrid = true;
                            }
                            refeCurve = referGrid.Curve;
                        }
                        else if (refeElem is ModelCurve)
                        {
                            ModelCurve referModelLine = refeElem as ModelCurve;
                            refeCurve = referModelLine.GeometryCurve;
                        }
                        else if (refeElem is ReferencePlane)
                        {
                            // A reference plane is represented by the bounded line from its bubble
                            // end to its free end.
                            ReferencePlane referencePlane = refeElem as ReferencePlane;
                            refeCurve = referencePlane.BubbleEnd.CreateBound(referencePlane.FreeEnd);
                        }
                        if (refeCurve != null && refeCurve.IsLine())
                        {
                            // The intersection test stops running once any reference has matched,
                            // but the parallel check still runs for every reference.
                            if (!hasIntersection)
                            {
                                if (allGrids.Exists(p => { return p.Curve.IsIntersection(refeCurve); }))
                                {
                                    hasIntersection = true;
                                }
                            }
                            var line = refeCurve as Line;
                            if (newCurve.IsParallel(line, false))
                            {
                                lineList.Add(line);
                            }
                        }
                    }
                    if (hasSameGrid)
                    {
                        if (hasIntersection)
                        {
                            if (lineList.Count > 0)
                            {
                                dic.Add(dim, lineList);
                            }
                        }
                    }
                }
                #endregion
            }
            return dic;
        }

        /// <summary>
        /// Uses the dimension's single value when present, otherwise the sum of its segment values.
        /// A result of 0 becomes 1, so callers never receive zero.
        /// </summary>
        private double getDimensionLength(Dimension dim)
        {
            double value = 0;
            if (dim != null)
            {
                if (dim.Value.HasValue)
                {
                    value = dim.Value.Value;
                }
                else if (dim.Segments.Size > 0)
                {
                    foreach (DimensionSegment dimseg in dim.Segments)
                    {
                        value += dimseg.Value.Value;
                    }
                }
            }
            if (value == 0)
            {
                value = 1;
            }
            return value;
        }

        /// <summary>
        /// 生成一条标高轴网
        /// </summary>
        public bool CreateReferenceGrid()
        {
            // gridLines collects the temporary detail curves that PickPointT adds while picking;
            // they are deleted before the grid is built and on the failure paths that follow.
            List<DetailCurve> gridLines = new List<DetailCurve>();
            var firstPt = Wrapper.UIApp.PickPointT("在参考轴线上点取起点：", ref gridLines);
            if (firstPt == null)
            {
                return false;
            }
            // Looks up the grids at the picked point; a null list means no grid was found there,
            // and the command stops.
            var firstSmartGrids = Wrapper.Doc.GetGrids(firstPt);
            if (firstSmartGrids == null)
            {
                Wrapper.Doc.Deletes(gridLines.ToList<Element>());
                return false;
            }

            var lastPt = Wrapper.UIApp.PickPointT("在参考轴线上点取终点：", ref gridLines);
            if (lastPt == null)
            {
                return false;
            }
            var lastSmartGrids = Wrapper.Doc.GetGrids(lastPt);
            if (lastSmartGrids == null)
            {
                Wrapper.Doc.Deletes(gridLines.ToList<Element>());
                return false;
            }

            // The source grid must pass through both picked points: the first grid at the start
            // point that also appears at the end point is used.
            Grid firstGrid = null;
            foreach (var grids in firstSmartGrids)
            {
                var index = lastSmartGrids.FindIndex(p => { return p.IsEqual(grids); });
                if (index > -1)
                {
                    firstGrid = grids;
                    break;
                }
            }
            if (firstGrid == null)
            {
                Wrapper.Doc.Deletes(gridLines.ToList<Element>());
                return false;
            }
            // A zero offset means the dialog was not confirmed, which aborts the command after the
            // temporary curves are cleaned up.
            var length = GetOffSetLength(firstGrid, true);
            if (length.Equals(0d))
            {
                Wrapper.Doc.Deletes(gridLines.ToList<Element>());
                return false;
            }
            // This third pick only chooses the side of the source grid on which the new grid is
            // placed.
            var otherPt = Wrapper.UIApp.PickPointT("在布置参考轴线侧任点一点：");
            if (otherPt == null)
            {
                Wrapper.Doc.Deletes(gridLines.ToList<Element>());
                return false;
            }
            Wrapper.Doc.Deletes(gridLines.ToList<Element>());
            // For a straight source, the new grid spans only between the two picks instead of
            // copying the full source length. For an arc, NewArc builds the curve from the two
            // picks and a third point that MiddlePoint derives from the source arc.
            var curve = firstGrid.Curve;
            if (curve.IsLine())
            {
                curve = firstPt.CreateBound(lastPt);
            }
            else
            {
                var arc = curve as Arc;
                var centerPoint = arc.MiddlePoint(firstPt, lastPt);
                curve = firstPt.NewArc(lastPt, centerPoint);
            }

            var grid = CreateGrid(curve, otherPt, length);
            grid.ExtendToAllLevels();
            // Unlike AddLine, the title type is forced to GridTitleType.All, and the IsReference
            // flag and GetReferenceGridName give the grid its reference identity.
            grid.ChangeGridType(firstGrid.GridType, GridTitleType.All);
            grid.SetElementData<bool>(DataEnum.IsReference, true);
            grid.Name = GetReferenceGridName();
            
            return true;
        }

        /// <summary>
        /// Shows the modal GridOffsetForm, relabeling lblLength as a radius caption for arc
        /// sources; Find does not search child controls, so the label must sit directly on the
        /// form. The entered value is converted with ConvertToAPI only when OK is pressed;
        /// otherwise 0 is returned, which callers treat as cancel.
        /// </summary>
        private double GetOffSetLength(Grid refGrid, bool isNull)
        {
            double length = 0d;
            using (GridOffsetForm gForm = new GridOffsetForm(isNull))
            {
                if (refGrid.Curve.IsArc())
                {
                    var lbls = gForm.Controls.Find("lblLength", false);
                    if (lbls != null && lbls.Length > 0)
                    {
                        lbls[0].Text = "半径长度：";
                    }
                }
                DialogResult result = gForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    length = gForm.value.ConvertToAPI();
                }
            }
            return length;
        }

        /// <summary>
        /// Runs in its own transaction, so it must not be called while another transaction is open
        /// on the document. It returns Succeeded only when a curve was picked; a null pick falls
        /// through, the finally block commits the still-started transaction, and Cancelled is
        /// returned.
        /// </summary>
        public Autodesk.Revit.UI.Result CreateAnyGrid(AddAnyGridForm form)
        {
            Transaction trans = new Transaction(Wrapper.Doc, "ZentanorCreateAnyGrid");
            try
            {
                trans.Start();
                Curve pickCurve = null;
                if (form.IsDrawingLine)
                {
                    pickCurve = Wrapper.UIApp.PickLine();
                }
                else
                {
                    pickCurve = Wrapper.UIApp.PickArc();
                }
                if (pickCurve != null)
                {
                    // The picked curve is lengthened by form.Length after conversion to API units
                    // before the grid is created from it.
                    pickCurve = pickCurve.ExtendLength(form.Length.ConvertToAPI(), true, true);
                    Grid newGrid = null;
                    if (pickCurve is Line)
                    {
                        newGrid = Wrapper.DocCreater.NewGrid(pickCurve as Line);
                    }
                    else
                    {
                        newGrid = Wrapper.DocCreater.NewGrid(pickCurve as Arc);
                    }
                    if (newGrid != null)
                    {
                        // The grid shows its head at the start, and the document is regenerated
                        // before SetGridName runs; the new grid is passed as both source and
                        // target, so it is named from itself.
                        newGrid.ChangeGridType(GridTitleType.Start, true);
                        newGrid.ExtendToAllLevels();
                        Wrapper.Doc.Regenerate();
                        SetGridName(newGrid, newGrid);
                    }
                    trans.Commit();
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
            }
            catch
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
            }
            finally
            {
                if (trans.HasStarted())
                {
                    trans.Commit();
                }
            }
            return Autodesk.Revit.UI.Result.Cancelled;
        }
    }
}
