/*
 * Moves selected walls sideways toward a point the user picks. Execute asks through PickForm
 * whether to pick one wall or window-select several. It then shows WallOffSetForm for the offset
 * settings, re-activates the window behind handle, and picks the target point. The picked point is
 * kept in the shared field that MoveArcWall and MoveLineWall read, so it must be set before either
 * runs. Each wall's location curve is replaced by a shifted copy inside one transaction,
 * optionally moved a further half wall width in or out.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitWall.WallModify;


namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 移动外墙（根据边线距离）
    /// </summary>
    public class WallOffSetOper
    {
        private ExternalDataWrapper wrapper;
        private IntPtr handle;
        private XYZ point;
        public WallOffSetOper(ExternalDataWrapper wrapper, IntPtr handle)
        {
            this.wrapper = wrapper;
            this.handle = handle;
        }
        /// <summary>
        /// 执行操作
        /// </summary>
        /// <returns></returns>
        public Result Execute()
        {
            PickForm form = new PickForm();
            if (form.ShowDialog() != DialogResult.OK)
            {
                return Result.Cancelled;
            }

            List<Element> list = new List<Element>();
            // Repeats until at least one wall is obtained: an empty or null window selection asks
            // again, while cancelling a single pick returns Cancelled.
            while (list == null || list.Count == 0)
            {
                switch (form.CreateStyle)
                {
                    case CreateStyles.Point:
                        Element element = wrapper.UIApp.PickElement("请点选墙：", SelectionFilters.Wall, ObjectType.Element);
                        if (element == null)
                        {
                            return Result.Cancelled;
                        }
                        list.Add(element);
                        break;
                    case CreateStyles.WindowSelection:
                        list = wrapper.UIApp.WindowSelectElement("请框选要移动的墙", SelectionFilters.Wall);
                        break;
                }
            }
            // The result of the follow-up call is not passed on; once walls are selected,
            // Succeeded is returned.
            Execute(list);
            return Result.Succeeded;
        }
        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="elementList"></param>
        /// <returns></returns>
        public Result Execute(List<Element> elementList)
        {
            WallOffSetForm form = new WallOffSetForm();
            form.ShowDialog();
            // A disposed dialog yields Failed. A dialog hidden when ShowDialog returns leads on to
            // the move. Otherwise nothing changes and Succeeded is returned.
            if (form.IsDisposed) return Result.Failed;
            if (!form.Visible)
            {
                // Makes the window behind handle active and enabled again before the point pick
                // that follows.
                Win32APIMethod.SetActiveWindow(new HandleRef(null, handle));
                Win32APIMethod.EnableWindow(new HandleRef(null, handle), true);
                return Execute(elementList, form);
            }
            else
            {
                return Result.Succeeded;
            }
        }

        /// <summary>
        /// 移动墙
        /// </summary>
        /// <param name="elementList"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        private Result Execute(List<Element> elementList, WallOffSetForm form)
        {
            // With ByDistance the pick only gives a direction and the form's distance sets how
            // far; without it the pick sets both.
            if (!form.ByDistance)
            {
                point = wrapper.UIApp.PickPointT("请点击偏移位置");
            }
            else
            {
                point = wrapper.UIApp.PickPointT("请点击偏移方向");
            }
            if (point == null)
            {
                return Result.Cancelled;
            }
            // A cancelled pick returns before this, so no transaction is opened; otherwise all
            // walls are moved and committed together.
            Transaction trans = new Transaction(wrapper.Doc, "MoveWall");
            trans.Start();
            foreach (var item in elementList)
            {
                Wall wall = item as Wall;
                Autodesk.Revit.DB.Curve wallCurve = wall.Location.GetCurve();
                wallCurve.StartPoint();
                // Arc walls go to MoveArcWall, and every other location curve is treated as a
                // line.
                if (wallCurve is Arc)
                {
                    MoveArcWall(item, form);
                }
                else
                {
                    MoveLineWall(item, form);
                }
            }
            trans.Commit();
            form.SaveFormData();
            form.Close();
            return Result.Succeeded;
        }
        /// <summary>
        /// 移动圆弧墙
        /// </summary>
        /// <param name="element"></param>
        /// <param name="form"></param>
        private void MoveArcWall(Element element, WallOffSetForm form)
        {
            Wall wall = element as Wall;
            LocationCurve lc = wall.Location as LocationCurve;
            Arc arc = lc.Curve as Arc;
            double width = wall.WallType.GetParameterDouble(BuiltInParameter.WALL_ATTR_WIDTH_PARAM) / 2;
            // The offset runs from the arc's middle point to the pick, so without ByDistance the
            // arc is translated, keeping its radius. For example, middle (0,0,0) and pick (3,4,0)
            // move every point by (3,4,0).
            XYZ pt2 = point.Subtract(arc.MiddlePoint());//判断点击距离

            var vector = pt2.Normalize();//向量化
            var start = arc.StartPoint() + pt2;
            var mid = arc.MiddlePoint() + pt2;
            var end = arc.EndPoint() + pt2;
            // Keeps the direction but replaces the length: a converted distance d moves each point
            // by (0.6,0.8,0)*d in the example above.
            if (form.ByDistance)
            {
                start = arc.StartPoint() + vector * form.Distance.ConvertToAPI();
                end = arc.EndPoint() + vector * form.Distance.ConvertToAPI();
                mid = arc.MiddlePoint() + vector * form.Distance.ConvertToAPI();
            }

            Arc inside = PubMethodR.NewArc(start, end, mid);//绘制出内侧偏移圆弧
            // Out and In rebuild a concentric arc with the radius grown or shrunk by half the wall
            // width, so radius 5 with half width 0.1 gives 5.1 or 4.9; any other value keeps the
            // translated arc.
            switch (form.i)
            {
                case wLoction.Out:
                    start = inside.StartUnitVector() * (inside.Radius + width) + inside.Center;
                    end = inside.EndUnitVector() * (inside.Radius + width) + inside.Center;
                    mid = inside.MiddleUnitVector() * (inside.Radius + width) + inside.Center;
                    lc.Curve = PubMethodR.NewArc(start, end, mid);
                    break;
                case wLoction.In:
                    start = inside.StartUnitVector() * (inside.Radius - width) + inside.Center;
                    end = inside.EndUnitVector() * (inside.Radius - width) + inside.Center;
                    mid = inside.MiddleUnitVector() * (inside.Radius - width) + inside.Center;
                    lc.Curve = PubMethodR.NewArc(start, end, mid);
                    break;
                default:
                    lc.Curve = inside;
                    break;
            }
        }

        /// <summary>
        /// 移动直线墙
        /// </summary>
        /// <param name="element"></param>
        /// <param name="form"></param>
        private void MoveLineWall(Element element, WallOffSetForm form)
        {
            Wall wall = element as Wall;
            LocationCurve lc = wall.Location as LocationCurve;
            Line line = lc.Curve as Line;
            // The offset vector runs from VerticalPoint's result, set to the pick's height, to the
            // pick; its length is the default move distance.
            var vPoint = line.VerticalPoint(point).NewZ(point.Z);
            XYZ pt2 = point.Subtract(vPoint);//判断方向
            var normPt2 = pt2.Normalize();//向量化
            double width = wall.WallType.GetParameterDouble(BuiltInParameter.WALL_ATTR_WIDTH_PARAM) / 2;

            double distance = pt2.GetLength();
            // Math.Abs keeps the move on the picked side even when a negative distance is entered.
            if (form.ByDistance) distance = Math.Abs(form.Distance.ConvertToAPI());
            var start = normPt2 * distance + line.StartPoint();
            var end = normPt2 * distance + line.EndPoint();
            // fx flips the half-width step when the move opposes wall.Orientation, so In and Out
            // follow the orientation. With distance 2 and half width 0.1, In gives 1.9 along the
            // orientation but 2.1 against it.
            int fx = 1;
            if (normPt2.IsOppositeDirection(wall.Orientation))
                fx = -1;
            switch (form.i)
            {
                case wLoction.In:
                    start = normPt2 * (distance - width * fx) + line.StartPoint();
                    end = normPt2 * (distance - width * fx) + line.EndPoint();
                    break;
                case wLoction.Out:
                    start = normPt2 * (distance + width * fx) + line.StartPoint();
                    end = normPt2 * (distance + width * fx) + line.EndPoint();
                    break;
            }
            lc.Curve = PubMethodR.CreateBound(start, end);
        }
    }
}
