/*
 * Builds and edits Revit grid annotation: it lazily loads grid head family symbols, caches angular
 * and arc-length dimension types, and places linear dimensions across a group of parallel or
 * concentric grids measured along a crossing grid. GetTransectGrid (straight grids) or
 * GetTransectGrid2 (arc grids) picks the crossing grid and a per-grid list of which end is the
 * labelled one, and CreateDimensionByGrid consumes both to adjust grid heads and place a per-bay
 * chain plus an overall dimension. SubareaGrid prefixes grid names inside its own transaction.
 * GetDimension, CreateDimension and CreateDim work as a sequence: snapshot the active view's
 * dimensions, rewrite their references when a grid is replaced, then recreate them and delete the
 * originals. All state is shared through Wrapper, and the modifying methods other than SubareaGrid
 * open no transaction, so callers must already hold one, as Revit requires for any change.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.Linq;
using System.IO;
using System;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 轴网
    /// </summary>
    public class GridUtil
    {
        /// <summary>
        /// 标头长度
        /// </summary>
        const double LengthOne = 700;

        /// <summary>
        /// Offset in the same units as LengthOne, converted with ConvertToAPI before use;
        /// CreateDimensionByGrid ends the per-bay dimension line this far in from a grid's nearer
        /// end, so it sits further inside than the overall line placed at LengthOne.
        /// </summary>
        private const double LengthTwo = 1500;
        /// <summary>
        /// 封装API方法和属性
        /// </summary>
        protected RevitBaseDll.Extends.ExternalDataWrapper Wrapper;

        /// <summary>
        /// Backing fields for the three lazily loaded head symbols; each stays null until its
        /// property first finds the family file, and if the file is absent the property checks the
        /// disk again on the next access.
        /// </summary>
        private FamilySymbol m_ZentanorGridFamily;
        private FamilySymbol m_ZentanorUpGridFamily;
        private FamilySymbol m_ZentanorDownGridFamily;

        /// <summary>
        /// Filled by GetDimensionType in the constructor; either stays null when the document has
        /// no dimension type of that style.
        /// </summary>
        private DimensionType Angular;
        private DimensionType ArcLength;

        /// <summary>
        /// Loads the head family through GetFamilySymbol restricted to the OST_GridHeads category
        /// and caches the result; returns null while the file does not exist under the application
        /// run path.
        /// </summary>
        private FamilySymbol ZentanorGridFamily
        {
            get
            {
                if (m_ZentanorGridFamily == null)
                {
                    var family = Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, "ZentanorFamily\\Grid\\Zentanor_轴网标头-圆.rfa");
                    if (File.Exists(family))
                    {
                        m_ZentanorGridFamily = Wrapper.Doc.GetFamilySymbol(family, BuiltInCategory.OST_GridHeads);
                    }
                }
                return m_ZentanorGridFamily;
            }
        }

        /// <summary>
        /// Uses the same family file as the property above but loads it through LoadFamilySymbolExt
        /// with the "up" argument, so the cached symbol can differ from the plain one.
        /// </summary>
        private FamilySymbol ZentanorUpGridFamily
        {
            get
            {
                if (m_ZentanorUpGridFamily == null)
                {
                    var family = Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, "ZentanorFamily\\Grid\\Zentanor_轴网标头-圆.rfa");
                    if (File.Exists(family))
                    {
                        m_ZentanorUpGridFamily = Wrapper.Doc.LoadFamilySymbolExt(family, "up");
                    }
                }
                return m_ZentanorUpGridFamily;
            }
        }

        /// <summary>
        /// Same file again, loaded with the "down" argument and cached in its own field.
        /// </summary>
        private FamilySymbol ZentanorDownGridFamily
        {
            get
            {
                if (m_ZentanorDownGridFamily == null)
                {
                    var family = Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, "ZentanorFamily\\Grid\\Zentanor_轴网标头-圆.rfa");
                    if (File.Exists(family))
                    {
                        m_ZentanorDownGridFamily = Wrapper.Doc.LoadFamilySymbolExt(family, "down");
                    }
                }
                return m_ZentanorDownGridFamily;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pWrapper"></param>
        public GridUtil(RevitBaseDll.Extends.ExternalDataWrapper pWrapper) 
        {
            // Wrapper must be assigned first because both following calls read Wrapper.Doc.
            Wrapper = pWrapper;
            Wrapper.Doc.SetUintType();
            GetDimensionType();
        }

        /// <summary>
        /// 获取标注类型
        /// </summary>
        private void GetDimensionType()
        {
            // Scans every DimensionType in the document; only the Angular and ArcLength styles are
            // kept, all other styles fall through without effect.
            var dimensionTypes = Wrapper.Doc.FilterElements<DimensionType>(null);
            foreach (var element in dimensionTypes)
            {
                switch (element.StyleType)
                {
                    case DimensionStyleType.Angular:
                        Angular = element;
                        break;
                    case DimensionStyleType.ArcLength:
                        ArcLength = element;
                        break;
                    case DimensionStyleType.Diameter:
                        break;
                    case DimensionStyleType.Linear:
                        break;
                    case DimensionStyleType.LinearFixed:
                        break;
                    case DimensionStyleType.Radial:
                        break;
                    case DimensionStyleType.SpotCoordinate:
                        break;
                    case DimensionStyleType.SpotElevation:
                        break;
                }
                // Stops as soon as both fields are set; until then a later type of an already
                // found style overwrites the earlier one.
                if (Angular != null && ArcLength != null)
                    break;
            }
        }

        /// <summary>
        /// 以某一个点为旋转中心旋转点,逆时针
        /// </summary>
        /// <param name="sourcePoint"></param>
        /// <param name="dAngle"></param>
        /// <param name="centerPoint"></param>
        /// <returns></returns>
        protected XYZ RotatePoint(XYZ sourcePoint, double dAngle, XYZ centerPoint)
        {
            // Takes the angle in degrees and converts to radians before rotating, e.g. 90 becomes
            // π/2; positive angles turn counter-clockwise about centerPoint.
            return XYZExtend.PointRotate(sourcePoint, dAngle * Math.PI / 180, centerPoint);
        }

        /// <summary>
        /// 以某一个点为旋转中心旋转线,逆时针
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="dAngle"></param>
        /// <param name="centerPoint"></param>
        /// <returns></returns>
        protected Line GetRotateLine(XYZ startPoint, XYZ endPoint, double dAngle, XYZ centerPoint)
        {
            // Both ends turn about the same centre by the same angle, so the rebuilt line keeps
            // its length and is rotated as a whole.
            startPoint = RotatePoint(startPoint, dAngle, centerPoint);
            endPoint = RotatePoint(endPoint, dAngle, centerPoint);
            return PubMethodR.CreateBound(startPoint, endPoint);
        }

        /// <summary>
        /// 点绕中心旋转一定角度
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="dAngle"></param>
        /// <param name="centerPoint"></param>
        protected void RotateLineXyz(ref XYZ startPoint, ref XYZ endPoint, double dAngle, XYZ centerPoint)
        {
            // Same rotation as GetRotateLine but writes the results back into the caller's
            // variables instead of building a Line.
            startPoint = RotatePoint(startPoint, dAngle, centerPoint);
            endPoint = RotatePoint(endPoint, dAngle, centerPoint);
        }

        /// <summary>
        /// 将第一个是refGrid的放在第一位,将最后一个是refGrid的放在最后一位,否则放在中间
        /// </summary>
        /// <param name="gridList"></param>
        /// <param name="sourceGrid"></param>
        /// <param name="refGrid"></param>
        private void AddGrid(List<Grid> gridList, Grid sourceGrid, Grid refGrid)
        {
            //判断平行轴线相对于参照轴线的位置
            var startPoint = refGrid.Curve.StartPoint();
            // Ordering is decided by where each grid crosses refGrid. If the new grid crosses
            // closer to refGrid's start than the current first grid does, it goes to the front;
            // otherwise if it crosses closer to refGrid's end than the current last grid, it is
            // appended; anything else is inserted at index 1. Example: crossings of the first and
            // last grids at 2 and 8 from the start, new grid at 1 goes first, at 9 goes last, at 5
            // goes second. gridList must hold at least one grid.
            var point1 = (sourceGrid.Curve as Line).GetIntersection(refGrid.Curve as Line);
            var point2 = (gridList[0].Curve as Line).GetIntersection(refGrid.Curve as Line);
            if (point1.FindDistance2(startPoint) < point2.FindDistance2(startPoint))
            {
                gridList.Insert(0, sourceGrid);
            }
            else
            {
                startPoint = refGrid.Curve.EndPoint();
                point2 = (gridList[gridList.Count - 1].Curve as Line).GetIntersection(refGrid.Curve as Line);
                if (point1.FindDistance2(startPoint) < point2.FindDistance2(startPoint))
                {
                    gridList.Add(sourceGrid);
                }
                else
                {
                    gridList.Insert(1, sourceGrid);
                }
            }
        }

        /// <summary>
        /// 判断两段线是否都在直线的一侧
        /// line2 是否和line1并排
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <param name="refLine"></param>
        /// <returns></returns>
        private bool IsAlikeLine(Line line1, Line line2, Line refLine)
        {
            // Compares, per axis, the vector from each line's crossing with refLine to its start
            // point. The lines count as alike when on both X and Y the two offsets have the same
            // sign or are both within 1E-11 of zero. Example: offsets (2, 0) and (5, 0) give true;
            // (2, 0) and (-3, 0) give false.
            XYZ intersectP1 = line1.GetIntersection(refLine);
            XYZ startP1 = line1.StartPoint();
            double dv1 = startP1.X - intersectP1.X;
            double dv2 = startP1.Y - intersectP1.Y;
            XYZ intersectP2 = line2.GetIntersection(refLine);
            XYZ startP2 = line2.StartPoint();
            double dv3 = startP2.X - intersectP2.X;
            double dv4 = startP2.Y - intersectP2.Y;
            if ((Math.Abs(dv1) < 1E-11 && Math.Abs(dv3) < 1E-11 || dv1 * dv3 > 0.0) && (Math.Abs(dv2) < 1E-11 && Math.Abs(dv4) < 1E-11 || dv2 * dv4 > 0.0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据两指示线部分共线，但某一指示线的两端均在共线指示线之外的情形，创建指示线
        /// </summary>
        /// <param name="dimType">标注类型</param>
        /// <param name="parallelGrids">平行的轴线列表</param>
        /// <param name="lstObjectPt">轴线标注的方向，0表示起点，1表示终点</param>
        /// <param name="transectGrid">获取的不平行的轴线</param>
        protected void CreateDimensionByGrid(DimensionType dimType, List<Grid> parallelGrids, List<int> lstObjectPt, Grid transectGrid)
        {
            // Any exception is swallowed, so a failure midway leaves already changed grid heads
            // and any dimension created so far in place.
            try
            {
                //第一条轴线的两端点
                XYZ start = parallelGrids[0].Curve.GetEndPointVer(lstObjectPt[0]);
                XYZ end = parallelGrids[0].Curve.GetEndPointVer(1 - lstObjectPt[0]);
                //获取相交线的坐标
                XYZ start2 = transectGrid.Curve.StartPoint();
                XYZ end2 = transectGrid.Curve.EndPoint();
                //计算单位矢量
                double dblUnitX = (start.X - end.X)/start.FindDistance2(end);
                double dblUnitY = (start.Y - end.Y)/start.FindDistance2(end);
                // With both move counts at zero, MinLine and MaxLine below start as copies of the
                // crossing grid's line before being shifted along unitV.
                int iShortMove = 0; //相交线端点到较短桩线的长度;
                int iLongMove = 0; //相交线端点到较长桩线的长度;
                double dblReferenceLength = 0; //用于镜像长桩线的基准长度
                double dblTempLength = 0;
                XYZ unitV = new XYZ(dblUnitX, dblUnitY, 0); //用于截取轴线
                //如果存在共线的轴线
                Grid concentricGrid = changeList(parallelGrids, transectGrid);
                if (concentricGrid != null)
                {
                    XYZ interP = concentricGrid.Curve.GetIntersection(transectGrid.Curve);
                    if (interP != null)
                    {
                        //共线轴线到交点的距离
                        double dis1 = interP.FindDistance2(concentricGrid.Curve.StartPoint());
                        double dis2 = interP.FindDistance2(concentricGrid.Curve.EndPoint());
                        XYZ xyz1 = concentricGrid.Curve.StartPoint().Subtract(interP).Normalize();
                        XYZ xyz2 = concentricGrid.Curve.EndPoint().Subtract(interP).Normalize();
                        if (dis1 < dis2)
                        {
                            dblReferenceLength = dis1 - LengthTwo.ConvertToAPI();
                            dblTempLength = dis1 - LengthOne.ConvertToAPI();
                            unitV = xyz1;
                        }
                        else
                        {
                            dblReferenceLength = dis2 - LengthTwo.ConvertToAPI();
                            dblTempLength = dis2 - LengthOne.ConvertToAPI();
                            unitV = xyz2;
                        }
                    }
                }
                Line MinLine = PubMethodR.CreateBound(new XYZ(start2.X + dblUnitX*iShortMove,
                    start2.Y + dblUnitY*iShortMove, start2.Z),
                    new XYZ(end2.X + dblUnitX*iShortMove, end2.Y + dblUnitY*iShortMove, end2.Z));
                Line MaxLine = PubMethodR.CreateBound(new XYZ(start2.X + dblUnitX*iLongMove,
                    start2.Y + dblUnitY*iLongMove, start2.Z),
                    new XYZ(end2.X + dblUnitX*iLongMove, end2.Y + dblUnitY*iLongMove, end2.Z));
                // MaxLine, used for the overall dimension, moves by the LengthOne-based length;
                // MinLine, used for the per-bay chain, moves by the LengthTwo-based length.
                XYZ lastStart = MaxLine.StartPoint() + unitV*dblTempLength;
                XYZ lastEnd = MaxLine.EndPoint() + unitV*dblTempLength;
                MaxLine = PubMethodR.CreateBound(lastStart, lastEnd);
                lastStart = MinLine.StartPoint() + unitV*dblReferenceLength;
                lastEnd = MinLine.EndPoint() + unitV*dblReferenceLength;
                MinLine = PubMethodR.CreateBound(lastStart, lastEnd);
                //创建标注
                Grid beginGrid = null;
                Grid endGrid = null;
                //定义一个referenceArray,用于创建dimension
                ReferenceArray refer = new ReferenceArray();
                // Track the grids whose crossing with MinLine lies nearest the crossing grid's
                // start and end respectively; they become the two ends of the overall dimension.
                double minDis = double.MaxValue;
                double maxDis = double.MaxValue;
                for (int i = 0; i < parallelGrids.Count; i++)
                {
                    var currentGrid = parallelGrids[i];
                    GridType localGtype = currentGrid.GridType;
                    var interP1 = currentGrid.Curve.GetIntersection(transectGrid.Curve);
                    // A grid is dimensioned only if it meets both the crossing grid and MinLine at
                    // points more than 0.01 away from its labelled end, so grids that merely end
                    // on the crossing grid are skipped.
                    if (null != interP1 &&
                        interP1.FindDistance2(currentGrid.Curve.GetEndPointVer(lstObjectPt[i])) > 0.01)
                    {
                        var interP2 = currentGrid.Curve.GetIntersection(MinLine.NewZ());
                        if (null != interP2 &&
                            interP2.FindDistance2(currentGrid.Curve.GetEndPointVer(lstObjectPt[i])) > 0.01)
                        {
                            #region 修改多余体头的类型

                            // Head adjustment for grids that do not already show both heads: when
                            // the labelled end is 0, a Start-only grid becomes All and any other
                            // becomes None; when it is 1, a None grid becomes All and any other
                            // becomes Start.
                            if (currentGrid.GetGridTitleType() != GridTitleType.All)
                            {
                                if (0 == lstObjectPt[i])
                                {
                                    if (currentGrid.GetGridTitleType() != GridTitleType.Start)
                                    {
                                        currentGrid.ChangeGridType(localGtype, GridTitleType.None);
                                    }
                                    else
                                    {
                                        currentGrid.ChangeGridType(localGtype, GridTitleType.All);
                                    }
                                }
                                else if (currentGrid.GetGridTitleType() != GridTitleType.None)
                                {
                                    currentGrid.ChangeGridType(localGtype, GridTitleType.Start);
                                }
                                else
                                {
                                    currentGrid.ChangeGridType(localGtype, GridTitleType.All);
                                }
                            }

                            #endregion

                            // Only grids that passed both distance checks contribute a reference,
                            // in the order of parallelGrids.
                            refer.Append(new Reference(currentGrid));
                            double tempLength = interP2.FindDistance2(start2);
                            if (tempLength < minDis)
                            {
                                beginGrid = currentGrid;
                                minDis = tempLength;
                            }
                            tempLength = interP2.FindDistance2(end2);
                            if (tempLength < maxDis)
                            {
                                endGrid = currentGrid;
                                maxDis = tempLength;
                            }
                        }
                    }
                    // A grid flagged with IsGridEndTitle in its stored element data is forced to
                    // the End head type whether or not it was dimensioned, overriding the change
                    // made above.
                    if (ElementDataStorage.GetElementData<bool>(currentGrid, DataEnum.IsGridEndTitle))
                    {
                        currentGrid.ChangeGridType(localGtype, GridTitleType.End);
                    }
                }

                // The per-bay chain needs at least two references; the overall dimension between
                // beginGrid and endGrid along MaxLine is added only when there are three or more,
                // since with two it would repeat the chain. A null dimType keeps Revit's default
                // type.
                if (refer.GetCount() > 1)
                {
                    //创建线性标注
                    Dimension dim3 = Wrapper.DocCreater.NewDimension(Wrapper.Doc.ActiveView, MinLine, refer);
                    if (dimType != null)
                    {
                        dim3.DimensionType = dimType;
                    }
                    if (refer.GetCount() > 2)
                    {
                        refer.Clear();
                        refer.Append(new Reference(beginGrid));
                        refer.Append(new Reference(endGrid));
                        dim3 = Wrapper.DocCreater.NewDimension(Wrapper.Doc.ActiveView, MaxLine, refer);
                        if (dimType != null)
                        {
                            dim3.DimensionType = dimType;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 修改轴网中平行轴线和公用指示轴线交点正确的类型
        /// 当一个轴线的位置分别和几个平行轴线相交的时候
        /// 会出现没有体头的平行轴线
        /// 
        /// 通过和这个平行轴线平行的另一个基准轴线来寻找那个
        /// 没有标头的出来并修改
        /// </summary>
        /// <param name="tranGrid"></param>
        /// <param name="grids"></param>
        /// <returns></returns>
        private Grid changeList(List<Grid> grids, Grid tranGrid)
        {
            // Returns the first grid in list order whose intersection with tranGrid is not at
            // either of its endpoints; crossings exactly at an end do not count, and null is
            // returned when no grid qualifies.
            Grid result = null;
            Curve curveOne;
            XYZ interP;
            foreach (var grid in grids)
            {
                curveOne = grid.Curve;
                interP = curveOne.GetIntersection(tranGrid.Curve);
                if (interP != null && !interP.IsEqual(curveOne.StartPoint()) && !interP.IsEqual(curveOne.EndPoint()))
                {
                    result = grid;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 创建指示线前,处理有标头的轴线方向的问题,在指示线上让它们的方向都保持 起点往终点的方向
        /// </summary>
        /// <param name="olds"></param>
        /// <returns></returns>
        private List<Grid> DeleteOldCreateNew(List<Grid> olds)
        {
            // Curves are captured before each grid is deleted, then all new grids are created from
            // them in one NewGrids call.
            CurveArray list = new CurveArray();
            foreach (var old in olds)
            {
                list.Insert(old.Curve, list.Size);
                old.DeleteGrid(Wrapper.Doc);
            }
            return Wrapper.DocCreater.NewGrids(list).Cast<Grid>().ToList();
        }

        /// <summary>
        /// 某些旋转180度之后起点有标头,按理说不应该出现,我们只能还把它拿出来,并变成没有标头的平行线
        /// </summary>
        /// <param name="grids"></param>
        private void RoundGrid(List<Grid> grids)
        {
            // The first grid's unit direction is the reference; every grid whose direction is not
            // equal to it is treated as reversed and a line rotated 180 about its midpoint is
            // computed.
            var unitP = grids[0].Curve.UnitVector();
            foreach (var grid in grids)
            {
                var unitV = grid.Curve.UnitVector();
                //如果不成比例,并不是平行线,只能强制转换一下
                if (!unitP.IsEqual2(unitV))
                {
                    var curve = grid.Curve;
                    curve = GetRotateLine(curve.StartPoint(), curve.EndPoint(), 180d.ToRadian(),
                        curve.MiddlePoint());
                }
            }
        }

        private void ChangeGridType(Grid tranGrid, Grid grid)
        {
            // Head choice depends on which end of grid lies nearer the crossing with tranGrid.
            // Example: a grid showing heads that meets tranGrid 2 units from its start and 20 from
            // its end becomes Start; nearer its end it becomes None; a grid with no heads becomes
            // All. Nothing changes when the curves do not intersect.
            var curve1 = tranGrid.Curve;
            var curve2 = grid.Curve;
            var interP = curve1.GetIntersection(curve2);
            if (interP != null)
            {
                var dis1 = interP.FindDistance2(curve2.StartPoint());
                var dis2 = interP.FindDistance2(curve2.EndPoint());
                if (grid.GetGridTitleType() != GridTitleType.None)
                {
                    if (dis1 < dis2)
                        grid.ChangeGridType(GridTitleType.Start, true);
                    else
                        grid.ChangeGridType(GridTitleType.None, true);
                }
                else
                {
                    grid.ChangeGridType(GridTitleType.All, true);
                }
            }
        }

        /// <summary>
        /// 获取平行弧线轴线某条相较线的交角
        /// </summary>
        /// <param name="concentricGrids"></param>
        /// <param name="gridCurve"></param>
        /// <returns></returns>
        private double GetInterAngle(List<Grid> concentricGrids, Curve gridCurve)
        {
            // Takes the first arc that meets gridCurve at exactly one point; if none does, falls
            // back to the first arc's intersection. The result is the slope angle of that point
            // about the centre of concentricGrids[0], whose curve must be an Arc.
            double iRadian = 0;
            XYZ interP = null;
            XYZ interP1, interP2;
            foreach (var concentricGrid in concentricGrids)
            {
                if (!concentricGrid.Curve.GetIntersection(gridCurve, out interP1, out interP2) || interP2 != null)
                    continue;
                interP = interP1;
                break;
            }
            if (interP == null)
                interP = concentricGrids[0].Curve.GetIntersection(gridCurve);
            iRadian = interP.GetSlopeRadian(((Arc)concentricGrids[0].Curve).Center);
            return iRadian;
        }

        /// <summary>
        /// 修改获取交点的方式,两个交点时按与dAngle的角度差选取
        /// </summary>
        /// <param name="arcCurve"></param>
        /// <param name="lineCurve"></param>
        /// <param name="dAngle"></param>
        /// <returns></returns>
        private XYZ GetInter(Curve arcCurve, Curve lineCurve, double dAngle)
        {
            // With one intersection p1 is returned directly. With two, each point's angle about
            // the arc centre is compared with dAngle: p1 is returned when its gap is at least
            // p2's, otherwise p2. Example: angles 1.0 and 0.2 against dAngle 0.1 give gaps 0.9 and
            // 0.1, so p1 is returned.
            XYZ p1, p2;
            arcCurve.GetIntersection(lineCurve, out p1, out p2);
            if (p2 == null)
            {
                return p1;
            }
            var midP = ((Arc)arcCurve).Center;
            var iradian1 = p1.GetSlopeRadian(midP);
            var iradian2 = p2.GetSlopeRadian(midP);
            if (Math.Abs(iradian1 - dAngle) >= Math.Abs(iradian2 - dAngle))
            {
                return p1;
            }
            else
            {
                return p2;
            }
        }

        /// <summary>
        /// 通过指示线相交角作为参照,找到角度最小的那个指示线
        /// </summary>
        /// <param name="refGrid"></param>
        /// <param name="concentricGrids"></param>
        /// <param name="lstObjectPt"></param>
        /// <returns></returns>
        private Grid GetTransectGrid2(Grid refGrid, List<Grid> concentricGrids, out List<int> lstObjectPt)
        {
            // Works on concentric arc grids around the first arc's centre. iAngle is the angle
            // where refGrid crosses the arcs. Each arc's ends are sorted to the clockwise or
            // counter-clockwise side of iAngle, using the first arc's start as the side reference;
            // orderPt records 0 when an arc's start is on that side and 1 when its end is.
            double clockwise = 0, antiClockwise = 0, pickClock = 0, pickAnti = 0;
            int pickAnti1 = 0, pickAnti2 = 0;
            var orderPt = new List<int> { 0 };
            XYZ midP = ((Arc)concentricGrids[0].Curve).Center;
            var line = refGrid.Curve as Line;
            var iAngle = GetInterAngle(concentricGrids, line);
            XYZ StartP = concentricGrids[0].Curve.StartPoint();
            clockwise += Math.Abs(StartP.GetSlopeRadian(midP) - iAngle);
            antiClockwise += Math.Abs(concentricGrids[0].Curve.EndPoint().GetSlopeRadian(midP) - iAngle);
            pickClock = clockwise;
            pickAnti = antiClockwise;
            pickAnti1 = 0;
            pickAnti2 = 0;
            // Example: first arc start at 1.2 rad, end at 0.2, iAngle 0.5 gives clockwise 0.7,
            // antiClockwise 0.3 and isClock true, so later arcs whose start angle exceeds iAngle
            // keep orderPt 0.
            bool isClock = StartP.GetSlopeRadian(midP) > iAngle ? true : false;
            for (int i = 1; i < concentricGrids.Count; i++)
            {
                var startP = concentricGrids[i].Curve.StartPoint();
                var endP = concentricGrids[i].Curve.EndPoint();
                var startR = startP.GetSlopeRadian(midP) - iAngle;
                var endR = Math.Abs(endP.GetSlopeRadian(midP) - iAngle);
                if ((startR > 0 && isClock) || (startR <= 0 && !isClock))
                {
                    startR = Math.Abs(startR);
                    orderPt.Add(0);
                    clockwise += startR;
                    antiClockwise += endR;
                    // Besides summing the angular spans per side, the index of the arc reaching
                    // farthest on each side is kept: pickAnti1 for the clockwise side, pickAnti2
                    // for the other.
                    if (startR > pickClock)
                    {
                        pickClock = startR;
                        pickAnti1 = i;
                    }
                    if (endR > pickAnti)
                    {
                        pickAnti = endR;
                        pickAnti2 = i;
                    }
                }
                else
                {
                    startR = Math.Abs(startR);
                    orderPt.Add(1);
                    clockwise += endR;
                    antiClockwise += startR;
                    if (endR > pickClock)
                    {
                        pickClock = endR;
                        pickAnti1 = i;
                    }
                    if (startR > pickAnti)
                    {
                        pickAnti = startR;
                        pickAnti2 = i;
                    }
                }
            }
            IList<Grid> interGrids;
            Grid transectGrid = refGrid;
            XYZ startP1;
            double curAngle;
            double iminAngle = 0d;
            // The side with the smaller total span is chosen; its farthest end gives iminAngle.
            // For the counter-clockwise side every orderPt entry is flipped so lstObjectPt names
            // the labelled end on that side.
            if (clockwise <= antiClockwise)
            {
                startP1 = concentricGrids[pickAnti1].Curve.GetEndPointVer(orderPt[pickAnti1]);
                interGrids = concentricGrids[pickAnti1].GetIntersectGrids(null);
                iminAngle = startP1.GetSlopeRadian(midP);
                curAngle = Math.Abs(iminAngle - iAngle);
                lstObjectPt = orderPt;
            }
            else
            {
                startP1 = concentricGrids[pickAnti2].Curve.GetEndPointVer(1 - orderPt[pickAnti2]);
                interGrids = concentricGrids[pickAnti2].GetIntersectGrids(null);
                iminAngle = startP1.GetSlopeRadian(midP);
                curAngle = Math.Abs(iminAngle - iAngle);
                lstObjectPt = new List<int>();
                foreach (var item in orderPt)
                {
                    lstObjectPt.Add(1 - item);
                }
            }

            // refGrid is the default result; a grid crossing the farthest arc replaces it only if
            // it passes within 0.01 of the centre and its crossing angle lies closer to iminAngle
            // than any earlier pick, starting from refGrid's own gap.
            for (int i = 0; i < interGrids.Count; i++)
            {
                var angle = Math.Abs(GetInterAngle(concentricGrids, interGrids[i].Curve) - iminAngle);
                var dis = interGrids[i].Curve.Distance2D(midP);
                if (dis < 0.01 && angle < curAngle)
                {
                    curAngle = angle;
                    transectGrid = interGrids[i];
                }
            }
            return transectGrid;
        }

        /// <summary>
        /// 遍历平行线,获取平行线和其他线相交点最集中的那条线或者和平行线相交最长的那条线
        /// </summary>
        protected Grid GetTransectGrid(Grid refGrid, List<Grid> parallelGrids, out List<int> lstObjectPt)
        {
            // The longest parallel grid, first match under IsEqual, is the base; parallelGrids
            // must not be empty.
            var maxLength = parallelGrids.Max(p => p.Curve.Length);
            var beginGrid = parallelGrids.Find(p => p.Curve.Length.IsEqual(maxLength));
            var TransectGridList = beginGrid.GetIntersectGrids(null).ToList();
            // Only grids crossing the base that run parallel to refGrid are candidates for the
            // dimension line.
            TransectGridList.RemoveAll(p => !p.Curve.IsParallel(refGrid.Curve));
            var interR = refGrid.Curve.GetIntersection(beginGrid.Curve);
            XYZ startP1 = beginGrid.Curve.StartPoint();
            XYZ endP1 = beginGrid.Curve.EndPoint();
            //判断平行线中哪些线离refGrid更近
            bool isStart = true;

            // The base grid's end nearer to refGrid's crossing becomes the labelled end; on a tie
            // the start is kept because the flip needs dis1 strictly greater.
            double dis1 = startP1.FindDistance2(interR);
            double dis2 = endP1.FindDistance2(interR);
            if (dis1 > dis2)
            {
                isStart = false;
            }
            Dictionary<double, Grid> distanceGrid = new Dictionary<double, Grid>();
            foreach (var item in TransectGridList)
            {
                interR = item.Curve.GetIntersection(beginGrid.Curve);
                var interP = startP1;
                if (!isStart) interP = endP1;
                double temp = interR.FindDistance2(interP);
                // Candidates are keyed by their crossing distance from that end; a later candidate
                // at an already used distance is dropped, so the first one keeps it.
                if (!distanceGrid.ContainsKey(temp))
                    distanceGrid.Add(temp, item);
            }
            List<double> keys = distanceGrid.Keys.ToList();
            keys.Sort();
            // The candidate crossing nearest the labelled end wins; keys[0] requires at least one
            // candidate to exist.
            var transectGrid = distanceGrid[keys[0]];
            lstObjectPt = new List<int>();
            // Every grid gets the same end index as the base grid: 0 for the start, 1 for the end.
            foreach (var item in parallelGrids)
            {
                if (isStart)
                    lstObjectPt.Add(0);
                else
                    lstObjectPt.Add(1);
            }
            return transectGrid;
        }

        /// <summary>
        /// 为轴网名称添加分区前缀
        /// </summary>
        /// <returns></returns>
        public Result SubareaGrid(List<Element> eles,string name)
        {
            // Null or empty eles returns Cancelled; a blank name after trimming returns Succeeded
            // without touching anything.
            if (eles != null && eles.Count > 0)
            {
                //判断分区名称是否为空
                if (!string.IsNullOrEmpty(name.Trim()))
                {
                    // Opens its own transaction on the active UI document, so it must not be
                    // called while another transaction is open on that document.
                    Transaction tran = new Transaction(Wrapper.UIApp.ActiveUIDocument.Document, "ZentanorGridSubName");
                    try
                    {
                        tran.Start();
                        foreach (Element ele in eles)
                        {
                            Grid grid = ele as Grid;
                            if (grid != null)
                            {
                                // Non-grid elements are skipped. The new name is the trimmed
                                // prefix, a hyphen and the old name, e.g. "A" and "1" give "A-1";
                                // the grid type is then chosen from the new name's length, 3 in
                                // that example.
                                grid.Name = name.Trim() + "-" + grid.Name;
                                grid.GridType = grid.GridType.ChangeGridType(grid.Name.Length);
                            }
                        }
                        tran.Commit();
                    }
                    catch
                    {
                        // Any exception rolls back all renames done so far and reports Failed.
                        if (tran.HasStarted())
                        {
                            tran.RollBack();
                        }
                        return Result.Failed;
                    }
                }
            }
            else
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
        public Dictionary<Dimension, ReferenceArray> GetDimension()
        {
            // Snapshot of the active view's dimensions, keyed by dimension with their current
            // references; dimensions with no owning view or owned by another view are removed by
            // comparing Id integer values.
            Dictionary<Dimension, ReferenceArray> dimdic = new Dictionary<Dimension, ReferenceArray>();
            List<Dimension> dims = Wrapper.Doc.FilterElements<Dimension>(null);
            dims.RemoveAll(p => {
                return p.View == null || !p.View.Id.IntegerValue.Equals(Wrapper.Doc.ActiveView.Id.IntegerValue);
            });
            dims.ForEach(p =>
            {
                dimdic.Add(p, p.References);
            });
            return dimdic;
        }
        /// <summary>
        /// 创建标注
        /// </summary>
        /// <param name="dimdic">自身标注键值对</param>
        public void CreateDim(Dictionary<Dimension, ReferenceArray> dimdic)
        {
            // Each entry with a non-null reference array is recreated on the original dimension's
            // line with that array and the original's type; entries whose value is null are left
            // untouched.
            if (dimdic != null && dimdic.Count > 0)
            {
                ElementSet es = new ElementSet();
                foreach (Dimension dim in dimdic.Keys)
                {
                    if (dimdic[dim] != null)
                    {
                        es.Insert(dim);
                        Line line = dim.Curve as Line;
                        Dimension newDim = Wrapper.DocCreater.NewDimension(Wrapper.Doc.ActiveView, line, dimdic[dim]);
                        newDim.DimensionType = dim.DimensionType;
                    }
                }
                // Originals are deleted only after the loop, so their Curve and DimensionType stay
                // readable while the replacements are built; all deletions go through one Deletes
                // call.
                if (es.Size > 0)
                {
                    Wrapper.Doc.Deletes(es);
                }
            }
        }
        public void CreateDimension(Grid grid, Grid newGrid, Dictionary<Dimension, ReferenceArray> dimdic)
        {
            if (dimdic != null)
            {
                // Regenerates first so references taken from the document afterwards reflect
                // pending changes such as newGrid's creation.
                Wrapper.Doc.Regenerate();
                List<Dimension> dims = dimdic.Keys.ToList();
                dims.RemoveAll(p =>
                {
                    // Only dimensions whose live references include grid are rewritten; the
                    // dictionary itself keeps all keys.
                    return !isThisDim(grid, p);
                });
                foreach (Dimension dim in dims)
                {
                    ReferenceArray array = dimdic[dim];
                    if (array == null)
                    {
                        // A previously rewritten array is reused when present, so several grid
                        // replacements accumulate on the same dimension; otherwise the dimension's
                        // current references are read.
                        array = dim.References;
                    }
                    dimdic[dim] = getThisDim(grid, array, newGrid);
                }
            }
        }
        /// <summary>
        /// True as soon as any reference resolves to a Grid with the same Id integer value as grid;
        /// false for a null array or no match.
        /// </summary>
        private bool isThisDim(Grid grid, Dimension dim)//判断是否是自己的另一边上的标注
        {
            var array = dim.References;
            if (array != null)
            {
                foreach (Reference refer in array)//找到标注的始终Reference
                {
                    Element ele = Wrapper.Doc.GetElement(refer);
                    if (ele is Grid)
                    {
                        if (ele.Id.IntegerValue.Equals(grid.Id.IntegerValue))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        private ReferenceArray getThisDim(Grid grid, ReferenceArray array, Grid newGrid)
        {
            // Copies references in order, swapping each one that resolves to grid for a new
            // reference to newGrid. If grid was never found, or array is null, isOver stays true
            // and null is returned, which CreateDim treats as nothing to recreate.
            bool isOver = true;
            ReferenceArray result = new ReferenceArray();
            if (array != null)
            {
                foreach (Reference r in array)
                {
                    Element e2 = Wrapper.Doc.GetElement(r);
                    if (e2 is Grid)
                    {
                        if (e2.Id.IntegerValue.Equals(grid.Id.IntegerValue))
                        {
                            isOver = false;
                            result.Append(new Reference (newGrid));
                            continue;
                        }
                    }
                    result.Append(r);
                }
            }
            if (isOver)
            {
                result = null;
            }
            return result;
        }
    }
}
