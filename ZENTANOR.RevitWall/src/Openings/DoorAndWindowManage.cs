/*
 * Places door or window instances into a wall of a Revit document, driven by the choices on a
 * DoorAndWindowForm. The public CreateDoorOrWindow either hands off to Revit's interactive
 * placement, or has the user pick a wall face. It then flattens the pick point and wall curve with
 * NewZ, resolves a family type with GetSymbol and decides where instances go: at the pick point or
 * grid-span midpoint, once per division segment of the whole wall, or once per segment of the
 * grid-bounded part of the wall. Openings already in the grid span are respaced and recentred, and
 * a last transaction flips each new instance to the wall's orientation.
 */
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitWall.Openings
{
    /// <summary>
    /// Holds the gap between openings in offset and the document access in wrapper; the picking,
    /// creation and respacing methods below all read these two fields.
    /// </summary>
    public class DoorAndWindowManage
    {
        /// <summary>
        /// 偏移量
        /// </summary>
        private double offset = 500;

        /// <summary>
        /// Gives access to the active document, the UI application and document, and the creation
        /// factory; every transaction and element query here goes through it.
        /// </summary>
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// Stores the wrapper and converts the 500 gap with ConvertToAPI exactly once, so later
        /// code can add offset directly to curve lengths and family widths without converting
        /// again.
        /// </summary>
        public DoorAndWindowManage(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            // Converting here rather than at each use means a second conversion elsewhere would
            // scale the gap twice.
            this.offset = this.offset.ConvertToAPI();
        }

        /// <summary>
        /// Returns true once the chosen placement mode has finished, and false when a pick, a
        /// transaction or a grid-view switch fails. Any exception in a stage rolls back that
        /// stage's open transaction and ends the call with false.
        /// </summary>
        public bool CreateDoorOrWindow(List<Family> doorList, TelementTypes openType, DoorAndWindowForm form)
        {
            // Filled from the picked wall's level and passed to each NewFamilyInstance call, so
            // new openings share the host's level.
            Level nowLevel = null;
            
            FamilySymbol symbol;
            try
            {
                // Point-selection mode skips the wall pick entirely; CreateDoorByPoint lets Revit
                // place the instance and only the sill height is adjusted afterwards.
                if (form.rdoSelectPoint.Checked)
                {
                    symbol = GetSymbol(form, doorList);
                    return CreateDoorByPoint(symbol, form.GetSillHeight());
                }
            }
            catch
            {
                return false;
            }

            Reference reference = null;
            Element host = null;
            XYZ tempPoint = null;
            // The face pick runs inside its own short transaction that is committed before any
            // creation work starts.
            Transaction tranPickObject = new Transaction(wrapper.Doc, "ZentanorPickObject");
            try
            {
                tranPickObject.Start();
                // Only walls pass the selection filter, so host is a wall whenever the pick
                // succeeds.
                reference = wrapper.UIApp.PickFaceReference("请选择要插入的墙", SelectionFilters.Wall);
                host = wrapper.Doc.GetElement(reference);
                tempPoint = reference.GlobalPoint;
                // The pick lies on a wall face at some height; dropping Z lets IsOnLine and the
                // grid intersection tests compare it with the flattened wall curve in one plane.
                if (tempPoint.Z != 0)
                {
                    tempPoint = tempPoint.NewZ();
                }
                nowLevel = host.GetLevel();
                tranPickObject.Commit();
            }
            catch
            {
                if (tranPickObject.HasStarted()) tranPickObject.RollBack();
                return false;
            }
            
            // wall and wallCurve are reused by every placement mode below, and wallCurve is
            // flattened for the same reason as the pick point.
            var wall = host as Wall;
            var wallCurve = (wall.Location as LocationCurve).Curve;
            if (wallCurve.StartPoint().Z != 0)
            {
                wallCurve = wallCurve.NewZ();
            }
            // A face pick lies beside the location line by up to half the wall thickness, so when
            // it is off the segment it is replaced by its foot on the wall curve before being used
            // as a placement point.
            if (!tempPoint.IsOnLine(wallCurve.StartPoint(), wallCurve.EndPoint()))
            {
                tempPoint = wallCurve.VerticalPoint(tempPoint);
                if (!tempPoint.Z.IsEqual(0))
                {
                    tempPoint = tempPoint.NewZ();
                }
            }

            // GetSymbol may duplicate a family type inside its own transaction, so it is called
            // here, before tranDoorList starts, rather than inside it.
            symbol = GetSymbol(form, doorList);

            // Collects every instance created in this call so the orientation pass after the main
            // transaction can flip each of them.
            List<FamilyInstance> allList = new List<FamilyInstance>();
            Transaction tranDoorList = new Transaction(wrapper.Doc, "CreateDoor");
            try
            {
                tranDoorList.Start();
                // Grid-span mode: find the pair of grid crossings around the pick point, place the
                // new opening there and respace the openings already in that span.
                if (form.rdoPoint.Checked)
                {
                    Curve tempCurve = wallCurve;
                    if (wallCurve.StartPoint().Z != 0)
                    {
                        tempCurve = tempCurve.NewZ();
                    }
                    // Keeps only grids whose curve meets the wall curve and is not parallel to it;
                    // the span search below works with these crossings only.
                    List<Grid> allGrid = wrapper.Doc.GetGrids(null, false);
                    allGrid.RemoveAll(delegate(Grid p)
                    {
                        return !(p.Curve.IsIntersection(tempCurve)) || p.Curve.IsParallel(tempCurve);
                    });
                    XYZ start = null;
                    XYZ end = null;
                    Arc arc = null;
                    Curve newCurve = null;
                    if (wallCurve.IsLine())
                    {
                        //获取直线的两端点距离最近轴网点
                        XYZ middle = tempPoint.NewZ();
                        // Splitting the wall at the pick point into two segments lets the nearest
                        // grid crossing be searched separately on each side.
                        var leftLine = wallCurve.StartPoint().CreateBound(middle);
                        var rightLine = middle.CreateBound(wallCurve.EndPoint());

                        var findLeftLineGrids = allGrid.FindAll(delegate(Grid p)
                        {
                            return p.Curve.IsIntersection(leftLine);
                        });
                        var findRightLineGrids = allGrid.FindAll(delegate(Grid p)
                        {
                            return p.Curve.IsIntersection(rightLine);
                        });

                        // Either value stays null when no filtered grid crosses that side's
                        // segment.
                        start = GetMinLengthGrid(findLeftLineGrids, leftLine, middle);
                        end = GetMinLengthGrid(findRightLineGrids, rightLine, middle);
                        //如果左侧线上没有轴网，获取右侧距中间线最近轴网的垂足
                        if (start == null && end != null) start = GetBasePoint(wallCurve, end, middle);
                        // GetBasePoint supplies the wall endpoint on the side without a grid, so a
                        // single grid crossing still yields a span that runs to the end of the
                        // wall.
                        if (end == null && start != null) end = GetBasePoint(wallCurve, start, middle);
                        if (start != null && end != null)
                        {
                            newCurve = start.CreateBound(end);
                        }
                    }
                    else
                    {
                        // For an arc the crossings are ordered along the curve, and start and end
                        // are set only for a sorted crossing that matches the pick point with
                        // IsEqual2; its previous and next crossings become the span, and a first
                        // or last crossing leaves one side null.
                        arc = wallCurve as Arc;
                        List<XYZ> allCross = GetAllCross(allGrid, wallCurve);
                        var sortPoints = wallCurve.SortPoints(allCross.ToArray());
                        for (int i = 0; i < sortPoints.Length; i++)
                        {
                            if (sortPoints[i].IsEqual2(tempPoint))
                            {
                                if (i != 0) start = sortPoints[i - 1];
                                if (i + 1 < sortPoints.Length) end = sortPoints[i + 1];
                            }
                        }
                        if (start != null && end != null)
                        {
                            XYZ middle = arc.MiddlePoint(start, end);
                            // The midpoint between the two crossings is passed so the new arc
                            // follows the wall's own arc and does not bend the other way.
                            newCurve = PubMethodR.NewArc(start, end, middle);
                        }
                    }
                    // When no span could be built on either branch, the whole wall curve is
                    // treated as the span.
                    if (newCurve == null) newCurve = wallCurve;

                    // isAll is true, so doors and windows of every category are counted in the
                    // span, not only the kind being placed.
                    var wallOnList = GetDoorOnWall(newCurve, true, openType);
                    if (wallOnList != null && wallOnList.Count > 0)
                    {
                        // Fit check worked through in millimetre terms: two 900 wide openings give
                        // 900 + 900 + 500 = 2300; a 6000 span leaves 3700, which is at least the
                        // requested 1000 width plus the 500 gap, so the opening is placed.
                        double width = this.GetDoorWidth(wallOnList, this.offset);
                        //检验门窗和门窗之间以及起始位置的距离是否满足当前条件
                        if (newCurve.Length - width >= form.GetWidth() + this.offset)
                        {
                            XYZ center = null;
                            if (newCurve.IsArc())
                            {
                                var arc1 = newCurve as Arc;
                                center = arc1.MiddlePoint();
                            }
                            else
                            {
                                var arc2 = newCurve as Autodesk.Revit.DB.Line;
                                center = arc2.MiddlePoint();
                            }
                            // The new instance goes at the pick point and is then added to
                            // wallOnList so the respacing below handles it together with the
                            // existing openings.
                            var item = CreateDoorOrWindow(symbol, form.GetSillHeight(), nowLevel, host, tempPoint);
                            wallOnList.Add(item);
                            allList.Add(item);
                            // Committing and restarting the same transaction puts the new instance
                            // in the document before OverWriteDoorLocation reads locations and
                            // moves elements.
                            tranDoorList.Commit();
                            tranDoorList.Start();
                            // center is the span's midpoint, so after respacing the group of
                            // openings sits around the middle of the grid span.
                            this.OverWriteDoorLocation(wallCurve, center, wallOnList, openType);
                        }
                        else
                        {
                            MessageShow.Show("当前轴网间不足以放入当前实例!");
                        }
                    }
                    else
                    {
                        // With no existing openings in the span, the single new instance is placed
                        // straight at the span midpoint and the pick point is not used.
                        XYZ center = null;
                        if (newCurve.IsArc())
                        {
                            var arc1 = newCurve as Arc;
                            center = arc1.MiddlePoint();
                        }
                        else
                        {
                            var arc2 = newCurve as Autodesk.Revit.DB.Line;
                            center = arc2.MiddlePoint();
                        }
                        var item = CreateDoorOrWindow(symbol, form.GetSillHeight(), nowLevel, host, center);
                        allList.Add(item);
                    }
                }
                else
                {
                    // A blank or non-numeric entry leaves length at 0; the value is passed to
                    // GetDividePoints as the division setting for the curve.
                    int length = 0;
                    string strLength = form.cboLength.Text;
                    if (!string.IsNullOrEmpty(strLength))
                    {
                        int.TryParse(strLength, out length);
                    }
                    // Whole-wall mode divides the full wall curve; grid mode first narrows the
                    // curve to the part between the grid crossings nearest the pick point.
                    if (form.rdoWall.Checked)
                    {
                        if(wall!=null)
                        allList = CreateDoorOrWindowByCurve(symbol, form.GetSillHeight(), nowLevel, host, length, wallCurve);
                    }
                    else if (form.rdoGrid.Checked)
                    {
                        // Grid mode needs a plan view and ends the call with false when
                        // GoToPlanView cannot switch to one.
                        if (!wrapper.Doc.GoToPlanView()) return false;

                        wallCurve = this.GetCurveByPoint(tempPoint, wallCurve);

                        if (wallCurve != null)
                        {
                            allList = CreateDoorOrWindowByCurve(symbol, form.GetSillHeight(), nowLevel, host, length, wallCurve);
                        }
                    }
                }
                // Creation is committed before the orientation pass, so the flips below work on
                // instances that are already in the document.
                tranDoorList.Commit();
            }
            catch
            {
                if (tranDoorList.HasStarted()) tranDoorList.RollBack();
                return false;
            }
            try
            {
                // The same Transaction object is started again for a second, separate undo step
                // that only flips facing.
                tranDoorList.Start();
                for (int i = 0; i < allList.Count; i++)
                {
                    var item = allList[i];
                    ChangeDoorOrientation(host, item);
                }
                tranDoorList.Commit();
            }
            catch
            {
                if (tranDoorList.HasStarted()) tranDoorList.RollBack();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重新计算墙的轴线
        /// </summary>
        /// <param name="point"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        private Curve GetCurveByPoint(XYZ point, Curve curve)
        {
            // Builds the section of the wall curve that runs from the nearest grid crossing or
            // wall end on one side of point to the nearest one on the other side. The result is a
            // line for a straight wall and an arc through point for a curved wall.
            XYZ start = null;
            XYZ end = null;
            XYZ middle = null;
            Arc arc = null;
            if (curve.IsArc())
            {
                arc = curve as Arc;
                // The arc is broken at point into two pieces, and GetCurve searches each piece
                // separately for the closest bound on that side.
                var item = arc.BreakArcByPoint(point);
                start = this.GetCurve(point, item[0]);
                end = this.GetCurve(point, item[1]);
                double startAngle;
                double endAngel;
                arc.GetArcAngle(out startAngle, out endAngel);
                //半径从当前点分割
                return start.NewArc(end, point);
            }
            else
            {
                Autodesk.Revit.DB.Line wallLine = curve as Autodesk.Revit.DB.Line;
                // CreateBound throws for a zero-length or too-short segment, for example when
                // point lies on the wall's start, so the catch falls back to the wall endpoint
                // itself.
                try
                {
                    Curve leftLine = wallLine.StartPoint().CreateBound(point);
                    start = this.GetCurve(point, leftLine);
                }
                catch
                {
                    start = wallLine.StartPoint();
                }
                try
                {
                    // The right-hand segment runs from the wall end to point, so GetCurve returns
                    // the closest bound on that side.
                    Curve rightLine = wallLine.EndPoint().CreateBound(point);
                    end = this.GetCurve(point, rightLine);
                }
                catch
                {
                    end = wallLine.EndPoint();
                }
                return start.CreateBound(end);
            }
        }

        /// <summary>
        /// 重新获取当前点最近的轴网点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        private XYZ GetCurve(XYZ point, Curve curve)
        {
            // Returns the crossing of a grid with curve that is closest to point, where the
            // curve's own endpoints also count as candidates; with no grid crossing it returns
            // whichever endpoint is not point itself.
            Dictionary<double, XYZ> lenAndPoint = new Dictionary<double, XYZ>();
            var allGrid = wrapper.Doc.GetGrids(null, false);
            List<double> allLen = new List<double>();
            // Grids lying along the curve are dropped because they touch it along a length and
            // have no single crossing point.
            allGrid.RemoveAll(delegate(Grid p)
            {
                return p.Curve.IsOnLine(curve);
            });
            foreach (Grid grid in allGrid)
            {
                var intersectionPoint = grid.Curve.GetIntersection(curve);
                if (intersectionPoint != null)
                {
                    double length = point.FindDistance2(intersectionPoint);
                    // Distances serve as dictionary keys, so a distance within tolerance of one
                    // already stored is skipped; this keeps Add from throwing on a duplicate key
                    // and keeps one point per distance.
                    var lens = allLen.FindAll(delegate(double p)
                    {
                        return p.IsEqual(length);
                    });
                    if (lens.Count <= 0)
                    {
                        lenAndPoint.Add(length, intersectionPoint);
                        allLen.Add(length);
                    }
                }
            }
            //如果线上没有轴网点，则判断线的端点
            XYZ start = curve.StartPoint();
            XYZ end = curve.EndPoint();
            if (lenAndPoint.Count > 0)
            {
                //不排除直线两端点正好在轴网上
                if (!start.IsEqual2(point))
                {
                    // An endpoint that coincides with point is left out, so it cannot win with a
                    // distance of zero.
                    var len = start.FindDistance2(point);
                    var lens = allLen.FindAll(delegate(double p)
                    {
                        return p.IsEqual(len);
                    });
                    if (lens.Count <= 0)
                    {
                        allLen.Add(len);
                        lenAndPoint.Add(len, start);
                    }
                }
                if (!end.IsEqual2(point))
                {
                    var len = end.FindDistance2(point);
                    var lens = allLen.FindAll(delegate(double p)
                    {
                        return p.IsEqual(len);
                    });
                    if (lens.Count <= 0)
                    {
                        allLen.Add(len);
                        lenAndPoint.Add(len, end);
                    }
                }
                // Worked example: point at 5 on a segment from 0 to 5 with grids crossing at 2 and
                // 3.5 gives distances 3 and 1.5, plus 5 for the endpoint at 0; after sorting, 1.5
                // comes first and the crossing at 3.5 is returned.
                allLen = lenAndPoint.Keys.ToList();
                allLen.Sort();
                return lenAndPoint[allLen[0]];
            }
            else
            {
                if (!start.IsEqual2(point))
                {
                    return start;
                }
                else
                {
                    return end;
                }
            }
        }

        /// <summary>
        /// 获取当前门窗族类型
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private FamilySymbol GetSymbol(DoorAndWindowForm form, List<Family> doorList)
        {
            // The type name is built from the form's width and height, converted back from API
            // units, so a type created earlier for the same size is found again by name and not
            // duplicated.
            string symbolName = string.Format("{0} × {1} mm", form.GetWidth().ConvertFromAPI(), form.GetHeight().ConvertFromAPI());
            string selValue = form.cboDoor.SelectedValue.ToString();
            // The family comes from the combo box's selected value, read as an integer element id;
            // the doorList argument is not used in this lookup.
            ElementId id = new ElementId(System.Convert.ToInt32(selValue));
            Family family = wrapper.Doc.GetElement(id) as Family;
            FamilySymbol[] allType = family.Symbols.GetArraryT<FamilySymbol>();
            List<FamilySymbol> allTypes = new List<FamilySymbol>();
            allTypes.AddRange(allType);
            FamilySymbol symbol = null;
            if (allTypes != null && allTypes.Count > 0)
            {
                List<FamilySymbol> list = allTypes.FindAll(delegate(FamilySymbol p)
                {
                    return p.Name.Equals(symbolName);
                });
                if (list.Count > 0)
                {
                    symbol = list[0];
                }
                else
                {
                    // symbol is set to the family's first type before duplicating, so that is the
                    // type returned when DuplicateT throws.
                    symbol = allTypes[0];
                    Transaction tran = new Transaction(wrapper.Doc, "ZentanorCopyFamilySymbol");
                    try
                    {
                        tran.Start();
                        // The first type is copied under the new name and its width and height are
                        // set from the form, all inside this method's own transaction.
                        symbol = allTypes[0].DuplicateT<FamilySymbol>(symbolName);
                        symbol.SetParameter(BuiltInParameter.FAMILY_WIDTH_PARAM, form.GetWidth());  //窗体宽度
                        symbol.SetParameter(BuiltInParameter.FAMILY_HEIGHT_PARAM, form.GetHeight());//窗体高度
                        tran.Commit();
                        // The form is told about the new type only after the commit has succeeded.
                        form.OverLoad(symbol);
                    }
                    catch
                    {
                        if (tran.HasStarted())
                        {
                            tran.RollBack();
                        }
                    }
                }
            }
            return symbol;
        }

        /// <summary>
        /// 获取当前初始点
        /// </summary>
        /// <param name="curve">当前墙的轴线</param>
        /// <param name="end">结束点</param>
        /// <param name="tempPoint">当前临时点</param>
        /// <returns></returns>
        private XYZ GetBasePoint(Curve curve, XYZ end, XYZ tempPoint)
        {
            // Returns the curve endpoint that lies on the opposite side of tempPoint from the
            // found grid point end, or null when neither endpoint is in line with that direction.
            // Example: wall from (0,0) to (10,0), tempPoint (4,0), end (7,0): the direction from
            // end to tempPoint is (-1,0), matching the direction from tempPoint to the start, so
            // (0,0) is returned.
            XYZ result = null;
            XYZ lengthVector = tempPoint.Subtract(end).Normalize();
            XYZ value = curve.StartPoint().Subtract(tempPoint).Normalize();
            if (lengthVector.IsEqual2(value))
            {
                result = curve.StartPoint();
            }
            value = curve.EndPoint().Subtract(tempPoint).Normalize();
            if (lengthVector.IsEqual2(value))
            {
                result = curve.EndPoint();
            }
            return result;
        }

        /// <summary>
        /// 判断点是否在线上(doubleExtend中已存在，为了后续UI已经跨项目，重新定义)
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool IsOnLine(Curve curve, XYZ point)
        {
            // Tests point against the bounded segment, not the infinite line: after the
            // collinearity check the point must lie between the endpoints by X, or by Y when the
            // segment is vertical and its X values are equal. Arcs always return false here.
            bool isOnLine = false;
            if (curve.IsLine())
            {
                if (point.IsOnLine(curve.StartPoint(), curve.EndPoint()))
                {
                    // A vertical segment has no X range to test, so the Y range is used instead.
                    if (curve.StartPoint().X.IsEqual(curve.EndPoint().X))
                    {
                        if ((curve.StartPoint().Y >= point.Y && curve.EndPoint().Y <= point.Y) ||
                            (curve.StartPoint().Y <= point.Y && curve.EndPoint().Y >= point.Y))
                        {
                            isOnLine = true;
                        }
                    }
                    else
                    {
                        if ((curve.StartPoint().X >= point.X && curve.EndPoint().X <= point.X) ||
                            (curve.StartPoint().X <= point.X && curve.EndPoint().X >= point.X))
                        {
                            isOnLine = true;
                        }
                    }
                }
            }
            return isOnLine;
        }

        /// <summary>
        /// 原有门窗位置的重新处理
        /// </summary>
        /// <param name="curve">当前墙的轴线</param>
        /// <param name="center">中心点</param>
        /// <param name="list">当前族门列表</param>
        private void OverWriteDoorLocation(Curve curve, XYZ center, List<FamilyInstance> list, TelementTypes openType)
        {
            // Respaces the openings along a straight wall and then shifts them all together so the
            // group is centred on center; arc walls are left untouched.
            if (curve.IsLine())
            {
                if (list == null)
                {
                    list = GetDoorOnWall(curve, true, openType);
                }
                // OrderByDoorOrWindow first moves the openings so that neighbours are exactly
                // their half widths plus offset apart; the whole group is then shifted as one
                // piece.
                OrderByDoorOrWindow(list, curve);
                double totalLength = GetDoorWidth(list, this.offset);
                XYZ start;
                FamilyInstance door;
                // The opening farthest from center is taken as one end of the group, and the shift
                // is measured from it.
                GetMaxLengthDoor(center, list, out start, out door);
                XYZ lengthVector = center.Subtract(start).Normalize();
                // Example: center at 0 and the farthest 900 wide opening at -3000 in a group 2300
                // long: length = 1150 - 450 = 700, so value1 = -2300, its distance to center is
                // 2300, and each opening moves +2300 along lengthVector, putting that opening at
                // -700 with the group spanning -1150 to 1150.
                double length = totalLength / 2 - door.Symbol.GetParameterDouble(BuiltInParameter.FAMILY_WIDTH_PARAM) / 2;
                XYZ value1 = start + lengthVector * length;
                PointDistanceInfo disInfo = value1.DistanceInfoTo(center);
                double _length = disInfo.Distance;
                foreach (FamilyInstance item in list)
                {
                    ElementTransformUtils.MoveElement(wrapper.Doc, item.Id, lengthVector * _length);
                }
            }
        }

        /// <summary>
        /// 根据当前方向重新排列门列表
        /// </summary>
        /// <param name="list"></param>
        /// <param name="curve"></param>
        private void OrderByDoorOrWindow(List<FamilyInstance> list, Curve curve)
        {
            // Openings are grouped by flattened location point, so several instances at the same
            // point move together; instances without a LocationPoint are ignored.
            List<XYZ> keys = new List<XYZ>();
            Dictionary<XYZ, List<ElementId>> pointAndId = new Dictionary<XYZ, List<ElementId>>();
            foreach (FamilyInstance item in list)
            {
                LocationPoint location = item.Location as LocationPoint;
                if (location != null)
                {
                    XYZ temp = location.Point;
                    if (!temp.Z.IsEqual(0)) temp = temp.NewZ();
                    keys.Add(temp);
                    if (pointAndId.ContainsKey(temp))
                    {
                        pointAndId[temp].Add(item.Id);
                    }
                    else
                    {
                        pointAndId.Add(temp, new List<ElementId>() { item.Id });
                    }
                }
            }
            if (curve.IsLine())
            {
                Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
                // Sorting the points along the line makes neighbours in keys adjacent on the wall,
                // which the pairwise spacing below depends on.
                var sortPoints = line.SortPoints(pointAndId.Keys.ToArray());
                keys = sortPoints.ToList();
                Dictionary<XYZ, XYZ> newPoint = new Dictionary<XYZ, XYZ>();
                //计算每两个元素之间的距离
                for (int i = 0; i < keys.Count; i++)
                {
                    if (i + 1 < keys.Count)
                    {
                        XYZ start = keys[i];
                        XYZ end = keys[i + 1];
                        // Only the first instance at each point supplies the width used for
                        // spacing.
                        ElementId id1 = pointAndId[start][0];
                        // When the previous point has already been given a new position, spacing
                        // is measured from that new position, so shifts carry on down the row.
                        if (newPoint.ContainsKey(start))
                        {
                            start = newPoint[start];
                        }
                        FamilyInstance door1 = wrapper.Doc.GetElement(id1) as FamilyInstance;
                        ElementId id2 = pointAndId[end][0];
                        FamilyInstance door2 = wrapper.Doc.GetElement(id2) as FamilyInstance;
                        XYZ lengthPoint = end.Subtract(keys[i]).Normalize();
                        // Example: openings at 0 (width 900) and 3000 (width 1200) with an offset
                        // of 500 give (900 + 1200) / 2 + 500 = 1550, so the second point's target
                        // is 1550 and it will be moved by -1450.
                        double length = ((door1.Symbol.GetParameterDouble(BuiltInParameter.FAMILY_WIDTH_PARAM) + door2.Symbol.GetParameterDouble(BuiltInParameter.FAMILY_WIDTH_PARAM)) / 2d + offset);
                        XYZ value1 = start + lengthPoint * length;
                        // A point already at its target gets no entry and is not moved.
                        if (!value1.IsEqual2(end))
                        {
                            newPoint.Add(end, value1);
                        }
                    }
                }
                if (newPoint.Count > 0)
                {
                    foreach (XYZ item in newPoint.Keys)
                    {
                        if (pointAndId.ContainsKey(item))
                        {
                            List<ElementId> newList = pointAndId[item];
                            if (newList != null && newList.Count > 0)
                            {
                                // Every instance grouped at the old point is moved by the full
                                // vector from its old position to its target.
                                var newLength = newPoint[item].Subtract(item).Normalize();
                                var _length = newPoint[item].DistanceInfoTo(item).Distance;
                                foreach (ElementId item1 in newList)
                                {
                                    ElementTransformUtils.MoveElement(wrapper.Doc, item1, newLength * _length);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取与当前点距离最远的门
        /// </summary>
        /// <param name="center"></param>
        /// <param name="list"></param>
        /// <param name="farnessPoint"></param>
        /// <param name="door"></param>
        private static void GetMaxLengthDoor(XYZ center, List<FamilyInstance> list, out XYZ farnessPoint, out FamilyInstance door)
        {
            // Finds the opening whose flattened location is farthest from center and returns both
            // that point and the instance; both outputs stay null when no instance has a
            // LocationPoint.
            farnessPoint = null;
            door = null;
            double length = 0d;
            foreach (FamilyInstance item in list)
            {
                LocationPoint location = item.Location as LocationPoint;
                if (location != null)
                {
                    XYZ temp = location.Point;
                    if (!temp.Z.IsEqual(0)) temp = temp.NewZ();
                    PointDistanceInfo disInfo = temp.DistanceInfoTo(center);
                    // The first located instance fills the outputs unconditionally, and later
                    // instances replace it only when strictly farther, so on equal distances the
                    // earliest one in the list is kept.
                    if (farnessPoint == null)
                    {
                        length = disInfo.Distance;
                        farnessPoint = temp;
                        door = item;
                    }
                    else
                    {
                        if (length < disInfo.Distance)
                        {
                            length = disInfo.Distance;
                            farnessPoint = temp;
                            door = item;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取当前墙族列表总长度
        /// </summary>
        /// <param name="list"></param>
        /// <param name="_offset"></param>
        /// <returns></returns>
        private double GetDoorWidth(List<FamilyInstance> list, double _offset)
        {
            // The total length is every type width plus one gap between each pair of neighbours; a
            // single opening adds no gap, for example widths 900 and 1200 with a gap of 500 give
            // 2600.
            double result = (list.Count - 1) * _offset;
            foreach (FamilyInstance item in list)
            {
                result += item.Symbol.GetParameterDouble(BuiltInParameter.FAMILY_WIDTH_PARAM);
            }
            return result;
        }

        /// <summary>
        /// 获取当前墙上所有门或者窗
        /// </summary>
        /// <param name="wallCurve"></param>
        /// <returns></returns>
        private List<FamilyInstance> GetDoorOnWall(Curve wallCurve, TelementTypes type)
        {
            // Passes isAll as false, so only the category matching type is returned.
            return GetDoorOnWall(wallCurve, false, type);
        }

        /// <summary>
        /// 获取当前墙上所有门或者窗
        /// </summary>
        /// <param name="wallCurve"></param>
        /// <param name="isAll">是否获取所有的门或者窗，默认只获取当前选定类型的门或者窗</param>
        /// <returns></returns>
        private List<FamilyInstance> GetDoorOnWall(Curve wallCurve, bool isAll, TelementTypes type)
        {
            // Collects door or window instances whose flattened location lies on wallCurve. With
            // isAll false it keeps only the category named for the requested type, and with isAll
            // true it keeps anything IsDoorWindow accepts.
            List<FamilyInstance> list = new List<FamilyInstance>();
            // The category names are matched exactly against Category.Name, so they must equal the
            // document's door and window category names.
            string deleteName = "门";
            if (type == TelementTypes.Window)
            {
                deleteName = "窗";
            }
            var famList = wrapper.Doc.FilterElements<FamilyInstance>();
            if (!isAll) famList.RemoveAll(delegate(FamilyInstance p)
            {
                return !p.Category.Name.Equals(deleteName);
            });
            else
            {
                famList = famList.FindAll(p => p.IsDoorWindow());
            }
            foreach (FamilyInstance item in famList)
            {
                LocationPoint location = item.Location as LocationPoint;
                if (location != null)
                {
                    XYZ temp = location.Point;
                    if (!temp.Z.IsEqual(0)) temp = temp.NewZ();
                    if (wallCurve.IsArc())
                    {
                        var arc = wallCurve as Arc;
                        var verticalPoint = arc.VerticalPoint(temp);
                        // On an arc an instance is kept when its foot point equals its own
                        // location, or when no foot point is found.
                        if (verticalPoint == null || verticalPoint.IsEqual2(temp))
                        {
                            list.Add(item);
                        }
                    }
                    else if (this.IsOnLine(wallCurve, temp))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取指定轴线中距离线上指定点的最近点
        /// </summary>
        /// <param name="allGrid"></param>
        /// <param name="curve"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private XYZ GetMinLengthGrid(List<Grid> allGrid, Curve curve, XYZ point)
        {
            // Returns the grid crossing on curve that is nearest to point, or null when no grid is
            // given. A length of 0 marks "not yet set", so the first grid's crossing is always
            // taken and later ones replace it only when strictly closer.
            XYZ result = null;
            double length = 0d;
            Curve tempCurve = curve;
            if (curve.StartPoint().Z != 0) tempCurve = tempCurve.NewZ();
            foreach (Grid item in allGrid)
            {
                var centerPoint = item.Curve.GetIntersection(tempCurve);
                var center = point.DistanceInfoTo(centerPoint);
                if (length == 0)
                {
                    length = center.Distance;
                    result = centerPoint;
                }
                else
                {
                    if (center.Distance < length)
                    {
                        length = center.Distance;
                        result = centerPoint;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取轴网上 轴网与墙相交的所有的点
        /// </summary>
        /// <param name="allGrid"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        private List<XYZ> GetAllCross(List<Grid> allGrid, Curve curve)
        {
            // Returns one crossing point per grid that intersects curve, in grid list order;
            // callers sort the points themselves where order matters.
            List<XYZ> points = new List<XYZ>();
            foreach (Grid item in allGrid)
            {
                if (item.Curve.IsIntersection(curve))
                {
                    XYZ temp = item.Curve.GetIntersection(curve);
                    points.Add(temp);
                }
            }
            return points;
        }

        /// <summary>
        /// 根据点创建门
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="sillHeight"></param>
        private bool CreateDoorByPoint(FamilySymbol symbol, double sillHeight)
        {
            // Snapshots the instances of this type before Revit's interactive placement and again
            // afterwards; the difference is what the user placed.
            var allFamily = GetFamilySymbolBySymbol(symbol);
            wrapper.UIDoc.PromptForFamilyInstancePlacement(symbol);
            var fi = GetFamilySymbolBySymbol(symbol);
            // Equal counts before and after mean nothing was placed, and the method returns false.
            if (allFamily != null && fi != null && allFamily.Count != fi.Count)
            {
                // Removes the instances that already existed, leaving only the new ones for the
                // sill height change.
                fi.RemoveAll(p => allFamily.Exists(e => e.Id.Equals(p.Id)));
                if (fi.Count > 0)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "ZentanorChangeSillHeightList");
                    try
                    {
                        tran.Start();
                        // Here the form's sill height is applied as given, without adding the
                        // wall's base offset as the single-instance creation does.
                        ChangeSillHeight(sillHeight, fi);
                        tran.Commit();
                    }
                    catch
                    {
                        if (tran.HasStarted())
                        {
                            tran.RollBack();
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits curve at the points from GetDividePoints, places one instance at the midpoint of
        /// each piece between consecutive points and returns them; it returns null when the split
        /// yields no piece.
        /// </summary>
        private List<FamilyInstance> CreateDoorOrWindowByCurve(FamilySymbol symbol, double sillHeight, Level nowLevel, Element host, int length, Curve curve)
        {
            List<FamilyInstance> allList = null;
            bool isLine = true;
            Arc arc = null;
            if (curve.IsArc())
            {
                isLine = false;
                arc = curve as Arc;
            }
            XYZ[] divideXYZs = curve.GetDividePoints(length);
            List<Curve> curves = new List<Curve>();
            for (int i = 0; i < divideXYZs.Length; i++)
            {
                Curve newCurve = null;
                if (i + 1 < divideXYZs.Length)
                {
                    if (isLine)
                    {
                        newCurve = divideXYZs[i].CreateBound(divideXYZs[i + 1]);
                    }
                    else
                    {
                        // For an arc each piece is rebuilt through its own midpoint, so it follows
                        // the wall arc between the two division points.
                        XYZ middle = arc.MiddlePoint(divideXYZs[i], divideXYZs[i + 1]);
                        newCurve = PubMethodR.NewArc(divideXYZs[i], divideXYZs[i + 1], middle);
                    }
                    if (newCurve != null)
                    {
                        curves.Add(newCurve);
                    }
                }
            }
            List<XYZ> newList = new List<XYZ>();
            foreach (Curve item in curves)
            {
                XYZ center = null;
                if (isLine)
                {
                    Autodesk.Revit.DB.Line temp = item as Autodesk.Revit.DB.Line;
                    center = temp.MiddlePoint();
                }
                else
                {
                    Arc temp = item as Arc;
                    center = temp.MiddlePoint(item.StartPoint(), item.EndPoint());
                }
                if (center != null)
                {
                    newList.Add(center);
                }
            }
            if (newList.Count > 0)
            {
                allList = CreateDoorOrWindow(symbol, sillHeight, nowLevel, host, newList);
            }
            return allList;
        }

        /// <summary>
        /// Creates one hosted, non-structural instance at point on the given level and sets its
        /// sill height to the wall's base offset plus the requested sill height. Example: a base
        /// offset of 300 and a sill of 900 give 1200, which ChangeSillHeight converts with
        /// ConvertToAPI.
        /// </summary>
        private FamilyInstance CreateDoorOrWindow(FamilySymbol symbol, double sillHeight, Level nowLevel, Element host, XYZ point)
        {
            FamilyInstance item = wrapper.DocCreater.NewFamilyInstance(point, symbol, host, nowLevel, StructuralType.NonStructural);
            Wall wall = host as Wall;
            XYZ value = wall.Orientation;
            // The base offset is converted out of API units first because ChangeSillHeight
            // converts its argument back.
            double clear = wall.GetBaseOffset().ConvertFromAPI() + sillHeight;
            this.ChangeSillHeight(clear, item);
            return item;
        }

        /// <summary>
        /// Calls the single-point overload for each point in order, so the result has one instance
        /// per point in the same order.
        /// </summary>
        private List<FamilyInstance> CreateDoorOrWindow(FamilySymbol symbol, double sillHeight, Level nowLevel, Element host, List<XYZ> points)
        {
            List<FamilyInstance> result = new List<FamilyInstance>();
            foreach (XYZ point in points)
            {
                var item = CreateDoorOrWindow(symbol, sillHeight, nowLevel, host, point);
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Sets the instance sill height parameter on each instance; the value is taken in form
        /// units and converted with ConvertToAPI, and a null or empty list changes nothing.
        /// </summary>
        private void ChangeSillHeight(double sillHeight, List<FamilyInstance> allList)
        {
            if (allList != null && allList.Count > 0)
            {
                foreach (FamilyInstance item in allList)
                {
                    item.SetParameter(Autodesk.Revit.DB.BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, sillHeight.ConvertToAPI()); //窗台高度
                }
            }
        }

        /// <summary>
        /// Wraps one instance in a list so single and multiple updates share one code path.
        /// </summary>
        private void ChangeSillHeight(double sillHeight, FamilyInstance instance)
        {
            List<FamilyInstance> allList = new List<FamilyInstance>() { instance };
            ChangeSillHeight(sillHeight, allList);
        }

        /// <summary>
        /// 获取当前实例族
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private List<FamilyInstance> GetFamilySymbolBySymbol(FamilySymbol symbol)
        {
            // Matches instances by type name and family name rather than by element id, so the
            // before and after snapshots in CreateDoorByPoint compare the same set of types.
            List<FamilyInstance> result = wrapper.Doc.FilterElements<FamilyInstance>();
            result.RemoveAll(delegate(FamilyInstance p)
            {
                return !p.Symbol.Name.Equals(symbol.Name) || !p.Symbol.Family.Name.Equals(symbol.Family.Name);
            });
            return result;
        }

        /// <summary>
        /// 门翻转操作
        /// </summary>
        /// <param name="host"></param>
        /// <param name="door"></param>
        private void ChangeDoorOrientation(Element host, FamilyInstance door)
        {
            // flipFacing turns the instance to the opposite side, so it is called only when
            // FacingOrientation differs from the wall's Orientation, which leaves every processed
            // instance facing the same way as its host wall.
            Wall wall = host as Wall;
            XYZ value = wall.Orientation;
            //按墙的方向翻转门
            if (!door.FacingOrientation.IsEqual(value))
            {
                door.flipFacing();
            }
        }
    }
}
