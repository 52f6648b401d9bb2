/*
 * Extension helpers for Revit walls, wall types, compound structures and curves. They derive a
 * wall's side lines, side faces and mid-height or vertical axes from its location curve, bounding
 * box and solid geometry, and they read and write thickness, height, level, offset and structural
 * parameters. Thicknesses come back in internal feet, with Mm variants converting through
 * ConvertFromAPI, while millimetre inputs go through ConvertToAPI. Breaking walls at structural
 * columns takes the pieces from GetBreakCurves; wallBreak then creates one wall per piece with the
 * original's levels, offsets and structural flag, deletes the original and rehosts its doors and
 * windows, all inside the one transaction opened by WallBreak. AlignToColumn moves a curve end
 * onto the plan outline of a nearby column, and several methods resolve elements through
 * ExternalDataWrapper.Current rather than the wall's own document.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;
    using System;
    using System.CodeDom;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.XData;

    /// <summary>
    /// 墙相关数据
    /// </summary>
    public static class WallExtend
    {
        /// <summary>
        /// Set to the document passed to CreateWallOpen. Because the class is static, every caller
        /// shares this field and it keeps the last document given.
        /// </summary>
        private static Document _doc;

        /// <summary>
        /// 获取外部面（参照绘制的边线）
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static List<Line> GetSideCurves(this Wall wall)
        {
            // Uses the first face whose normal points straight down, which is the wall bottom.
            // Each bottom edge parallel to the location line yields a line built by
            // LineExtend.OffsetPoint from the location line and that edge's midpoint. Each
            // resulting line is then passed through ExtendLength with the wall width.
            List<Curve> curves = new List<Curve>();
            Line basicLine = wall.Location.GetLine();
            List<Face> wallFaces = wall.GetFaces();
            foreach (var item in wallFaces)
            {
                // Every face is cast to PlanarFace here, so the loop relies on GetFaces returning
                // planar faces.
                var pFace = item as PlanarFace;
                if (pFace.Normal.IsSameDirection(XYZ.BasisZ.Revert()))
                {
                    foreach (var subitem in pFace.GetEdges())
                    {
                        Line subLine = subitem.AsCurve().GetLine();
                        if (basicLine.IsParallel(subLine, false))
                        {
                            var line1 = LineExtend.OffsetPoint(basicLine, subLine.MiddlePoint());
                            // The duplicate check runs against the lines collected so far, so two
                            // bottom edges that produce the same line add only one entry.
                            if (!line1.ExsitsInlist2(curves.ToList()))
                            {
                                curves.Add(line1);
                            }
                        }
                    }
                    // Stops after the first downward face, so any further bottom faces are not
                    // examined.
                    break;
                }
            }
            // 延长为墙宽度
            List<Line> res = new List<Line>();
            foreach (Line line in curves)
            {
                // Each collected line is lengthened by the wall width, in feet, and converted back
                // to a Line with GetLine.
                var line1 = line.ExtendLength(wall.Width);
                res.Add(line1.GetLine());
            }
            return res;
        }

        /// <summary>
        /// 获取墙外侧曲面
        /// </summary>
        public static Face GetWallFace(this Wall wall, View view, bool isExterior)
        {
            // With ComputeReferences set, the returned faces carry references, which face-based
            // placement and dimensioning need. Setting View returns the geometry as shown in that
            // view.
            FaceArray faceArray = null;
            Face wallFace = null;
            Options options = new Options();
            options.ComputeReferences = true;
            options.View = view;
            if (wall != null)
            {
                GeometryElement geometryElement = wall.get_Geometry(options);
                // If the geometry holds several solids, faceArray ends up with the faces of the
                // last one visited.
                foreach (GeometryObject gObject in geometryElement)
                {
                    if (gObject is Solid)
                    {
                        var solid = gObject as Solid;
                        faceArray = solid.Faces;
                    }
                }
            }
            // Choosing the exterior or interior face is left to the FaceArray extensions
            // GetExteriorFace and GetInteriorFace.
            if (isExterior)
            {
                wallFace = faceArray.GetExteriorFace();
            }
            else
            {
                wallFace = faceArray.GetInteriorFace();
            }
            return wallFace;
        }

        /// <summary>
        /// 墙体水平定位线
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static Curve LocationCurveH(this Wall wall)
        {
            // With a null view, the bounding box covers the wall in the model, and its Z midpoint
            // becomes the curve's elevation. For example, a box from Z 0 to 10 ft puts the
            // location curve at Z 5 ft.
            BoundingBoxXYZ box = wall.get_BoundingBox(null);
            LocationCurve wallLocation = wall.Location as LocationCurve;
            return wallLocation.Curve.NewZ((box.Min.Z + box.Max.Z) / 2);
        }

        /// <summary>
        /// 墙体垂直定位线
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static Curve LocationCurveV(this Wall wall)
        {
            // The line stands at the midpoint of the location curve and spans the full Z extent of
            // the model bounding box. For example, midpoint (3, 4) with box Z 0 to 10 gives a line
            // from (3, 4, 0) to (3, 4, 10).
            BoundingBoxXYZ box = wall.get_BoundingBox(null);
            LocationCurve wallLocation = wall.Location as LocationCurve;
            XYZ pt1 = wallLocation.Curve.MiddlePoint();
            return PubMethodR.CreateBound(new XYZ(pt1.X, pt1.Y, box.Min.Z), new XYZ(pt1.X, pt1.Y, box.Max.Z));
        }

        /// <summary>
        /// 获取墙体的一边
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="sideType"></param>
        /// <returns></returns>
        public static Curve GetSideCurve(this Wall wall, SideTypes sideType)
        {
            // Delegates with zero offset, so the result lies exactly half the wall width from the
            // location curve.
            return GetSideCurve(wall, 0, sideType);
        }

        /// <summary>
        /// 获取墙体的一边，可以偏离
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="offsetExtend"></param>
        /// <param name="sideType"></param>
        /// <returns></returns>
        public static Curve GetSideCurve(this Wall wall, double offsetExtend, SideTypes sideType)
        {
            // Both side faces and the wall size are computed before the side type is checked, so
            // every call queries the wall geometry in the active view.
            View view = wall.Document.ActiveView;
            Face interior_face = wall.GetWallFace(view, false);
            Face exterior_face = wall.GetWallFace(view, true);
            XYZ wall_size = wall.GetWallSize();
            Curve basicCurve = wall.Location.GetCurve();
            XYZ vect = (basicCurve.EndPoint() - basicCurve.StartPoint()).Normalize();
            // Wall.Orientation is taken as pointing to the exterior side, and its reverse gives
            // the interior direction.
            XYZ dir_Exterior = wall.Orientation;
            XYZ dir_Interior = dir_Exterior.Revert();
            switch (sideType)
            {
                case SideTypes.Exterior:
                case SideTypes.Interior:
                    {
                        if (basicCurve.IsLine())
                        {
                            XYZ dirExtend = null;
                            if (sideType == SideTypes.Exterior)
                            {
                                dirExtend = dir_Exterior;
                            }
                            else
                            {
                                dirExtend = dir_Interior;
                            }
                            // A straight wall's location line is moved as a whole along the chosen
                            // normal. For a 200 mm wall with offsetExtend 50 (millimetres,
                            // converted by ConvertToAPI), it shifts 100 + 50 = 150 mm toward the
                            // chosen side.
                            Transform transform = PubMethodR.CreateTranslation(dirExtend * (wall_size.Y / 2 + offsetExtend.ConvertToAPI()));
                            return basicCurve.GetTransformedEx(transform);
                        }
                        else if (basicCurve.IsArc())
                        {
                            Arc arc = basicCurve.GetArc();
                            // For an arc, each of the three defining points is pushed radially
                            // away from the arc centre by the same distance: outward for the
                            // exterior side, inward for the interior side.
                            double distance = wall_size.Y / 2 + offsetExtend.ConvertToAPI();
                            return arc.Offset(sideType == SideTypes.Exterior ? distance : -distance);
                        }
                        else
                        {
                            // Location curves that are neither lines nor arcs, such as ellipses or
                            // splines, end the call with an exception.
                            throw new InvalidOperationException();
                        }
                    }
                // Any other SideTypes value returns the location curve itself with no offset.
                default:
                    break;
            }
            return basicCurve;
        }

        /// <summary>
        /// 墙设置的大小
        /// </summary>
        /// <param name="wall"></param>
        public static XYZ GetWallSize(this Wall wall)
        {
            // X is the location curve length, Y the wall width and Z the user height parameter,
            // all in Revit internal feet.
            return new XYZ(wall.Location.GetCurve().Length, wall.Width, GetHeight(wall));
        }

        /// <summary>
        /// 获取墙结构厚度，单位：英尺
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static double GetWallStructThick(this Wall wall)
        {
            return GetWallStructThick(wall.WallType);
        }

        /// <summary>
        /// 获取墙结构厚度，单位：mm
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static double GetWallStructThickMm(this Wall wall)
        {
            // ConvertFromAPI turns the feet value from the overload above into millimetres; the
            // other Mm variants follow the same pattern.
            return GetWallStructThick(wall).ConvertFromAPI();
        }

        /// <summary>
        /// 获取墙类型结构厚度，单位：英尺
        /// </summary>
        /// <param name="wallType"></param>
        /// <returns></returns>
        public static double GetWallStructThick(this WallType wallType)
        {
            // Curtain wall types have no compound structure, and GetStructureThick returns 0 for a
            // null structure.
            CompoundStructure cs = wallType.GetCompoundStructure();
            return GetStructureThick(cs);
        }

        /// <summary>
        /// 获取墙类型结构厚度，单位：mm
        /// </summary>
        /// <param name="wallType"></param>
        /// <returns></returns>
        public static double GetWallStructThickMm(this WallType wallType)
        {
            return GetWallStructThick(wallType).ConvertFromAPI();
        }

        /// <summary>
        /// 获取墙厚度，单位：英尺
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static double GetWallThick(this Wall wall)
        {
            return GetWallThick(wall.WallType);
        }

        /// <summary>
        /// 获取墙厚度，单位：mm
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static double GetWallThickMm(this Wall wall)
        {
            return GetWallThick(wall).ConvertFromAPI();
        }

        /// <summary>
        /// 获取墙类型厚度，单位：英尺
        /// </summary>
        /// <param name="wallType"></param>
        /// <returns></returns>
        public static double GetWallThick(this WallType wallType)
        {
            // Width is the total thickness of the type across all of its layers, in feet.
            return wallType.Width;
        }

        /// <summary>
        /// 获取墙类型厚度，单位：mm
        /// </summary>
        /// <param name="wallType"></param>
        /// <returns></returns>
        public static double GetWallThickMm(this WallType wallType)
        {
            return GetWallThick(wallType).ConvertFromAPI();
        }


        /// <summary>
        /// 设置墙类型厚度，单位：英尺
        /// </summary>
        /// <param name="wallType"></param>
        /// <returns></returns>
        public static void SetWallThick(this WallType wallType, double dWidth)
        {
            // The value is written in internal feet, so a millimetre thickness must first go
            // through ConvertToAPI.
            wallType.SetParameter(BuiltInParameter.WALL_ATTR_WIDTH_PARAM, dWidth);
        }

        /// <summary>
        /// 是否为单层的墙
        /// </summary>
        /// <param name="wallType"></param>
        /// <returns></returns>
        public static bool IsOneLayer(this WallType wallType)
        {
            bool isOneLayer = false;
            // Only exactly one layer gives true. Types without a compound structure (0 layers) and
            // multi-layer types both give false.
            if (wallType.GetLayerCount() == 1)
            {
                isOneLayer = true;
            }
            return isOneLayer;
        }

        /// <summary>
        /// 获取墙类型图层数
        /// </summary>
        public static int GetLayerCount(this WallType wallType)
        {
            int layerCount = 0;
            CompoundStructure cs = wallType.GetCompoundStructure();
            // A null compound structure counts as zero layers.
            if (cs != null)
            {
                layerCount = cs.LayerCount;
            }
            return layerCount;
        }

        /// <summary>
        /// 获取厚度
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static double GetThick(this CompoundStructure cs)
        {
            if (cs == null) return 0;
            double d = 0;
            // Adds up every layer. For example, finish 20 mm + core 200 mm + finish 20 mm gives
            // 240 mm, returned in feet.
            foreach (var item in cs.GetLayers())
            {
                d += item.Width;
            }
            return d;
        }

        /// <summary>
        /// 获取结构厚度
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static double GetStructureThick(this CompoundStructure cs)
        {
            if (cs == null) return 0;
            double structThick = 0;
            List<CompoundStructureLayer> csLyrs = cs.GetLayers();
            foreach (CompoundStructureLayer csLyr in csLyrs)
            {
                // Only layers whose function is Structure count, so the same 20 + 200 + 20 mm
                // build-up gives 200 mm.
                if (csLyr.Function == MaterialFunctionAssignment.Structure)
                {
                    structThick += csLyr.Width;
                }
            }
            return structThick;
        }

        /// <summary>
        /// 获取墙类型名称
        /// </summary>
        /// <param name="wallKind"></param>
        /// <returns></returns>
        public static string GetWallKindName(this WallKind wallKind)
        {
            // Maps the four WallKind values to labels (unknown, basic, curtain, stacked); any
            // other value gives the empty string. These labels form the first part of the keys
            // matched by GetWall(doc, listType).
            string strType = "";
            switch (wallKind)
            {
                case WallKind.Unknown:
                    strType = "未知";
                    break;
                case WallKind.Basic:
                    strType = "基本墙";
                    break;
                case WallKind.Curtain:
                    strType = "幕墙";
                    break;
                case WallKind.Stacked:
                    strType = "叠层墙";
                    break;
                default:
                    break;
            }
            return strType;
        }

        /// <summary>
        /// 边线端头齐柱子对齐
        /// </summary>
        public static Curve AlignToColumn(this Curve curve, Document doc, Level level = null)
        {
            // Adjusts the start first, then the end of the already-adjusted curve. A null level
            // accepts columns on any level.
            return curve.AlignToColumn(doc, true, level).AlignToColumn(doc, false, level);// 调用两次
        }


        /// <summary>
        /// 边线端头齐柱子对齐
        /// </summary>
        public static Curve AlignToColumn(this Curve curve, Document doc, bool IsStart, Level level = null)
        {
            // A null curve passes through as null, which lets the two chained calls in the
            // overload above tolerate it.
            if (null == curve) return null;
            XYZ pt = IsStart ? curve.StartPoint() : curve.EndPoint();
            // First looks for a column among the elements GetElements reports at the end point
            // itself.
            var es = doc.GetElements(pt); // 获取该点的元素
            FamilyInstance column = null; // 柱子
            foreach (var item in es)
            {
                column = item as FamilyInstance;
                if (column != null)
                {
                    if (column.IsAcColumn() || column.IsStColumn())
                    {
                        // Because && binds tighter than ||, this reads: a level was given and the
                        // column's level matches it, or no level was given at all.
                        if (level != null && column.LevelIdEx().IsEqual(level.Id) || null == level)
                        {
                            break;
                        }
                        else
                        {
                            column = null; // 柱子统一设置null 避免冲突干扰
                        }
                    }
                }
            }
            if (column == null)
            {
                // When no column sits at the end point, a box about 500 mm long is searched beyond
                // that end, extending 250 mm to one side and 250 mm above and below the point.
                double length = 500.0;
                length = length.ConvertToAPI();
                BoundingBoxXYZ box = new BoundingBoxXYZ();
                // unit points outward past the chosen end: backwards from the start when IsStart
                // is true, along the curve direction at the end otherwise. unitVertical is the
                // horizontal perpendicular to it.
                XYZ unit = IsStart ? -curve.UnitVector() : curve.UnitVector();
                XYZ unitVertical = XYZ.BasisZ.CrossProduct(unit).Normalize();
                // Example for an end at the origin, with the curve running along +X and IsStart
                // false: unit is (1,0,0) and unitVertical is Z×X = (0,1,0). So p1 is (500, −250)
                // and p2 is (0, 250) in millimetres before conversion, and the box spans X 0 to
                // 500 and Y −250 to 250.
                XYZ p1 = pt + unit * length;
                p1 -= unitVertical * length / 2;
                p1 = p1.AddZ(-length / 2);
                XYZ p2 = pt + unitVertical * length / 2;   //将限制框向这个方向拉长
                p2 = p2.AddZ(length / 2);
                // The box Z range is plus or minus half the length around the point's own
                // elevation.
                box.Max = new XYZ(p2.X > p1.X ? p2.X : p1.X, p2.Y > p1.Y ? p2.Y : p1.Y, pt.Z + length / 2);
                // Min and max are taken per axis because p1 and p2 can lie on either side of each
                // other, depending on the curve direction.
                box.Min = new XYZ(p2.X < p1.X ? p2.X : p1.X, p2.Y < p1.Y ? p2.Y : p1.Y, pt.Z - length / 2);

                // The column selection rules used at the end point are applied again to the
                // elements found in the box.
                var exs = doc.GetElements(box); // 获取该区域的元素
                foreach (var item in exs)
                {
                    column = item as FamilyInstance;
                    if (column != null)
                    {
                        if (column.IsAcColumn() || column.IsStColumn())
                        {
                            if ((level != null && column.LevelIdEx().IsEqual(level.Id)) || null == level)
                            {
                                break;
                            }
                            else
                            {
                                column = null; // 柱子统一设置null 避免冲突干扰
                            }
                        }
                    }
                }

                if (column != null)
                {
                    // The curve is first lengthened by the search length so it reaches into the
                    // column. If snapping leaves that extended length unchanged, no edge was hit,
                    // and the original curve is returned rather than the extended one.
                    Curve temp = IsStart ? curve.ExtendStart(length) : curve.ExtendEnd(length);
                    var q = temp.AlignToColumn(column, IsStart);
                    if (!q.Length.IsEqual(temp.Length))
                    {
                        return q;
                    }
                    else
                    {
                        return curve;
                    }

                }
            }
            // Reached when a column was found at the end point itself or when the box search found
            // none. With a null column, the overload below hands the curve back unchanged.
            return curve.AlignToColumn(column, IsStart);
        }

        /// <summary>
        /// 边线端头齐柱子对齐
        /// </summary>
        public static Curve AlignToColumn(this Curve curve, FamilyInstance column, bool IsStart)
        {
            // Moves one end onto the column's plan outline. The upward-facing planar faces of the
            // column's original geometry are placed with the instance transform, flattened to the
            // curve's start elevation and intersected with the curve edge by edge.
            Curve newCurve = curve;
            XYZ pt = IsStart ? curve.StartPoint() : curve.EndPoint();
            if (column != null)
            {
                XYZ pt0 = null;
                double dZ = curve.StartPoint().Z;
                List<XYZ> pts = new List<XYZ>();

                foreach (var item in column.GetOriginalFaces())
                {
                    var face = item as PlanarFace;
                    // Only faces with a +Z normal are used, so each column contributes its top
                    // outline.
                    if (null != face && face.Normal.IsEqual(XYZ.BasisZ))
                    {
                        var tran = column.GetTransform();
                        foreach (var subitem in face.GetEdges())
                        {
                            Curve line = subitem.AsCurve().GetTransformedEx(tran).NewZ(dZ);
                            CurveRelation cr = curve.Relation(line);
                            var intersectPoints = cr.IntersectPoint;
                            // When the relation reports no crossing points but flags the edge as
                            // IsGemination, the edge endpoints that lie on the curve stand in for
                            // intersections.
                            if (intersectPoints.Count == 0 && cr.IsGemination) // 重合
                            {
                                if (curve.IsOnCurve(line.StartPoint()))
                                {
                                    intersectPoints.Add(line.StartPoint());
                                }
                                if (curve.IsOnCurve(line.EndPoint()))
                                {
                                    intersectPoints.Add(line.EndPoint());
                                }
                            }
                            pts.AddRange(intersectPoints);
                        }
                    }
                }
                if (pts.Count > 0)
                {
                    pt0 = pts[0];
                }
                // Keeps the candidate farthest from the end being moved. For example, an end at x
                // 15 with column edges crossed at x 8 and x 12 (distances 7 and 3) moves to x 8.
                foreach (var item in pts)
                {
                    if (pt.DistanceTo(item) > pt.DistanceTo(pt0))
                    {
                        pt0 = item;
                    }
                }
                // With no candidate points, pt0 stays null and the curve is returned as it came.
                if (pt0 != null)
                {
                    newCurve = IsStart ? curve.NewStartPoint(pt0) : curve.NewEndPoint(pt0);
                }
            }
            return newCurve;
        }

        /// <summary>
        /// 墙体打断
        /// </summary>
        public static List<Wall> WallBreak(this Wall wall)
        {
            // Wraps the single wall in a list so it shares the transaction handling of the list
            // overload.
            List<Wall> list = new List<Wall> { wall };
            return WallBreak(list);
        }

        /// <summary>
        /// 墙体打断
        /// </summary>
        public static List<Wall> WallBreak(this List<Wall> walls)
        {
            // Breaks all walls inside one transaction on the current document, so no other
            // transaction may be open on it. Null or empty input returns an empty list without
            // starting one.
            var app = ExternalDataWrapper.Current;
            List<Wall> wallsAll = new List<Wall>();
            if (walls != null && walls.Count > 0)
            {
                // A fresh GUID serves as the transaction name.
                Transaction trans = new Transaction(app.Doc, Guid.NewGuid().ToString());
                try
                {
                    trans.Start();
                    foreach (var item in walls)
                    {
                        var res = wallBreak(item);
                        if (res != null && res.Count > 0)
                        {
                            wallsAll.AddRange(res);
                        }
                    }
                    trans.Commit();
                }
                catch
                {
                    // Any failure undoes every wall's changes together, and the method returns
                    // null rather than a partial list.
                    if (trans.HasStarted())
                    {
                        trans.RollBack();
                    }
                    wallsAll = null;
                }
            }
            return wallsAll;
        }

        /// <summary>
        /// 墙体打断
        /// </summary>
        private static List<Wall> wallBreak(this Wall wall)
        {
            // Runs inside the caller's transaction, because it creates and deletes elements.
            var app = ExternalDataWrapper.Current;
            List<Wall> walls = new List<Wall>();
            if (wall == null)
            {
                // A null wall yields null and is skipped by the caller.
                return null;
            }
            LocationCurve wallLocation = wall.Location as LocationCurve;
            Curve curvel = wallLocation.Curve;
            WallType wallType = wall.WallType;
            Level level = wall.GetLevel();
            // The pieces come from GetBreakCurves. A wall that no column crosses yields one piece
            // equal to its own location curve, so it is replaced by a wall along the same curve.
            var list = wall.GetBreakCurves();
            foreach (var item in list)
            {
                // Each piece is moved to the base level's elevation and created with the original
                // type, base level, user height and base offset. Wall.Create receives true for
                // both its flip and structural flags, and the structural flag is then overwritten
                // from the original.
                Wall newWall = Wall.Create(app.Doc, item.NewZ(level.Elevation), wallType.Id, level.Id, wall.GetHeight(), wall.GetBaseOffset(), true, true);
                // The top constraint and both offsets are copied after creation, so each new wall
                // takes the original's vertical extent.
                newWall.SetTopLevel(wall.GetTopLevel());
                newWall.SetIsStructural(wall.GetIsStructural());
                newWall.SetBaseOffset(wall.GetBaseOffset());
                newWall.SetTopOffset(wall.GetTopOffset());
                walls.Add(newWall);
            }
            // Door and window data are captured before the delete, because Revit removes hosted
            // instances together with their host.
            var windowAndDoors = wall.GetWindowAndDoorData();
            app.Doc.DeleteVer(wall);
            if (windowAndDoors.Count > 0)
            {
                foreach (var item in windowAndDoors)
                {
                    // Each insert goes onto the first new wall whose location curve passes through
                    // its insertion point. An insert whose point lies on none of the new pieces
                    // finds no host and is not recreated.
                    Element host = GetElementByLocation(item.CreatePoint, walls);
                    if (host != null)
                    {
                        // This NewFamilyInstance overload takes a host element and level, and
                        // places the saved symbol at its old point as a non-structural instance.
                        app.DocCreater.NewFamilyInstance(item.CreatePoint, item.Symbol, host, item.CreateLevel, StructuralType.NonStructural);
                    }
                }
            }

            return walls;
        }

        /// <summary>
        /// 获取该点区域的墙元素
        /// </summary>
        /// <returns></returns>
        private static Wall GetElementByLocation(XYZ pt, List<Wall> walls)
        {
            // The point's Z is reset to each candidate curve's start elevation, so only the plan
            // position decides the match.
            Wall wall = null;
            foreach (var item in walls)
            {
                Curve curve = item.Location.GetCurve();
                pt = pt.NewZ(curve.StartPoint().Z);
                if (curve.IsOnCurve(pt))
                {
                    wall = item;
                    break;
                }
            }
            return wall;
        }

        /// <summary>
        /// 获取打断后的曲线
        /// </summary>
        /// <returns></returns>
        public static List<Curve> GetBreakCurves(this Wall wall)
        {
            // Finds where structural columns cross the wall. Each straight, non-vertical edge of
            // each structural column among the family instances that GetElements returns for the
            // wall is flattened, lengthened by the wall thickness and intersected with the
            // flattened chord between the wall ends. Crossing points are kept once, at the wall's
            // elevation, and the distinct X and Y values of all edge ends record the columns'
            // extent.
            var app = ExternalDataWrapper.Current;
            List<Curve> curves = new List<Curve>(); // 返回集合
            List<XYZ> pts = new List<XYZ>(); // 端点集合
            List<double> xValues = new List<double>();
            List<double> yValues = new List<double>();
            double width = wall.GetWallThick(); // 墙厚度
            LocationCurve wallLocation = wall.Location as LocationCurve;
            Curve wallCurve = wallLocation.Curve;
            var scs = app.Doc.GetElements<FamilyInstance>(wall); // 所有柱子
            foreach (var item in scs)
            {
                if (item.IsStColumn())
                {
                    var transform = item.GetTransform();
                    var list = item.GetOriginalEdges();
                    foreach (var edge in list)
                    {
                        var scLine = edge.AsCurve() as Line;
                        if (scLine != null)
                        {
                            XYZ pt1 = transform.OfPoint(scLine.StartPoint());
                            XYZ pt2 = transform.OfPoint(scLine.EndPoint());
                            // Edges whose two ends share X and Y are vertical and have no plan
                            // footprint, so they are skipped.
                            if (!(pt1.X.IsEqual(pt2.X) && pt1.Y.IsEqual(pt2.Y)))
                            {
                                Curve scCurve = PubMethodR.CreateBound(pt1.NewZ(), pt2.NewZ());
                                // Lengthening by the wall thickness lets a column edge that stops
                                // at the wall face still reach the location line at the wall
                                // centre.
                                scCurve = scCurve.ExtendLength(width); // 延长墙的宽
                                // For an arc wall, the crossing test uses the straight chord
                                // between the wall ends, not the arc itself.
                                var line = PubMethodR.CreateBound(wallCurve.StartPoint().NewZ(), wallCurve.EndPoint().NewZ());
                                if (line.IsIntersection(scCurve)) // wallCurve与scCurve是否相交
                                {
                                    XYZ pt = line.GetIntersection(scCurve);
                                    pt = pt.NewZ(wallCurve.StartPoint().Z);
                                    if (!pt.ExsitsInlist(pts))
                                    {
                                        pts.Add(pt);// 柱子与墙的交点
                                    }
                                }

                                if (!xValues.Contains(pt1.X))
                                {
                                    xValues.Add(pt1.X);
                                }
                                if (!xValues.Contains(pt2.X))
                                {
                                    xValues.Add(pt2.X);
                                }
                                if (!yValues.Contains(pt2.Y))
                                {
                                    yValues.Add(pt2.Y);
                                }
                                if (!yValues.Contains(pt1.Y))
                                {
                                    yValues.Add(pt1.Y);
                                }
                            }
                        }
                    }
                }
            }

            // Wall ends that lie outside the column extent are added, so the outer pieces run to
            // the wall ends. An end that lies within the extent is left out.
            if (pts.Count > 0)
            {
                // A wall whose ends differ in X is tested against the X extent; a wall parallel to
                // the Y axis is tested against the Y extent.
                if (!wallCurve.StartPoint().X.IsEqual(wallCurve.EndPoint().X)) // 不平行于y轴
                {
                    if (wallCurve.StartPoint().X > xValues.Max() || wallCurve.StartPoint().X < xValues.Min())
                    {
                        pts.Add(wallCurve.StartPoint());
                    }
                    if (wallCurve.EndPoint().X < xValues.Min() || wallCurve.EndPoint().X > xValues.Max())
                    {
                        pts.Add(wallCurve.EndPoint());
                    }
                }
                else // 平行于y轴
                {
                    if (wallCurve.StartPoint().Y < yValues.Min() || wallCurve.StartPoint().Y > yValues.Max())
                    {
                        pts.Add(wallCurve.StartPoint());
                    }
                    if (wallCurve.EndPoint().Y < yValues.Min() || wallCurve.EndPoint().Y > yValues.Max())
                    {
                        pts.Add(wallCurve.EndPoint());
                    }
                }

                // Example: a wall from x 0 to 20 with one column spanning x 9 to 11 gives
                // crossings at 9 and 11 plus both wall ends. XYZComparer sorts these into 0, 9,
                // 11, 20, and pairing (0,9) and (11,20) yields two pieces that leave out the
                // column span.
                pts.Sort(new XYZComparer()); // 排序

                if (wallCurve is Line) // 直线
                {
                    // Points are paired two at a time. With an odd count, the last point has no
                    // partner and is ignored.
                    for (int i = 0; i < pts.Count - 1; i += 2)
                    {
                        var line = PubMethodR.CreateBound(pts[i], pts[i + 1]);
                        // Each piece is passed through Reverse, with the document centre from
                        // FindDocCenter, before it is collected.
                        XYZ center = app.Doc.FindDocCenter();
                        var res = line.Reverse(center);
                        curves.Add(res);
                    }
                }

                if (wallCurve is Arc) // 弧线
                {
                    // 曲线
                    for (int i = 0; i < pts.Count - 1; i += 2)
                    {
                        // The point on the original arc midway between the two ends fixes the
                        // piece's curvature, so the new three-point arc follows the wall arc.
                        var pt = (wallCurve as Arc).MiddlePoint(pts[i], pts[i + 1]);
                        var arc = PubMethodR.NewArc(pts[i], pts[i + 1], pt);
                        XYZ center = app.Doc.FindDocCenter();
                        var res = arc.Reverse(center);
                        curves.Add(res);
                    }
                }

            }
            else
            {
                // When no column crosses the wall, the wall's own location curve is the only
                // piece.
                curves.Add(wallCurve);
            }
            return curves;
        }

        /// <summary>
        /// 获取墙体上门窗数据
        /// </summary>
        public static List<WindowAndDoorData> GetWindowAndDoorData(this Wall wall)
        {
            List<WindowAndDoorData> wds = new List<WindowAndDoorData>();
            List<FamilyInstance> subs = new List<FamilyInstance>();
            // Windows are collected before doors. Either query may return null, which then adds
            // nothing.
            var windows = wall.GetSubElement(BuiltInCategory.OST_Windows);
            var doors = wall.GetSubElement(BuiltInCategory.OST_Doors);
            if (windows != null)
            {
                subs.AddRange(windows); // 窗
            }
            if (doors != null)
            {
                subs.AddRange(doors); // 门
            }
            if (subs.Count > 0)
            {
                foreach (var item in subs)
                {
                    // Host, symbol, level and insertion point are what wallBreak needs to recreate
                    // the instance after its host is deleted.
                    WindowAndDoorData wd = new WindowAndDoorData();
                    wd.Host = item.Host;
                    wd.Symbol = item.Symbol;
                    wd.CreateLevel = item.GetLevel();
                    wd.CreatePoint = item.Location.GetPoint();
                    wds.Add(wd);
                }
            }
            return wds;
        }

        /// <summary>
        /// 获取墙表面
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="isAccord">form/to--true  to/from--false</param>
        /// <returns></returns>
        public static Face GetWallFace(this Wall wall, bool isAccord)
        {
            // Looks first for a planar face whose normal equals the wall orientation, or the
            // reversed orientation when isAccord is false.
            XYZ wallVec = wall.Orientation;
            List<Face> listFace = wall.GetFaces();
            if (!isAccord)
            {
                wallVec = wallVec.VectorRotate(Math.PI, XYZ.Zero);
            }
            Face wFace = listFace.Find(p => { return p is PlanarFace && (p as PlanarFace).Normal.IsEqual(wallVec); });
            // Finding no planar match is handled only for arc walls; other location curves return
            // null.
            if (wFace == null)
            {
                Curve curve = wall.Location.GetCurve();
                XYZ startPoint = curve.StartPoint();
                if (curve is Arc)
                {
                    Arc wallArc = curve as Arc;
                    XYZ center = wallArc.Center;
                    // The radial direction from the arc centre to the start point decides which of
                    // the two concentric side faces is wanted. It is reversed along with wallVec
                    // when isAccord is false.
                    XYZ wallArcVec = new XYZ(startPoint.X - center.X, startPoint.Y - center.Y, startPoint.Z - center.Z);
                    wallArcVec = wallArcVec.Normalize();
                    if (!isAccord)
                    {
                        wallArcVec = wallArcVec.VectorRotate(Math.PI, XYZ.Zero);
                    }
                    // Keeps only cylindrical faces centred on the arc centre, so the planar top,
                    // bottom and end faces fail the type test.
                    List<Face> listCFace = listFace.FindAll(p => { return p is CylindricalFace && (p as CylindricalFace).Origin.IsEqual(wallArc.Center); });
                    double cylinderFaceArea = 0;
                    // If the orientation matches the radial direction, the larger face is taken,
                    // because for the same sweep and height the outer cylinder has more area;
                    // otherwise the smaller, inner face is taken.
                    if (wallVec.IsEqual(wallArcVec))
                    {
                        cylinderFaceArea = listCFace.Max(p => p.Area);
                    }
                    else
                    {
                        cylinderFaceArea = listCFace.Min(p => p.Area);
                    }
                    wFace = listCFace.Find(p => p.Area.IsEqual(cylinderFaceArea));
                }
            }
            return wFace;
        }

        /// <summary>
        /// 创建墙开洞族实例
        /// </summary>
        public static FamilyInstance CreateWallOpen(this Wall wall, Document doc, FamilySymbol symbol, XYZ pt, bool isAccord)
        {
            // Returns null when symbol is null or GetWallFace finds no matching face.
            FamilyInstance open = null;
            if (symbol != null)
            {
                _doc = doc;
                Face face = wall.GetWallFace(isAccord);
                if (face != null)
                {
                    LocationCurve wlc = wall.Location as LocationCurve;
                    // The location curve's unit vector is only a starting value for the reference
                    // direction; both branches below replace it.
                    XYZ yDirection = wlc.Curve.UnitVector();
                    if (face is PlanarFace)
                    {
                        // On a planar face, the reference direction is the face normal turned a
                        // quarter turn by VectorRotate.
                        yDirection = (face as PlanarFace).Normal.VectorRotate(Math.PI / 2);
                    }
                    else
                    {
                        Arc wArc = wlc.Curve as Arc;
                        // On a curved face, the horizontal radial vector from the arc centre to pt
                        // is turned a quarter turn, so the reference direction follows the wall at
                        // the insertion point.
                        XYZ diffVec = new XYZ(pt.X - wArc.Center.X, pt.Y - wArc.Center.Y, 0);
                        XYZ arcVec = diffVec.Normalize();
                        yDirection = arcVec.VectorRotate(Math.PI / 2);
                    }
                    // Uses the face-based NewFamilyInstance overload, with pt as location and
                    // yDirection as reference direction. Like every element creation, it needs an
                    // open transaction.
                    open = doc.Create.NewFamilyInstance(face, pt, yDirection, symbol);
                    if (open != null)
                    {
                        open.SetBeamXData(BeamTypeEnum.WallOpening); // XData标识梁
                        open.SetElementData<int>(DataEnum.WallFrameSection, 17); // 梁数据标识钢筋构件类型
                    }
                }
            }
            return open;
        }

        #region 墙体按类型过滤

        /// <summary>
        /// 获取文档内所有的墙
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Wall> GetWall(this Document doc, View view = null)
        {
            // Delegates to FilterElements with the optional view.
            return doc.FilterElements<Wall>(view);
        }

        /// <summary>
        /// 获取文档内所有的墙
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Wall> GetWall(this Document doc, List<string> listType)
        {
            List<Wall> listWall = new List<Wall>();
            List<Wall> listAllWall = doc.GetWall();
            foreach (var item in listAllWall)
            {
                // The key is the kind label, one backslash, then the type name, for example
                // 基本墙\Generic - 200mm. Entries in listType must match exactly.
                string strKind = item.WallType.Kind.GetWallKindName();
                string strType = strKind + "\\" + item.WallType.Name;
                if (listType.Contains(strType))
                {
                    listWall.Add(item);
                }
            }
            return listWall;
        }


        #endregion 墙体按类型过滤

        #region 获取墙体类型

        /// <summary>
        /// 获取文档内所有的墙类型
        /// </summary>
        /// <returns></returns>
        public static WallTypeSet GetWallTypeSet(this Document doc)
        {
            // Collects every wall type in the document into a WallTypeSet, whether any wall uses
            // it or not.
            WallTypeSet wallTypes = new WallTypeSet();
            var list = doc.FilterElements<WallType>(null);
            foreach (var item in list)
            {
                wallTypes.Insert(item);
            }
            return wallTypes;
        }

        /// <summary>
        /// 获取墙体内部墙类型
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<WallType> GetWallType(this Document doc)
        {
            var list = new List<WallType>();
            var walls = doc.GetWall();
            foreach (var item in walls)
            {
                // Collects only types that at least one wall in the document uses, each added once
                // as compared by IsEqual.
                bool isExsit = list.Exists(p => { return p.IsEqual(item.WallType); });
                if (!isExsit)
                {
                    list.Add(item.WallType);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取墙的类别集合
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<WallType> GetWallType(this Document doc, WallKind wKind)
        {
            // Unlike the overload without a kind, this starts from every wall type in the
            // document, used or not.
            List<WallType> types = doc.GetWallTypeSet().ToList<WallType>();
            return GetWallType(types, wKind);
        }

        /// <summary>
        /// 获取墙体类型
        /// </summary>
        public static List<WallType> GetWallType(this Document doc, WallKind kind, bool inverted)
        {
            var list = new List<WallType>();
            // Starts from the types used by walls, then keeps those of the given kind, or those
            // not of it when inverted is true.
            var types = doc.GetWallType();
            foreach (var item in types)
            {
                if (inverted)
                {
                    // 不包含
                    if (item.Kind != kind)
                    {
                        list.Add(item);
                    }
                }
                else
                {
                    // 确切包含
                    if (item.Kind == kind)
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }


        /// <summary>
        /// 获取墙体类型
        /// </summary>
        public static List<WallType> GetWallType(List<WallType> listWallType, WallKind wKind)
        {
            var list = new List<WallType>();
            foreach (var item in listWallType)
            {
                if (item.Kind == wKind)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取墙的类别集合
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<WallType> GetWallType(this Document doc, WallKind wKind, WTFunction function)
        {
            List<WallType> types = doc.GetWallTypeSet().ToList<WallType>();
            // Both the kind and the type's FUNCTION_PARAM value must match.
            return types.FindAll(p => { return p.Kind == wKind && p.GetWallTypeFunction() == function; });
        }

        /// <summary>
        /// 获取墙的类别
        /// </summary>
        /// <param name="dThick">厚度（mm）</param>
        /// <returns></returns>
        public static WallType GetWallType(this Document doc, double dThick)
        {
            // The name is built from the thickness as .NET formats the double. For example, 200
            // gives "TSZ混凝土墙 200 mm" and 200.5 gives "TSZ混凝土墙 200.5 mm".
            var strName = "TSZ混凝土墙 " + dThick + " mm";
            return doc.GetWallType(strName, dThick);
        }

        /// <summary>
        /// 获取墙的类别
        /// </summary>
        /// <param name="strTypeName">墙类型名称</param>
        /// <param name="dThick">厚度（mm）</param>
        /// <returns></returns>
        public static WallType GetWallType(this Document doc, string strTypeName, double dThick)
        {
            // The base for a new type is the first single-layer basic wall type found. If there is
            // none and the name is not found either, null is returned.
            WallType basicType = doc.GetBasicWallType();
            return doc.GetWallType(basicType, strTypeName, dThick);
        }

        /// <summary>
        /// 获取墙的类别
        /// </summary>
        /// <param name="wallType">墙的基本类型</param>
        /// <param name="dThick">厚度（mm）</param>
        /// <returns></returns>
        public static WallType GetWallType(this Document doc, WallType wallType, double dThick)
        {
            var strName = "TSZ混凝土墙 " + dThick + " mm";
            return doc.GetWallType(wallType, strName, dThick);
        }

        /// <summary>
        /// 获取墙的类别
        /// </summary>
        /// <param name="basicType">墙的基本类型</param>
        /// <param name="dThick">厚度（mm）</param>
        /// <returns></returns>
        public static WallType GetWallType(this Document doc, WallType basicType, string strTypeName, double dThick)
        {
            WallType wt = null;

            // An existing type with this exact name is returned as it is, without checking its
            // thickness.
            wt = doc.FindWallType(strTypeName);
            // 创建墙类型
            if (wt == null && basicType != null)
            {
                // Otherwise the base type is duplicated under the name, which requires an open
                // transaction.
                wt = basicType.DuplicateT<WallType>(strTypeName);
                if (wt != null)
                {
                    CompoundStructure cs = wt.GetCompoundStructure();
                    // A duplicate with more than one layer is returned with the base type's layer
                    // widths untouched.
                    if (cs.LayerCount > 1)
                    {
                        return wt;
                    }
                    else
                    {
                        if (cs != null)
                        {
                            // With a single layer, that layer's width is set to dThick converted
                            // from millimetres. The change reaches the type only when the
                            // structure is written back through SetCompoundStructure.
                            for (int i = 0; i < cs.LayerCount; i++)
                            {
                                cs.SetLayerWidth(i, dThick.ConvertToAPI());
                            }
                            try
                            {
                                // If the structure cannot be applied, the duplicate is still
                                // returned with the base type's width.
                                wt.SetCompoundStructure(cs);
                            }
                            catch (Exception)
                            {
                                // 4S模板里设置有问题（被锁）
                                return wt;
                            }
                        }
                    }
                }
            }
            return wt;
        }

        /// <summary>
        /// 获取墙的类别
        /// </summary>
        /// <param name="doc">假定为混凝土</param>
        /// <param name="dThick">厚度（mm）</param>
        /// <returns></returns>
        public static WallType GetWallType(this Document doc, string strTypeName, double dThick, WTFunction function, string strMat)
        {
            WallType basicType = doc.GetBasicWallType();
            return doc.GetWallType(basicType, strTypeName, dThick, function, strMat);
        }

        /// <summary>
        /// 获取墙的类别
        /// </summary>
        /// <param name="basicType">墙的基本类型</param>
        /// <param name="dThick">厚度（mm）</param>
        /// <returns></returns>
        public static WallType GetWallType(this Document doc, WallType basicType, string strTypeName, double dThick, WTFunction function, string strMat)
        {
            // Function and material are applied whether the type was just created or already
            // existed under that name.
            var wt = doc.GetWallType(basicType, strTypeName, dThick);
            if (wt != null)
            {
                wt.SetWallTypeFunction(function);
                // If no material has this name, the structural material stays as it was.
                var mat = doc.GetMaterial(strMat);
                if (mat != null)
                {
                    wt.SetStMaterial(mat);
                }
            }
            return wt;
        }

        /// <summary>
        /// 获取墙的用途
        /// </summary>
        /// <param name="wallType"></param>
        /// <returns></returns>
        public static WTFunction GetWallTypeFunction(this WallType wallType)
        {
            // The integer parameter value is cast directly to WTFunction, so the enum's numeric
            // values must equal the parameter's codes.
            return (WTFunction)wallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM);
        }

        /// <summary>
        /// 设置墙的用途
        /// </summary>
        /// <param name="wallType"></param>
        /// <param name="function"></param>
        public static void SetWallTypeFunction(this WallType wallType, WTFunction function)
        {
            // Writes the enum's numeric value back as the parameter integer.
            wallType.SetParameter(BuiltInParameter.FUNCTION_PARAM, (int)function);
        }

        /// <summary>
        /// 获取墙种类
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<WallKind> GetWallKind(this Document doc)
        {
            // Kinds are gathered from every wall type in the document, not only from the types
            // that walls use.
            var types = doc.GetWallTypeSet().ToList<WallType>();
            return GetWallKind(types);
        }

        /// <summary>
        /// 获取墙种类
        /// </summary>
        /// <param name="listWallType">墙类型集合</param>
        /// <returns></returns>
        public static List<WallKind> GetWallKind(List<WallType> listWallType)
        {
            var list = new List<WallKind>();
            foreach (var item in listWallType)
            {
                // Each kind is added once, in the order first met.
                bool bIn = list.Contains(item.Kind);
                if (!bIn)
                {
                    list.Add(item.Kind);
                }
            }
            // Sorting orders the kinds by the enum's underlying numeric value.
            list.Sort();
            return list;
        }
        #endregion 获取墙体类型


        /// <summary>
        /// 获取指定类型名的墙类型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        public static WallType FindWallType(this Document doc, string strTypeName)
        {
            WallType findWtype = null;
            WallTypeSet wts = doc.GetWallTypeSet();
            foreach (WallType item in wts)
            {
                // The match is exact and case-sensitive. The first type in set order wins, and
                // null means no match.
                if (item.Name == strTypeName)
                {
                    findWtype = item;
                    break;
                }
            }
            return findWtype;
        }

        /// <summary>
        /// 获取墙体基本类型
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static WallType GetBasicWallType(this Document doc)
        {
            // Returns the first basic type with exactly one layer, in the set's order, or null if
            // there is none.
            WallTypeSet wts = doc.GetWallTypeSet();
            foreach (WallType item in wts)
            {
                if (item.Kind == WallKind.Basic)
                {
                    bool isOneLyr = item.IsOneLayer(); // 返回墙类型的图层数：基本墙类型一般返回结果为1，叠层墙类型一般返回结果大于或等于2，幕墙类型一般返回值为0（幕墙没有复合结构）
                    if (isOneLyr)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取墙体上的门窗
        /// </summary>
        public static List<FamilyInstance> GetDoorWindow(this Wall wall, List<FamilyInstance> listDw = null)
        {
            List<FamilyInstance> listDoorWindow = new List<FamilyInstance>();
            // 获取图中所有门窗
            if (listDw == null)
            {
                // With no list given, every door and window in the current document is gathered.
                listDw = new List<FamilyInstance>();
                listDw.AddRange(ExternalDataWrapper.Current.Doc.GetDoor());
                listDw.AddRange(ExternalDataWrapper.Current.Doc.GetWindow());
            }
            // 叠层墙
            if (wall.WallType.Kind == WallKind.Stacked)
            {
                foreach (var item in listDw)
                {
                    // 门窗归属为叠层墙的子墙
                    var curWall = item.Host;
                    if (curWall != null)
                    {
                        // A door or window counts when its host's location curve starts within one
                        // wall width of this wall's start and ends within one wall width of its
                        // end. On a 300 mm wall, ends 150 mm apart count and ends 400 mm apart do
                        // not.
                        Curve wallCur = wall.Location.GetCurve();
                        Curve curWallCur = curWall.Location.GetCurve();
                        double dMinDist1 = wallCur.StartPoint().FindDistance(curWallCur.StartPoint());
                        double dMinDist2 = wallCur.EndPoint().FindDistance(curWallCur.EndPoint());
                        if (dMinDist1 < wall.Width && dMinDist2 < wall.Width)
                        {
                            listDoorWindow.Add(item);
                        }
                    }
                }
            }
            else
            {
                // For other wall kinds, the insert's host must be this wall itself, as compared by
                // IsEqual.
                listDoorWindow = listDw.FindAll(p => { return p.Host != null && p.Host.IsEqual(wall); });
            }
            return listDoorWindow;
        }

        #region 底部顶部标高

        /// <summary>
        /// 获取墙底标高
        /// </summary>
        public static Level GetBaseLevel(this Wall wall)
        {
            Level level = null;
            var property = wall.GetParameterElementId(BuiltInParameter.WALL_BASE_CONSTRAINT);
            // WALL_BASE_CONSTRAINT holds the base level id. The id is resolved in
            // ExternalDataWrapper.Current.Doc, and an element that is not a Level gives null.
            if (property != ElementId.InvalidElementId)
            {
                level = ExternalDataWrapper.Current.Doc.GetElement(property) as Level;
            }
            return level;
        }

        /// <summary>
        /// 设置墙底标高
        /// </summary>
        public static void SetBaseLevel(this Wall wall, Level level)
        {
            if (level != null)
            {
                // A null level leaves the base constraint as it was.
                wall.SetBaseLevel(level.Id);
            }
        }

        /// <summary>
        /// 设置墙底标高
        /// </summary>
        public static void SetBaseLevel(this Wall wall, ElementId levelId)
        {
            wall.SetParameter(BuiltInParameter.WALL_BASE_CONSTRAINT, levelId);
        }

        /// <summary>
        /// 获取墙顶标高
        /// </summary>
        public static Level GetTopLevel(this Wall wall)
        {
            Level level = null;
            var property = wall.GetParameterElementId(BuiltInParameter.WALL_HEIGHT_TYPE);
            // WALL_HEIGHT_TYPE is the top constraint. An invalid id means the wall has no top
            // level, and null is returned.
            if (property != ElementId.InvalidElementId)
            {
                level = ExternalDataWrapper.Current.Doc.GetElement(property) as Level;
            }
            return level;
        }

        /// <summary>
        /// 设置墙顶标高
        /// </summary>
        public static void SetTopLevel(this Wall wall, Level level)
        {
            if (level != null)
            {
                wall.SetTopLevel(level.Id);
            }
            else
            {
                // A null level writes the invalid id, which clears the top constraint and leaves
                // the wall with an unconnected height.
                wall.SetTopLevel(ElementId.InvalidElementId);
            }
        }

        /// <summary>
        /// 设置墙顶标高
        /// </summary>
        public static void SetTopLevel(this Wall wall, ElementId levelId)
        {
            // Writing ElementId.InvalidElementId through this overload is how the Level overload
            // clears the constraint.
            wall.SetParameter(BuiltInParameter.WALL_HEIGHT_TYPE, levelId);
        }

        /// <summary>
        /// 底部偏移（mm）
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static double GetBaseOffset(this Wall wall)
        {
            // Read through GetParameterDouble. wallBreak copies the value straight to the new
            // walls through SetBaseOffset, so both sides use the same unit.
            return wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET);
        }

        /// <summary>
        /// 底部偏移（mm）
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static void SetBaseOffset(this Wall wall, double dVlaue)
        {
            wall.SetParameter(BuiltInParameter.WALL_BASE_OFFSET, dVlaue);
        }

        /// <summary>
        /// 顶部偏移（mm）
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static double GetTopOffset(this Wall wall)
        {
            return wall.GetParameterDouble(BuiltInParameter.WALL_TOP_OFFSET);
        }

        /// <summary>
        /// 顶部偏移（mm）
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static void SetTopOffset(this Wall wall, double dVlaue)
        {
            // Written through SetParameter, in the same unit that GetTopOffset returns.
            wall.SetParameter(BuiltInParameter.WALL_TOP_OFFSET, dVlaue);
        }

        /// <summary>
        /// 获取墙高度
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static double GetHeight(this Wall wall)
        {
            // Reads the user height parameter. GetWallSize uses it as Z, and wallBreak passes it
            // as the height to Wall.Create.
            return wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM);
        }


        /// <summary>
        /// 设置墙高度
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public static void SetHeight(this Wall wall, double dVlaue)
        {
            wall.SetParameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM, dVlaue);
        }

        #endregion 底部顶部标高


        #region 结构

        public static void SetIsStructural(this Wall wall, int intStruct)
        {
            // The parameter stores 1 for structural and 0 otherwise.
            wall.SetParameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT, intStruct);
        }

        public static void SetIsStructural(this Wall wall, bool blnStruct)
        {
            // Maps true to 1 and false to 0 before writing.
            int intStrcut = blnStruct ? 1 : 0;
            wall.SetIsStructural(intStrcut);
        }

        public static bool GetIsStructural(this Wall wall)
        {
            var res = wall.GetParameterInteger(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT);
            // Only the value 1 reads as structural; any other value gives false.
            return res == 1 ? true : false;
        }

        #endregion 结构
    }
}
