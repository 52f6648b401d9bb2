/*
 * Helpers for interactive Revit commands that ask the user for points, lines, arcs, boxes,
 * references and elements, plus posting a command and regenerating the model. Most point prompts
 * go through the one-argument PickPointT, which turns on a set of object snaps and maps any
 * exception, including an Esc cancel, to null. The geometry pickers chain several of these prompts
 * and stop at the first null. While the user picks, helper detail curves from GetCorssLine and
 * NewTraceLine mark the picked points and segments, and they are removed with Deletes. The
 * overloads that take a ref List<DetailCurve> leave the latest helpers in that list for the caller
 * to delete. Reference-based pickers all go through PickReference, which also maps failures to
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.DotNetDll;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 扩展类，UIApplication的相关操作
    /// </summary>
    public static class UIApplicationExtend
    {
        public static void Initialize(this UIApplication uiapp)
        {

        }

        /// <summary>
        /// 通过可提交命令执行命令
        /// </summary>
        /// <param name="uiApp"></param>
        /// <param name="command"></param>
        public static void PostCommand(this UIApplication uiApp, PostableCommand command)
        {
            //获取命令ID
            RevitCommandId cmdId = RevitCommandId.LookupPostableCommandId(command);
            //提交命令
            uiApp.PostCommand(cmdId);
        }

        /// <summary>
        /// 绘制线
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static Line PickLine(this UIApplication app)
        {
            // Calls the two-prompt overload with the default start and end prompts.
            return app.PickLine("光标点取直线起点。", "光标点取直线终点。");
        }
        /// <summary>
        /// Asks for two points and builds a bound line between them. It returns null if either pick
        /// is cancelled or the two points are equal, and every exit after the first pick deletes
        /// the start point's helper curves.
        /// </summary>
        public static Line PickLine(this UIApplication app, string strMsg1, string strMsg2)
        {
            Document doc = app.ActiveUIDocument.Document;
            //从用户界面获取一个点  
            var startPoint = app.PickPointT(strMsg1);
            if (startPoint == null)
                return null;
            // These helper curves mark the start point while the user picks the end point. Both
            // exit paths below delete them.
            List<DetailCurve> detailCurves = startPoint.GetCorssLine();

            XYZ endPoint = app.PickPointT(strMsg2);
            // An end point equal to the start point is rejected, so no zero-length line is
            // attempted.
            if (endPoint == null || startPoint.Equals(endPoint))
            {
                doc.Deletes(detailCurves.ToList());
                return null;
            }
            //创建线
            Line cLine = PubMethodR.CreateBound(startPoint, endPoint);
            doc.Deletes(detailCurves.ToList());
            return cLine;
        }
        /// <summary>
        /// 绘制线
        /// </summary>
        /// <param name="app"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static Line PickLine(this UIApplication app, ref List<XYZ> points)
        {
            // Works like the two-prompt overload but also records each pick in the caller's points
            // list.
            var uidoc = app.ActiveUIDocument;
            var doc = uidoc.Document;
            Line cLine = null;
            //从用户界面获取一个点  
            var startPoint = app.PickPointT("光标点取直线起点。");
            // Each pick is appended before its null check. A cancel at the first prompt therefore
            // leaves a single null in points, and a cancel at the second leaves the start point
            // followed by null.
            points.Add(startPoint);
            if (startPoint == null)
                return null;
            var startdetails = startPoint.GetCorssLine();

            var endPoint = app.PickPointT("光标点取直线终点。");
            points.Add(endPoint);

            // Unlike the two-prompt overload, this one does not reject an end point equal to the
            // start point.
            if (endPoint == null)
            {
                doc.Deletes(startdetails.ToList());
                return null;
            }
            //创建线
            cLine = PubMethodR.CreateBound(startPoint, endPoint);
            doc.Deletes(startdetails.ToList());
            return cLine;
        }

        /// <summary>
        /// 绘制多个连续直线
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static List<Curve> PickLines(this UIApplication app)
        {
            var uidoc = app.ActiveUIDocument;
            var doc = uidoc.Document;

            // Stays null unless at least two points are picked, so callers get null rather than an
            // empty list.
            List<Curve> lineLst = null;
            List<XYZ> listPoints = new List<XYZ>();
            int i = 0;
            XYZ pnt = null;
            XYZ pntOld = null;

            //清除直线列表
            List<DetailCurve> traceLines = new List<DetailCurve>();
            //清除端点指示线
            List<DetailCurve> crossLines = new List<DetailCurve>();

            // Repeats until a pick returns null, which is how the user finishes. Each accepted
            // point moves the point helpers and adds a trace segment back to the previous point.
            do
            {
                string str = "";
                if (i == 0)
                {
                    str = "指定第一点：";
                }
                else
                {
                    str = "指定下一点或[取消](完成)：";
                }

                //拾取点
                pnt = app.PickPointT(str);
                if (pnt != null)
                {
                    // Only the newest point keeps its helper curves. The previous point's helpers
                    // are deleted before the new ones are drawn.
                    if (crossLines.Count > 0)
                    {
                        doc.Deletes(crossLines.ToList());
                        crossLines.Clear();
                    }
                    crossLines = pnt.GetCorssLine();

                    if (pntOld != null)
                    {
                        // Trace lines between picked points accumulate in traceLines and are
                        // deleted only once the loop ends.
                        traceLines.AddRange(pntOld.NewTraceLine(pnt));
                    }
                    listPoints.Add(pnt);
                    pntOld = pnt;
                    i++;
                }
            } while (pnt != null);

            // Both helper lists are cleared from the document once picking ends, before the result
            // curves are built.
            doc.Deletes(traceLines.ToList());
            doc.Deletes(crossLines.ToList());
            if (listPoints.Count > 1)
            {
                lineLst = new List<Curve>();
                // Builds one segment for each consecutive pair of points. For example, 4 points
                // give the segments 0-1, 1-2 and 2-3, so there is always one fewer curve than
                // points.
                for (int j = 0; j < listPoints.Count - 1; j++)
                {
                    lineLst.Add(PubMethodR.CreateBound(listPoints[j], listPoints[j + 1]));
                }
            }
            return lineLst;
        }

        /// <summary>
        /// 绘制圆弧
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static Arc PickArc(this UIApplication app)
        {
            var uidoc = app.ActiveUIDocument;
            var doc = uidoc.Document;
            // Collects the end point's helpers and the start-to-end trace line. The final Deletes
            // removes them whatever the outcome.
            var delElement = new List<DetailCurve>();

            Arc arc = null;

            //绘制圆弧第一点
            var startPoint = app.PickPointT("光标点取圆弧起点。");
            // If the first pick is cancelled, no helpers exist yet, and the final Deletes runs on
            // an empty list.
            if (startPoint != null)
            {
                //1,加入辅助线
                var details = startPoint.GetCorssLine();
                //绘制圆弧第二点
                var endPoint = app.PickPointT("光标点取圆弧终点。");
                // The start point's helpers are deleted straight away here, not added to
                // delElement. That is why the else branch has to delete them itself.
                if (endPoint != null)
                {
                    //清除第一点的辅助点
                    doc.Deletes(details.ToList());
                    //加入第二个点的辅助点
                    details = endPoint.GetCorssLine();
                    delElement.AddRange(details);
                    // The trace line from start to end stays visible while the user picks the
                    // third point.
                    details = startPoint.NewTraceLine(endPoint);
                    delElement.AddRange(details);
                    //绘制圆弧上一点
                    var otherPoint = app.PickPointT("光标点取圆弧上任意一点。");
                    // The arc is built only when a third point is picked and IsInLine returns
                    // false for the three points. Otherwise arc stays null.
                    if (otherPoint != null && !startPoint.IsInLine(endPoint, otherPoint))
                    {
                        arc=PubMethodR.NewArc(startPoint, endPoint, otherPoint);
                      
                    }
                }
                else
                {
                    //清除第一点的辅助
                    doc.Deletes(details.ToList());
                }
            }
            //清除临时直线
            doc.Deletes(delElement.ToList());
            // The result is null after a cancel at any of the three prompts.
            return arc;

        }
        /// <summary>
        /// 绘制圆弧
        /// </summary>
        /// <param name="app"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static Arc PickArc(this UIApplication app,ref List<XYZ> points)
        {
            // Works the same as the parameterless PickArc, but also records each pick in the
            // caller's points list.
            var uidoc = app.ActiveUIDocument;
            var doc = uidoc.Document;
            var delElement = new List<DetailCurve>();

            Arc arc = null;

            //绘制圆弧第一点
            var startPoint = app.PickPointT("光标点取圆弧起点。");
            // As in the ref PickLine overload, each pick is appended before its null check. The
            // list may therefore end with a null for the prompt that was cancelled.
            points.Add(startPoint);
            if (startPoint != null)
            {
                //1,加入辅助线
                var details = startPoint.GetCorssLine();
                //绘制圆弧第二点
                var endPoint = app.PickPointT("光标点取圆弧终点。");
                points.Add(endPoint);
                if (endPoint != null)
                {
                    //清除第一点的辅助点
                    doc.Deletes(details.ToList());
                    //加入第二个点的辅助点
                    details = endPoint.GetCorssLine();
                    delElement.AddRange(details);
                    details = startPoint.NewTraceLine(endPoint);
                    delElement.AddRange(details);
                    //绘制圆弧上一点
                    var otherPoint = app.PickPointT("光标点取圆弧上任意一点。");
                    points.Add(otherPoint);
                    if (otherPoint != null && !startPoint.IsInLine(endPoint, otherPoint))
                    {
                        arc = PubMethodR.NewArc(startPoint, endPoint, otherPoint);

                    }
                }
                else
                {
                    //清除第一点的辅助
                    doc.Deletes(details.ToList());
                }
            }
            //清除临时直线
            doc.Deletes(delElement.ToList());
            // A cancel at the end-point prompt leaves points holding the start point and a null.
            return arc;

        }

        /// <summary>
        /// 绘制真圆弧
        /// </summary>
        /// <param name="app"></param>
        /// <param name="delElement"></param>
        /// <returns></returns>
        public static Arc PickArc2(this UIApplication app, ref List<DetailCurve> delElement)
        {
            // Builds a full circle from a centre and a point on the circle. Its helper curves are
            // handed back through delElement instead of being deleted.
            Arc arc = null;
            double dblCircleRadius = 0;
            //绘制圆弧第一点
            var pointO = app.PickPointT("光标点取圆心。");
            if (pointO == null)
                return null;
            // Helper curves left by an earlier call are deleted only once a centre has actually
            // been picked. They are then replaced by the centre's helpers.
            if (delElement.Count > 0)
            {
                app.ActiveUIDocument.Document.Deletes(delElement.ToList());
                delElement.Clear();
            }
            // Assigning to the ref parameter gives the caller the new list, so the caller must
            // delete it later.
            delElement = pointO.GetCorssLine();

            //绘制圆弧上的一点
            var otherPoint = app.PickPointT("光标点取圆弧上任意一点。");
            // On a cancel here, the centre's helpers stay in delElement for the caller to remove.
            if (otherPoint == null)
                return null;
            // Rejects a point equal to the centre, which would give a radius of zero. The centre's
            // helpers also stay in delElement in this case.
            if (pointO.IsEqual(otherPoint))
                return null;
            if (delElement.Count > 0)
            {
                app.ActiveUIDocument.Document.Deletes(delElement.ToList());
                delElement.Clear();
            }
            // When the method returns, delElement holds only the helpers of the point on the
            // circle.
            delElement = otherPoint.GetCorssLine();

            dblCircleRadius = pointO.FindDistance2(otherPoint);
            var line = PubMethodR.CreateBound(pointO, otherPoint);
            // The start angle comes from the centre-to-point line, and the end angle adds 2π, so
            // the arc spans a full turn.
            double startAngle = DoubleExt.ToRadian(line.GetSlopeAngle());

            // The active view's right and up directions are passed to NewArc as the two direction
            // vectors, which ties the circle to the view's plane.
            XYZ norm = app.ActiveUIDocument.ActiveView.RightDirection;
            XYZ up = app.ActiveUIDocument.ActiveView.UpDirection;
            arc = PubMethodR.NewArc(pointO, dblCircleRadius, startAngle, startAngle + Math.PI * 2, norm, up);
            return arc;
        }

        /// <summary>
        /// 绘制线
        /// </summary>
        /// <param name="app"></param>
        /// <param name="startPoint">起点</param>
        /// <param name="endMessage">终点</param>
        /// <param name="delElement">参考线</param>
        /// <returns></returns>
        public static Line PickLine2(this UIApplication app, XYZ startPoint, string endMessage, ref List<DetailCurve> delElement)
        {
            // Gives back through delElement the helpers of whichever point was picked last. Old
            // helpers are deleted before new ones are drawn, so only one point stays marked.
            Line line = null;
            XYZ p1 = startPoint;
            // A non-null startPoint skips the first prompt. A caller can then pass the previous
            // end point to continue from it, and the existing delElement is kept until the end
            // point is picked.
            if (startPoint == null)
            {
                //绘制直线第一点
                p1 = app.PickPointT("光标点取直线起点");
                if (p1 == null)
                    return null;
                if (delElement.Count > 0)
                {
                    app.ActiveUIDocument.Document.Deletes(delElement.ToList());
                    delElement.Clear();
                }
                delElement = p1.GetCorssLine();
            }
            if (endMessage == null)
            {
                endMessage = "光标点取直线终点。";
            }
            //绘制直线另外一点
            var endPoint = app.PickPointT(endMessage);
            // On a cancel, the current helpers stay in delElement for the caller.
            if (endPoint == null)
                return null;
            if (delElement.Count > 0)
            {
                app.ActiveUIDocument.Document.Deletes(delElement.ToList());
                delElement.Clear();
            }
            // From here on, delElement holds only the end point's helpers.
            delElement = endPoint.GetCorssLine();


            //绘制直线
            line = PubMethodR.CreateBound(p1, endPoint);
            return line;
        }

        /// <summary>
        /// 绘制线(预变更还包括圆半径，根据需要修改)
        /// </summary>
        /// <param name="app"></param>
        /// <param name="startPoint"></param>
        /// <param name="circleR"></param>
        /// <param name="endMessage"></param>
        /// <param name="delElement"></param>
        /// <returns></returns>
        public static Line PickLine2(this UIApplication app, XYZ startPoint, double circleR, string endMessage, ref List<DetailCurve> delElement)
        {
            // Same flow as the other PickLine2 overload. The difference is that the line starts at
            // distance circleR from the start point instead of at the start point itself.
            Line line = null;
            XYZ p1 = startPoint;
            if (startPoint == null)
            {
                //绘制直线第一点
                p1 = app.PickPointT("光标点取直线起点");
                if (p1 == null)
                    return null;
                if (delElement.Count > 0)
                {
                    app.ActiveUIDocument.Document.Deletes(delElement.ToList());
                    delElement.Clear();
                }
                delElement = p1.GetCorssLine();
            }
            if (endMessage == null)
            {
                endMessage = "光标点取直线终点。";
            }
            //绘制直线另外一点
            var endPoint = app.PickPointT(endMessage);
            if (endPoint == null)
                return null;


            // Moves the start outward along the direction from p1 to the end point. For example,
            // p1 (0,0,0), end point (10,0,0) and circleR 2 give p2 (2,0,0), so the line runs from
            // (2,0,0) to (10,0,0). If circleR is equal to or greater than the distance to the end
            // point, p2 reaches or passes the end point.
            XYZ p2 = p1 + (endPoint - p1).Normalize() * circleR;

            if (delElement.Count > 0)
            {
                app.ActiveUIDocument.Document.Deletes(delElement.ToList());
                delElement.Clear();
            }
            delElement = endPoint.GetCorssLine();

            //绘制直线
            line = PubMethodR.CreateBound(p2, endPoint);
            return line;
        }

        #region 选择
        /// <summary>
        /// 获得UIApplication选择集
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <returns></returns>
        public static Selection GetSelection(this UIApplication app)
        {
            Selection pSelection = null;
            UIDocument pUIDoc = app.ActiveUIDocument;
            // Returns null when there is no active document.
            if (pUIDoc != null)
            {
                pSelection = pUIDoc.Selection;
            }
            return pSelection;
        }

        /// <summary>
        /// 从UIApplication选择集合中获得一个要素
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <returns></returns>
        public static Element GetSelectedElement(this UIApplication app)
        {
            Element pElement = null;
            UIDocument pUIDoc = app.ActiveUIDocument;
            Selection pSelection = pUIDoc.Selection;

            //选择集中必须有且只能有一个要素
            if (pSelection.Elements.Size == 1)
            {
                // Reads the one element of the old ElementSet selection through the non-generic
                // enumerator. Any selection size other than one yields null.
                System.Collections.IEnumerator pIDEnumerator = pSelection.Elements.GetEnumerator();
                pIDEnumerator.Reset();
                if (pIDEnumerator.MoveNext())
                {
                    pElement = pIDEnumerator.Current as Element;
                }
            }
            return pElement;
        }

        /// <summary>
        /// Wraps the one-argument PickPointT and keeps helper curves in the caller's list. Each
        /// successful pick adds its point's helpers to the list. A cancel deletes everything
        /// gathered so far.
        /// </summary>
        public static XYZ PickPointT(this UIApplication app, string strMessage, ref List<DetailCurve> listTraceLine)
        {
            XYZ point = app.PickPointT(strMessage);
            if (point == null)
            {
                if (listTraceLine.Count > 0)
                {
                    app.ActiveUIDocument.Document.Deletes(listTraceLine.ToList());
                }
            }
            else
            {
                listTraceLine.AddRange(point.GetCorssLine());
            }
            return point;
        }
        /// <summary>
        /// 选点方法
        /// </summary>
        /// <param name="app"></param>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public static XYZ PickPointT(this UIApplication app, string strMessage)
        {
            var uidoc = app.ActiveUIDocument;
            // Warns the user when the active view has no sketch plane. For a drafting view, the
            // warning appears only if the view has no SKETCH_PLANE_PARAM parameter. The message is
            // informational, and the pick is still attempted afterwards.
            if (uidoc.Document.ActiveView.SketchPlane == null)
            {
                if (uidoc.Document.ActiveView.ViewType == ViewType.DraftingView)
                {
                    //绘图视图，要设置工作平面
                    var pa = uidoc.Document.ActiveView.get_Parameter(BuiltInParameter.SKETCH_PLANE_PARAM);
                    if (pa == null)
                    {
                        MessageShowBase.Infomation("请设置工作平面。");
                    }
                }
                else
                {
                    MessageShowBase.Infomation("请设置工作平面。");
                }
            }

            Selection pSelection = uidoc.Selection;
            try
            {
                // All the listed snap kinds are combined into one flag mask, so any of them can
                // catch the cursor during the pick.
                ObjectSnapTypes eObjSnapTypes = ObjectSnapTypes.Endpoints // 端点
                                     | ObjectSnapTypes.Midpoints // 中点
                                     | ObjectSnapTypes.Nearest // 最近
                                     | ObjectSnapTypes.WorkPlaneGrid // 工作平面
                                     | ObjectSnapTypes.Intersections // 交点
                                     | ObjectSnapTypes.Centers // 圆心
                                     | ObjectSnapTypes.Perpendicular // 垂足
                                     | ObjectSnapTypes.Tangents // 切点
                                     | ObjectSnapTypes.Quadrants // 象限点
                                     | ObjectSnapTypes.Points;// 点

                //获取选择的点
                return pSelection.PickPoint(eObjSnapTypes, strMessage);
            }
            catch
            {
                // Any exception becomes null, including Revit's cancellation when the user presses
                // Esc. Callers in this class treat null as a cancelled pick.
                return null;
            }
        }

        /// <summary>
        /// 选取多个点
        /// </summary>
        /// <param name="strMessages"></param>
        /// <returns></returns>
        public static XYZ[] PickPoints(this UIApplication app, string[] listMessages)
        {
            List<XYZ> points = new List<XYZ>();
            foreach (var item in listMessages)
            {
                var xyz = app.PickPointT(item);
                // A cancelled prompt is skipped, and the next message is still shown. The array
                // can therefore be shorter than listMessages. For example, messages A, B and C
                // with B cancelled give [point for A, point for C].
                if (xyz != null)
                {
                    points.Add(xyz);
                }
            }
            // Returns null rather than an empty array when nothing was picked. This includes the
            // case where listMessages is empty.
            if (points.Count <= 0)
            {
                return null;
            }
            return points.ToArray();
        }

        /// <summary>
        /// 选择区域
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public static PickedBox PickBox(this UIApplication app, string strMessage)
        {
            UIDocument pUIDoc = app.ActiveUIDocument;
            Selection pSelection = pUIDoc.Selection;
            try
            {
                // In crossing style, elements touched by the box count as well as those fully
                // inside it.
                PickedBox pickBox = pSelection.PickBox(PickBoxStyle.Crossing, strMessage);
                // An empty crossing box falls back to two picked corners. Min and Max take the
                // per-axis minimum and maximum of those corners.
                if (pickBox.IsEmpty())
                {
                    XYZ p1 = app.PickPointT("选择区域的对角点1。");
                    if (p1 == null)
                        return null;
                    XYZ p2 = app.PickPointT("选择区域的对角点2。");
                    if (p2 == null)
                        return null;
                    // For example, corners (5,1,0) and (2,4,0) give Min (2,1,0) and Max (5,4,0),
                    // whichever corner was picked first.
                    pickBox.Min = new XYZ(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Min(p1.Z, p2.Z));
                    pickBox.Max = new XYZ(Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y), Math.Max(p1.Z, p2.Z));
                }
                return pickBox;
            }
            catch (Exception)
            {
                // Any failure of the box pick, including a cancel, returns null.
                return null;
            }
        }

        /// <summary>
        /// 从UIApplication选择集中获得一个点
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static XYZ PickElementPoint(this UIApplication app, ISelectionFilter pSelFilter, string strMessage)
        {
            XYZ p = null;
            UIDocument pUIDoc = app.ActiveUIDocument;

            //在activeDocument中从用户界面获取一个点
            Reference pRefElement = PickPointReference(app, strMessage, pSelFilter);
            if (pRefElement != null)
            {
                p = pRefElement.GlobalPoint;
            }
            return p;

        }
        /// <summary>
        /// 获取点的引用
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static Reference PickPointReference(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null)
        {
            // Asks for a point on an element's geometry. A cancel or failure gives null.
            return PickReference(app, strMessage, pSelFilter, ObjectType.PointOnElement);
        }

        /// <summary>
        /// 获得一个线
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static Edge PickEdge(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null)
        {
            Edge pEdge = null;
            UIDocument pUIDoc = app.ActiveUIDocument;
            // A cancelled edge pick returns null before any element lookup is tried.
            var pReference = PickEdgeReference(app, strMessage, pSelFilter);
            if (pReference == null)
                return null;

            // Resolves the reference first to its element and then to the referenced geometry. The
            // cast yields null if that geometry is not an Edge.
            pEdge = pUIDoc.Document.GetElement(pReference).GetGeometryObjectFromReference(pReference) as Edge;
            return pEdge;
        }
        /// <summary>
        /// 获得线引用
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static Reference PickEdgeReference(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null)
        {
            // Asks for an edge, optionally filtered. A cancel or failure gives null.
            return PickReference(app, strMessage, pSelFilter, ObjectType.Edge);
        }

        /// <summary>
        /// 选择面
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static Face PickFace(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null)
        {
            Face pFace = null;
            UIDocument pUIDoc = app.ActiveUIDocument;
            // The same reference-to-geometry resolution as PickEdge, restricted to faces.
            Reference pReference = PickReference(app, strMessage, pSelFilter, ObjectType.Face);
            if (pReference == null)
                return null;

            pFace = pUIDoc.Document.GetElement(pReference).GetGeometryObjectFromReference(pReference) as Face;
            return pFace;
        }
        /// <summary>
        /// 选择面引用
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static Reference PickFaceReference(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null)
        {
            // Asks for a face, optionally filtered. A cancel or failure gives null.
            return PickReference(app, strMessage, pSelFilter, ObjectType.Face);
        }
        /// <summary>
        /// 拾取引用元素
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="objType"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static Reference PickReference(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null, ObjectType objType = ObjectType.Element)
        {
            Reference reference = null;
            UIDocument pUIDoc = app.ActiveUIDocument;
            Selection pSelection = pUIDoc.Selection;
            try
            {
                // Revit's PickObject has separate overloads with and without a filter, so a null
                // filter uses the plain one.
                if (pSelFilter == null)
                {
                    reference = pSelection.PickObject(objType, strMessage);
                }
                else
                {
                    reference = pSelection.PickObject(objType, pSelFilter, strMessage);
                }
            }
            catch
            {
            }
            // Any exception, a cancel included, leaves reference null. Every reference-based
            // picker in this class relies on that.
            return reference;
        }

        /// <summary>
        /// 获取要素(objType默认选取元素,增加其他类型用）
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public static Element PickElement(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null, ObjectType objectType = ObjectType.Element)
        {
            UIDocument pUIDoc = app.ActiveUIDocument;
            Selection pSelection = pUIDoc.Selection;
            Element pElement = null;
            try
            {
                // PickReference already catches pick exceptions, so this try mainly guards the
                // GetElement lookup.
                var reference = PickReference(app, strMessage, pSelFilter, objectType);
                if (reference != null)
                {
                    Element elem = pUIDoc.Document.GetElement(reference);
                    pElement = elem;
                }
            }
            catch (Exception)
            {
                pElement = null;
            }
            return pElement;
        }
        /// <summary>
        /// 获取指定类型的构件，通过递归法取值
        /// </summary>
        /// <param name="app"></param>
        /// <param name="thisType"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public static Element PickElement(this UIApplication app, Type thisType, string strMessage, ISelectionFilter pSelFilter = null, ObjectType objectType = ObjectType.Element)
        {
            UIDocument pUIDoc = app.ActiveUIDocument;
            Selection pSelection = pUIDoc.Selection;
            Element pElement = null;
            try
            {
                Reference pRefElement = null;
                pRefElement = PickReference(app, strMessage, pSelFilter, objectType);
                // GetElement runs before the null check. A cancelled pick still ends with a null
                // result, either through the check below or through the catch.
                Element thisElement = pUIDoc.Document.GetElement(pRefElement);
                if (pRefElement != null && thisElement != null)
                {
                    // Only an exact runtime type match is accepted, so a subclass of thisType does
                    // not count. A mismatched pick prompts again by recursion until the types
                    // match or the user cancels.
                    if (thisElement.GetType() == thisType)
                        pElement = thisElement;
                    else
                        pElement = PickElement(app, thisType, strMessage, pSelFilter, objectType);
                }
            }
            catch (Exception)
            {
                pElement = null;
            }
            return pElement;
        }

        /// <summary>
        /// 获得选取要素集合
        /// </summary>
        /// <param name="pUIApplication"></param>
        /// <param name="strMessage"></param>
        /// <param name="pSelFilter"></param>
        /// <returns></returns>
        public static List<Element> PickElements(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null)
        {
            UIDocument pUIDoc = app.ActiveUIDocument;
            Selection pSelection = pUIDoc.Selection;
            List<Element> pElements = null;

            IList<Reference> pRefElements;
            try
            {
                pRefElements = null;
                //在activeDocument中获取用户选择的部件
                if (pSelFilter == null)
                {
                    // A cancel throws, and the method returns null. Otherwise every picked
                    // reference is resolved, and any that resolves to no element is dropped.
                    pRefElements = pSelection.PickObjects(ObjectType.Element, strMessage);
                }
                else
                {
                    pRefElements = pSelection.PickObjects(ObjectType.Element, pSelFilter, strMessage);
                }
                pElements = new List<Element>();
                foreach (Reference pRefElement in pRefElements)
                {
                    Element pElement = pUIDoc.Document.GetElement(pRefElement);
                    if (pElement != null)
                    {
                        pElements.Add(pElement);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return pElements;
        }

        /// <summary>
        /// 框选构件,返回构件列表
        /// </summary>
        /// <param name="app"></param>
        /// <param name="strMessage">提示</param>
        /// <param name="pSelFilter">限制对象</param>
        /// <returns></returns>
        public static List<Element> WindowSelectElement(this UIApplication app, string strMessage, ISelectionFilter pSelFilter = null)
        {
            // A null or empty prompt is replaced with a default message.
            if (string.IsNullOrEmpty(strMessage))
            {
                strMessage = "请框选你要选择的构件……";
            }
            var uidoc = app.ActiveUIDocument;
            var doc = uidoc.Document;
            Selection curSelection = uidoc.Selection;
            // 清除原有的临时集合，每次重新框选
            List<Element> list = new List<Element>();
            try
            {
                // Selects the elements inside the dragged rectangle, passing the filter when one
                // is given.
                list = pSelFilter == null ? curSelection.PickElementsByRectangle(strMessage).ToList() : curSelection.PickElementsByRectangle(pSelFilter, strMessage).ToList();
                // An empty rectangle starts the selection again by recursion. So a successful call
                // always returns a non-empty list.
                if (list.Count == 0)
                {
                    return WindowSelectElement(app, strMessage, pSelFilter);
                }
                return list;
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Esc raises OperationCanceledException, which is returned as null so callers can
                // tell a cancel apart from other failures.
                return null;
            }
            catch (Exception)
            {
                // Any other failure returns the list as it was before the pick, which is empty.
                return list;
            }
        }
        #endregion


        /// <summary>
        /// 更新模型
        /// </summary>
        /// <param name="uiApp"></param>
        /// <param name="autoJoin"></param>
        public static void UpdateModel(this UIApplication uiApp, bool autoJoin)
        {
            // Works on the active document. When autoJoin is true it joins elements automatically
            // first, then regenerates the document.
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Document doc = uiDoc.Document;

            //是否自动连接
            if (autoJoin)
            {
                //自动连接
                doc.AutoJoinElements();
            }

            //刷新
            doc.Regenerate();

            // The view is refreshed after regeneration, so the redraw shows the regenerated model.
            uiApp.ActiveUIDocument.RefreshActiveView();
        }
    }

}
