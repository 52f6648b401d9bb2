/*
 * Draws filled regions in the active non-3D view, one of two ways. The parameterless overload asks
 * the user to pick a line and covers it with a 400 mm strip that gets a solid pattern and a white
 * colour. The list overload traces the outline of each wall, column, beam or floor given and fills
 * it with a soil pattern. Both overloads find their pattern by name, reuse or duplicate a named
 * filled region type, and create every region inside one transaction that they commit at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;


namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 填充区域
    /// </summary>
    class FilledRegions
    {
        /// <summary>
        /// Supplies the document, the UI application and the creation helpers used by both
        /// overloads.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public FilledRegions(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// These fields are set again at the start of each call, so no state is meant to carry from
        /// one call to the next, apart from id1 when no pattern name matches.
        /// </summary>
        private ElementId viewId;
        /// <summary>
        /// Holds the fill pattern id found by name; if several patterns share the name, the last
        /// one in the list wins.
        /// </summary>
        private ElementId id1;
        private ElementId typeId;
        private SketchPlane createPlane;

        /// <summary>
        /// 创建填充区域 
        /// </summary>
        /// <returns></returns>
        public Result CreateFilledRegion()
        {
            #region 判断条件
            View view=wrapper.Doc.ActiveView;
            // Only 3D views are refused; every other view type goes on to draw.
            if (view.ViewType == ViewType.ThreeD)
            {
                MessageShow.Show("请在平面上操作");
                return Result.Failed;
            }
            viewId = view.Id;
            List<FilledRegionType> fillRegTypes = wrapper.Doc.FilterElements<FilledRegionType>();
            // A null list ends the call before any transaction is opened.
            if (fillRegTypes == null) return Result.Failed;
            // The strip's own type is made from the first filled region type once, below, so the
            // regions already drawn keep their pattern and colour.
            typeId = fillRegTypes[0].Id;

            List<FillPatternElement> fillPatternElements = wrapper.Doc.FilterElements<FillPatternElement>();
            if (fillPatternElements == null) return Result.Failed;
            // If no pattern is named 实体填充, id1 keeps whatever an earlier call stored, or null on
            // the first call.
            foreach (FillPatternElement item in fillPatternElements)
            {
                if (item.Name == "实体填充")
                {
                    id1 = item.Id;
                }
            }
            #endregion

            XYZ point1, point2, point3, point4;
            // A fresh GUID gives each transaction a unique name.
            Transaction transaction = new Transaction(wrapper.Doc,Guid.NewGuid().ToString());
            transaction.Start();
            {
                try
                {
                    // A view with no sketch plane gets one through its direction and origin, so
                    // the pick below has a plane to work on; setting the view's plane needs the
                    // open transaction.
                    createPlane = wrapper.Doc.ActiveView.SketchPlane;
                    if (createPlane == null)
                    {
                        Plane plane = ExternalDataWrapper.Current.AppCreater.NewPlane(view.ViewDirection, view.Origin);
                        createPlane = VersionAdapter.NewSketchPlaneVer(ExternalDataWrapper.Current.DocCreater, plane);
                        view.SketchPlane = createPlane;
                    }
                    // The pick runs while the transaction is open, and cancelling rolls back the
                    // new sketch plane as well.
                    Autodesk.Revit.DB.Line resultLine = wrapper.UIApp.PickLine();
                    if (resultLine == null)
                    {
                        transaction.RollBack();
                        return Result.Failed;
                    }

                    //四条边
                    Curve pick = resultLine.ExtendStartMm(-0.2).ExtendEndMm(-0.2);
                    // The cross product with the view direction gives the in-view perpendicular to
                    // the line. A line along (1,0,0) in a view looking along (0,0,1) gives
                    // (0,-1,0), so the offset points along -Y.
                    XYZ dir = (pick as Autodesk.Revit.DB.Line).Direction.
                        CrossProduct(wrapper.Doc.ActiveView.ViewDirection).Normalize();
                    // The strip is 400 mm wide, 200 mm each side of the picked line.
                    XYZ offset = 200.0.ConvertToAPI() * dir;
                    // The corners go start-left, start-right, end-right, end-left, so each side
                    // ends where the next begins and the four lines close into one loop.
                    point1 = pick.StartPoint() - offset;
                    point2 = pick.StartPoint() + offset;
                    point3 = pick.EndPoint() + offset;
                    point4 = pick.EndPoint() - offset;


                    Autodesk.Revit.DB.Line line1 = point1.CreateBound(point2);
                    Autodesk.Revit.DB.Line line2 = point2.CreateBound(point3);
                    Autodesk.Revit.DB.Line line3 = point3.CreateBound(point4);
                    Autodesk.Revit.DB.Line line4 = point4.CreateBound(point1);
                    List<Curve> lines = new List<Curve>();
                    lines.AddRange(new Autodesk.Revit.DB.Line[] { line1, line2, line3, line4 });

                    List<CurveLoop> loops = new List<CurveLoop>();
                    // CurveLoop.Create needs the curves to join end to start in sequence, which
                    // the corner order above ensures.
                    CurveLoop loop = CurveLoop.Create(lines);
                    loops.Add(loop);

                    //设置填充图案为实体填充，颜色为白色
                    FilledRegionType fillType = fillRegTypes.Find(p => p.Name == "白色实体填充") ?? fillRegTypes[0].DuplicateT("白色实体填充");
                    typeId = fillType.Id;
                    // The pattern and the colour are written onto the type, so every region of
                    // this type shares them.
                    fillType.SetParameter((BuiltInParameter)(-1002115), id1);
                    fillType.SetParameter((BuiltInParameter)(-1006304), 16777215);

                    FilledRegion filledRegion = FilledRegion.Create(wrapper.Doc, typeId, viewId, loops);
                    List<ElementId> listlin = FilledRegion.GetValidLineStyleIdsForFilledRegion(wrapper.Doc).ToList();
                    // Each listed id that appears among the valid line styles is applied in turn,
                    // so the last match in list order is the style that stays.
                    foreach (ElementId lineid in listlin)
                    {
                        if (lineid.IntegerValue == 201 ||
                            lineid.IntegerValue == 243 ||
                            lineid.IntegerValue == 249
                            )
                        {
                            filledRegion.SetLineStyleId(lineid);
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception is shown to the user and undoes everything, the sketch plane
                    // included.
                    MessageShow.Show(ex);
                    transaction.RollBack();
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 创建填充区域 
        /// </summary>
        /// <returns></returns>
        public Result CreateFilledRegion(List<Element> elements)
        {
            #region 判断条件
            View view = wrapper.Doc.ActiveView;
            if (view.ViewType == ViewType.ThreeD)
            {
                MessageShow.Show("请在平面上操作");
                return Result.Failed;
            }
            viewId = view.Id;
            // An empty or null selection is refused before any lookups are made.
            if (elements == null || elements.Count == 0)
            {
                MessageShow.Show("请在选择墙、板、柱或梁");
                return Result.Failed;
            }

            List<FilledRegionType> fillRegTypes = wrapper.Doc.FilterElements<FilledRegionType>();
            if (fillRegTypes == null) return Result.Failed;
            typeId = fillRegTypes[0].Id;

            List<FillPatternElement> fillPatternElements = wrapper.Doc.FilterElements<FillPatternElement>();
            if (fillPatternElements == null) return Result.Failed;
            // The soil pattern is matched by its exact name; with no match, id1 keeps its earlier
            // value.
            foreach (FillPatternElement item in fillPatternElements)
            {
                if (item.Name == "土壤")
                {
                    id1 = item.Id;
                }
            }
            #endregion

            // One transaction covers the whole batch, so all regions are committed together.
            Transaction transaction = new Transaction(wrapper.Doc, new Guid().ToString());
            transaction.Start();
            {
                // The fill takes a type of its own, made from the first type once, as the strip does.
                FilledRegionType soilType = fillRegTypes.Find(p => p.Name == "土壤") ?? fillRegTypes[0].DuplicateT("土壤");
                typeId = soilType.Id;
                // Each element gets its own curve list and loop, so each one becomes a separate
                // filled region.
                for (int j = 0; j < elements.Count; j++)
                {
                    List<Curve> lines = new List<Curve>();
                    List<CurveLoop> loops = new List<CurveLoop>();
                    Element curr = elements[j];

                    #region 墙
                    if (curr is Wall)
                    {
                        Autodesk.Revit.DB.Wall wall = curr as Autodesk.Revit.DB.Wall;
                        // A wall with a straight location line uses the lines of its bounding box
                        // in the active view. Other walls use the edges of the first planar face
                        // whose normal is +Z.
                        if (wall.Location.GetLine() != null)
                        {
                            BoundingBoxXYZ bbxyz = wall.get_BoundingBox(wrapper.Doc.ActiveView);
                            List<Autodesk.Revit.DB.Line> resultLines = bbxyz.GetPlaneLines();
                            lines.AddRange(resultLines);
                        }
                        else
                        {
                            List<Face> faceList = wall.GetFaces();
                            PlanarFace face1 = faceList.Where(m => m is PlanarFace).
                                Select(m => m as PlanarFace).Where(m => m.Normal.IsEqual(new XYZ(0, 0, 1))).FirstOrDefault();
                            if (face1 != null)
                            {
                                List<Edge> edgeloops = face1.GetEdges();
                                lines.AddRange(edgeloops.Select(m => m.AsCurve()).ToList());
                            }
                        }
                    }

                    #endregion
                    #region 柱子和梁
                    else if (curr is FamilyInstance)
                    {
                        FamilyInstance beam = curr as FamilyInstance;
                        // Family instances that are neither columns nor beams are skipped, and no
                        // region is made for them.
                        if (!beam.IsAllColumn() && !beam.IsBeam()) continue;
                        if (beam.Location.GetLine() != null)
                        {
                            BoundingBoxXYZ bbxyz = beam.get_BoundingBox(wrapper.Doc.ActiveView);
                            List<Autodesk.Revit.DB.Line> resultLines = bbxyz.GetPlaneLines();
                            lines.AddRange(resultLines);
                        }
                        else
                        {
                            List<Face> faceList = beam.GetFaces();
                            PlanarFace face1 = faceList.Where(m => m is PlanarFace).
                                Select(m => m as PlanarFace).Where(m => m.Normal.IsEqual(new XYZ(0, 0, 1))).FirstOrDefault();
                            if (face1 != null)
                            {
                                List<Edge> edgeloops = face1.GetEdges();
                                if (edgeloops == null) continue;

                                Curve pre = edgeloops[0].AsCurve();
                                // The edges are chained by matching each start to the previous
                                // end, beginning after edge 0. For edges stored as e0, e2, e1, e3
                                // with the loop running e0→e1→e2→e3, the passes add e1, e2, e3,
                                // then e0, and stop once four curves are collected.
                                for (int i = 0; i < edgeloops.Count && lines.Count < edgeloops.Count; i++)
                                {
                                    foreach (Edge item in edgeloops)
                                    {
                                        Curve itemCurve = item.AsCurve();
                                        if (itemCurve.StartPoint().IsEqual(pre.EndPoint()))
                                        {
                                            lines.Add(itemCurve);
                                            pre = itemCurve;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                    #region 楼板
                    else if (curr is Autodesk.Revit.DB.Floor)
                    {
                        Autodesk.Revit.DB.Floor floor = curr as Autodesk.Revit.DB.Floor;
                        var boundarys = floor.GetBoundarys();
                        // The first boundary curve is added up front, and chaining starts from its
                        // end.
                        Curve pre = boundarys[0];
                        lines.Add(pre);
                        // The cap on the count stops the chain once every boundary curve has been
                        // collected, so the closing curve is not added twice.
                        for (int i = 0; i < boundarys.Count && lines.Count < boundarys.Count; i++)
                        {
                            foreach (Curve item in boundarys)
                            {
                                if (item.StartPoint().IsEqual(pre.EndPoint()))
                                {
                                    lines.Add(item);
                                    pre = item;
                                    break;
                                }
                            }
                        }
                    }
                    #endregion

                    // The curves gathered for this element form its single loop.
                    CurveLoop loop = CurveLoop.Create(lines);
                    loops.Add(loop);

                    //设置填充图案为土壤
                    soilType.SetParameter((BuiltInParameter)(-1002115), id1);
                    FilledRegion.Create(wrapper.Doc, typeId, viewId, loops);
                }

                // Nothing is caught here, so an exception from any element leaves the commit
                // unreached.
                transaction.Commit();
            }
            return Result.Succeeded;
        }

    }
}
