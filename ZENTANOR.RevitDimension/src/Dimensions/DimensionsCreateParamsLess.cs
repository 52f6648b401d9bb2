/*
 * Creates Revit dimensions for walls and beams from picked points, and realigns dimensions that
 * already exist. Create runs one of two pick-driven workflows, chosen by the command type given to
 * the constructor. One is a centre-line chain across groups of parallel walls or beams crossed by
 * a picked segment. The other is a thickness dimension across each crossed element's two side
 * faces, plus its location. Both workflows use GetParallelMultiElements to find the crossed
 * elements and group the parallel ones, and both share the ExternalDataWrapper for the document,
 * point picks and creation calls. DimPositionAlign and DimLineLengthAlign act on dimensions that
 * are already selected, each inside its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using static ZENTANOR.DotNetDll.Geometry.Geometry2d;

namespace ZENTANOR.RevitDimension.Dimensions
{
    /// <summary>
    /// 创建尺寸标注。对齐及梁位标注。
    /// 按区域获取可拖动尺寸标注技术处理 - 优化方法。
    /// </summary>
    public class DimensionsCreateParamsLess
    {
        /// <summary>
        /// The constructor always overwrites this value, so Center only matters before construction
        /// finishes; Create switches on it to choose the workflow.
        /// </summary>
        private DimensionCommandType commandType = DimensionCommandType.Center;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wrapper">RemoteEvent 类型的实例对象。</param>
        /// <param name="commandType">快捷命令。</param>
        public DimensionsCreateParamsLess(ExternalDataWrapper wrapper,
            DimensionCommandType commandType)
        {
            // Every method depends on this wrapper for Doc, UIApp, DocCreater and ActiveView, so
            // it must not be null.
            this.wrapper = wrapper;
            this.commandType = commandType;
        }

        #region private属性

        /// <summary>
        /// Pairs an element with its 2D distance from a fixed point, so that SortParalledElements
        /// can order elements by that distance.
        /// </summary>
        private class ElementDistance
        {
            public ElementDistance(Element e, double d)
            {
                ElementObject = e;
                Distance = d;
            }

            public Element ElementObject { get; set; }

            public double Distance { get; set; }
        }

        /// <summary>
        /// Holds a location line, oriented so its start is nearest a reference point, together with
        /// the element it came from; ParallelLineIsEndAlign builds these.
        /// </summary>
        private class LineState
        {
            public LineState(Line value, Element refElement)
            {
                Value = value;
                RefElement = refElement;
            }

            public Line Value { get; set; }

            public Element RefElement { get; set; }

        }
        /// <summary>
        /// Carries a "already placed in a group" flag alongside an element, so the grouping
        /// overload of GetParallelMultiElements can skip elements it has already assigned.
        /// </summary>
        private class ElementState
        {
            /// <summary>
            /// Uses an "as" cast, so a non-Element input gives a state whose Value is null rather
            /// than throwing; CastNew uses this as the factory.
            /// </summary>
            public static ElementState Create(object value)
            {
                return new ElementState(value as Element);
            }
            public ElementState(Element value)
            {
                Value = value;
                State = false;
            }
            public ElementState(Element value, bool state)
            {
                Value = value;
                State = state;
            }

            public Element Value { get; set; }

            public bool State { get; set; }
        }
        #endregion

        /// <summary>
        /// When tran is null, each workflow creates its own transaction. Cancelled picks come back
        /// as Result.Cancelled, and other exceptions are shown and come back as Failed; the
        /// LineLengthAlign and default cases do nothing and return Succeeded.
        /// </summary>
        public Result Create(Transaction tran)
        {
            try
            {
                switch (this.commandType)
                {
                    //中心线标注
                    case DimensionCommandType.Center:
                        if (tran == null)
                        {
                            // A transaction supplied by the caller is used as is, so it must
                            // belong to wrapper.Doc and not be started yet.
                            tran = new Transaction(wrapper.Doc, "CreateDimensionCenter");
                        }
                        try
                        {
                            tran.StartTrans();
                            List<Element> elements = null;

                            // A pick cancelled with Esc raises the Revit
                            // OperationCanceledException; a null result raises the System one
                            // through AssetObjectNull; both end up as Result.Cancelled.
                            XYZ p1 = wrapper.UIApp.PickPointT("光标点取梁(墙)中标注的起点。");
                            this.AssetObjectNull(p1);
                            XYZ p2 = wrapper.UIApp.PickPointT("光标点取梁(墙)中标注的终点。");
                            this.AssetObjectNull(p2);
                            // When the two picks coincide they define no segment, so the
                            // transaction is rolled back and nothing is created, yet the result is
                            // still Succeeded.
                            if (p1.IsEqual(p2))
                            {
                                tran.RollBackTrans();
                                return Result.Succeeded;
                            }

                            elements = wrapper.Doc.GetWallOrBeams();
                            #region 筛选活动视图内的墙
                            List<ElementId> elementIds = new List<ElementId>();
                            elementIds = wrapper.Doc.GetElementsInActiveView().Select(m => m.Id).ToList();
                            // Only walls are limited to the active view; beams (and any other
                            // non-Wall element) are kept even when the view does not show them.
                            elements.RemoveAll(m => !elementIds.Contains(m.Id) && m is Wall);
                            #endregion
                            // With isMustParallel true, this returns groups of at least two
                            // mutually parallel elements whose flattened location lines cross the
                            // segment p1–p2.
                            List<Element[]> paralledMulti = this.GetParallelMultiElements(elements, p1, p2, true);
                            XYZ pDim = wrapper.UIApp.PickPointT("光标点取梁(墙)中标注的定位点。");
                            this.AssetObjectNull(pDim);
                            // The location point must differ from both picks; otherwise the
                            // dimension line would run through a pick point, and the whole
                            // transaction is cancelled as a no-op.
                            if (pDim.IsEqual(p1) || pDim.IsEqual(p2))
                            {
                                tran.RollBackTrans();
                                return Result.Succeeded;
                            }

                            if (paralledMulti != null)
                            {
                                for (int m = 0; m < paralledMulti.Count; m++)
                                {
                                    Element[] different = paralledMulti[m];
                                    if (different != null && different.Length >= 2)
                                    {
                                        // After sorting, element 0 has the location line nearest
                                        // p1 and the last element the one farthest away; elements
                                        // without a line location are dropped, which is why the
                                        // length is checked again.
                                        different = this.SortParalledElements(different, p1);
                                        if (different != null && different.Length >= 2)
                                        {
                                            Line leftLine = different[0].Location.GetLine();
                                            Line endLine = different[different.Length - 1].Location.GetLine();
                                            if (leftLine == null || endLine == null) continue;

                                            // The first and last lines are reduced to XY segments
                                            // so the dimension line can be built in plan from the
                                            // two perpendicular feet.
                                            PointD p31 = new PointD(leftLine.StartPoint().X, leftLine.StartPoint().Y);
                                            PointD p32 = new PointD(leftLine.EndPoint().X, leftLine.EndPoint().Y);
                                            PointD p41 = new PointD(endLine.StartPoint().X, endLine.StartPoint().Y);
                                            PointD p42 = new PointD(endLine.EndPoint().X, endLine.EndPoint().Y);
                                            PointD p0 = new PointD(pDim.X, pDim.Y);
                                            LineSeg ls1 = new LineSeg(p31, p32);
                                            LineSeg ls2 = new LineSeg(p41, p42);
                                            // pn1 and pn2 are the feet of the perpendiculars from
                                            // the picked location onto the outermost lines. For
                                            // example, with lines x=0 and x=5 and a pick at (2,3),
                                            // the feet are (0,3) and (5,3).
                                            PointD pn1 = Geometry2d.PerpenDicular(p0, ls1);
                                            PointD pn2 = Geometry2d.PerpenDicular(p0, ls2);
                                            // Equal feet mean the outer lines give no span. This
                                            // rolls back the whole transaction, so dimensions
                                            // already created for earlier groups in this loop are
                                            // discarded as well.
                                            if (pn1.IsEquals(pn2))
                                            {
                                                tran.RollBackTrans();
                                                return Result.Succeeded;
                                            }
                                            // The dimension line is placed at the height of the
                                            // picked location so it lies in the view plane at that
                                            // point.
                                            Line dimLine = PubMethodR.CreateBound(new XYZ(pn1.X, pn1.Y, pDim.Z),
                                                new XYZ(pn2.X, pn2.Y, pDim.Z));
                                            ReferenceArray referenceArray = new ReferenceArray();
                                            List<Element> reEles = new List<Element>();
                                            foreach (Element ele in different)
                                            {
                                                Curve curve = ele.Location.GetCurve();

                                                if (curve != null)
                                                {
                                                    // Elements whose curves coincide after NewZ
                                                    // contribute only one reference; otherwise the chain
                                                    // would get a zero-length segment.
                                                    if (!reEles.Exists(p => p.Location.GetCurve().NewZ().IsOnCurve(curve.NewZ())))
                                                    {
                                                        reEles.Add(ele);
                                                        referenceArray.Append(new Reference(ele));
                                                    }
                                                }
                                            }
                                            // The dimension type comes from ZentanorDimensionType,
                                            // which queries the document on every access.
                                            wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, dimLine, referenceArray, this.ZentanorDimensionType);
                                        }
                                    }
                                }
                            }

                            tran.CommitTrans();
                        }
                        catch
                        {
                            try
                            {
                                tran.RollBackTrans();
                                tran.Dispose();
                            }
                            catch { }
                            throw;
                        }
                        break;
                    //墙体梁厚标注
                    case DimensionCommandType.Thickness:
                        if (tran == null)
                        {
                            tran = new Transaction(wrapper.Doc, "CreateDimensionThickness");
                        }
                        try
                        {
                            tran.Start();
                            List<Element> wallOrBeams = null;
                            // The two picks here set out a segment drawn across the walls or beams
                            // whose thickness is wanted.
                            XYZ pStart = wrapper.UIApp.PickPointT("光标点取梁宽(墙厚)标注的起点。");
                            this.AssetObjectNull(pStart);
                            XYZ pEnd = wrapper.UIApp.PickPointT("光标点取梁宽(墙厚)标注的终点。");
                            this.AssetObjectNull(pEnd);
                            wallOrBeams = wrapper.Doc.GetWallOrBeams();
                            if (pStart.IsEqual(pEnd))
                            {
                                tran.RollBack();
                                return Result.Succeeded;
                            }
                            Line selfLine = PubMethodR.CreateBound(pStart, pEnd);
                            // pUp lies one segment length beyond the midpoint, in the direction of
                            // the pick. For example, picks (0,0,0) and (10,0,0) give midpoint
                            // (5,0,0) and pUp (15,0,0).
                            XYZ pUp = selfLine.MiddlePoint() + (pEnd - pStart);
                            // With isMustParallel false, every wall or beam whose flattened line
                            // or arc crosses the picked segment is returned as a single group,
                            // without splitting it into parallel sets.
                            List<Element[]> mulitySelf = this.GetParallelMultiElements(wallOrBeams, pStart, pEnd, false);

                            if (mulitySelf != null)
                            {
                                // Grids are collected once so each element can be matched against
                                // them inside the loop.
                                List<Grid> grids = wrapper.Doc.GetGrids(null, false);
                                foreach (Element[] eleMyself in mulitySelf)
                                {
                                    // Regroups the crossed elements by parallelism; curStepByStep
                                    // is true only when every crossed element ends up in one
                                    // parallel set.
                                    List<Element[]> curTemp = this.GetParallelMultiElements(new List<Element>(eleMyself));
                                    bool curStepByStep = curTemp != null && curTemp.Count == 1 && curTemp[0] != null
                                               && curTemp[0].Length == eleMyself.Length;
                                    foreach (Element ele in eleMyself)
                                    {
                                        // Returns the first grid whose curve the element's
                                        // location lies on, along with the element's width; a null
                                        // grid means no grid matched.
                                        Grid gridOfEle = this.GetWallBeamGrid(ele, grids, out var w);
                                        Line lineEle = null;
                                        ReferenceArray reArrayMulti = new ReferenceArray();
                                        Solid solidFirst = ele.GetSolid();
                                        // Elements without a solid are skipped, because the face
                                        // and edge references below come from that solid.
                                        if (solidFirst == null) continue;
                                        Curve curOfLocation = ele.Location.GetCurve();
                                        XYZ pDim = null;
                                        // For a single parallel set, projecting the shared pUp
                                        // onto each line places all thickness dimensions on one
                                        // common cross line; otherwise each dimension sits where
                                        // the picked segment crosses that element.
                                        if (curStepByStep)
                                        {
                                            var iR = curOfLocation.GetLine().Project(pUp);
                                            if (iR.XYZPoint == null)
                                            {
                                                // Falls back to the crossing of the picked segment
                                                // when the projection yields no point.
                                                pDim = selfLine.GetIntersection(curOfLocation.NewZ(pStart.Z));
                                            }
                                            else
                                            {
                                                pDim = iR.XYZPoint;
                                            }
                                        }
                                        else
                                        {
                                            pDim = selfLine.GetIntersection(curOfLocation.NewZ(pStart.Z));
                                        }

                                        if (curOfLocation.IsLine())
                                        {
                                            // The dimension direction is the location line's
                                            // direction turned by a quarter turn and normalized,
                                            // so it points across the element's thickness.
                                            XYZ direction = curOfLocation
                                                .GetLine().Direction.VectorRotate(Math.PI / 2, curOfLocation.GetLine().StartPoint()).Normalize();
                                            // Builds a 2-unit line (internal feet) centred on pDim
                                            // along that cross direction; the line only sets where
                                            // the dimension is placed and how it is oriented.
                                            XYZ pe1 = pDim + direction * 1.0;
                                            XYZ pe2 = pDim - direction * 1.0;
                                            lineEle = PubMethodR.CreateBound(pe1, pe2);
                                            if (ele is Wall)
                                            {
                                                // For walls, the first two planar faces whose normal
                                                // is parallel or anti-parallel to the cross
                                                // direction are taken as the two side faces.
                                                foreach (Face wallFace in solidFirst.Faces)
                                                {
                                                    PlanarFace planarFace = wallFace as PlanarFace;
                                                    if (planarFace == null) continue;
                                                    if (direction.IsEqual(planarFace.Normal) || direction.IsEqual(-planarFace.Normal))
                                                    {
                                                        reArrayMulti.Append(planarFace.Reference);
                                                    }
                                                    if (reArrayMulti.Size == 2) break;
                                                }
                                            }
                                            else
                                            {
                                                // Beams use solid edges rather than faces;
                                                // GetBeamFace returns at most one reference for each
                                                // side of the location line, and both are used only
                                                // when two are found.
                                                List<Edge> edges = ele.GetEdges();
                                                List<Reference> references = this.GetBeamFace(edges, direction, curOfLocation,
                                                    (ele as FamilyInstance).GetTransform());
                                                if (references.Count >= 2)
                                                {
                                                    reArrayMulti.Append(references[0]);
                                                    reArrayMulti.Append(references[1]);
                                                }
                                            }
                                            PlaneDimension pd = new PlaneDimension(wrapper);
                                            // Adds a third reference, obtained from the location's
                                            // end points, when PlaneDimension provides one, so the
                                            // dimension also marks the element's location inside
                                            // its thickness.
                                            Reference referenceEnd = pd.GetReference(curOfLocation.StartPoint(), curOfLocation.EndPoint(), null, new List<Element>() { ele });
                                            if (referenceEnd != null)
                                            {
                                                reArrayMulti.Append(referenceEnd);
                                            }
                                        }
                                        else
                                        if (curOfLocation.IsArc())
                                        {
                                            // For arc walls or beams, the first two cylindrical
                                            // faces act as the inner and outer side references.
                                            foreach (Face face in solidFirst.Faces)
                                            {
                                                if (face is CylindricalFace)
                                                {
                                                    reArrayMulti.Append(face.Reference);
                                                }
                                                if (reArrayMulti.Size == 2) break;
                                            }

                                            Arc arc = curOfLocation.GetArc();
                                            // For arcs, the cross direction is radial, running
                                            // from pDim toward the arc centre, so the dimension
                                            // measures the radial thickness.
                                            XYZ direction = arc.Center.Subtract(pDim).Normalize();
                                            XYZ pe1 = pDim + direction * 1.0;
                                            XYZ pe2 = pDim - direction * 1.0;
                                            lineEle = PubMethodR.CreateBound(pe1, pe2);
                                            // The tangent at pDim stands in for the location line
                                            // when the location reference is requested from
                                            // PlaneDimension.
                                            Line tranArc = arc.GetTangentLine(pDim);
                                            PlaneDimension pd = new PlaneDimension(wrapper);
                                            Reference reference = pd.GetReference(tranArc.StartPoint(), tranArc.EndPoint(), null, new List<Element>() { ele });
                                            if (reference != null)
                                            {
                                                reArrayMulti.Append(reference);
                                            }

                                        }
                                        Dimension newDim = null;
                                        if (gridOfEle == null)
                                        {
                                            newDim = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, lineEle, reArrayMulti);
                                        }
                                        else
                                        {
                                            newDim = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView,
                                                lineEle, reArrayMulti);
                                        }

                                        // The document's dimension type is applied only when one
                                        // exists; otherwise the type that NewDimension picks by
                                        // default stays in place.
                                        if (ZentanorDimensionType != null)
                                        {
                                            newDim.DimensionType = ZentanorDimensionType;
                                        }
                                        newDim.DimensionDodeg();
                                    }
                                }
                            }

                            tran.Commit();
                        }
                        catch
                        {
                            try
                            {
                                tran.RollBack();
                            }
                            catch { }
                            throw;
                        }
                        break;
                    //Line尺寸线长对齐
                    case DimensionCommandType.LineLengthAlign:
                        break;
                    default:
                        break;
                }


            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // User cancellation during a Revit pick is reported as Cancelled rather than
                // Failed.
                return Result.Cancelled;
            }
            catch (OperationCanceledException)
            {
                // Catches the System OperationCanceledException raised by AssetObjectNull for null
                // picks.
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                // Any other error is displayed to the user before Failed is returned; inner
                // catches have already rolled back the transaction before rethrowing.
                ex.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        #region 标注对齐
        /// <summary>
        /// Moves each selected dimension so its line passes through one picked point, then returns
        /// the committed transaction. Every element in the list must be a Dimension, because the
        /// foreach casts each one.
        /// </summary>
        public Transaction DimPositionAlign(List<Element> listElements)
        {
            Transaction tran = new Transaction(wrapper.Doc, "CreateDimensionPositionAlign");
            try
            {
                tran.Start();
                // An empty list is treated like null, so AssetObjectNull throws
                // OperationCanceledException; the catch rolls back and passes the exception to the
                // caller.
                if (listElements != null && listElements.Count <= 0) listElements = null;
                this.AssetObjectNull(listElements);
                XYZ basePt = wrapper.UIApp.PickPointT("光标点取尺寸线长的对齐点。");
                this.AssetObjectNull(basePt);

                foreach (Dimension dim in listElements)
                {
                    if (dim.Curve == null) continue;
                    if (dim.Location == null) continue;
                    Line line = dim.Curve.GetLine();
                    if (line == null) continue;
                    // Projects the pick onto the dimension line. For example, a line along y=0 and
                    // a pick at (3,5) give the foot (3,0), and the move vector (0,5).
                    IntersectionResult result = line.Project(basePt);
                    // Dimensions already within 0.1 internal units (feet) of the point are left
                    // where they are.
                    if (Math.Abs(result.Distance) < 0.1) continue;
                    XYZ intersection = result.XYZPoint;
                    if (intersection == null) continue;
                    var direction = basePt - result.XYZPoint;
                    // Moving the dimension by the vector from the foot to the pick brings its line
                    // onto the picked point.
                    dim.Location.Move(direction);
                }
                tran.Commit();
            }
            catch
            {
                try
                {
                    tran.RollBack();
                }
                catch { }
                throw;
            }
            return tran;
        }
        #endregion

        #region 尺寸线长对齐

        /// <summary>
        /// Recreates each selected dimension on its own line with the same references and the
        /// current dimension type, then deletes the originals.
        /// </summary>
        public void DimLineLengthAlign(List<Element> listElements)
        {
            Transaction tran = new Transaction(wrapper.Doc, "CreateDimensionLineLengthAlign");
            try
            {
                tran.Start();
                if (listElements != null && listElements.Count <= 0) listElements = null;
                this.AssetObjectNull(listElements);
                ElementSet deleteSet = new ElementSet();
                foreach (Dimension dim in listElements)
                {
                    if (dim.Curve == null) continue;
                    if (dim.Location == null) continue;
                    Line line = dim.Curve.GetLine();
                    if (line == null) continue;
                    var refArray = dim.References;
                    // Dimensions with a single reference are left unchanged, because a new
                    // dimension needs at least two references.
                    if (refArray.Size > 1)
                    {
                        Dimension newDim = wrapper.DocCreater.NewDimension(wrapper.ActiveView, line, refArray, this.ZentanorDimensionType);
                        if (newDim != null)
                        {
                            // Originals are only collected during the loop and deleted afterwards,
                            // so their References stay valid while new dimensions are being built;
                            // an original is removed only when its replacement was created.
                            deleteSet.Insert(dim);
                        }
                    }


                }
                if (deleteSet.Size > 0)
                {
                    wrapper.Doc.Deletes(deleteSet);
                }
                tran.CommitTrans(true);
            }
            catch
            {
                // The rollback is guarded because AssetObjectNull or an earlier failure may throw
                // before or after the transaction state changes.
                if (tran.HasStarted()) tran.RollBack();
                throw;
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Orders the elements by their 2D distance from fixPoint to each element's location line,
        /// nearest first. Elements without a LocationCurve or a line are left out, so the result
        /// can be shorter than the input.
        /// </summary>
        private Element[] SortParalledElements(Element[] aes, XYZ fixPoint)
        {
            List<ElementDistance> elementDistance = new List<ElementDistance>();

            foreach (Element e in aes)
            {
                LocationCurve leftLc = e.Location as LocationCurve;
                if (leftLc == null) continue;

                Line leftLine = leftLc.GetLine();
                if (leftLine == null) continue;
                // fixPoint takes each line's start height so the distance is measured level with
                // that line.
                fixPoint = fixPoint.NewZ(leftLine.StartPoint().Z);
                double d = leftLine.Distance2D(fixPoint);
                elementDistance.Add(new ElementDistance(e, d));
            }
            elementDistance.Sort(delegate (ElementDistance a, ElementDistance b)
            {
                // Ascending comparator; elements at equal distances keep no guaranteed order,
                // because List.Sort is not stable.
                return a.Distance == b.Distance ? 0 : (a.Distance < b.Distance ? -1 : 1);
            });
            List<Element> list = new List<Element>();
            foreach (ElementDistance item in elementDistance)
            {
                list.Add(item.ElementObject);
            }

            return list.ToArray();
        }

        /// <summary>
        /// 获取墙、梁的大小
        /// </summary>
        private List<Reference> GetBeamFace(List<Edge> edges, XYZ direction, Curve curve, Transform tranform)
        {
            List<Reference> references = new List<Reference>();
            // The location curve and its midpoint are compared against the flattened edges so that
            // height does not affect the side test.
            Curve curveLocation = curve.NewZ();
            XYZ curveLocation_mid = curveLocation.MiddlePoint();
            if (edges != null && edges.Count > 0)
            {
                //直圆锥
                bool isNoPa = true;
                // When no edge ends at the location's start height, the edges are treated as lying
                // in another frame and are mapped through the instance transform.
                if (edges.Exists(p => p.AsCurve().StartPoint().Z.IsEqual(curve.StartPoint().Z) ||
                p.AsCurve().EndPoint().Z.IsEqual(curve.StartPoint().Z)))
                {
                    isNoPa = false;
                }
                double maxDis1 = 0.0;
                double maxDis2 = 0.0;
                Edge edgeMax1 = null;
                Edge edgeMax2 = null;
                foreach (Edge edge in edges)
                {
                    Curve cur = edge.AsCurve();
                    if (isNoPa)
                    {
                        cur = cur.NewStartAndEnd(tranform.OfPoint(cur.StartPoint()),
                            tranform.OfPoint(cur.EndPoint()));
                    }
                    cur = cur.NewZ();
                    if (cur == null) continue;
                    // Only edges parallel to the location curve can form a side of the beam.
                    if (!cur.IsParallel(curveLocation))
                    {
                        continue;
                    }
                    // The direction from the location midpoint to its projection on the edge shows
                    // which side of the location the edge is on, relative to the cross direction.
                    XYZ pNew = cur.GetProjectPt(curveLocation_mid, false);
                    double dis = pNew.FindDistance2(curveLocation_mid);
                    XYZ pDir = (pNew - curveLocation_mid).Normalize();
                    if (direction.IsEqual(pDir))
                    {
                        // On the positive side, the edge farthest by FindDistance2 is kept, so the
                        // outer boundary wins over any inner edge.
                        if (edgeMax1 == null || (maxDis1 < dis))
                        {
                            edgeMax1 = edge;
                            maxDis1 = dis;
                        }
                    }
                    else if (direction.IsEqual(-pDir))
                    {
                        if (edgeMax2 == null || (maxDis2 < dis))
                        {
                            edgeMax2 = edge;
                            maxDis2 = dis;
                        }
                    }
                }

                // The positive-side reference comes first, followed by the negative side; the list
                // has zero, one or two items.
                if (edgeMax1 != null)
                {
                    references.Add(edgeMax1.Reference);
                }

                if (edgeMax2 != null)
                {
                    references.Add(edgeMax2.Reference);
                }
            }
            return references;
        }

        /// <summary>
        /// 获取墙，梁的高度
        /// </summary>
        /// <param name="faces">实体的默认基面集合</param>
        private Face[] GetHTwoFace(FaceArray faces, XYZ direction)
        {
            // The X and Y components of the direction decide which face normals count: both
            // nonzero, X only, or Y only.
            bool xNoZero = !direction.X.IsEqual(0d);
            bool yNoZero = !direction.Y.IsEqual(0d);
            int xOrYTimes = 1;
            List<XYZ> xyzs;
            List<PlanarFace> planarFaces;
            while (true)
            {
                xyzs = new List<XYZ>();
                planarFaces = new List<PlanarFace>();
                foreach (Face face in faces)
                {
                    if (face is PlanarFace)
                    {
                        PlanarFace planarFace = face as PlanarFace;
                        xyzs.Add(planarFace.Normal);


                        XYZ normal = planarFace.Normal;
                        // When direction has both X and Y components, faces whose normals have
                        // both are taken. The separate Y test below runs regardless of this
                        // branch.
                        if (xNoZero && yNoZero != false)
                        {
                            if (!normal.X.IsEqual(0d) && !normal.Y.IsEqual(0d))
                            {
                                planarFaces.Add(planarFace);
                            }

                        }
                        else if (xNoZero && !normal.X.IsEqual(0d))
                        {
                            planarFaces.Add(planarFace);
                        }

                        if (yNoZero && !normal.Y.IsEqual(0d))
                        {
                            planarFaces.Add(planarFace);
                        }

                    }
                }
                // If the first pass finds exactly two faces with identical normals, the X and Y
                // flags are swapped and the scan is repeated once; xOrYTimes limits this to a
                // single retry.
                if (planarFaces.Count == 2 && xOrYTimes == 1
                    && (planarFaces[0].Normal.Normalize().IsEqual(planarFaces[1].Normal.Normalize())))
                {
                    xOrYTimes++;
                    bool temp = xNoZero;
                    xNoZero = yNoZero;
                    yNoZero = temp;
                    continue;
                }
                break;
            }

            return planarFaces.ToArray();
        }

        private DimensionType ZentanorDimensionType
        {
            get
            {
                // Evaluated on every access, so each dimension gets the type the document gives at
                // that moment.
                return wrapper.Doc.GetDimensionType();
            }
        }

        /// <summary>
        /// Width comes from Wall.Width for walls, or from the symbol's "B" parameter for other
        /// elements, which are assumed to be FamilyInstances with a LocationCurve; it stays 0 when
        /// that parameter is missing.
        /// </summary>
        private Grid GetWallBeamGrid(Element element, List<Grid> grids, out double width)
        {
            width = 0d;
            LocationCurve location = null;
            Wall wall = element as Wall;
            if (wall != null)
            {
                location = wall.Location as LocationCurve;
                width = wall.Width;
            }
            else
            {
                FamilyInstance fi = element as FamilyInstance;
                location = fi.Location as LocationCurve;
                object objW = fi.Symbol.GetParameterObject("B");
                if (objW != null)
                {
                    width = (double)objW;
                }
            }
            Curve curveLocation = location.Curve;
            foreach (Grid grid in grids)
            {
                // The first grid whose curve contains the element's location line is returned; the
                // order of grids decides between several matches.
                if (curveLocation.IsOnLine(grid.Curve))
                {
                    return grid;
                }
            }
            return null;
        }

        #region 窗口的垂直水平等操作

        /// <summary>
        /// 是否是垂直或水平或与直线平行的墙。
        /// </summary>
        /// <param name="listItems">墙的集合。</param>
        /// <param name="p3">直线的坐标。</param>
        /// <param name="listLineStates">重新排序后的线集合,LineState。</param>
        /// <returns>bool<c>true</c> if this instance is end align the specified listItems p3 listLineStates; otherwise, <c>false</c>.</returns>
        private bool ParallelLineIsEndAlign(IList<Element> listItems, XYZ p3,
            out List<LineState> listLineStates)
        {
            listLineStates = null;
            if (listItems.Count < 2)
            {
                return false;
            }
            // Each line is turned so its start is the end nearer p3; on a tie, the line is
            // reversed.
            listLineStates = new List<LineState>();
            for (int i = 0; i < listItems.Count; i++)
            {
                Line curLine = listItems[i].Location.GetLine();
                double startLength = curLine.StartPoint().DistanceTo(p3);
                double endLength = curLine.EndPoint().DistanceTo(p3);
                if (startLength.IsLess(endLength))
                {
                    listLineStates.Add(new LineState(curLine, listItems[i]));
                }
                else
                {
                    listLineStates.Add(new LineState(curLine.Reverse(), listItems[i]));
                }
            }
            List<XYZ> listP = new List<XYZ>();
            // The start points of every line after the first are collected, and the method tests
            // whether the first line's start lies on the line they define.
            for (int i = 1; i < listLineStates.Count; i++)
            {
                Line curLine = listLineStates[i].Value;
                listP.Add(curLine.StartPoint());
            }
            // With exactly two items only one point is collected, which defines no line, so the
            // method returns true without testing.
            if (listP.Count <= 1)
            {
                return true;
            }
            return listLineStates[0].Value.StartPoint().IsOnLine(listP.ToArray());
        }
        #endregion

        private List<Element[]> GetParallelMultiElements(IList<Element> listItems, XYZ p1, XYZ p2, bool isMustParallel)
        {
            // tran is the flattened picked segment that every element's flattened location is
            // tested against.
            Line tran = PubMethodR.CreateBound(p1.NewZ(), p2.NewZ());
            List<Element[]> louFengMutily = new List<Element[]>();
            // Walls and FamilyInstances are merged into one array, walls first, so the outer loop
            // below runs exactly once; other element types are dropped.
            louFengMutily.Add(listItems.OfType<Wall>().ToArray());
            louFengMutily.Add(listItems.OfType<FamilyInstance>().ToArray());
            List<Element> temp = new List<Element>();
            if (louFengMutily[0] != null && louFengMutily[0].Length > 0)
            {
                temp.AddRange(louFengMutily[0]);
            }
            if (louFengMutily[1] != null && louFengMutily[1].Length > 0)
            {
                temp.AddRange(louFengMutily[1]);
            }
            louFengMutily.Clear();
            louFengMutily.Add(temp.ToArray());

            List<Element[]> paralledMulti = new List<Element[]>();
            foreach (Element[] elements in louFengMutily)
            {
                List<Element> paralled = new List<Element>();
                foreach (Element ele in elements)
                {
                    LocationCurve curPoint = ele.Location as LocationCurve;
                    if (isMustParallel)
                    {
                        Line line = curPoint.Curve as Line;
                        if (line != null)
                        {
                            try
                            {
                                // Rebuilding the line from flattened end points can throw (for
                                // example, a vertical line collapsing to a point); that element is
                                // then skipped.
                                line = PubMethodR.CreateBound(line.StartPoint().NewZ(), line.EndPoint().NewZ());
                            }
                            catch (Exception ex)
                            {
                                var temString = ex.Message;
                                line = null;
                            }

                            if (line != null)
                            if (line.IsIntersection(tran))
                            {
                                paralled.Add(ele);
                            }
                        }
                    }
                    else
                    {
                        Curve curve = curPoint.Curve as Line;
                        if (curve == null)
                        {
                            curve = curPoint.Curve as Arc;
                            if (curve != null)
                            {
                                Arc arc = curve as Arc;
                                var diss = arc.Tessellate();
                                try
                                {
                                    // A flattened arc is rebuilt through its end points and the
                                    // middle tessellation point so it keeps its shape in plan.
                                    curve = PubMethodR.NewArc(arc.StartPoint().NewZ(), arc.EndPoint().NewZ(), diss[diss.Count / 2].NewZ());
                                }
                                catch (Exception ex)
                                {
                                    var temString = ex.Message;
                                    curve = null;
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                curve = PubMethodR.CreateBound(curve.StartPoint().NewZ(), curve.EndPoint().NewZ());
                            }
                            catch (Exception ex)
                            {
                                var temString = ex.Message;
                                curve = null;
                            }
                        }
                        if (curve != null)
                        {
                            if (curve.IsIntersection(tran))
                            {
                                paralled.Add(ele);
                            }
                        }
                    }

                }
                if (isMustParallel)
                {
                    // In parallel mode, the crossed elements are further split into sets of at
                    // least two parallel lines; in the other mode, all crossed elements form a
                    // single group.
                    List<Element[]> temSubs = this.GetParallelMultiElements(paralled);
                    if (temSubs != null && temSubs.Count > 0)
                        paralledMulti.AddRange(temSubs);

                }
                else
                {
                    if (paralled.Count > 0)
                        paralledMulti.Add(paralled.ToArray());
                }
            }
            return paralledMulti;
        }

        /// <summary>
        /// Greedy grouping: for each element not yet assigned, it collects every unassigned element
        /// whose line is parallel to it but not reported as coincident by IsOnCurve, and marks them
        /// all as assigned. An element left out of one group can still start a later group, but
        /// only with elements that are still unassigned.
        /// </summary>
        private List<Element[]> GetParallelMultiElements(IList<Element> listItems)
        {
            List<Element[]> paralledMulti = new List<Element[]>();
            IList<ElementState> listState = listItems.CastNew(ElementState.Create).ToList();
            for (int i = 0; i < listState.Count; i++)
            {
                if (listState[i].State) continue;
                List<Element> paraes = null;
                Line lineFirst = listState[i].Value.Location.GetLine();
                if (lineFirst == null) continue;
                for (int j = 0; j < listState.Count; j++)
                {
                    // Pairs are tested in both orders, but the State flags stop an element from
                    // joining more than one group.
                    if (i == j) continue;
                    if (listState[j].State) continue;
                    Line lineSec = listState[j].Value.Location.GetLine();
                    if (lineSec == null) continue;
                    if (lineFirst.IsParallel(lineSec, false)
                        && !lineFirst.IsOnCurve(lineSec)
                        )
                    {
                        if (!listState[i].State)
                        {
                            listState[i].State = true;
                        }
                        listState[j].State = true;

                        // The seed element is added only once its first partner is found, so an
                        // element without a partner never forms a group of one.
                        if (paraes == null)
                        {
                            paraes = new List<Element>();
                            paraes.Add(listState[i].Value);
                        }
                        paraes.Add(listState[j].Value);
                    }
                }

                // A group of at least two is guaranteed here, because a group exists only once the
                // seed has a partner.
                if (paraes != null && paraes.Count >= 2)
                {
                    paralledMulti.Add(paraes.ToArray());
                }
            }
            return paralledMulti;
        }
        /// <summary>
        /// Turns a null pick or selection into a System OperationCanceledException, which Create
        /// reports as Result.Cancelled.
        /// </summary>
        private void AssetObjectNull(object value)
        {
            if (value == null)
            {
                throw new OperationCanceledException();
            }
        }
        #endregion
        private ExternalDataWrapper wrapper;
        public IntPtr activeHandle = IntPtr.Zero;
    }
}
