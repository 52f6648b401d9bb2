/*
 * Draws room or area boundary lines in the active view from user input, choosing the method from
 * the form's LineShape and CreateStyle. Execute either turns picked points into chained line
 * segments or three-point arcs, or takes a window selection of walls, finds their largest
 * enclosing polygon and draws its edges. Every curve goes through CreateBoundaryLine, which opens
 * its own transaction on the active view's sketch plane, so earlier segments stay committed when a
 * later one fails. GetSideType picks the footprint side from the area scheme of the plan that owns
 * the sketch plane.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.Room.HelperClass
{
    public class BoundaryLineCreateClass
    {
        /// <summary>
        /// wrapper supplies the document, UI application and creation API; form supplies the shape
        /// and creation style read by Execute.
        /// </summary>
        ExternalDataWrapper wrapper;
        BoundaryLineForm form;

        public BoundaryLineCreateClass(ExternalDataWrapper wrapper, BoundaryLineForm form)
        {
            this.wrapper = wrapper;
            this.form = form;
        }

        /// <summary>
        /// boundaryKind 0 makes room boundary lines and 1 makes area boundary lines, passed
        /// unchanged to CreateBoundaryLine; any exception from picking or geometry is caught and
        /// reported as Failed.
        /// </summary>
        public Result Execute(int boundaryKind)
        {
            Curve curve = null;
            try
            {
                #region 直线---点选 先点选首段的首尾两点 之后不断点选后续点
                //先点选首段的首尾两点 之后不断点选后续点
                //首尾连接 形成无闭合曲线
                //当按Esc键 退出绘制
                if (form.LineShape == 0 && form.CreateStyle == CreateStyles.PointCreate)
                {
                    #region 创建分割线
                    XYZ p1 = wrapper.UIApp.PickPointT("请点选分割线起点：");
                    if (p1 == null)
                        return Result.Failed;
                    XYZ p2 = wrapper.UIApp.PickPointT("请点选分割线终点：");
                    if (p2 == null)
                        return Result.Failed;
                    // The first segment is created before the loop so that a failure on it returns
                    // at once.
                    curve = p1.CreateBound(p2);
                    if (!CreateBoundaryLine(boundaryKind, curve))
                        return Result.Failed;
                    // Each pass shifts the window so segments chain end to end: picks A, B, C, D
                    // give AB, BC, CD. A null pick or a failed creation ends the loop, and both
                    // paths return Failed.
                    do
                    {
                        XYZ p3 = wrapper.UIApp.PickPointT("请选择终点：");
                        if (p3 == null)
                            return Result.Failed;
                        p1 = p2;
                        p2 = p3;
                        curve = p1.CreateBound(p2);
                    } while (CreateBoundaryLine(boundaryKind, curve));
                    return Result.Failed;
                    #endregion
                }
                #endregion
                #region 直线---框选 框选墙,选择屋顶轮廓线
                //框选墙,选择屋顶轮廓线
                else if (form.LineShape == 0 && form.CreateStyle == CreateStyles.WindowSelect)
                {
                    #region 自动捕捉墙轮廓线作为分割线
                    //polyline容差
                    double polyTolerance = 200;

                    //选择墙
                    List<Element> eleList = wrapper.UIApp.WindowSelectElement("请框选墙：", SelectionFilters.Wall);
                    //将选中图元生成线迹信息
                    SideTypes sideType = GetSideType(wrapper.Doc.ActiveView.SketchPlane);
                    // The side type and the polyline tolerance decide which wall face the
                    // footprint curves follow; the same tolerance is given to the polygon finder.
                    List<Curve> curveArray = ClosedArea.GetRoofFootPrintCurveInfos(eleList, polyTolerance, sideType);

                    //根据线迹得到最大地块
                    TopologyPolyFinder polyFinder = new TopologyPolyFinder(curveArray, polyTolerance, false);
                    TopologyPolygonSet polyset = polyFinder.Find();
                    //最大地块
                    TopologyPolygon maxPoly = polyset.MaxCombinPolygon;
                    //保存地块边界
                    curveArray.Clear();
                    curveArray.AddRange(maxPoly.CurveArray.ToList());

                    // Each edge commits in its own transaction and the branch returns Succeeded
                    // whatever the individual results.
                    curveArray.ForEach(cur => { CreateBoundaryLine(boundaryKind, cur); });
                    return Result.Succeeded;
                    #endregion
                }
                #endregion
                #region 圆弧---点选
                //选取圆弧起点、终点及弧线上另一点
                //退出：Esc
                else if (form.LineShape == 1)
                {
                    XYZ p1 = wrapper.UIApp.PickPointT("请点选分割线起点：");
                    if (p1 == null)
                        return Result.Failed;
                    XYZ p2 = wrapper.UIApp.PickPointT("请点选分割线终点：");
                    if (p2 == null)
                        return Result.Failed;
                    XYZ p3 = wrapper.UIApp.PickPointT("请点选弧线上另一点：");
                    if (p3 == null)
                        return Result.Failed;
                    // The arc is built from the start, the end and a third point on the arc, in
                    // the order the prompts ask for them.
                    curve = PubMethodR.NewArc(p1, p2, p3);
                    if (!CreateBoundaryLine(boundaryKind, curve))
                        return Result.Failed;
                    // Unlike the line mode, each further arc needs three fresh picks and is not
                    // joined to the previous arc's end.
                    do
                    {
                        p1 = wrapper.UIApp.PickPointT("请点选分割线起点：");
                        if (p1 == null)
                            return Result.Failed;
                        p2 = wrapper.UIApp.PickPointT("请点选分割线终点：");
                        if (p2 == null)
                            return Result.Failed;
                        p3 = wrapper.UIApp.PickPointT("请点选弧线上另一点：");
                        curve = PubMethodR.NewArc(p1, p2, p3);
                    } while (CreateBoundaryLine(boundaryKind, curve));
                    return Result.Failed;
                }
                #endregion
            }
            catch
            {
                return Result.Failed;
            }
            // Reached when LineShape is 0 with a creation style other than the two handled, or for
            // any other LineShape value; nothing is drawn.
            return Result.Succeeded;
        }

        /// <summary>
        /// Uses the first plan view whose sketch plane id matches the given plane. It returns
        /// InnerSide only when that plan's area scheme name equals the single literal case; a plan
        /// without an area scheme, or with any other name, gets OuterSide.
        /// </summary>
        private SideTypes GetSideType(SketchPlane sketchPlane)
        {
            List<ViewPlan> viewPlanList = wrapper.Doc.GetElements<ViewPlan>();
            ViewPlan viewPlan = viewPlanList.Find(p => p.SketchPlane != null && p.SketchPlane.Id.IntegerValue == sketchPlane.Id.IntegerValue);
            string strName = viewPlan.AreaScheme != null ? viewPlan.AreaScheme.Name : null;
            switch (strName)
            {
                case "套内面积":
                    return SideTypes.InnerSide;
                default:
                    return SideTypes.OuterSide;
            }
        }

        /// <summary>
        /// Returns true after a commit and false after a rollback; a boundaryKind other than 0 or 1
        /// commits an empty transaction and still returns true.
        /// </summary>
        private bool CreateBoundaryLine(int boundaryKind, Curve curve)
        {
            CurveArray curveArray = new CurveArray();
            curveArray.Append(curve);
            SketchPlane plane = wrapper.Doc.ActiveView.SketchPlane;
            Transaction t = new Transaction(wrapper.Doc, "CreateModelLine");
            t.Start();
            try
            {
                switch (boundaryKind)
                {
                    case 0:
                        // Room lines take a CurveArray, which is why the single curve is wrapped
                        // above; area lines below take the curve itself.
                        wrapper.DocCreater.NewRoomBoundaryLines(plane, curveArray, wrapper.Doc.ActiveView);
                        break;
                    case 1:
                        #region 判断是否为面积平面
                        List<ViewPlan> viewPlanList = wrapper.Doc.GetElements<ViewPlan>();
                        // The plan is found by matching sketch plane ids. A null AreaScheme means
                        // it is not an area plan, so the user is told, the transaction is rolled
                        // back, and the false result also ends the drawing loops in Execute.
                        ViewPlan viewPlanAreaPlan = viewPlanList.Find(p => p.SketchPlane != null && p.SketchPlane.Id.IntegerValue == plane.Id.IntegerValue);
                        if (viewPlanAreaPlan.AreaScheme == null)
                        {
                            MessageShow.Show("当前平面非面积平面！");
                            t.RollBack();
                            return false;
                        }
                        #endregion
                        wrapper.DocCreater.NewAreaBoundaryLine(plane, curve, viewPlanAreaPlan);
                        break;
                }
                t.Commit();
            }
            catch
            {
                t.RollBack();
                return false;
            }
            return true;
        }
    }
}
