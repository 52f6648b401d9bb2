/*
 * Renumbers grids that lie between a picked start grid and end grid, and switches grids between
 * plain, even-odd and reference numbering. Ordering collects every non-reference grid and builds a
 * dictionary of sort keys: distance for parallel lines, radius difference for arcs, or sweep angle
 * for lines radiating from an arc's centre. ReNameByGrid then walks the keys in ascending order,
 * naming grids from a start name taken from a dialog or from the start grid. Create and
 * ConvertGrid open their own transactions, but ConvertRefGrid edits elements directly and so needs
 * one already open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Manages;

namespace ZENTANOR.RevitGrid.Manages
{
    public class OrderGridManage : GridNameManage
    {
        public OrderGridManage(ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        { }
        #region 轴网选取
        public Autodesk.Revit.UI.Result Create()
        {
            // The transaction is started only after both picks succeed, so a cancelled pick leaves
            // nothing to roll back; the catch block checks HasStarted for the same reason.
            Transaction trans = new Transaction(Wrapper.Doc, "ZentanorOrderGridManage");
            try
            {
                Element startElement = Wrapper.UIApp.PickElement("点取起始轴线<结束>：", SelectionFilters.Grid, ObjectType.Element);
                if (startElement == null)
                {
                    return Autodesk.Revit.UI.Result.Cancelled;
                }

                // The end pick is not checked here: a null end grid makes CheckNull return null,
                // so nothing is renamed and the empty transaction commits.
                Element endElement = Wrapper.UIApp.PickElement("点取终止轴线：", SelectionFilters.Grid, ObjectType.Element);
                Grid startGrid = startElement as Grid;
                Grid endGrid = endElement as Grid;
                trans.Start();
                OrderGrid(startGrid, endGrid);
                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                ex.Show();
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
        /// <summary>
        /// Orders and renames in three steps: gather the candidate grids, key them by position,
        /// then rename them in key order.
        /// </summary>
        private void OrderGrid(Grid startGrid, Grid endGrid)
        {


            List<Grid> allGrid = CheckNull(startGrid, endGrid);
            if (allGrid == null)
            {
                return;
            }
            Dictionary<double, List<Grid>> dic = GetOrderGridDic(startGrid, endGrid, allGrid);
            ReNameByGrid(startGrid,  dic);
        }

        /// <summary>
        /// If the curves are parallel and IsOnCurve is false, only grids parallel to the start
        /// curve are kept, and they are keyed by distance for lines or by radius for arcs. Two
        /// non-parallel lines are handled as a radial fan. Any other pair yields null, which makes
        /// ReNameByGrid return without renaming.
        /// </summary>
        private static Dictionary<double, List<Grid>> GetOrderGridDic(Grid startGrid, Grid endGrid, List<Grid> allGrid)
        {
            Curve startLine = startGrid.Curve;
            Curve endLine = endGrid.Curve;
            Dictionary<double, List<Grid>> dic = null;


            if (startLine.IsParallel(endLine) && !startLine.IsOnCurve(endLine))
            {
                allGrid.RemoveAll(p => !p.Curve.IsParallel(startLine));

                if (startLine.IsLine())
                {
                    dic = OrderGrid(startLine, endLine, allGrid);
                }
                else
                {
                    dic = OrderGridArc(startLine, endLine, allGrid);
                }
            }
            else if (startLine.IsLine() && endLine.IsLine())
            {
                dic = OrderGridOtherLine(startLine, endLine, allGrid);

            }
            return dic;
        }

        /// <summary>
        /// Returns every grid in the document except those flagged IsRef, or null when either pick
        /// is missing or no grid remains.
        /// </summary>
        private List<Grid> CheckNull(Grid startGrid, Grid endGrid)
        {
            if (startGrid == null || endGrid == null)
            {
                return null;
            }
            List<Grid> allGrid = Wrapper.Doc.GetGrids();
            //工作正式轴线,删除
            allGrid.RemoveAll(p => ElementDataStorage.GetElementData<bool>(p, DataEnum.IsRef));

            if (allGrid == null || allGrid.Count <= 0)
            {
                return null;
            }
            return allGrid;
        }
        /// <summary>
        /// Each grid is keyed by its midpoint's distance from the start line, and is kept only if
        /// it lies on the end line's side of the start line (or on the start line) and no farther
        /// away than the end line. Example: with the start at x=0 and the end at x=10, a grid at
        /// x=4 gets key 4, while grids at x=-3 or x=12 are dropped.
        /// </summary>
        private static Dictionary<double, List<Grid>> OrderGrid(Curve startLine, Curve endLine, List<Grid> allGrid)
        {
            XYZ startMiddle = startLine.MiddlePoint();
            XYZ endPoint = endLine.VerticalPoint(startMiddle);
            XYZ endNormal = (endPoint - startMiddle).Normalize();
            double endDis = endPoint.FindDistance2(startMiddle);

            //dic 过程数据
            allGrid.Sort(new ComparerGrid());
            Dictionary<double, List<Grid>> dic = new Dictionary<double, List<Grid>>();
            foreach (var item in allGrid)
            {
                XYZ middle = item.Curve.MiddlePoint();
                endPoint = startLine.VerticalPoint(middle);
                XYZ normal = (middle - endPoint).Normalize();
                double dis = endPoint.FindDistance2(middle);
                if (normal.IsEqual2(endNormal) || dis.IsEqual(0) || normal.IsEqual2(XYZ.Zero))
                {
                    if (dis <= endDis || dis.IsEqual(endDis))
                    {
                        DicAdd(dic, item, dis);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Keeps only arcs whose radius lies between the start and end radii, inclusive, and keys
        /// them by their radius difference from the start arc. Example: start radius 10, end radius
        /// 20, an arc of radius 15 gets key 5.
        /// </summary>
        private static Dictionary<double, List<Grid>> OrderGridArc(Curve startLine, Curve endLine, List<Grid> allGrid)
        {
            Dictionary<double, List<Grid>> dic = new Dictionary<double, List<Grid>>();
            Arc startArc = startLine as Arc;
            Arc endArc = endLine as Arc;
            foreach (var item in allGrid)
            {
                Arc currentArc = item.Curve as Arc;
                if (currentArc != null)
                {
                    if (IsBetween(startArc, endArc, currentArc))
                    {
                        double key = Math.Abs(startArc.Radius - currentArc.Radius);
                        DicAdd(dic, item, key);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Grids with exactly equal keys share one list and are later renamed in insertion order;
        /// keys that differ even slightly get separate entries.
        /// </summary>
        private static void DicAdd(Dictionary<double, List<Grid>> result, Grid item, double key)
        {
            if (result.ContainsKey(key))
            {
                result[key].Add(item);
            }
            else
            {
                result.Add(key, new List<Grid>() { item });
            }
        }

        /// <summary>
        /// Needs an arc grid in the group returned by GetGroupGrid, because its centre is the fan's
        /// centre, and both picked lines must pass through that centre. Example: start at 0° and
        /// end at 90° give a sweep of π/2; with the arc's middle at 45°, the gap lies at 225° and
        /// reverse stays false. A grid at 30° then gets key π/6, while one at 180° (π &gt; π/2) is
        /// dropped.
        /// </summary>
        private static Dictionary<double, List<Grid>> OrderGridOtherLine(Curve startCurve, Curve endCurve, List<Grid> allGrid)
        {
            Dictionary<double, List<Grid>> dic = new Dictionary<double, List<Grid>>();

            Line startLine = startCurve.GetLine();
            Line endLine = endCurve.GetLine();
            allGrid = startLine.GetGroupGrid(allGrid);
            Grid arcGrid = allGrid.Find(p => p.Curve.IsArc());
            if (arcGrid == null)
            {
                return dic;
            }
            Arc arc = arcGrid.Curve.GetArc();
            XYZ center = arc.Center;
            allGrid.RemoveAll(p => p.Curve.IsArc());
            //查找中心点

            if (!IsInCenter(startLine, center) || !IsInCenter(endLine, center))
            {
                return dic;
            }
            XYZ startDir = GetFarDirection(startLine, center);
            XYZ endDir = GetFarDirection(endLine, center);
            double sweep = startDir.AngleOnPlaneTo(endDir, XYZ.BasisZ);
            // The fan's gap lies opposite the middle of its arc; the sweep that holds the gap is
            // not the fan, so the grids are then taken the other way round from the start line.
            bool reverse = startDir.AngleOnPlaneTo((center - arc.MiddlePoint()).NewZ(), XYZ.BasisZ) < sweep;
            // Example: start at 0°, end at 270°, arc middle at 315°. The gap at 135° lies inside
            // the 3π/2 sweep, so the sweep becomes π/2 and angles run clockwise, giving a grid at
            // 300° the key π/3.
            if (reverse)
            {
                sweep = 2 * Math.PI - sweep;
            }

            foreach (var item in allGrid)
            {
                Line line = item.Curve.GetLine();
                if (IsInCenter(line, center))
                {
                    XYZ dir = GetFarDirection(line, center);
                    double angle = reverse ? dir.AngleOnPlaneTo(startDir, XYZ.BasisZ) : startDir.AngleOnPlaneTo(dir, XYZ.BasisZ);
                    // An angle that is equal to 2π within tolerance is folded to 0, so the start
                    // line itself sorts first.
                    if (angle.IsEqual(2 * Math.PI))
                    {
                        angle = 0;
                    }
                    if (angle <= sweep || angle.IsEqual(sweep))
                    {
                        DicAdd(dic, item, angle);
                    }
                }

            }

            return dic;
        }

        /// <summary>
        /// The unit direction from the centre to the endpoint farther from it, flattened by NewZ.
        /// </summary>
        private static XYZ GetFarDirection(Line line, XYZ center)
        {
            double dis1 = line.StartPoint().FindDistance2(center);
            double dis2 = line.EndPoint().FindDistance2(center);
            // When both end points are equally far from the centre, the end point is used.
            XYZ pr = dis1 > dis2 ? line.StartPoint() : line.EndPoint();
            return pr.Subtract(center).NewZ().Normalize();
        }

        /// <summary>
        /// True when IsInLine places the centre on the line through the segment's start and end
        /// points.
        /// </summary>
        private static bool IsInCenter(Line line, XYZ center)
        {
            XYZ start = line.StartPoint();
            XYZ end = line.EndPoint();
            if (center.IsInLine(start, end, false))
            {
                return true;
            }
            return false;
        }

        private static bool IsBetween(Arc start, Arc end, Arc now)
        {
            return IsBetween(start.Radius, end.Radius, now.Radius);
        }

        /// <summary>
        /// An inclusive range test that works whichever bound is larger and uses IsEqual tolerance
        /// at both ends. It is called here with radii. Example: bounds 20 and 10 with a value of 15
        /// pass the first branch.
        /// </summary>
        private static bool IsBetween(double startAngle, double endAngle, double angle)
        {

            if (startAngle >= angle || startAngle.IsEqual(angle))
            {
                if (angle >= endAngle || endAngle.IsEqual(angle))
                {

                    return true;

                }
            }

            if (endAngle >= angle || endAngle.IsEqual(angle))
            {
                if (angle >= startAngle || startAngle.IsEqual(angle))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Example with start name "1" and grids in the order plain, even-odd, even-odd, plain: the
        /// names are "1", "1/1", "2/1", and then whatever NowValueAdd produced from "1".
        /// </summary>
        private void ReNameByGrid(Grid startGrid,Dictionary<double, List<Grid>> dic)
        {
            if (dic == null || dic.Count <= 0)
            {
                return;
            }
            List<double> keys = dic.Keys.ToList();
            keys.Sort();

            //查询是否需要显示未显示编号
            bool isDisplay = CheckGridNameIsDisplay(dic);

            int numberIndex;
            string nameHead;
            GetGridNameAndNumber(startGrid, out numberIndex, out nameHead);
            // This list still includes reference grids and is passed to ExistChangeName before
            // each rename.
            List<Grid> allGrid = Wrapper.Doc.GetGrids();
            #region 重编号

            string lastName = null;
            foreach (var key in keys)
            {
                List<Grid> values = dic[key];
                if (values.Count > 0)
                {
                    foreach (Grid grid in values)
                    {
                        SetGridNumberDisplay(grid, isDisplay);
                  

                        // Before any plain grid has been renamed, even-odd grids use nameHead as
                        // their base instead of lastName.
                        string nextNumber = nameHead;
                        if (ElementDataStorage.GetElementData<bool>(grid, DataEnum.IsEvenOdd))
                        {
                            if (numberIndex==-1)
                            {
                                numberIndex = 1;
                            }
                            if (lastName!=null)
                            {
                                nextNumber = lastName;
                            }
                            nextNumber = string.Format("{0}/{1}", numberIndex, nextNumber);
                            ++numberIndex;
                            ExistChangeName(nextNumber, allGrid);
                            grid.SetGridName(Wrapper.Doc, nextNumber);
                        }
                 
                        else
                        {
                            if (string.IsNullOrEmpty(nextNumber))
                            {
                                nextNumber = grid.Name;
                            }
                            // A plain grid resets the even-odd counter, so the next even-odd grid
                            // starts again at 1 under this grid's name.
                            numberIndex = -1;
                            lastName = nextNumber;
                            ExistChangeName(nextNumber, allGrid);                       
                            grid.SetGridName(Wrapper.Doc, nextNumber);
                            nameHead = GridNameManage.NowValueAdd(true, nextNumber);
                        }
                        // The grid type is chosen by ChangeGridType from the length of the new
                        // name.
                        grid.GridType = grid.GridType.ChangeGridType(grid.Name.Length);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// A name from the dialog takes priority over the start grid's own name, and an IsRef start
        /// grid clears it. For an even-odd start grid, text after a slash becomes the base and the
        /// counter starts at 1. Example: "3/A" gives name "A" and number 1.
        /// </summary>
        private void GetGridNameAndNumber(Grid startGrid, out int number, out string name)
        {
            number = -1;
            name = GetGridName();
            if (string.IsNullOrEmpty(name))
            {
                name = startGrid.Name;
            }
            if (ElementDataStorage.GetElementData<bool>(startGrid, DataEnum.IsRef))
            {
                name = null;
            }
            if (ElementDataStorage.GetElementData<bool>(startGrid, DataEnum.IsEvenOdd))
            {
                int index = name.IndexOf('/');
                if (index != -1)
                {
                    number = 1;
                    name = name.Substring(index + 1);
                }
            }
        }

        private bool CheckGridNameIsDisplay(Dictionary<double, List<Grid>> dic)
        {
            List<Grid> dicValues = new List<Grid>();
            foreach (List<Grid> vs in dic.Values)
            {
                dicValues.AddRange(vs);
            }
            bool isDisplay = false;
            // The user is asked only when at least one grid's type hides both bubbles; otherwise
            // bubbles are left unchanged.
            if (ExistsNoneNumber(dicValues))
            {
                isDisplay = MessageShowBase.Confirm("当前需要重排的轴网中,有未显示轴号的轴网,是否需要显示两端轴号?");
            }
            return isDisplay;
        }

        #region 轴网参数check
        public bool ExistsNoneNumber(List<Grid> list)
        {
            if (list != null && list.Count > 0)
            {
                foreach (Grid item in list)
                {
                    // A grid counts as unnumbered when its type has both bubble visibility
                    // parameters set to 0.
                    int startBubble = item.GridType.GetParameterInteger(BuiltInParameter.DATUM_BUBBLE_START_VISIBILITY);
                    int endBubble = item.GridType.GetParameterInteger(BuiltInParameter.DATUM_BUBBLE_END_VISIBILITY);
                    if (startBubble == 0 && endBubble == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void SetGridNumberDisplay(Grid grid, bool isDisplay)
        {
            // Only grids whose type hides both ends are switched to a type that shows all bubbles.
            if (isDisplay)
            {
                int startBubble = grid.GridType.GetParameterInteger(BuiltInParameter.DATUM_BUBBLE_START_VISIBILITY);
                int endBubble = grid.GridType.GetParameterInteger(BuiltInParameter.DATUM_BUBBLE_END_VISIBILITY);
                if (startBubble == 0 && endBubble == 0)
                {
                    grid.ChangeGridType(GridTitleType.All, true);
                }
            }
        }
        #endregion


        #endregion

        public string GetGridName()
        {
            string gridName = null;
            using (Forms.GridNameForm form = new Forms.GridNameForm())
            {
                form.Text = "请输入起始轴号";
                form.label1.Text = "起始轴号";
                form.btnOk.Visible = true;
                form.btnCancel.Visible = true;
                // Cancelling the dialog or leaving the name empty returns null.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(form.GridName))
                    {
                        gridName = form.GridName;
                    }
                }
            }
            return gridName;
        }

        public Autodesk.Revit.UI.Result ConvertGrid()
        {
            Element element = Wrapper.UIApp.PickElement("请选择要转换的轴线。", new MainGridFilter(), ObjectType.Element);
            if (element != null)
            {
                Grid grid = element as Grid;
                Transaction trans = new Transaction(Wrapper.Doc, "ZentanorConvertGrid");
                try
                {
                    trans.Start();
                    // Flips the even-odd flag stored on the grid before any renaming.
                    if (ElementDataStorage.GetElementData<bool>(grid, DataEnum.IsEvenOdd))
                    {
                        ElementDataStorage.SetElementData<bool>(grid, DataEnum.IsEvenOdd, false);
                    }
                    else
                    {
                        ElementDataStorage.SetElementData<bool>(grid, DataEnum.IsEvenOdd, true);
                    }
                    
                    #region 试验一下能否直接自动计算轴网名称

                    List<Grid> allGrid = Wrapper.Doc.GetGrids();
                    // Candidates are the straight grids in the same group that are parallel to the
                    // picked grid.
                    allGrid = grid.GetGroupGrid(allGrid);
                    //排除弧形轴网
                    allGrid.RemoveAll(p => p.Curve.IsArc());
                    allGrid.RemoveAll(p => !p.Curve.IsParallel(grid.Curve));

                    if (allGrid.Count >= 2)
                    {
                        if (MessageShowBase.Confirm("是否需要重排轴号?"))
                        {
                            // After sorting, the first and last grids serve as the start and end
                            // for a full renumber.
                            allGrid.Sort(new ComparerGrid());
                            //两端轴网
                            Grid startGrid = allGrid[0];
                            Grid endGrid = allGrid[allGrid.Count - 1];
                            this.OrderGrid(startGrid, endGrid);
                        }
                        else
                        {
                            SetGridName(grid, grid);
                        }
                    }
                    else
                    {
                        SetGridName(grid, grid);
                    }
                    #endregion
                    trans.Commit();
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                catch (Exception ex)
                {
                    if (trans.HasStarted())
                    {
                        trans.RollBack();
                    }
                    ex.Show();
                }
            }
            return Autodesk.Revit.UI.Result.Cancelled;
        }

        /// <summary>
        /// Flips each grid's IsRef flag. A grid becoming a reference hides its bubbles and gets the
        /// "Zentanor$" prefix. A grid leaving reference status shows its bubbles and loses the
        /// prefix. Example: "A" becomes "Zentanor$A".
        /// </summary>
        public void ConvertRefGrid(List<Element> list)
        {
            string headName = "Zentanor$";
            foreach (Element element in list)
            {
                Grid grid = element as Grid;

                if (grid != null)
                {
                    bool isRefGrid = ElementDataStorage.GetElementData<bool>(grid, DataEnum.IsRef);
                    ElementDataStorage.SetElementData<bool>(grid, DataEnum.IsRef, !isRefGrid);

                    if (isRefGrid)
                    {

                        grid.GridType = grid.GridType.ChangeGridType(GridTitleType.All);
                        grid.Name = this.GetMainName(grid.Name, headName);
                    }
                    else
                    {
                        grid.GridType = grid.GridType.ChangeGridType(GridTitleType.None);
                        string mainName = headName + grid.Name;
                        grid.Name = GetNotExistsName(mainName);
                    }
                }
            }
        }

        private string GetMainName(string name, string headName)
        {
            // Every occurrence of the prefix is removed, not just the leading one.
            name = name.Replace(headName, "");
            name = GetNotExistsName(name);
            return name;
        }

        /// <summary>
        /// Counters are appended cumulatively while the name is taken. Example: with "A" and "A1"
        /// both taken, the result is "A12".
        /// </summary>
        private string GetNotExistsName(string name)
        {
            List<Grid> allGrid = Wrapper.Doc.GetGrids(null);
            int index = 1;
            while (allGrid.Exists(p => p.Name.Equals(name)))
            {
                name += index;
                ++index;
            }
            return name;
        }
    }
}
