/*
 * Builds arc (radial) grids in Revit from an input form. CreateArcGrid shows ArcGridForm
 * repeatedly and keeps its settings in a persisted config list. When the user asks to pick a value
 * from the model, it measures that value, writes it into the list and reopens the form. After OK
 * it gets an insertion point, or a straight reference grid and its spacings, and calls CreateGrids
 * inside one transaction. CreateGrids works out the arc centre, creates radial line grids at
 * cumulative angles and concentric arc grids at cumulative depths, then renames them. The shared
 * frmGrid field must hold the last confirmed form before CreateGrids runs, because it reads its
 * values from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitGrid.Forms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Hooks;

using Form = System.Windows.Forms.Form;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// 弧线轴网
    /// </summary>
    public class ArcGridManage : GridUtil
    {
        /// <summary>
        /// Last form shown; CreateGrids and UpdateGridName read their settings from it, so it must
        /// be set before they are called.
        /// </summary>
        ArcGridForm frmGrid;

        public ArcGridManage(ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        {

        }

        public void CreateArcGrid()
        {
            UIUtil uiUtil = new UIUtil(this.Wrapper);
            frmGrid = new ArcGridForm();

            string strSetFocus = string.Empty;

            List<object> objlst = new List<object>();


            // Form settings persist under "ArcGridData" as a positional list. Index 3 is the
            // radius, 4 the start angle, 8 the insert type, 9 and 10 flags, 11 angles and 12
            // depths.
            ConfigSupport config = ConfigSupport.Default;
            var items = config.Items;
            string key = "ArcGridData";
            if (config.ContainsKey(key))
            {
                objlst = config[key] as List<object>;
                // A stored list with more than 10 items is treated as complete and replayed into
                // the form; anything shorter is ignored and the form starts with its defaults.
                if (objlst.Count > 10)
                {
                    frmGrid.RepeaterData = objlst;
                    frmGrid.IsRelay = true;
                }
            }
            else
            {
                config.Add(key, objlst); ;
            }

            bool repeat = true;
            // Each pass shows the form modally. If the user asked to pick a field from the model
            // (IsContinue), the value is measured in Revit, stored at that field's index, and a
            // fresh form is shown with the updated data and focus.
            while (repeat)
            {
                frmGrid.ShowDialog();
                objlst = frmGrid.RepeaterData;
                strSetFocus = frmGrid.RepeaterString;
                if (!frmGrid.IsContinue)
                {
                    break;
                }
                frmGrid = new ArcGridForm();
                if (strSetFocus == "StartAngle")
                {
                    // A result equal to -1024.0 means no angle was picked and leaves index 4
                    // unchanged. Angles outside ±180 are reduced by remainder, e.g. 270 becomes 90
                    // and -200 becomes -20.
                    double dAngle = uiUtil.PickAngle();
                    if (!dAngle.Equals(-1024.0))
                    {
                        if (dAngle > 180 || dAngle < -180)
                        {
                            dAngle %= 180;
                        }
                        objlst[4] = dAngle;
                    }
                }
                else if (strSetFocus == "Radius")
                {
                    double dRadius = uiUtil.PickLength();
                    // A picked length of -1 means nothing was picked, so the stored radius stays
                    // as it was.
                    if (!dRadius.Equals(-1))
                    {
                        objlst[3] = dRadius;
                    }
                }
                else if (strSetFocus == "Depth")
                {
                    objlst[12] = this.PickJinShen();
                }
                else if (strSetFocus == "Circle")
                {
                    // Only a picked grid whose curve is an arc contributes. Its crossings with
                    // other grids are turned into arc positions, and the rounded StartAngle
                    // differences between neighbours become the angle list, e.g. 0, 30, 75 gives
                    // [30, 45].
                    Grid grid = this.Wrapper.UIApp.PickElement(typeof(Grid), "请选择横断轴线", null, Autodesk.Revit.UI.Selection.ObjectType.Element) as Grid;
                    if (grid != null)
                    {
                        Arc arc = grid.Curve as Arc;
                        if(arc != null)
                        {
                            var grids = grid.GetIntersectGrids();
                            var points =grid .GetXPointInfosNoRepeatPoint(grids);

                            if (null != points.Points && points.Points.Length > 0)
                            {
                               var arrPts0= arc.GetArcPointInfo(points.Points);
                               List<double> list = new List<double>();
                               for (int i = 1; i < arrPts0.Length; i++)
                               {
                                   double a =(arrPts0[i].StartAngle - arrPts0[i - 1].StartAngle).Round();
                                   list.Add(a);
                               }

                               objlst[11] = list.ToArray();
                            }
                        }
                    }
                }

                frmGrid.RepeaterData = objlst;
                frmGrid.RepeaterString = strSetFocus;
                frmGrid.IsRelay = true;
            }

            // The loop always exits with frmGrid holding the last form shown, so these are the
            // user's final values; they are saved even when the dialog was cancelled.
            objlst = frmGrid.RepeaterData;
            config[key] = objlst;
            if (frmGrid.DialogResult == DialogResult.OK)
            {
                XYZ ptInsert = null;
                IntPtr hwnd = this.Wrapper.Doc.GetActiveViewHWND();
                // The preview hook uses the form's preview images and clicked point and attaches
                // to the active view window while the point picks below run; disposing it at the
                // end of the block removes it.
                using (var acGridPreview = new GridHookWrapper(frmGrid.PreviewImage, frmGrid.BlackLinePreviewImage, frmGrid.ClickedPoint, 0, false, hwnd))
                {
                    int iInsertType = (int)objlst[8];
                    bool isCreateGrid = (bool)objlst[9];
                    bool isCenter = (bool)objlst[10];
                    List<double> depthList = null;
                    Grid refGrid = null;
                    // Combined mode: the user picks a straight crossing grid whose spacings become
                    // the depths, then a point that decides which side the arcs go to.
                    if (frmGrid.IsComBine)
                    {
                      
                        depthList = this.PickJinShen(out refGrid);
                        // An arc reference grid, or no pick at all, ends the command with nothing
                        // created.
                        if (refGrid == null|| refGrid.Curve.IsArc())
                        {
                            return;
                        }
                        ptInsert = this.Wrapper.UIApp.PickPointT("选择创建方向");
                        if (ptInsert == null)
                        {
                            return;
                        }
                        // With no measured spacings the combined path falls back to the form's own
                        // depths and no reference grid.
                        if (depthList.Count <= 0)
                        {
                            depthList = null;
                            refGrid = null;
                        }
                    }
                    else
                    {
                        // Insert type -1 needs no pick and places the layout relative to the model
                        // origin.
                        if (iInsertType != -1)
                        {
                            ptInsert = this.Wrapper.UIApp.PickPointT("选择轴网插入点");
                        }
                        else
                        {
                            ptInsert = new XYZ();
                        }

                        if (ptInsert == null)
                        {
                            return;
                        }
                    }

                    
                    // All grid creation, renaming and option processing run in one transaction;
                    // any exception rolls back the whole set and is shown to the user.
                    Transaction trans = new Transaction(this.Wrapper.Doc, "ZentanorGridCreate");
                    try
                    {
                        GridOptionProcess GridOptionProcess = new GridOptionProcess(this.Wrapper);

                        trans .Start();
                        var lgrid= this.CreateGrids(ptInsert, iInsertType, isCreateGrid, isCenter, refGrid, depthList);

                        if (iInsertType == -1)
                        {
                            repeat = false;
                        }
                        
                        var opts = GridTypeExtend.GetOption();
                        // The created grids go through GridOptionProcess with the options from
                        // GridTypeExtend.GetOption, and the processed list replaces lgrid before
                        // the commit.
                        lgrid = GridOptionProcess.BeginCreate(lgrid, opts, true);

                        trans.CommitTrans();
                        
                    }
                    catch (Exception ex)
                    {
                        if(trans.HasStarted())
                        {
                            trans.RollBackTrans();
                        }
                        ex.Show();
                    }
                }

            }
        }

        /// <summary>
        /// Measures the spacings along a picked grid. Its crossings with other grids, without
        /// repeated points, are sorted along its curve, and each gap between neighbours is
        /// converted with ConvertFromAPI and rounded. For example, crossings at 0, 6000 and 13500
        /// give [6000, 7500]. The list is empty when nothing is picked or nothing crosses, and grid
        /// is null when nothing is picked.
        /// </summary>
        private List<double> PickJinShen(out Grid grid)
        {
            List<double> list = new List<double>();

            Grid grid2 = this.Wrapper.UIApp.PickElement("请选择横断轴线", SelectionFilters.Grid, Autodesk.Revit.UI.Selection.ObjectType.Element) as Grid;
            if (grid2 != null)
            {
                Curve curve = grid2.Curve;
                var grids = grid2.GetIntersectGrids();
                var points = grid2.GetXPointInfosNoRepeatPoint(grids);
                if (null != points.Points && points.Points.Length > 0)
                {
                    var arrPts = curve.SortPoints(points.Points);
                    for (int i = 1; i < arrPts.Length; i++)
                    {
                        list.Add((Math.Round(arrPts[i - 1].FindDistance2(arrPts[i]).ConvertFromAPI())));
                    }
                }
            }

            grid = grid2;
            return list;
        }

        
        /// <summary>
        /// Overload used by the form's Depth pick, where only the spacings are needed.
        /// </summary>
        private List<double> PickJinShen()
        {
            Grid grid = null;
            return PickJinShen(out grid);
        }



        /// <summary>
        /// 创建圆弧轴网
        /// </summary>
        /// <param name="ptInsert">插入点坐标</param>
        /// <param name="iInsertType">插入方式</param>
        /// <param name="isCreateGrid">创建图元类型</param>
        /// <param name="isCenter">插入点为圆心</param>
        /// <param name="refGrid">参照直线轴网</param>
        /// <param name="depthList">进深列表</param>
        public List<Grid> CreateGrids(XYZ ptInsert, int iInsertType, bool isCreateGrid, bool isCenter, Grid refGrid = null, List<double> depthList = null)
        {
            // Angles in the form are in degrees and converted to radians here. The radius and
            // depths are converted with ConvertToAPI before any geometry is built.
            var ret = new List<Grid>();
            double dRadiusMin = frmGrid.Radii.ConvertToAPI(); // 半径，轴网起点位置
            double startAngle = frmGrid.StartAngle;
            var angleList = frmGrid.AngleList;
            // An empty angle list becomes one 90-degree sweep, so there is always at least one
            // angle for the end line.
            if (angleList.Count == 0)
            {
                angleList.Add(90);
            }
            if (depthList == null)
            {
                // Arriving depths from PickJinShen are ConvertFromAPI values, so the in-place
                // ConvertToAPI below applies to either source.
                depthList = frmGrid.ArcList;
            }
            bool hasStartLine = frmGrid.HasStartLine;
            bool hasEndLine = frmGrid.HasEndLine;

            XYZ ptRadiusMin0 = null;
            XYZ ptRadiusMin1 = null;
            
            // With a reference grid, this call can replace ptInsert and startAngle and negate the
            // angles, so the arcs run along that grid on the side the user picked.
            List<Grid> lineGrids =GetLineGrids(ref ptInsert, refGrid, dRadiusMin, ref startAngle, angleList);
            DepthListConvertToAPI(depthList);

            //角度转换为弧度数
            startAngle = startAngle * Math.PI / 180;
            for (int i = 0; i < angleList.Count; i++)
            {
                angleList[i] = angleList[i] * Math.PI / 180;
            }
            //偏转角度
            double angleSum = 0;//角度计算
            angleSum = startAngle + angleList.Sum();

            double dRadiusMax = 0;
            // The outer radius bounds the radial lines, e.g. radius 10 with depths [5, 5] gives
            // 20; with no depths it falls back to 30.
            if (depthList.Count != 0)
                dRadiusMax = dRadiusMin + depthList.Sum();
            else
                dRadiusMax = dRadiusMin * 3; //设置为3倍

            XYZ centerPoint = GetCenterPoint(ptInsert, iInsertType, dRadiusMin, startAngle, angleSum, dRadiusMax);

            // isCenter overrides the insert-type placement and makes the picked point the arc
            // centre.
            if (isCenter)
            {
                centerPoint = ptInsert;
            }
            try
            {
                var createGrids = new List<Grid>();
                var gridArcs = new List<Grid>();
                var gridReferenceArray = new ReferenceArray();

                var ptModelCenterLine0 = new XYZ(centerPoint.X, centerPoint.Y, 0);
                var ptModelCenterLine1 = new XYZ(centerPoint.X, centerPoint.Y, 1);
                PubMethodR.CreateBound(ptModelCenterLine0, ptModelCenterLine1);

                var angleSum0 = startAngle;   // 开始角度值
                Grid grid = null;
                int nStart = GridExtend.GetGridIntStartName(this.Wrapper.Doc);
                // Radial lines are built from two points on the +X axis from the centre, at the
                // outer and inner radius. CreateGrid then rotates them into place.
                if (ptRadiusMin0 == null)
                {
                    ptRadiusMin0 = new XYZ(centerPoint.X + dRadiusMax, centerPoint.Y, centerPoint.Z);
                }
                if (ptRadiusMin1 == null)
                {
                    ptRadiusMin1 = new XYZ(centerPoint.X + dRadiusMin, centerPoint.Y, centerPoint.Z);
                }
                if (hasStartLine && refGrid ==null)
                {
                    grid = CreateGrid(isCreateGrid, ptRadiusMin0, ptRadiusMin1, centerPoint, startAngle);
                    createGrids.Add(grid);
                }


                // The last angle is dropped because its line is the end line. For example, start
                // 0° and angles [30, 45, 60] give inner lines at 30° and 75°, and the end line at
                // angleSum, 135°, only when hasEndLine is set.
                angleList.RemoveAt(angleList.Count - 1);
                foreach (var angleVaule in angleList)
                {
                    angleSum0 = angleSum0 + angleVaule;
                    grid = CreateGrid(isCreateGrid, ptRadiusMin0, ptRadiusMin1, centerPoint, angleSum0);
                    createGrids.Add(grid);
                }
                //插入偏转线控制线
                if (hasEndLine)
                {
                    grid = CreateGrid(isCreateGrid, ptRadiusMin0, ptRadiusMin1, centerPoint, angleSum);
                    createGrids.Add(grid);
                }
                this.UpdateGridName(createGrids);

                var plane = this.Wrapper.AppCreater.NewPlane(centerPoint);
                var nRadMinStart = dRadiusMin;


                if (depthList.Count > 0)
                {
                    #region  //depthList
                    // Arithmetic swap so the arc always runs from the smaller to the larger angle,
                    // e.g. 2 and 1 become 1 and 2.
                    if (startAngle > angleSum)  //若不调整角度，轴网名从外侧算起
                    {
                        startAngle += angleSum;
                        angleSum = startAngle - angleSum;
                        startAngle -= angleSum;
                    }


                    // 判度最大角度是否超过360度
                    var angle = angleSum - startAngle;
                    if (angle >= 2 * Math.PI || ZENTANOR.DotNetDll.DoubleExt.IsEqual(angle, 2 * Math.PI))  //等于 2 * Math.PI 
                    {
                        // 0.001 rad under 2π past the start, so a full turn keeps its end short of
                        // its start rather than closing into a full circle.
                        angleSum = startAngle + 6.282185307179586;
                    }

                    

                    // The first arc sits at the inner radius, and each depth adds to the running
                    // radius for the next one.
                    grid = this.Wrapper.DocCreater.NewGrid(PubMethodR.NewArc(plane, nRadMinStart, startAngle, angleSum));
                    this.SetGridParameter(isCreateGrid, grid);
                    grid.Name = GridNameManage.GetGridNameJS(grid);   // 改为角度计算
                    // With a reference grid the arcs are not returned directly; they are passed to
                    // CreateMSGrid with the crossing line grids instead.
                    if (refGrid == null)
                    {
                        ret.Add(grid);
                    }

                    gridArcs.Add(grid);

                    foreach (var nValue in depthList)
                    {
                        nRadMinStart += nValue;

                        if (startAngle > angleSum)
                        {
                            startAngle += angleSum;
                            angleSum = startAngle - angleSum;
                            startAngle -= angleSum;
                        }

                        grid = this.Wrapper.DocCreater.NewGrid(PubMethodR.NewArc(plane, nRadMinStart, startAngle, angleSum));
                        this.SetGridParameter(isCreateGrid, grid);
                        grid.Name = GridNameManage.GetGridNameJS(grid);  // 改为角度计算
                        if (refGrid == null)
                        {
                            ret.Add(grid);
                        }

                        gridArcs.Add(grid);
                    }
                    #endregion
                }
                if (refGrid != null)
                {
                    MultiSegmentGridUtil.CreateMSGrid(refGrid, lineGrids, gridArcs);
                }
                // Radial line grids are always returned, after any arc grids.
                ret.AddRange(createGrids);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            return ret;
        }

        /// <summary>
        /// Without a reference grid it returns every grid in the document and changes nothing else.
        /// With one, it keeps only the grids that cross it and uses the reference line's end
        /// nearest the picked point as the anchor. It replaces startAngle with the line's slope
        /// angle toward that end and moves ptInsert out past the nearest crossing by the inner
        /// radius.
        /// </summary>
        private List<Grid> GetLineGrids(ref XYZ ptInsert, Grid refGrid, double dRadiusMin, ref double startAngle, List<double> angleList)
        {
            List<Grid> lineGrids = this.Wrapper.Doc.GetGrids(null, false);
            if (refGrid != null)
            {
                var curve = refGrid.Curve as Line;
                var lineAngle = curve.GetSlopeAngle();
                var starAngle = 0d;
                lineGrids = lineGrids.FindAll(p => 
                {
                    return p.Curve.IsIntersection(curve);
                });
                var ptVertical = curve.VerticalPoint(ptInsert.NewZ());
                XYZ lineModelPt0 = null;
                XYZ vector = null;
                if (ptVertical.FindDistance2(curve.StartPoint()) <
                    ptVertical.FindDistance2(curve.EndPoint()))
                {
                    lineModelPt0 = curve.StartPoint();

                    vector = curve.StartPoint().Subtract(curve.EndPoint()).Normalize();

                    lineAngle = curve.EndPoint().GetSlopeAngle(lineModelPt0);
                }
                else
                {
                    lineModelPt0 = curve.EndPoint();
                    vector = curve.EndPoint().Subtract(curve.StartPoint()).Normalize();
                    lineAngle = curve.StartPoint().GetSlopeAngle(lineModelPt0);
                }
                starAngle = ptInsert.NewZ().GetSlopeAngle(lineModelPt0);

                startAngle = lineAngle;

                //判读方向
                var leftP = ptVertical;
                var normalP = -vector;
                var cp = normalP.CrossProduct(XYZ.BasisZ);

                var cp2 = ptInsert.NewZ().Subtract(leftP).Normalize();
                // If the picked point lies on the side given by the reversed line direction
                // crossed with Z, the angles are negated so the fan sweeps toward that side. They
                // are also negated for a horizontal line when the angle from the picked point to
                // the anchor end exceeds 180.
                var sideSign = cp.IsEqual(cp2) ? -1d : 1d;
                if (sideSign < 0 || (lineAngle.IsEqual(0) && starAngle > 180))
                {
                    for (int i = 0; i < angleList.Count; i++)
                    {
                        angleList[i] = -angleList[i];
                    }
                }
                ptInsert = GetInsertPt(dRadiusMin, lineGrids, curve, lineModelPt0, vector);
            }

            return lineGrids;
        }

        /// <summary>
        /// Finds the crossing with the reference line closest to the anchor end and moves from it
        /// along vector by dRadiusMin, so the inner arc starts that far beyond the first crossing.
        /// </summary>
        private static XYZ GetInsertPt(double dRadiusMin, List<Grid> grids, Line curve, XYZ minLength, XYZ vector)
        {
            XYZ ptInsertAngleZero = null;
            double distenceMin = 0;
            foreach (Grid grid in grids)
            {
                XYZ p = grid.Curve.GetIntersection(curve);
                var d = p.FindDistance2(minLength);
                if (ptInsertAngleZero == null || distenceMin > d)
                {
                    distenceMin = d;
                    ptInsertAngleZero = p;
                }
            }

            return ptInsertAngleZero + vector * dRadiusMin;
        }

        /// <summary>
        /// Converts in place, so the caller's list, possibly the form's own ArcList, now holds
        /// API-unit values.
        /// </summary>
        private static void DepthListConvertToAPI(List<double> depthList)
        {
            for (int i = 0; i < depthList.Count; i++)
            {
                depthList[i] = depthList[i].ConvertToAPI();
            }
        }

        /// <summary>
        /// 获取圆弧轴网中心点
        /// </summary>
        /// <param name="ptInsert">插入点</param>
        /// <param name="iInsertType">插入类型</param>
        /// <param name="dRadiusMin">最小半径</param>
        /// <param name="startAngle">起始插入角度</param>
        /// <param name="endAngle">结束插入角度</param>
        /// <param name="dRadiusMax">最大半径</param>
        /// <returns></returns>
        private static XYZ GetCenterPoint(XYZ ptInsert, int iInsertType, double dRadiusMin, double startAngle, double endAngle, double dRadiusMax)
        {
            // Each case places a point r along +X, rotates it about the insert point by an angle
            // and reflects it through the insert point. The insert point then lies on the ray at
            // that angle, r from the centre. For example, insert (0,0), r 10 and angle 0 give
            // centre (-10,0). Case -1 uses the mid radius and mid angle, so the insert point is
            // the middle of the layout.
            XYZ ptCenter;

            switch (iInsertType)
            {
                case -1: // 中心点插入                                           
                    {
                        ptCenter = new XYZ(ptInsert.X + ((dRadiusMin + dRadiusMax) / 2), ptInsert.Y, ptInsert.Z);
                        ptCenter = ptCenter.PointRotate((startAngle + endAngle) / 2, ptInsert);
                        ptCenter = ptInsert + ptInsert - ptCenter;
                        break;
                    }
                case 1: // 布置线开始
                    {
                        ptCenter = new XYZ(ptInsert.X + dRadiusMin, ptInsert.Y, ptInsert.Z);
                        ptCenter = ptCenter.PointRotate(startAngle, ptInsert);
                        ptCenter = ptInsert + ptInsert - ptCenter;
                        break;
                    }
                case 2: // 布置线半径处插入
                    {
                        ptCenter = new XYZ(ptInsert.X + dRadiusMax, ptInsert.Y, ptInsert.Z);
                        ptCenter = ptCenter.PointRotate(startAngle, ptInsert);
                        ptCenter = ptInsert + ptInsert - ptCenter;
                        break;
                    }
                case 3: // 布置线结束
                    {
                        ptCenter = new XYZ(ptInsert.X + dRadiusMin, ptInsert.Y, ptInsert.Z);
                        ptCenter = ptCenter.PointRotate(endAngle, ptInsert);
                        ptCenter = ptInsert + ptInsert - ptCenter;
                        break;
                    }
                case 4: // 布置线半径处插入
                    {
                        ptCenter = new XYZ(ptInsert.X + dRadiusMax, ptInsert.Y, ptInsert.Z);
                        ptCenter = ptCenter.PointRotate(endAngle, ptInsert);
                        ptCenter = ptInsert + ptInsert - ptCenter;
                        break;
                    }
                default:
                    {
                        ptCenter = ptInsert;
                        break;
                    }
            }

            return ptCenter;
        }


        // 设置轴网参数
        private void SetGridParameter(bool isCreateGrid, Grid grid)
        {
            // isCreateGrid chooses the start or end bubble type for the grid. Each grid is then
            // extended to all levels.
            if (isCreateGrid)
            {
                grid.ChangeGridType(GridTitleType.Start, true);
            }
            else
            {
                grid.ChangeGridType(GridTitleType.End, true);
            }

            grid.ExtendToAllLevels();
        }

        /// <summary>
        /// Regenerate first so the new grids exist before naming. The order is reversed when the
        /// form is not set to IsDeasil. Every name first gets a temporary suffix so assigning
        /// GetGridNameKJ names one by one does not clash with names still held by other new grids,
        /// since Revit grid names must be unique.
        /// </summary>
        private void UpdateGridName(List<Grid> LineGrids)
        {
            if (LineGrids.Count > 0)
            {
                this.Wrapper.Doc.Regenerate();

                if (frmGrid is ArcGridForm && !(frmGrid as ArcGridForm).IsDeasil)
                {
                    LineGrids.Reverse();
                }
                //轴网名加上临时标记
                LineGrids.ForEach(p => 
                {
                    p.Name = p.Name + "ZentanorTempGridName";
                });

                for (var i = 0; i < LineGrids.Count; i++)
                {
                    var grid = LineGrids[i];
                    grid.Name = GridNameManage.GetGridNameKJ(grid);
                }
            }
        }


        /// <summary>
        /// Rotates the outer and inner radial points about the centre by the given angle and
        /// lengthens the line with ExtendLengthMm(500) before making it a grid.
        /// </summary>
        private Grid CreateGrid(bool isCreateGrid, XYZ lineModelPt0, XYZ lineModelPt1, XYZ centerPoint, double angleSum)
        {
            var glineModelPt0 = lineModelPt0.PointRotate(angleSum, centerPoint);
            var glineModelPt1 = lineModelPt1.PointRotate(angleSum, centerPoint);

            var gLine = PubMethodR.CreateBound(glineModelPt0, glineModelPt1);
            gLine = gLine.ExtendLengthMm(500) as Line;
            var grid = this.Wrapper.DocCreater.NewGrid(gLine);
            this.SetGridParameter(isCreateGrid, grid);
            return grid;
        }
    }

}
