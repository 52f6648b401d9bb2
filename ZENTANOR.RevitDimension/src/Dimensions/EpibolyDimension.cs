/*
 * Adds outside-wall dimensions in a Revit plan view from two walls the user picks, judged by the
 * walls' outer faces. If the walls are parallel and the active view's level already holds long
 * dimensions between them, CreateEpibolyDimension picks the outermost ones on each side of the
 * first pick. The four-argument createDimensionZ then rebuilds them with references to both outer
 * faces and deletes the originals. Otherwise the three-argument createDimensionZ builds new
 * dimensions. For parallel walls these run from the outermost grids, passed through the same
 * rebuild. For non-parallel walls the user picks a side, and two model lines at neighbouring wall
 * corners are dimensioned with the grids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitDimension;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitDimension.Dimensions
{
    /// <summary>
    /// 墙外边标注类
    /// </summary>
    public class EpibolyDimension : PlaneDimension
    {
        /// <summary>
        /// 构造
        /// </summary>
        public EpibolyDimension(ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        {
 
        }
        /// <summary>
        /// 生成墙外边标注
        /// </summary>
        public bool CreateEpibolyDimension()
        {
            // Returns true when either pick is cancelled, both picks hit the same wall, or
            // anything throws; returns false once a dimensioning path has run.
            try
            {
                //拾取外墙一
                Reference pickRefFirst = wrapper.UIApp.PickReference("点取外墙端点1:", SelectionFilters.Wall, ObjectType.Element);
                // A null reference from PickReference ends the command with true, with nothing
                // created.
                if (pickRefFirst != null)
                {
                    //拾取外墙二
                    Reference pickRefSecond = wrapper.UIApp.PickReference("点取外墙端点2。", SelectionFilters.Wall, ObjectType.Element);
                    if (pickRefSecond != null)
                    {
                        // isJust marks two parallel walls; only that case may reuse existing
                        // dimensions, and the three-argument createDimensionZ branches on it too.
                        Boolean isJust = false;
                        // Both references come from the wall selection filter, so the elements are
                        // read back as Wall.
                        Wall pickWallFirst = wrapper.Doc.GetElement(pickRefFirst.ElementId) as Wall;
                        Wall pickWallSecond = wrapper.Doc.GetElement(pickRefSecond.ElementId) as Wall;
                        // Picking the same wall twice gives no second face to dimension to, so the
                        // command exits with true.
                        if (pickWallFirst.Id.IntegerValue.Equals(pickWallSecond.Id.IntegerValue))
                            return true;
                        LocationCurve lcFirst = pickWallFirst.Location as LocationCurve;
                        LocationCurve lcSecond = pickWallSecond.Location as LocationCurve;
                        // IsParallel is read on the two location curves, so the walls' thickness
                        // and offsets play no part in the test.
                        if (lcFirst.Curve.IsParallel(lcSecond.Curve))
                        {
                            isJust = true;
                        }
                        // Every dimension in the document is a candidate, then narrowed by length,
                        // level, view, direction and position before any is reused.
                        List<Dimension> dimensionList = wrapper.Doc.GetElements<Dimension>();
                        //过滤大于6.6的
                        if (dimensionList.Count > 0)
                        {
                            // The length threshold is 6600 passed through ConvertToAPI; shorter
                            // dimensions are never reused.
                            double minLenth = 6600.0.ConvertToAPI();
                            // A dimension with no owning view is dropped. A single-value dimension
                            // is dropped when its Value is below the threshold; a null Value means
                            // a multi-segment dimension and is judged below by its segment sum.
                            dimensionList.RemoveAll(p => p.View == null || (p.Value < minLenth && p.Value != null));
                            // Removals are collected first because the list cannot be changed
                            // while the foreach walks it.
                            List<Dimension> removeList = new List<Dimension>();
                            foreach (var item in dimensionList)
                            {
                                //当尺寸标注无lable标注时，尺寸有segment标注先判断segment
                                if (item.Value == null)
                                {
                                    // Total length of a multi-segment dimension is the sum of its
                                    // segment values, e.g. segments 3000 and 2500 in converted
                                    // units give 5500, under the threshold.
                                    double sumFlag = 0.0;
                                    foreach (DimensionSegment ds in item.Segments)
                                    {
                                        sumFlag += Convert.ToDouble(ds.Value);
                                    }
                                    // Dimensions whose segments add up to less than the threshold
                                    // are queued for removal, like short single-value ones.
                                    if (sumFlag < minLenth)
                                    {
                                        removeList.Add(item);
                                    }
                                }
                            }
                            // Removal matches by element id rather than by object reference.
                            dimensionList.RemoveAll(p => removeList.Exists(x => x.Id.IntegerValue.Equals(p.Id.IntegerValue)));

                            // Keeps only dimensions drawn in a view on the same level as the one
                            // from GetLevelInfos, with the active view's type and name.
                            List<Dimension> floorDimensList = getDimensionInFloor(dimensionList);
                            //仅通过标高来判断是否存在标注
                            if (floorDimensList.Count > 0)
                            {
                                // Non-parallel walls skip the reuse path and fall through to
                                // create new dimensions below.
                                if (isJust)
                                {
                                    //保留垂直于墙的标注
                                    floorDimensList = getDimensionPlumbWall(floorDimensList, lcFirst.Curve);
                                    //保留墙与墙之间的标注
                                    floorDimensList = getDimensionBetweenWall(floorDimensList, lcFirst.Curve, lcSecond.Curve);
                                    //存在标注则需创建标注
                                    if (floorDimensList.Count > 0)
                                    {
                                        //获取最大长度的2条标注
                                        Dictionary<int, List<Dimension>> maxLengthDimenDic = getMaxLengthDimension(floorDimensList, pickRefFirst);
                                        // Key 1 holds dimensions on one side of the first pick
                                        // point, key 2 the other side; each list has the farthest
                                        // dimension first.
                                        if (maxLengthDimenDic.Count > 0)
                                        {
                                            foreach (int key in maxLengthDimenDic.Keys)
                                            {
                                                List<Dimension> theDimen = maxLengthDimenDic[key];
                                                // A lone dimension on a side is passed as the second
                                                // argument when it already chains more than two
                                                // references, so its references are kept and the
                                                // wall faces added. Otherwise it is passed as the
                                                // first argument and replaced by a plain
                                                // face-to-face dimension on its line.
                                                if (theDimen.Count == 1)
                                                {
                                                    Dimension onlyDim = theDimen[0];
                                                    ReferenceArray refMarr = onlyDim.References;
                                                    if (refMarr.Size > 2)
                                                    {
                                                        createDimensionZ(pickWallFirst, pickWallSecond, null, theDimen[0]);
                                                    }
                                                    else
                                                    {
                                                        createDimensionZ(pickWallFirst, pickWallSecond, theDimen[0], null);
                                                    }
                                                }
                                                else if (theDimen.Count == 2)
                                                {
                                                    // With two candidates, the farthest becomes a plain
                                                    // face-to-face dimension and the nearer one keeps
                                                    // its references plus the wall faces.
                                                    createDimensionZ(pickWallFirst, pickWallSecond, theDimen[0], theDimen[1]);
                                                }
                                            }
                                        }
                                        // Once any reusable dimension survived the filters, the
                                        // command returns here even if no side produced a pair, so
                                        // no grid-based dimensions are created.
                                        return false;
                                    }
                                }
                            }
                        }
                        // Reached when there were no long dimensions, none on this level and view,
                        // the walls are not parallel, or filtering left nothing.
                        createDimensionZ(pickWallFirst, pickWallSecond, isJust);
                        return false;
                    }
                    else
                    {
                        // Cancelling the second pick is treated like cancelling the first.
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                // Any exception during picking or creation is swallowed and reported only as true.
                return true;
            }
        }
        /// <summary>
        /// 直接创建墙外边标注
        /// </summary>
        /// <param name="wallOne">墙一</param>
        /// <param name="wallTwo">墙二</param>
        /// <param name="dimOne">标注一</param>
        /// <param name="dimTwo">标注二</param>
        private void createDimensionZ(Wall wallOne, Wall wallTwo, Dimension dimOne, Dimension dimTwo)
        {
            //墙一
            LocationCurve lcOne = wallOne.Location as LocationCurve;
            //墙二
            LocationCurve lcTwo = wallTwo.Location as LocationCurve;

            // Either dimension may be null. A null dimOne creates no plain face-to-face dimension;
            // a null dimTwo creates no rebuilt chain.
            Line oneLine = null;
            Line twoLine = null;
            // Collects only the two wall-face references, for a new dimension placed on dimOne's
            // line.
            ReferenceArray otherReferArray = new ReferenceArray();
            // Holds the array read from dimTwo.References; both face references are appended to
            // it, so the rebuilt dimension keeps dimTwo's references plus the faces.
            ReferenceArray otherReferArrayTwo = null;
            if (dimOne != null)
            {
                oneLine = dimOne.Curve as Line;
            }
            //主要按照dimTwo来重新生成一个尺寸标注
            if (dimTwo != null)
            {
                twoLine = dimTwo.Curve as Line;
                otherReferArrayTwo = dimTwo.References;
            }

            Line pickOneLcLine = lcOne.Curve as Line;
            Line pickTwoLcLine = lcTwo.Curve as Line;
            //墙一厚度
            double pickOneWidth = wallOne.Width;
            //墙二厚度
            double pickTwoWidth = wallTwo.Width;
            //先使用默认大小
            double defaultDimensionOneLength = 0;
            double defaultDimensionTwoLength = 0;

            // dimeMiddlePoint is the point VerticalPoint returns on wall one's location line for
            // wall two's start point; it fixes the direction between the walls.
            XYZ dimeMiddlePoint = pickOneLcLine.VerticalPoint(pickTwoLcLine.StartPoint());
            // pickOneDirection points from wall two toward wall one, and pickTwoDirection the
            // reverse, so each offset moves a wall line away from the other wall.
            XYZ pickOneDirection = dimeMiddlePoint.Subtract(pickTwoLcLine.StartPoint()).Normalize();
            XYZ pickTwoDirection = pickTwoLcLine.StartPoint().Subtract(dimeMiddlePoint).Normalize();
            // Shifting wall one's location line by half its width, less a zero default, puts it on
            // the face of wall one that faces away from wall two. For a 200 wide wall the shift is
            // 100.
            XYZ dimeOneStPoint = pickOneLcLine.StartPoint() + pickOneDirection * ((pickOneWidth / 2.0) - defaultDimensionOneLength);
            XYZ dimeOneEdPoint = pickOneLcLine.EndPoint() + pickOneDirection * ((pickOneWidth / 2.0) - defaultDimensionOneLength);
            // GetReference turns that shifted line into a reference on wallOne; when it returns
            // null the face is simply left out of both arrays.
            Reference dimeOneFirstRef = GetReference(dimeOneStPoint, dimeOneEdPoint, null, wallOne);
            if (dimeOneFirstRef != null)
            {
                otherReferArray.Append(dimeOneFirstRef);
                if (otherReferArrayTwo != null)
                {
                    otherReferArrayTwo.Append(dimeOneFirstRef);
                }
            }

            // The same half-width shift is applied to wall two in the opposite direction, giving
            // its face away from wall one; the st and ed variables are reused.
            dimeOneStPoint = pickTwoLcLine.StartPoint() + pickTwoDirection * ((pickTwoWidth / 2.0) - defaultDimensionTwoLength);
            dimeOneEdPoint = pickTwoLcLine.EndPoint() + pickTwoDirection * ((pickTwoWidth / 2.0) - defaultDimensionTwoLength);
            Reference dimeOneSecondRef = GetReference(dimeOneStPoint, dimeOneEdPoint, null, wallTwo);
            if (dimeOneSecondRef != null)
            {
                otherReferArray.Append(dimeOneSecondRef);
                if (otherReferArrayTwo != null)
                {
                    otherReferArrayTwo.Append(dimeOneSecondRef);
                }
            }

            // The same dimension type, when one is found, is applied to every dimension created
            // here.
            DimensionType theDimensionType = wrapper.Doc.GetDimensionType();

            // The plain face-to-face dimension reuses dimOne's line, so it stays at the old
            // dimension's position.
            if (oneLine != null)
            {
                Dimension newDimen = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, oneLine, otherReferArray);
                if (theDimensionType != null)
                {
                    newDimen.DimensionType = theDimensionType;
                }
            }
            if (twoLine != null)
            {
                // Appending the faces can repeat a reference dimTwo already had. Duplicates by
                // CompareReference are removed, and the rest is written back in its original
                // order.
                List<Reference> refertList = otherReferArrayTwo.ToList<Reference>();
                refertList = refertList.Distinct(new ZENTANOR.RevitBaseDll.CompareReference()).ToList();
                otherReferArrayTwo.Clear();
                refertList.ForEach(p =>
                {
                    otherReferArrayTwo.Insert(p, otherReferArrayTwo.Size);
                });
                // The rebuilt chain is placed on dimTwo's own line with the deduplicated
                // references.
                Dimension newDimen = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, twoLine, otherReferArrayTwo);
                if (theDimensionType != null)
                {
                    newDimen.DimensionType = theDimensionType;
                }
            }

            //删除原来的尺寸标注
            ElementSet delElementSet = new ElementSet();
            // The originals are deleted only after the new dimensions are made, because their
            // lines and references were read from them.
            if (dimOne != null)
            {
                delElementSet.Insert(dimOne);
            }
            if (dimTwo != null)
            {
                delElementSet.Insert(dimTwo);
            }
            if (delElementSet.Size > 0)
            {
                // Deletes only when at least one dimension was passed in.
                wrapper.Doc.Deletes(delElementSet);
            }        
        }
        /// <summary>
        /// 通过墙来生成墙外边标注
        /// </summary>
        /// <param name="wallOne">墙一</param>
        /// <param name="wallTwo">墙二</param>
        private void createDimensionZ(Wall wallOne, Wall wallTwo,bool isJust)
        {
            // Nothing is created when the active view has no grids from GetGrids.
            List<Grid> pickGridList = wrapper.Doc.GetGrids(wrapper.ActiveView, true);
            if (pickGridList.Count > 0)
            {

                //墙一
                LocationCurve lcOne = wallOne.Location as LocationCurve;
                Line pickOneLcLine = lcOne.Curve as Line;
                //墙一起点
                XYZ pickOneStPoint = null;
                // Parallel walls are dimensioned from grids alone; non-parallel walls need a side
                // picked by the user.
                if (isJust)
                {
                    if (pickOneLcLine != null)
                    {
                        //两墙是平行的
                        //第一条轴线
                        Grid selectGridFirst = null;
                        //最后一条轴线
                        Grid selectGridSecond = null;

                        {
                            {
                                {
                                    //取出与起点线交叉，并且不平行的轴
                                    List<Grid> tempGrid = pickGridList.FindAll(p => p.Curve.IsIntersection(lcOne.Curve.NewZ()) && !(p.Curve as Line).IsParallel(pickOneLcLine));
                                    // When grids cross wall one's flattened line without being
                                    // parallel to it, only grids that cross the first such grid
                                    // are kept. Grids parallel to that crossing grid are dropped.
                                    if (tempGrid.Count > 0)
                                    {
                                        //移除与该轴平行的轴
                                        pickGridList.RemoveAll(p => !p.Curve.IsIntersection(tempGrid[0].Curve));
                                    }
                                }
                                // The remaining grids parallel to wall one are the ones the chain
                                // will run across.
                                pickGridList = pickGridList.FindAll(p => (p.Curve as Line).IsParallel(pickOneLcLine));
                                pickOneStPoint = pickOneLcLine.StartPoint();
                                // ComparerGrid fixes the order, so the first and last entries are
                                // taken as the outer grids.
                                pickGridList.Sort(new ComparerGrid());
                                // At least two parallel grids are needed to span a dimension; with
                                // fewer nothing is created.
                                if (pickGridList.Count > 1)
                                {
                                    selectGridFirst = pickGridList[0];
                                    selectGridSecond = pickGridList[pickGridList.Count - 1];

                                    Line lineOne = selectGridFirst.Curve as Line;
                                    Line lineTwo = selectGridSecond.Curve as Line;

                                    // Projecting wall one's start onto the first and last grid
                                    // gives the two ends of a base line running across the grids.
                                    XYZ dimeMiddlePoint = lineOne.GetProjectPt(pickOneStPoint);
                                    XYZ dimeMiddlePoint2 = lineTwo.GetProjectPt(pickOneStPoint);

                                    LevelInfos levelInfos = wrapper.Doc.GetLevelInfos();
                                    // Both ends are set to the elevation of the level from
                                    // GetLevelInfos, so the dimension lines lie on that level.
                                    dimeMiddlePoint = dimeMiddlePoint.NewZ(levelInfos.GenLevel.Elevation);
                                    dimeMiddlePoint2 = dimeMiddlePoint2.NewZ(levelInfos.GenLevel.Elevation);

                                    Line dimeMiddleLine = dimeMiddlePoint.CreateBound(dimeMiddlePoint2);

                                    XYZ pickOneEdPoint = selectGridFirst.Curve.StartPoint();
                                    XYZ pickTwoEdPoint = selectGridFirst.Curve.EndPoint();

                                    // pickOneFhPoint is where the base line meets the first grid;
                                    // distances to the grid's two ends are measured from it.
                                    XYZ pickOneFhPoint = dimeMiddleLine.NewZ().GetIntersection(selectGridFirst.Curve);
                                    //只是外边尺寸
                                    XYZ pickOneDirection = pickOneEdPoint.Subtract(pickOneFhPoint).Normalize();
                                    XYZ pickTwoDirection = pickTwoEdPoint.Subtract(pickOneFhPoint).Normalize();

                                    // How far each grid end lies from the base line sets how far
                                    // the dimension lines are pushed toward that end.
                                    double defaultDimensionOneEd = pickOneFhPoint.FindDistance2(pickOneEdPoint);
                                    double defaultDimensionTwoEd = pickOneFhPoint.FindDistance2(pickTwoEdPoint);

                                    // First line on the start side: the base line pushed to the
                                    // grid end's distance, less QB.
                                    XYZ dimeOneStPoint = dimeMiddleLine.StartPoint() + pickOneDirection * (defaultDimensionOneEd - QB.ConvertToAPI());
                                    XYZ dimeOneEdPoint = dimeMiddleLine.EndPoint() + pickOneDirection * (defaultDimensionOneEd - QB.ConvertToAPI());
                                    Line dimeFirstLine = dimeOneStPoint.CreateBound(dimeOneEdPoint);
                                    // Second line on the start side uses YQW instead of QB, so the
                                    // two lines sit at different offsets from the grid end.
                                    dimeOneStPoint = dimeMiddleLine.StartPoint() + pickOneDirection * (defaultDimensionOneEd - YQW.ConvertToAPI());
                                    dimeOneEdPoint = dimeMiddleLine.EndPoint() + pickOneDirection * (defaultDimensionOneEd - YQW.ConvertToAPI());
                                    Line dimeTwoLine = dimeOneStPoint.CreateBound(dimeOneEdPoint);

                                    // The third and fourth lines repeat the two offsets toward the
                                    // grid's end end, so the walls are dimensioned on both sides.
                                    dimeOneStPoint = dimeMiddleLine.StartPoint() + pickTwoDirection * (defaultDimensionTwoEd - QB.ConvertToAPI());
                                    dimeOneEdPoint = dimeMiddleLine.EndPoint() + pickTwoDirection * (defaultDimensionTwoEd - QB.ConvertToAPI());
                                    Line dimeThreeLine = dimeOneStPoint.CreateBound(dimeOneEdPoint);

                                    dimeOneStPoint = dimeMiddleLine.StartPoint() + pickTwoDirection * (defaultDimensionTwoEd - YQW.ConvertToAPI());
                                    dimeOneEdPoint = dimeMiddleLine.EndPoint() + pickTwoDirection * (defaultDimensionTwoEd - YQW.ConvertToAPI());
                                    Line dimeFourLine = dimeOneStPoint.CreateBound(dimeOneEdPoint);

                                    // referMarr holds only the first and last grid for an overall
                                    // span; TwoArray holds every kept grid in sorted order for the
                                    // chain.
                                    ReferenceArray referMarr = new ReferenceArray();
                                    ReferenceArray TwoArray = new ReferenceArray();
                                    referMarr.Insert(new Reference(selectGridFirst), 0);
                                    referMarr.Insert(new Reference(selectGridSecond), 1);
                                    pickGridList.ForEach(p =>
                                    {
                                        TwoArray.Insert(new Reference(p), TwoArray.Size);
                                    });
                                    DimensionType theDimensionType = wrapper.Doc.GetDimensionType();

                                    // The overall span goes on the QB line and the chain on the
                                    // YQW line.
                                    Dimension dimenOne = wrapper.DocCreater.NewDimension(wrapper.ActiveView, dimeFirstLine, referMarr);
                                    Dimension dimenTwo = wrapper.DocCreater.NewDimension(wrapper.ActiveView, dimeTwoLine, TwoArray);

                                    if (theDimensionType != null)
                                    {
                                        dimenOne.DimensionType = theDimensionType;
                                        dimenTwo.DimensionType = theDimensionType;
                                    }

                                    // The rebuild deletes both temporary dimensions: the span is
                                    // replaced by a face-to-face dimension, and the chain is
                                    // rebuilt with both wall faces added.
                                    createDimensionZ(wallOne, wallTwo, dimenOne, dimenTwo);

                                    // The same two reference arrays are reused for the pair on the
                                    // opposite side.
                                    Dimension dimenThree = wrapper.DocCreater.NewDimension(wrapper.ActiveView, dimeThreeLine, referMarr);
                                    Dimension dimenFour = wrapper.DocCreater.NewDimension(wrapper.ActiveView, dimeFourLine, TwoArray);

                                    if (theDimensionType != null)
                                    {
                                        dimenThree.DimensionType = theDimensionType;
                                        dimenFour.DimensionType = theDimensionType;
                                    }

                                    createDimensionZ(wallOne, wallTwo, dimenThree, dimenFour);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Errors in this branch are shown through MessageShow instead of reaching the
                    // caller's catch.
                    try
                    {
                        // The picked point decides which side of the walls the dimensions go on
                        // and which neighbouring walls are used.
                        XYZ pickPoint = wrapper.UIApp.PickPointT("选择标注方向。");
                        if (pickPoint != null)
                        {
                            // Despite its name, pickOneLcLineClick is wall two's location line.
                            LocationCurve lcTwoClick = wallTwo.Location as LocationCurve;
                            Line pickOneLcLineClick = lcTwoClick.Curve as Line;
                            if (pickOneLcLineClick != null)
                            {
                                // All walls are read with no view filter, and the two picked walls
                                // are removed so they cannot be chosen as neighbours.
                                List<Wall> allWallList = wrapper.Doc.GetWall((Autodesk.Revit.DB.View)null);

                                allWallList.RemoveAll(p => p.Id.IntegerValue.Equals(wallOne.Id.IntegerValue) || p.Id.IntegerValue.Equals(wallTwo.Id.IntegerValue));
                                if (allWallList.Count > 0)
                                {
                                    //上墙和下墙
                                    List<Wall> upWallList = new List<Wall>();
                                    List<Wall> downWallList = new List<Wall>();
                                    // Only straight walls are sorted. Walls crossing wall one's
                                    // line go to upWallList, walls crossing wall two's line to
                                    // downWallList; a wall crossing both is in both lists.
                                    foreach(Wall wallItem in allWallList)
                                    {
                                        //墙的中心线
                                        LocationCurve wallItemLC = wallItem.Location as LocationCurve;
                                        if (wallItemLC != null && wallItemLC.Curve.IsLine())
                                        {
                                            //在AB上的墙然后再判断标注线AB与墙长度最短的值并保留墙尺寸标注
                                            if (wallItemLC.Curve.IsIntersection(pickOneLcLine))
                                            {
                                                upWallList.Add(wallItem);
                                            }
                                            //位于CD上的墙判断标注线与CD线长度最短的墙并保留墙尺寸标注
                                            if (wallItemLC.Curve.IsIntersection(pickOneLcLineClick))
                                            {
                                                downWallList.Add(wallItem);
                                            }
                                        }
                                    }
                                    // A neighbour wall is needed on each picked wall, or nothing
                                    // is created.
                                    if (upWallList.Count > 0 && downWallList.Count > 0)
                                    {
                                        //最接近的墙一
                                        Wall oneMinLengthWall = getMinLengthWall(pickPoint, upWallList);
                                        //最接近的墙二
                                        Wall oneWallTwo = getMinLengthWall(pickPoint, downWallList);
                                        if (oneMinLengthWall != null && oneWallTwo != null)
                                        {
                                            //获取距离最近的上下墙的点
                                            XYZ pointOne = getWallPoint(wallOne, oneMinLengthWall,pickPoint);
                                            XYZ pointTwo = getWallPoint(wallTwo, oneWallTwo,pickPoint);
                                            //生成模型线
                                            ModelCurve mcOne = getModelCurve(pickPoint, oneMinLengthWall, pointOne);
                                            ModelCurve mcTwo = getModelCurve(pickPoint, oneWallTwo, pointTwo);
                                            // These two model-line references alone make the
                                            // overall dimension.
                                            ReferenceArray modelCurveRefer = new ReferenceArray();
                                            modelCurveRefer.Insert(new Reference(mcOne), modelCurveRefer.Size);
                                            modelCurveRefer.Insert(new Reference(mcTwo), modelCurveRefer.Size);
                                            //基准线
                                            Line basicLine = pointOne.NewZ(pickPoint.Z).CreateBound(pointTwo.NewZ(pickPoint.Z));
                                            //墙一的中心线
                                            LocationCurve lcOneClick = oneMinLengthWall.Location as LocationCurve;
                                            Line lineOneClick = lcOneClick.Curve as Line;

                                            if (lineOneClick != null)
                                            {
                                                //取出与起点线交叉，并且平行的轴
                                                List<Grid> tempGrid = pickGridList.FindAll(p => p.Curve.IsIntersection(lcOneClick.Curve.NewZ()) && (p.Curve as Line).IsParallel(lineOneClick));
                                                // When such grids exist, only grids crossing the
                                                // first of them are kept, and that grid itself is
                                                // then removed, leaving the grids it crosses.
                                                if (tempGrid.Count > 0)
                                                {
                                                    //移除与该轴平行的轴
                                                    pickGridList.RemoveAll(p => !p.Curve.IsIntersection(tempGrid[0].Curve));
                                                    pickGridList.Remove(tempGrid[0]);
                                                }
                                                // After sorting, the first grid sets how far the
                                                // dimension lines are pushed from the base line.
                                                pickGridList.Sort(new ComparerGrid());
                                                if (pickGridList.Count > 1)
                                                {
                                                    Grid selectGridFirst = pickGridList[0];

                                                    // pickOneDirection is the unit vector from the base
                                                    // line toward the picked point, in the flattened
                                                    // plane.
                                                    XYZ dimeMiddlePoint = basicLine.NewZ().GetProjectPt(pickPoint.NewZ());
                                                    XYZ pickOneDirection = pickPoint.NewZ().Subtract(dimeMiddlePoint).Normalize();
                                                    double oneLength = 0;
                                                    // testDirection points from the grid's end to its
                                                    // start. When the pick side matches it, the distance
                                                    // is measured to the grid's start end, otherwise to
                                                    // its end end.
                                                    XYZ testDirection = selectGridFirst.Curve.StartPoint().Subtract(selectGridFirst.Curve.EndPoint()).Normalize();
                                                    //测试外部尺寸
                                                    if (pickOneDirection.IsEqual(testDirection))
                                                    {
                                                        XYZ fhOne = basicLine.NewZ().VerticalPoint(selectGridFirst.Curve.StartPoint().NewZ());
                                                        oneLength = fhOne.FindDistance2(selectGridFirst.Curve.StartPoint());
                                                    }
                                                    else
                                                    {
                                                        XYZ fhTwo = basicLine.NewZ().VerticalPoint(selectGridFirst.Curve.EndPoint().NewZ());
                                                        oneLength = fhTwo.FindDistance2(selectGridFirst.Curve.EndPoint());
                                                    }
                                                    Line useLine;
                                                    Line useTwoLine;
                                                    // useLine is offset by QB and useTwoLine by YQW from
                                                    // the base line, both toward the pick side.
                                                    getDimensionLine(basicLine, pickOneDirection, oneLength, out useLine, out useTwoLine);
                                                    ReferenceArray refertList = new ReferenceArray();
                                                    foreach (var item in pickGridList)
                                                    {
                                                        refertList.Insert(new Reference(item), refertList.Size);
                                                    }
                                                    // The chain lists every kept grid in sorted order,
                                                    // followed by the two model lines.
                                                    refertList.Insert(new Reference(mcOne), refertList.Size);
                                                    refertList.Insert(new Reference(mcTwo), refertList.Size);
                                                    // Both dimension lines are set to the picked point's
                                                    // height, matching the model lines.
                                                    useLine = useLine.NewZ(pickPoint.Z);
                                                    useTwoLine = useTwoLine.NewZ(pickPoint.Z);

                                                    DimensionType theDimensionType = wrapper.Doc.GetDimensionType();

                                                    // The overall dimension spans the two model lines
                                                    // only; the chain spans grids and model lines.
                                                    Dimension dimenOne = wrapper.DocCreater.NewDimension(wrapper.ActiveView, useLine, modelCurveRefer);
                                                    Dimension dimenTwo = wrapper.DocCreater.NewDimension(wrapper.ActiveView, useTwoLine, refertList);

                                                    if (theDimensionType != null)
                                                    {
                                                        dimenOne.DimensionType = theDimensionType;
                                                        dimenTwo.DimensionType = theDimensionType;
                                                    }
                                                }                                           
                                            }                                      
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        // The exception is shown to the user and the method then ends without
                        // further creation.
                        MessageShow.Show(e);
                    }
                }
            }             
        }
        /// <summary>
        /// 生成两条偏移后的标注线
        /// </summary>
        /// <param name="dimensionLine">基准线</param>
        /// <param name="vectorOne">偏移方向</param>
        /// <param name="lengthOne">偏移长度</param>
        /// <param name="dimLineOne">第一条标注线</param>
        /// <param name="dimLineTwo">第二条标注线</param>
        private void getDimensionLine(Line dimensionLine, XYZ vectorOne, double lengthOne,
            out Line dimLineOne, out Line dimLineTwo)
        {
            // Builds two copies of dimensionLine moved along vectorOne by lengthOne less QB, and
            // lengthOne less YQW. vectorOne is expected to be a unit vector, as the caller
            // normalizes it.
            XYZ stPointOne = dimensionLine.StartPoint();
            XYZ edPointOne = dimensionLine.EndPoint();
            stPointOne += vectorOne * (lengthOne - QB.ConvertToAPI());
            edPointOne += vectorOne * (lengthOne - QB.ConvertToAPI());
            //偏移后的线
            dimLineOne = stPointOne.CreateBound(edPointOne);
            // Start and end are re-read because the previous two lines moved them in place.
            stPointOne = dimensionLine.StartPoint();
            edPointOne = dimensionLine.EndPoint();
            stPointOne += vectorOne * (lengthOne - YQW.ConvertToAPI());
            edPointOne += vectorOne * (lengthOne - YQW.ConvertToAPI());
            //初始线
            dimLineTwo = stPointOne.CreateBound(edPointOne);       
        }
        /// <summary>
        /// 获取墙线的ModelLine
        /// </summary>
        private ModelCurve getModelCurve(XYZ point,Wall oneMinLength,XYZ onePoint)
        {
            // The wall's location curve is cast to Line; the callers only pass walls whose
            // location curve passed IsLine.
            LocationCurve allWalllc = oneMinLength.Location as LocationCurve;
            // getPoint is the point VerticalPoint gives for the flattened pick point on the
            // flattened wall line; the direction to the pick point is taken from it.
            XYZ getPoint = (allWalllc.Curve as Line).NewZ().VerticalPoint(point.NewZ());
            XYZ vectorOne = point.NewZ().Subtract(getPoint).Normalize();
            // The model line starts at onePoint and runs NewModelCurveLength toward the picked
            // side.
            XYZ newPoint = onePoint + vectorOne * (NewModelCurveLength);
            // Both ends take the picked point's Z, so the line lies flat at the picked height.
            onePoint = onePoint.NewZ(point.Z);
            newPoint = newPoint.NewZ(point.Z);
            Line newDrawLine = onePoint.CreateBound(newPoint);
            // The curve is placed on the active view's sketch plane, so it belongs to that view's
            // plane.
            return wrapper.DocCreater.NewModelCurve(newDrawLine, wrapper.ActiveView.SketchPlane);
        }
        /// <summary>
        /// 获取墙的外端点的点
        /// </summary>
        /// <param name="pickWall">拾取的墙</param>
        /// <param name="wall">和vectorOne方向相同的墙</param>
        /// <param name="pickPoint">点取的点</param>
        private XYZ getWallPoint(Wall pickWall,Wall wall,XYZ pickPoint)
        {
            //离拾取标记线最近的墙外边线点
            XYZ getPoint = null;
            //点取墙的线到标记线的长度
            double pickDistance = 0;

            // pickLine ends as the face line of the neighbour wall whose flattened projection of
            // the pick point lies closest to it.
            Line pickLine = null;

            // wallList holds the picked wall's face lines; wallLineList holds the neighbour wall's
            // face lines.
            List<Line> wallList = getWallLine(pickWall);
            List<Line> wallLineList = getWallLine(wall);

            // Closest face wins; on equal distances the first one found stays.
            foreach(Line wallLine in wallLineList)
            {
                XYZ vpt = wallLine.NewZ().GetProjectPt(pickPoint.NewZ());
                double disTemp = vpt.FindDistance2(pickPoint);
                if (pickLine == null)
                {
                    pickLine = wallLine;
                    pickDistance = disTemp;
                }
                else
                {
                    if (pickDistance > disTemp)
                    {
                        pickLine = wallLine;
                        pickDistance = disTemp;
                    }
                }
            }
            // pickDistance is reset and reused as the largest corner distance found so far.
            pickDistance = 0;
            foreach(Line oneLine in wallList)
            {
                // Each picked-wall face line and the chosen neighbour face are both extended by
                // ExtendLengthMm(100000), so they still meet when the crossing lies beyond their
                // drawn ends.
                XYZ fxhPoint = pickLine.ExtendLengthMm(100000).GetIntersection(oneLine.ExtendLengthMm(100000));
                if (fxhPoint != null)
                {
                    XYZ middlePoint = pickLine.MiddlePoint();
                    double fxhDistance = middlePoint.FindDistance2(fxhPoint);
                    // The kept intersection is the one farthest from the middle of the chosen
                    // face, e.g. crossings 150 and 350 away keep the 350 one.
                    if (getPoint == null)
                    {
                        getPoint = fxhPoint;
                        pickDistance = fxhDistance;
                    }
                    else
                    {
                        if (pickDistance < fxhDistance)
                        {
                            getPoint = fxhPoint;
                            pickDistance = fxhDistance;
                        }
                    }
                }
            }
            // Null when no face line of the picked wall meets the chosen face, or when the
            // neighbour has no face lines.
            return getPoint;
        }
        /// <summary>
        /// 获取墙的两端的墙身线
        /// </summary>
        private List<Line> getWallLine(Wall wall)
        {
            // Returns an empty list for a wall whose location curve is not a line.
            List<Line> getLineList = new List<Line>();
            LocationCurve lc = wall.Location as LocationCurve;
            Line wallLine = lc.Curve as Line;
            if (wallLine != null)
            {
                // Keeps straight edges parallel to the location line and at the Z of its start
                // point, i.e. the long face edges at that height.
                List<Edge> edgeList = wall.GetEdges();
                foreach (Edge edgeOne in edgeList)
                {
                    Line lineOne = edgeOne.AsCurve() as Line;
                    if (lineOne != null
                        && lineOne.IsParallel(wallLine)
                        && lineOne.StartPoint().Z.IsEqual(wallLine.StartPoint().Z)
                        )
                    {
                        getLineList.Add(lineOne);
                    }
                }
            }
            return getLineList;
        }
        /// <summary>
        /// 离点最近的墙
        /// </summary>
        private static Wall getMinLengthWall(XYZ point, List<Wall> oneWalls)
        {
            //最短的墙
            Wall oneMinLengthWall = null;
            // Returns null for an empty list; among equal distances the first wall stays.
            double oneLength = 0;
            foreach (Wall wallItemOne in oneWalls)
            {
                LocationCurve allWalllc = wallItemOne.Location as LocationCurve;
                // The distance is from the point to the projection of its flattened copy onto the
                // flattened location curve.
                XYZ vpt = allWalllc.Curve.NewZ().GetProjectPt(point.NewZ());
                double lengthTemp = point.FindDistance2(vpt);
                if (oneMinLengthWall == null)
                {
                    oneMinLengthWall = wallItemOne;
                    oneLength = lengthTemp;
                }
                else
                {
                    if (oneLength > lengthTemp)
                    {
                        oneMinLengthWall = wallItemOne;
                        oneLength = lengthTemp;
                    }
                }
            }
            return oneMinLengthWall;
        }
        /// <summary>
        /// 获取标注位于指定标高中
        /// </summary>
        private List<Dimension> getDimensionInFloor(List<Dimension> allDimen)
        {
            // Returns an empty list for null or empty input.
            List<Dimension> getDimensionList = new List<Dimension>();
            if (allDimen != null && allDimen.Count > 0)
            {
                // The target level comes from GetLevelInfos; each dimension's own view level is
                // compared against it by id.
                LevelInfos li = wrapper.Doc.GetLevelInfos();
                //动态获取标高
                foreach (Dimension di in allDimen)
                {
                    // Dimensions in views with no associated level are skipped.
                    if (di.View.GenLevel != null)
                    {
                        int theLevelID = di.View.GenLevel.Id.IntegerValue;
                        if (theLevelID.Equals(li.GenLevel.Id.IntegerValue))
                        {
                            // Beyond the level, a dimension must sit in a view with the active
                            // view's type id and name.
                            if (di.View.GetTypeId().IntegerValue.Equals(wrapper.Doc.ActiveView.GetTypeId().IntegerValue)
                                && di.View.Name.Equals(wrapper.Doc.ActiveView.Name))
                            {
                                getDimensionList.Add(di);
                            }
                        }
                    }
                }
            }
            return getDimensionList;
        }
        /// <summary>
        /// 获取和指定墙垂直的标注
        /// </summary>
        private List<Dimension> getDimensionPlumbWall(List<Dimension> dimenList, Curve wallCurve)
        {
            // Only linear dimensions are tested, and only when the wall curve is a line; otherwise
            // the result is empty.
            List<Dimension> getDimensionList = new List<Dimension>();
            if (dimenList != null && dimenList.Count > 0 && wallCurve is Line)
            {
                Line oneLine = wallCurve as Line;
                foreach (Dimension di in dimenList)
                {
                    Line otherLine = di.Curve as Line;
                    // Dimensions parallel to the wall cannot measure across it and are skipped.
                    if (otherLine != null && !otherLine.Direction.IsParallel(oneLine.Direction))
                    {
                        // lineOne runs along the dimension from 100000 behind its origin to
                        // 1000000 ahead, so a crossing with the wall is found even far from the
                        // drawn dimension.
                        XYZ originPoint = otherLine.Origin;
                        XYZ oneRayPoint = originPoint + otherLine.Direction * 1000000;
                        XYZ direction = originPoint.Subtract(oneRayPoint).Normalize();
                        originPoint += direction * 100000;
                        Line lineOne = originPoint.CreateBound(oneRayPoint);

                        // lineTwo is the wall line extended by 100000 at each end.
                        direction = oneLine.StartPoint().Subtract(oneLine.EndPoint()).Normalize();
                        originPoint = oneLine.StartPoint() + direction * 100000;
                        direction = oneLine.EndPoint().Subtract(oneLine.StartPoint()).Normalize();
                        oneRayPoint = oneLine.EndPoint() + direction * 100000;
                        Line lineTwo = originPoint.CreateBound(oneRayPoint);

                        // Both lines are flattened before the crossing test, so height differences
                        // do not matter.
                        if (lineOne.NewZ().IsIntersection(lineTwo.NewZ()))
                        {
                            XYZ jdPoint = lineOne.NewZ().GetIntersection(lineTwo.NewZ());
                            // The dimension is kept when lineTwo's start projects onto lineOne
                            // exactly at the crossing point, which is the test for the two lines
                            // being perpendicular.
                            if (lineOne.GetProjectPt(lineTwo.StartPoint()).IsEqual(jdPoint))
                            {
                                getDimensionList.Add(di);
                            }
                        }
                    }
                }
            }
            return getDimensionList;
        }
        /// <summary>
        /// 获取标注位于参数墙之间的标注
        /// </summary>
        /// <param name="oneCurve">墙一的中心线</param>
        /// <param name="twoCurve">墙二的中心线</param>
        private List<Dimension> getDimensionBetweenWall(List<Dimension> dimenList, Curve oneCurve, Curve twoCurve)
        {
            // Both wall lines are flattened so crossings are found in plan regardless of height.
            oneCurve = oneCurve.NewZ();
            twoCurve = twoCurve.NewZ();
            // theMidLine joins wall one's start to wall two's end, so a reference between the
            // walls that crosses neither wall line can still match.
            Line theMidLine = oneCurve.StartPoint().CreateBound(twoCurve.EndPoint());
            List<Dimension> getDimensionList = new List<Dimension>();
            foreach (Dimension di in dimenList)
            {
                // Only grid and model-line references are tested; references to other elements
                // never qualify a dimension.
                foreach (Reference r in di.References)
                {
                    Element e = wrapper.Doc.GetElement(r);
                    if (e is Grid)
                    {
                        Grid gridOne = e as Grid;
                        if (gridOne.Curve.IsIntersection(oneCurve)
                            || gridOne.Curve.IsIntersection(twoCurve)
                            || gridOne.Curve.IsIntersection(theMidLine)
                            )
                        {
                            getDimensionList.Add(di);
                            // break keeps a dimension from being added once per matching
                            // reference.
                            break;
                        }
                    }
                    else if (e is ModelLine)
                    {
                        // A model line matches by its geometry curve the same way a grid does.
                        ModelLine ml = e as ModelLine;
                        Curve baseLine = ml.GeometryCurve;
                        if (baseLine != null)
                        {
                            if (baseLine.IsIntersection(oneCurve)
                                || baseLine.IsIntersection(twoCurve)
                                || baseLine.IsIntersection(theMidLine)
                                )
                            {
                                getDimensionList.Add(di);
                                break;
                            }
                        }
                    }
                }
            }
            return getDimensionList;
        }
        /// <summary>
        /// 获取两侧离拾取点最远的标注
        /// </summary>
        private Dictionary<int, List<Dimension>> getMaxLengthDimension(List<Dimension> dimenList, Reference pickRef)
        {
            // Key 1 is the side the first linear dimension lies on, key 2 the other side; a side
            // with no dimensions has no key.
            Dictionary<int, List<Dimension>> getDimenDic = new Dictionary<int, List<Dimension>>();
            if (dimenList != null && dimenList.Count > 0 && pickRef != null)
            {
                XYZ oneDirection = null;
                XYZ twoDirection = null;
                //A标注集合
                Dictionary<double, Dimension> allDicA = new Dictionary<double, Dimension>();
                //B标注集合
                Dictionary<double, Dimension> allDicB = new Dictionary<double, Dimension>();

                // Sides and distances are measured from the point on the element where the first
                // wall was picked.
                XYZ pickPoint = pickRef.GlobalPoint;
                foreach (Dimension di in dimenList)
                {
                    Line diLine = di.Curve as Line;
                    if (diLine != null)
                    {
                        // The side of each dimension is the unit vector from its foot point toward
                        // the pick point, and its distance is from the foot point to the flattened
                        // pick point.
                        XYZ fh = diLine.GetProjectPt(pickPoint);
                        XYZ vector = pickPoint.NewZ().Subtract(fh.NewZ()).Normalize();
                        double length = fh.FindDistance2(pickPoint.NewZ());
                        // The first dimension fixes side A's direction.
                        if (oneDirection == null)
                        {
                            oneDirection = vector;
                            if (!allDicA.ContainsKey(length))
                            {
                                allDicA.Add(length, di);
                            }
                        }
                        else
                        {
                            // Dimensions in A's direction join A; when two share a distance, only
                            // the first is kept.
                            if (oneDirection.IsEqual(vector))
                            {
                                if (!allDicA.ContainsKey(length))
                                {
                                    allDicA.Add(length, di);
                                }
                            }
                            else
                            {
                                // The first dimension with a different direction fixes side B.
                                if (twoDirection == null)
                                {
                                    twoDirection = vector;
                                    if (!allDicB.ContainsKey(length))
                                    {
                                        allDicB.Add(length, di);
                                    }
                                }
                                else
                                {
                                    // Dimensions matching neither A nor B are dropped.
                                    if (twoDirection.IsEqual(vector))
                                    {
                                        if (!allDicB.ContainsKey(length))
                                        {
                                            allDicB.Add(length, di);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Keys are sorted ascending, so the last key is the farthest dimension from the
                // pick point.
                List<double> keyAList = allDicA.Keys.ToList();
                List<double> keyBList = allDicB.Keys.ToList();
                keyBList.Sort();
                keyAList.Sort();

                if (allDicA.Count > 0)
                {
                    // A single dimension on a side is returned alone.
                    if (allDicA.Count == 1)
                    {
                        getDimenDic.Add(1, allDicA.Values.ToList());
                    }
                    else
                    {
                        List<Dimension> oneDim = new List<Dimension>();
                        // With two or more, the farthest and then the second farthest are
                        // returned, e.g. distances 2, 5, 9 give the dimensions at 9 then 5.
                        oneDim.Add(allDicA[keyAList[keyAList.Count - 1]]);
                        oneDim.Add(allDicA[keyAList[keyAList.Count - 2]]);
                        getDimenDic.Add(1, oneDim);
                    }
                }
                if (allDicB.Count > 0)
                {
                    if (allDicB.Count == 1)
                    {
                        getDimenDic.Add(2, allDicB.Values.ToList());
                    }
                    else
                    {
                        List<Dimension> twoDim = new List<Dimension>();
                        twoDim.Add(allDicB[keyBList[keyBList.Count - 1]]);
                        twoDim.Add(allDicB[keyBList[keyBList.Count - 2]]);
                        getDimenDic.Add(2, twoDim);
                    }
                }
            }
            // The dictionary is empty for null or empty input, a null reference, or no linear
            // dimensions.
            return getDimenDic;
        }
    }
}
