/*
 * Runs the rectangular grid dialog in a loop and turns its spacing lists into Revit grids. Each
 * pass shows the form modally. Measure reads spacings from a picked grid, and Transform reads an
 * angle from a picked reference line; both hand the result back through ApplyConfigration before
 * the form reopens. Create builds the grids in one transaction. In CreateGrids, running totals of
 * the top/bottom spacings give X offsets of vertical grids, and left/right totals give Y offsets
 * of horizontal grids. Each total is tagged with a code that decides which grid end is extended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.Hooks;
using ZENTANOR.RevitGrid;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// 轴网的创建.
    /// </summary>
    public class RectangleGridManage : GridUtil
    {
        public RectangleGridManage(ExternalDataWrapper p_wrapper) : base(p_wrapper)
        {
        }

        /// <summary>
        /// 矩形轴网的创建
        /// </summary>
        /// <param name="message"></param>
        /// <param name="elements"></param>
        /// <param name="isTrue"></param>
        /// <returns></returns>
        public Result CreateRectangleGrid(ref string message, ElementSet elements, bool isTrue)
        {
            // Any exception escaping the dialog loop is shown to the user, and the command still
            // returns Succeeded.
            try
            {
                var thisAppWindowHdl = RevitProcess.GetMainWindowHandle();
                UIUtil uiUtil = new UIUtil(Wrapper);
                RectangleGrid frmGridSetup = new RectangleGrid(this, thisAppWindowHdl, uiUtil, isTrue);
                bool blnWhile = true;
                // The form is reopened after each Measure or Transform so the applied values can
                // be seen. Only Cancel, or a Create that returns false, leaves the loop.
                while (blnWhile)
                {
                    //当为关闭的时候退出
                    if (frmGridSetup.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        break;
                    }

                    //根据行为选择
                    switch (frmGridSetup.Action)
                    {
                        case Actions.Measure:
                            Measure(frmGridSetup);
                            break;

                        case Actions.Transform:
                            PickAngle(uiUtil, frmGridSetup);
                            break;

                        case Actions.Create:
                            // Create returns false only for insert index -1 (fixed-angle
                            // creation). The other insertion modes keep the dialog open for more
                            // grids.
                            blnWhile = Create(frmGridSetup, blnWhile);
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Show();
                return Result.Succeeded;
            }

            return Result.Succeeded;
        }

        private bool Create(RectangleGrid frmGridSetup, bool blnWhile)
        {
            var topLines = frmGridSetup.GetLinesList(frmGridSetup.LstTopLines);
            var bottomLines = frmGridSetup.GetLinesList(frmGridSetup.LstBottomLines);
            var leftLines = frmGridSetup.GetLinesList(frmGridSetup.LstLeftLines);
            var rightLines = frmGridSetup.GetLinesList(frmGridSetup.LstRightLines);
            var intPtr = Wrapper.Doc.GetActiveViewHWND();
            // The hook wrapper receives the preview images, the clicked point, the insert index
            // and the active view's window handle. It is disposed only after the transaction has
            // committed or rolled back.
            using (GridHookWrapper ghw = new GridHookWrapper(frmGridSetup.PreviewImage, frmGridSetup.BlackLinePreviewImage, frmGridSetup.ClickedPoint,
                frmGridSetup.intInsertPtIndex, false, intPtr))
            {
                Transaction transaction = new Transaction(Wrapper.Doc, "ZentanorGridCreate");
                try
                {
                    GridOptionProcess tgop = new GridOptionProcess(Wrapper);
                    // Grids are created and then passed to GridOptionProcess.BeginCreate inside
                    // the same transaction, so a failure in either step rolls back all the new
                    // grids together.
                    transaction.StartTrans();
                    var isCreateGrid = frmGridSetup.chkCreateGrid.Checked;
                    var grids = CreateGrids(topLines, bottomLines, leftLines, rightLines,
                        frmGridSetup.intInsertPtIndex, frmGridSetup.LeftRightAngle, isCreateGrid);
                    // Index -1 needs no pick and places the grid by fixed angle. It also ends the
                    // dialog loop.
                    if (frmGridSetup.intInsertPtIndex == -1)
                    {
                        blnWhile = false;
                    }
                    if (grids.Count > 0)
                    {
                        var opt = GridTypeExtend.GetOption();
                        grids = tgop.BeginCreate(grids, opt, false);
                    }
                    transaction.CommitTrans();
                }
                catch (Exception ex)
                {
                    // Rollback runs only if StartTrans was reached. The returned flag keeps
                    // whatever value it had when the error occurred, so the loop normally
                    // continues.
                    if (transaction.HasStarted())
                    {
                        transaction.RollBackTrans();
                    }
                    ex.Show();
                }
            }
            return blnWhile;
        }

        private void Measure(RectangleGrid frmGridSetup)
        {
            Grid grid = null;
            // Top and bottom positions ask for one kind of grid and left and right for the other,
            // with different prompts. Any other position picks nothing, so the method does
            // nothing.
            switch (frmGridSetup.CurrentGridPosition)
            {
                case GridPositions.Top:
                case GridPositions.Bottom:
                    grid = Wrapper.UIApp.PickElement(typeof(Grid), "请选择横断轴线", null, ObjectType.Element) as Grid;
                    break;

                case GridPositions.Left:
                case GridPositions.Right:
                    grid = Wrapper.UIApp.PickElement(typeof(Grid), "请选择竖断轴线", null, ObjectType.Element) as Grid;
                    break;
                default:
                    break;
            }

            if (grid != null)
            {
                var line = grid.Curve as Line;
                // Only straight grids are measured. A grid whose curve is not a Line is ignored
                // and nothing is applied.
                if (line != null)
                {
                    //1. 获取一条了轴线相交的所有轴线[水平 or垂直]
                    var grids = grid.GetIntersectGrids(null);

                    //2. 获取[交点数组并且带有交点范围]
                    var xpInfos = grid.GetXPointInfosNoRepeatPoint(grids);
                    var pts = xpInfos.Points;

                    //3. 按照轴线的起点到终点，或者终点到起点排序.
                    if (pts != null && pts.Length > 0)
                    {
                        // Sorting along the picked line makes consecutive points neighbouring
                        // crossings, so each difference below is one spacing.
                        line.SortPoints(pts);

                        //4. 获取一条竖断面轴线到另一条竖断的距离组成的距离数组
                        List<double> list = new List<double>();
                        // n crossing points give n-1 spacings, each converted with ConvertFromAPI
                        // and rounded. For example, crossings 3000 and 4000 apart give [3000,
                        // 4000]. A single crossing still sends an empty list to the form.
                        for (int i = 1; i < pts.Length; i++)
                        {
                            list.Add(Math.Round((pts[i - 1].FindDistance2(pts[i])).ConvertFromAPI()));
                        }

                        ApplyData tad = new ApplyData();
                        tad.Action = Actions.Measure;
                        tad.Value = list;
                        tad.GridPosition = frmGridSetup.CurrentGridPosition;

                        frmGridSetup.ApplyConfigration(tad);
                    }
                }
            }
        }

        private static void PickAngle(UIUtil uiUtil, RectangleGrid frmGridSetup)
        {
            var angle = uiUtil.PickAngle();
            // -1024 is the value UIUtil.PickAngle returns when no reference line was obtained, and
            // then nothing is applied.
            if (!angle.Equals(-1024d))
            {
                // Angles outside -180..180 are reduced with the C# remainder, which keeps the
                // sign: 270 becomes 90 and -270 becomes -90. Exactly 180 or -180 is left
                // unchanged.
                if (angle > 180 || angle < -180)
                {
                    angle = angle % 180;
                }
                ApplyData tad = new ApplyData();
                tad.Action = Actions.Transform;
                tad.Value = angle;
                tad.GridPosition = frmGridSetup.CurrentGridPosition;

                frmGridSetup.ApplyConfigration(tad);
            }
        }

        /// <summary>
        /// Creates the grids.
        /// </summary>
        /// <param name="topLines">The top lines.</param>
        /// <param name="bottomLines">The bottom lines.</param>
        /// <param name="leftLines">The left lines.</param>
        /// <param name="rightLines">The right lines.</param>
        /// <param name="iInsertPointIndex">Index of the i insert point.</param>
        /// <param name="leftRightAngle">The left right angle.</param>
        /// <param name="isCreateGrid">if set to <c>true</c> [is create grid].</param>
        /// <returns>List&lt;Grid&gt;.</returns>
        private List<Grid> CreateGrids(List<double> topLines, List<double> bottomLines, List<double> leftLines, List<double> rightLines, int iInsertPointIndex, double leftRightAngle, bool isCreateGrid)
        {
            List<Grid> newGrids = new List<Grid>();

            /*sortedList 自动帮助我们按照顺序排序. */
            SortedList xDirectionLines = new SortedList();
            // SortedList keeps keys ascending, so GetKey(0) below is the smallest running total in
            // each direction. Note the crossed names: yDirectionLines holds X offsets and
            // xDirectionLines holds Y offsets.
            SortedList yDirectionLines = new SortedList();
            //计算X方向总长度, yDirectionLines key为数值， value为 1 or 2 or 3 表示左边终点，中间,右边终点
            var xDirectionLen = GetXDirectionLen(topLines, bottomLines, yDirectionLines);
            //计算Y方向总长度, xDirectionLines key为数值， value为 1 or 2 or 4 表示上面终点，中间,下面终点

            var yDirectionLen = GetYDirectionLen(leftLines, rightLines, xDirectionLines);

            // For any index other than -1 the user picks an insert point. A null pick returns the
            // empty list, and no grid is made.
            var clickPt = GetClickPoint(iInsertPointIndex);

            if (clickPt == null)
            {
                return newGrids;
            }

            // minPoint is the base corner derived from the insert point, the angle and both total
            // lengths. It stays null for an index outside -1..3, and then nothing is created.
            var minPoint = GetMinPoint(iInsertPointIndex, leftRightAngle, xDirectionLen, yDirectionLen, ref clickPt);

            try
            {
                if (minPoint != null)
                {
                    #region 创建纵向

                    // Vertical grids run from the first horizontal grid (smallest left/right
                    // total) to the larger of the left and right totals, both measured from
                    // minPoint.Y. Keys are still in form units and are converted here, while the
                    // total length came back already converted.
                    var topY = minPoint.Y + xDirectionLines.GetKey(0).ToString().ToDouble().ConvertToAPI();
                    var bottomY = minPoint.Y + yDirectionLen;
                    newGrids.AddRange(CreateYGrid(leftRightAngle, isCreateGrid, yDirectionLines, minPoint, topY, bottomY));

                    #endregion 创建纵向

                    #region 创建横向

                    // Horizontal grids likewise run from the first vertical grid to the larger
                    // top/bottom total. The first entry of each spacing list is therefore an
                    // offset from minPoint rather than a gap between two grids.
                    var leftX = minPoint.X + yDirectionLines.GetKey(0).ToString().ToDouble().ConvertToAPI();
                    var rightX = minPoint.X + xDirectionLen;
                    newGrids.AddRange(CreateXGrid(leftRightAngle, isCreateGrid, xDirectionLines, minPoint, leftX, rightX));

                    #endregion 创建横向
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return newGrids;
        }

        private List<Grid> CreateXGrid(double leftRightAngle, bool isCreateGrid, SortedList xDirectionLines, XYZ minPoint, double startX,
            double endX)
        {
            List<Grid> newGrids = new List<Grid>();
            GridType curType = null;
            XYZ startPoint = null;
            XYZ endPoint = null;
            double y = 0;
            // Each running total becomes one horizontal grid at that Y offset from minPoint.
            foreach (double i in xDirectionLines.Keys)
            {
                y = minPoint.Y + i.ConvertToAPI();
                // Code 1 extends the grid by 10 past endX only, and code 2 by 10 before startX
                // only. Any other code (4 from GetYDirectionLen) extends both ends.
                switch (Convert.ToInt32(xDirectionLines[i]))
                {
                    case 1:
                        startPoint = new XYZ(startX, y, minPoint.Z);
                        endPoint = new XYZ(endX + 10, y, minPoint.Z);
                        // Both ends go to RotateLineXyz by reference with the angle and minPoint,
                        // so the points used below are whatever it leaves in them.
                        RotateLineXyz(ref startPoint, ref endPoint, leftRightAngle, minPoint);
                        break;

                    case 2:
                        endPoint = new XYZ(startX - 10, y, minPoint.Z);
                        startPoint = new XYZ(endX, y, minPoint.Z);
                        RotateLineXyz(ref endPoint, ref startPoint, leftRightAngle, minPoint);
                        break;

                    default:
                        endPoint = new XYZ(startX - 10, y, minPoint.Z);
                        startPoint = new XYZ(endX + 10, y, minPoint.Z);
                        RotateLineXyz(ref endPoint, ref startPoint, leftRightAngle, minPoint);
                        break;
                }

                curType = GridTypeExtend.GetGridType("", GridTitleType.All, true);
                // Arguments are passed end-first, so the bound line always starts at an extended
                // end: the far end for code 1, the near end otherwise.
                var tempGrid = CreateGrid(isCreateGrid, endPoint, startPoint, curType, GridNameManage.GetGridNameJS);
                newGrids.Add(tempGrid);
            }
            return newGrids;
        }

        private List<Grid> CreateYGrid(double leftRightAngle, bool isCreateGrid, SortedList yDirectionLines, XYZ minPoint, double startY,
            double endY)
        {
            double x = 0;
            List<Grid> newGrids = new List<Grid>();
            GridType curType = null;
            XYZ startPoint = null;
            XYZ endPoint = null;
            foreach (double i in yDirectionLines.Keys)
            {
                x = minPoint.X + i.ConvertToAPI();
                // Same codes as CreateXGrid but along Y, with an extension of 2.5 instead of 10.
                // Code 1 extends past endY, code 2 before startY, and code 3 at both ends.
                switch (Convert.ToInt32(yDirectionLines[i]))
                {
                    case 1:
                        startPoint = new XYZ(x, startY, minPoint.Z);
                        endPoint = new XYZ(x, endY + 2.5, minPoint.Z);
                        RotateLineXyz(ref startPoint, ref endPoint, leftRightAngle, minPoint);
                        break;

                    case 2:
                        endPoint = new XYZ(x, startY - 2.5, minPoint.Z);
                        startPoint = new XYZ(x, endY, minPoint.Z);
                        RotateLineXyz(ref endPoint, ref startPoint, leftRightAngle, minPoint);
                        break;

                    default:
                        endPoint = new XYZ(x, startY - 2.5, minPoint.Z);
                        startPoint = new XYZ(x, endY + 2.5, minPoint.Z);
                        RotateLineXyz(ref endPoint, ref startPoint, leftRightAngle, minPoint);
                        break;
                }
                curType = GridTypeExtend.GetGridType("", GridTitleType.All, true);
                // Vertical grids are named through GetGridNameKJ, while horizontal ones use
                // GetGridNameJS.
                var tempGrid = CreateGrid(isCreateGrid, endPoint, startPoint, curType, GridNameManage.GetGridNameKJ);
                newGrids.Add(tempGrid);
            }
            return newGrids;
        }

        private static double GetYDirectionLen(List<double> leftLines, List<double> rightLines, SortedList xDirectionLines)
        {
            // Right spacings fill xDirectionLines first, then the left ones. Interior right-only
            // totals get 1, interior left-only totals 2, and ends and totals shared by both get 4.
            // If either list is empty, every total gets 4. The longer total is returned after
            // ConvertToAPI.
            int value = 1;
            if (leftLines.Count == 0)
            {
                value = 4;
            }
            double xDirectionLen = 0;
            xDirectionLen = GetDirectionLen(rightLines, xDirectionLines, value, 4);
            double leftLen = GetDirectionLen(leftLines, xDirectionLines, rightLines, 4);
            xDirectionLen = Math.Max(xDirectionLen, leftLen);
            xDirectionLen = xDirectionLen.ConvertToAPI();
            return xDirectionLen;
        }

        private static double GetXDirectionLen(List<double> topLines, List<double> bottomLines, SortedList yDirectionLines)
        {
            // Same scheme as GetYDirectionLen, for top then bottom into yDirectionLines, with end
            // code 3. For example, top [3000, 4000, 5000] and bottom [3000, 9000] give 3000:3,
            // 7000:1, 12000:3 and return ConvertToAPI(12000).
            int value = 1;
            if (bottomLines.Count == 0)
            {
                value = 3;
            }
            double yDirectionLen = GetDirectionLen(topLines, yDirectionLines, value, 3);
            double bottomLen = GetDirectionLen(bottomLines, yDirectionLines, topLines, 3);
            yDirectionLen = Math.Max(yDirectionLen, bottomLen);

            yDirectionLen = yDirectionLen.ConvertToAPI();
            return yDirectionLen;
        }

        private static double GetDirectionLen(List<double> list, SortedList directionLines, List<double> checkList, double value)
        {
            double directionLen = 0;
            // Merges a second list's running totals into entries already made from checkList. An
            // existing total is overwritten with the end code; a new interior total gets 2; a new
            // first or last total gets the end code. When checkList is empty, every total is added
            // with the end code.
            if (checkList.Count != 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    directionLen += list[i];
                    if (!directionLines.ContainsKey(directionLen))
                    {
                        if (i != 0 && i != list.Count - 1)
                        {
                            directionLines.Add(directionLen, 2);
                        }
                        else
                        {
                            // Codes stored here are boxed doubles while the other overload stores
                            // ints. Consumers read both through Convert.ToInt32.
                            directionLines.Add(directionLen, value);
                        }
                    }
                    else
                    {
                        directionLines[directionLen] = value;
                    }
                }
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    directionLen += list[i];
                    // SortedList.Add throws on an existing key, so the running totals must be
                    // distinct here, as they are when every spacing is positive.
                    directionLines.Add(directionLen, value);
                }
            }
            return directionLen;
        }

        /// <summary>
        /// First pass for a direction: interior totals get iType, and the first and last totals get
        /// the end code. For example, [3000, 4000, 5000] with iType 1 and end code 3 adds 3000:3,
        /// 7000:1, 12000:3. Callers run this on a fresh SortedList, since Add throws on a key
        /// already present.
        /// </summary>
        private static double GetDirectionLen(List<double> list, SortedList directionLines, int iType, double value)
        {
            double directionLen = 0;
            for (int i = 0; i < list.Count; i++)
            {
                directionLen += list[i];
                if (i != 0 && i != list.Count - 1)
                {
                    directionLines.Add(directionLen, iType);
                }
                else
                {
                    directionLines.Add(directionLen, value);
                }
            }
            return directionLen;
        }

        private XYZ GetClickPoint(int iInsertPointIndex)
        {
            XYZ clickPt = null;
            // Index -1 skips the pick and uses the origin. GetMinPoint resets the point to the
            // origin for that case as well.
            if (iInsertPointIndex != -1)
            {
                clickPt = Wrapper.UIApp.PickPointT("选择轴网插入点");
            }
            else
            {
                clickPt = new XYZ();
            }
            return clickPt;
        }

        private XYZ GetMinPoint(int iInsertPointIndex, double leftRightAngle, double xDirectionLen, double yDirectionLen,
            ref XYZ clickPoint)
        {
            XYZ minPoint = null;
            switch (iInsertPointIndex)
            {
                case 0://左下
                    minPoint = clickPoint;
                    break;

                // For right-bottom, right-top and left-top, the corner is placed from the click
                // and turned by RotatePoint about the click. The click minus that offset becomes
                // minPoint, so the click lands on that corner. For example, a corner rotated to
                // (10,0) for a click at (0,0) gives minPoint (-10,0).
                case 1://右下
                    var rightBottomPoint = new XYZ(clickPoint.X + xDirectionLen, clickPoint.Y, clickPoint.Z);
                    rightBottomPoint = RotatePoint(rightBottomPoint, leftRightAngle, clickPoint);
                    minPoint = clickPoint + clickPoint - rightBottomPoint;
                    break;

                case 2://右上
                    var rightTopPoint = new XYZ(clickPoint.X + xDirectionLen, clickPoint.Y + yDirectionLen, clickPoint.Z);
                    rightTopPoint = RotatePoint(rightTopPoint, leftRightAngle, clickPoint);
                    minPoint = clickPoint + clickPoint - rightTopPoint;
                    break;

                case 3://左上
                    var leftTopPoint = new XYZ(clickPoint.X, clickPoint.Y + yDirectionLen, clickPoint.Z);
                    leftTopPoint = RotatePoint(leftTopPoint, leftRightAngle, clickPoint);
                    minPoint = clickPoint + clickPoint - leftTopPoint;
                    break;

                // The half-size offset is rotated about the origin and negated. For example, a
                // rotated half-size of (5,3) gives minPoint (-5,-3). clickPoint is also reset to
                // the origin through ref.
                case -1://定角度创建.
                    minPoint = new XYZ(xDirectionLen / 2, yDirectionLen / 2, 0);
                    clickPoint = new XYZ();
                    minPoint = RotatePoint(minPoint, leftRightAngle, clickPoint);
                    minPoint = clickPoint + clickPoint - minPoint;
                    break;

                default:
                    break;
            }
            return minPoint;
        }

        private Grid CreateGrid(bool isCreateGrid, XYZ startPoint, XYZ endPoint, GridType curType, Func<Grid, string> GetGridName)
        {
            var newLine = PubMethodR.CreateBound(startPoint, endPoint);
            var gridG = Wrapper.DocCreater.NewGrid(newLine);
            // The name is taken from the supplied delegate after NewGrid, because the delegate
            // takes the new grid as its input.
            gridG.Name = GetGridName(gridG);
            // When the form's create-grid box is checked, the type is changed using
            // GridTitleType.None. Otherwise the type fetched with GridTitleType.All is applied.
            if (isCreateGrid)
            {
                gridG.ChangeGridType(GridTitleType.None, true);
            }
            else
            {
                gridG.ChangeGridType(curType);
            }
            gridG.ExtendToAllLevels();
            return gridG;
        }
    }
}
