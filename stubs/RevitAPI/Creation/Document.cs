// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Creation
{
    /// <summary>
    /// Makes elements in a document. Each new element keeps its inputs: its location, type, host
    /// and level, the level also as the level parameter(s) the element has.
    /// </summary>
    public class Document
    {
        private readonly Autodesk.Revit.DB.Document document;

        internal Document(Autodesk.Revit.DB.Document document)
        {
            this.document = document;
        }

        public Level NewLevel(double elevation)
        {
            return document.AddElement(new Level { Elevation = elevation, Name = "Level " + (document.Elements.OfType<Level>().Count() + 1) });
        }

        /// <summary>A grid on the line, named with the next free number.</summary>
        public Grid NewGrid(Line line) { return AddGrid(line); }

        public Grid NewGrid(Arc arc) { return AddGrid(arc); }

        private Grid AddGrid(Curve curve)
        {
            int number = document.Elements.OfType<Grid>().Count() + 1;
            while (document.Elements.OfType<Grid>().Any(g => g.Name == number.ToString())) { number++; }
            return document.AddElement(new Grid(curve) { Name = number.ToString() });
        }

        public Floor NewFloor(CurveArray profile, FloorType floorType, Level level, bool structural)
        {
            var floor = new Floor { Profile = profile };
            floor.ChangeTypeId(floorType.Id);
            floor.LevelId = level.Id;
            document.AddElement(floor);
            floor.AddParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, 0.0);
            floor.AddParameter(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL, structural ? 1 : 0);
            floor.AddParameter(BuiltInParameter.LEVEL_PARAM, level.Id);
            HostQuantities.AddFloor(floor);
            return floor;
        }

        /// <summary>A point-based instance on the level.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            return NewFamilyInstance(location, symbol, null, level, structuralType);
        }

        /// <summary>A point-based instance in the host (on the host's level).</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, StructuralType structuralType)
        {
            Level level = host == null ? null : document.GetElement(host.LevelId) as Level;
            return NewFamilyInstance(location, symbol, host, level, structuralType);
        }

        /// <summary>
        /// A point-based instance, in the host when given, on the level. One in a wall is turned
        /// along the wall (its X axis, the hand, along it); a door or window there stands at its
        /// sill height above the level.
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, Level level, StructuralType structuralType)
        {
            var wall = host as Wall;
            int category = symbol == null || symbol.Category == null ? 0 : symbol.Category.Id.IntegerValue;
            double rotation = wall != null && wall.Location is LocationCurve ? XYZ.BasisX.AngleOnPlaneTo(XYZ.BasisZ.CrossProduct(wall.Orientation), XYZ.BasisZ) : 0;
            var instance = new FamilyInstance(symbol, structuralType) { Location = new LocationPoint(location, rotation), Host = host };
            document.AddElement(instance);
            if (category == (int)BuiltInCategory.OST_Windows) { HostQuantities.AddWindow(instance); }
            if (level != null)
            {
                instance.LevelId = level.Id;
                // Structural and architectural columns stand between a base and a top level.
                if (structuralType == StructuralType.Column || category == (int)BuiltInCategory.OST_Columns)
                {
                    instance.AddParameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, level.Id);
                    instance.AddParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, 0.0);
                    instance.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, level.Id);
                    instance.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, 0.0);
                    // Whether the column moves with the grids it stands on (0: it does not).
                    instance.AddParameter(BuiltInParameter.GRID_MOVE_WITH_MISSING_GRIDS, 0);
                    HostQuantities.AddColumn(instance);
                }
                else
                {
                    instance.AddParameter(BuiltInParameter.FAMILY_LEVEL_PARAM, level.Id);
                }
            }
            if (wall != null && (category == (int)BuiltInCategory.OST_Doors || category == (int)BuiltInCategory.OST_Windows))
            {
                instance.AddParameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, location.Z - (level == null ? 0 : level.Elevation));
            }
            if (structuralType == StructuralType.Column)
            {
                // A vertical column (slanted column type 0).
                instance.AddParameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM, 0);
                document.AddElement(new AnalyticalModel(instance));
            }
            return instance;
        }

        /// <summary>
        /// A curve-based instance (a beam or brace) along the curve, on the level: the elevations
        /// of its ends above the level, its extensions at either end (none yet), its length and
        /// volume.
        /// </summary>
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            var instance = new FamilyInstance(symbol, structuralType) { Location = new LocationCurve(curve) };
            document.AddElement(instance);
            if (level != null)
            {
                instance.LevelId = level.Id;
                instance.AddParameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, level.Id);
                instance.AddParameter(BuiltInParameter.FAMILY_LEVEL_PARAM, level.Id);
                if (curve.IsBound)
                {
                    instance.AddParameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, curve.GetEndPoint(0).Z - level.Elevation);
                    instance.AddParameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, curve.GetEndPoint(1).Z - level.Elevation);
                }
                // A slanted column stands between its base and top, on the level, offset to its ends.
                if (structuralType == StructuralType.Column && curve.IsBound)
                {
                    instance.AddParameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, level.Id);
                    instance.AddParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, curve.GetEndPoint(0).Z - level.Elevation);
                    instance.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, level.Id);
                    instance.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, curve.GetEndPoint(1).Z - level.Elevation);
                }
            }
            instance.AddParameter(BuiltInParameter.START_EXTENSION, 0.0);
            instance.AddParameter(BuiltInParameter.END_EXTENSION, 0.0);
            HostQuantities.AddBeam(instance);
            if (structuralType == StructuralType.Beam || structuralType == StructuralType.Brace) { document.AddElement(new AnalyticalModel(instance)); }
            return instance;
        }

        /// <summary>A line-based instance drawn in the view, on the view's level.</summary>
        public FamilyInstance NewFamilyInstance(Line line, FamilySymbol symbol, View specView)
        {
            var instance = new FamilyInstance(symbol, StructuralType.NonStructural) { Location = new LocationCurve(line), OwnerViewId = specView.Id };
            document.AddElement(instance);
            if (specView.GenLevel != null) { instance.LevelId = specView.GenLevel.Id; }
            return instance;
        }

        /// <summary>An instance on a face, at the point, its reference direction along the vector.</summary>
        public FamilyInstance NewFamilyInstance(Face face, XYZ location, XYZ referenceDirection, FamilySymbol symbol)
        {
            double rotation = XYZ.BasisX.AngleOnPlaneTo(referenceDirection, XYZ.BasisZ);
            var instance = new FamilyInstance(symbol, StructuralType.NonStructural)
            {
                Location = new LocationPoint(location, rotation),
                Host = face.Reference == null ? null : document.GetElement(face.Reference),
                HostFace = face.Reference,
            };
            return document.AddElement(instance);
        }

        /// <summary>A rectangular opening in the wall between the two corners.</summary>
        public Opening NewOpening(Wall wall, XYZ pntStart, XYZ pntEnd)
        {
            return document.AddElement(new Opening { Host = wall, IsRectBoundary = true, BoundaryRect = new List<XYZ> { pntStart, pntEnd } });
        }

        /// <summary>An opening in the host bounded by the profile.</summary>
        public Opening NewOpening(Element hostElement, CurveArray profile, bool isPerpendicularFace)
        {
            return document.AddElement(new Opening { Host = hostElement, IsRectBoundary = false, BoundaryRect = new List<XYZ>(), BoundaryCurves = profile });
        }

        /// <summary>A shaft opening bounded by the profile, from the bottom level up to the top level.</summary>
        public Opening NewOpening(Level bottomLevel, Level topLevel, CurveArray profile)
        {
            var opening = document.AddElement(new Opening { IsRectBoundary = false, BoundaryRect = new List<XYZ>(), BoundaryCurves = profile });
            opening.AddParameter(BuiltInParameter.WALL_BASE_CONSTRAINT, bottomLevel.Id);
            opening.AddParameter(BuiltInParameter.WALL_HEIGHT_TYPE, topLevel.Id);
            opening.AddParameter(BuiltInParameter.WALL_BASE_OFFSET, 0.0);
            opening.AddParameter(BuiltInParameter.WALL_TOP_OFFSET, 0.0);
            return opening;
        }

        /// <summary>A slab edge of the type along the floor edges.</summary>
        public SlabEdge NewSlabEdge(SlabEdgeType slabEdgeType, ReferenceArray references)
        {
            var edge = new SlabEdge { EdgeReferences = references };
            edge.ChangeTypeId(slabEdgeType.Id);
            return document.AddElement(edge);
        }

        /// <summary>A work plane in the plane.</summary>
        public SketchPlane NewSketchPlane(Plane plane) { return SketchPlane.Create(document, plane); }

        /// <summary>A group of the elements.</summary>
        public Group NewGroup(ICollection<ElementId> elementIds)
        {
            return document.AddElement(new Group(elementIds));
        }

        /// <summary>A detail curve in the view on each curve of the array.</summary>
        public DetailCurveArray NewDetailCurveArray(View view, CurveArray geometryCurveArray)
        {
            var curves = new DetailCurveArray();
            foreach (Curve curve in geometryCurveArray) { curves.curves.Add(NewDetailCurve(view, curve)); }
            return curves;
        }

        public DetailCurve NewDetailCurve(View view, Curve geometryCurve)
        {
            DetailCurve curve = geometryCurve is Line ? new DetailLine() : new DetailCurve();
            curve.GeometryCurve = geometryCurve;
            curve.OwnerViewId = view.Id;
            return document.AddElement(curve);
        }

        public ModelCurve NewModelCurve(Curve geometryCurve, SketchPlane sketchPlane)
        {
            ModelCurve curve = geometryCurve is Line ? new ModelLine() : new ModelCurve();
            curve.GeometryCurve = geometryCurve;
            curve.SketchPlane = sketchPlane;
            return document.AddElement(curve);
        }

        public TextNote NewTextNote(View view, XYZ origin, XYZ baseVec, XYZ upVec, double lineWidth, TextAlignFlags textAlign, string text)
        {
            var note = new TextNote { Text = text, Coord = origin, Width = lineWidth, OwnerViewId = view.Id, Location = new LocationPoint(origin) };
            // A new note takes the document's first text type, as the host gives it its default type.
            TextNoteType type = document.Elements.OfType<TextNoteType>().FirstOrDefault();
            if (type != null) { note.ChangeTypeId(type.Id); }
            return document.AddElement(note);
        }

        /// <summary>A tag of the element in the view, its head at the point.</summary>
        public IndependentTag NewTag(View dbView, Element elemToTag, bool addLeader, TagMode tagMode, TagOrientation tagOrientation, XYZ pnt)
        {
            var tag = new IndependentTag { TaggedLocalElementId = elemToTag.Id, OwnerViewId = dbView.Id, HasLeader = addLeader, TagOrientation = tagOrientation };
            document.AddElement(tag);
            tag.TagHeadPosition = pnt;
            tag.AddParameter(BuiltInParameter.LEADER_LINE, addLeader ? 1 : 0);
            return tag;
        }

        /// <summary>A tag of the room at the point, in the view.</summary>
        public RoomTag NewRoomTag(LinkElementId roomId, UV point, ElementId viewId)
        {
            return document.AddElement(new RoomTag { TaggedLocalRoomId = roomId.HostElementId, OwnerViewId = viewId, Location = new LocationPoint(new XYZ(point.U, point.V, 0)) });
        }

        /// <summary>A grid on each curve of the array (a line or an arc).</summary>
        public ElementSet NewGrids(CurveArray curves)
        {
            var grids = new ElementSet();
            foreach (Curve curve in curves) { grids.Insert(AddGrid(curve)); }
            return grids;
        }

        /// <summary>A dimension in the view along the line, measuring between the references.</summary>
        public Dimension NewDimension(View view, Line line, ReferenceArray references)
        {
            var dimension = new Dimension { OwnerViewId = view.Id };
            document.AddElement(dimension);
            dimension.Measure(line, references);
            return dimension;
        }

        public Dimension NewDimension(View view, Line line, ReferenceArray references, DimensionType dimensionType)
        {
            Dimension dimension = NewDimension(view, line, references);
            if (dimensionType != null) { dimension.ChangeTypeId(dimensionType.Id); }
            return dimension;
        }

        /// <summary>A reference plane through the two ends, reaching out along cutVec.</summary>
        public ReferencePlane NewReferencePlane(XYZ bubbleEnd, XYZ freeEnd, XYZ cutVec, View pView)
        {
            return document.AddElement(new ReferencePlane(bubbleEnd, freeEnd, cutVec));
        }

        /// <summary>A view-specific instance (a detail component or annotation symbol) at the point in the view.</summary>
        public FamilyInstance NewFamilyInstance(XYZ origin, FamilySymbol symbol, View specView)
        {
            var instance = new FamilyInstance(symbol, StructuralType.NonStructural) { Location = new LocationPoint(origin), OwnerViewId = specView.Id };
            return document.AddElement(instance);
        }

        /// <summary>
        /// A roof on the level over the closed footprint; the footprint lines come back as the
        /// roof's sketch lines, none of them defining a slope yet.
        /// </summary>
        public FootPrintRoof NewFootPrintRoof(CurveArray footPrint, Level level, RoofType roofType, out ModelCurveArray footPrintToModelCurvesMapping)
        {
            var roof = new FootPrintRoof { Footprint = footPrint, LevelId = level.Id };
            roof.ChangeTypeId(roofType.Id);
            document.AddElement(roof);
            roof.AddParameter(BuiltInParameter.ROOF_BASE_LEVEL_PARAM, level.Id);
            roof.AddParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, 0.0);
            footPrintToModelCurvesMapping = new ModelCurveArray();
            foreach (Curve curve in footPrint)
            {
                ModelCurve line = curve is Line ? new ModelLine() : new ModelCurve();
                line.GeometryCurve = curve;
                footPrintToModelCurvesMapping.Append(line);
            }
            roof.SketchLines = footPrintToModelCurvesMapping;
            HostQuantities.AddRoof(roof);
            return roof;
        }

        /// <summary>A gutter of the type (none: the default) along the roof edges.</summary>
        public Gutter NewGutter(GutterType gutterType, ReferenceArray planarLinesAndEdges)
        {
            var gutter = new Gutter();
            if (gutterType != null) { gutter.ChangeTypeId(gutterType.Id); }
            foreach (Reference reference in planarLinesAndEdges) { gutter.AddSegment(reference); }
            document.AddElement(gutter);
            HostQuantities.AddGutter(gutter);
            return gutter;
        }

        /// <summary>
        /// Rooms in every region on the level that its walls and room separation lines enclose
        /// and no room holds yet. Each room is named 房间, numbered on from the highest number,
        /// placed at a point inside its region and bounded by it; its upper limit is its own
        /// level, 8 feet up.
        /// </summary>
        public ICollection<ElementId> NewRooms2(Level level)
        {
            var bounding = new List<KeyValuePair<Curve, Element>>();
            foreach (Wall wall in document.Elements.OfType<Wall>().Where(w => w.LevelId == level.Id && w.Location is LocationCurve))
            {
                Parameter bounds = wall.get_Parameter(BuiltInParameter.WALL_ATTR_ROOM_BOUNDING);
                if (bounds == null || !bounds.HasValue || bounds.AsInteger() != 0) { bounding.Add(new KeyValuePair<Curve, Element>(((LocationCurve)wall.Location).Curve, wall)); }
            }
            foreach (ModelCurve line in document.Elements.OfType<ModelCurve>().Where(c => c.LevelId == level.Id && c.Category != null && c.Category.Id.IntegerValue == (int)BuiltInCategory.OST_RoomSeparationLines))
            {
                bounding.Add(new KeyValuePair<Curve, Element>(line.GeometryCurve, line));
            }
            List<Room> existing = document.Elements.OfType<Room>().Where(r => r.LevelId == level.Id && r.Location is LocationPoint).ToList();
            int number = HighestNumber<Room>();
            var ids = new List<ElementId>();
            foreach (List<RoomRegions.Piece> region in RoomRegions.Find(bounding))
            {
                if (existing.Any(r => RoomRegions.Contains(region, ((LocationPoint)r.Location).Point))) { continue; }
                XYZ point = RoomRegions.InnerPoint(region);
                var room = new Room { Location = new LocationPoint(new XYZ(point.X, point.Y, level.Elevation)), LevelId = level.Id };
                document.AddElement(room);
                room.Name = "房间";
                room.Number = (++number).ToString();
                room.SetBoundary(new[] { region.Select(p => p.Curve) }, new[] { region.Select(p => p.Element) });
                room.AddParameter(BuiltInParameter.ROOM_LEVEL_ID, level.Id);
                room.AddParameter(BuiltInParameter.ROOM_UPPER_LEVEL, level.Id);
                room.AddParameter(BuiltInParameter.ROOM_UPPER_OFFSET, 8.0);
                room.AddParameter(BuiltInParameter.ROOM_LOWER_OFFSET, 0.0);
                ids.Add(room.Id);
            }
            return ids;
        }

        /// <summary>The highest number among the rooms or areas of the document (0 when none is numbered).</summary>
        private int HighestNumber<T>() where T : SpatialElement
        {
            return document.Elements.OfType<T>().Select(e => { int n; return int.TryParse(e.Number, out n) ? n : 0; }).DefaultIfEmpty(0).Max();
        }

        /// <summary>Room separation lines in the plane, on the view's level.</summary>
        public ModelCurveArray NewRoomBoundaryLines(SketchPlane sketchPlane, CurveArray curves, View view)
        {
            var lines = new ModelCurveArray();
            foreach (Curve curve in curves)
            {
                ModelCurve line = NewModelCurve(curve, sketchPlane);
                line.builtInCategory = BuiltInCategory.OST_RoomSeparationLines;
                if (view.GenLevel != null) { line.LevelId = view.GenLevel.Id; }
                lines.Append(line);
            }
            return lines;
        }

        /// <summary>An area boundary line of the area plan, in the plane.</summary>
        public ModelCurve NewAreaBoundaryLine(SketchPlane sketchPlane, Curve geometryCurve, ViewPlan areaView)
        {
            ModelCurve line = NewModelCurve(geometryCurve, sketchPlane);
            line.builtInCategory = BuiltInCategory.OST_AreaSchemeLines;
            line.OwnerViewId = areaView.Id;
            if (areaView.GenLevel != null) { line.LevelId = areaView.GenLevel.Id; }
            return line;
        }

        /// <summary>
        /// An area of the plan's scheme on its level at the point, bounded by the smallest region
        /// around it that the plan's area boundary lines enclose (none: no boundary, an area of
        /// 0). Each area is named 面积, numbered on from the highest number.
        /// </summary>
        public Area NewArea(ViewPlan areaView, UV point)
        {
            Level level = areaView.GenLevel;
            var at = new XYZ(point.U, point.V, 0);
            var bounding = document.Elements.OfType<ModelCurve>().Where(c => c.OwnerViewId == areaView.Id && c.Category != null && c.Category.Id.IntegerValue == (int)BuiltInCategory.OST_AreaSchemeLines)
                .Select(c => new KeyValuePair<Curve, Element>(c.GeometryCurve, c)).ToList();
            List<RoomRegions.Piece> region = RoomRegions.Find(bounding).Where(r => RoomRegions.Contains(r, at)).OrderBy(RoomRegions.SignedArea).FirstOrDefault();
            int number = HighestNumber<Area>();
            var area = new Area { AreaScheme = areaView.AreaScheme, LevelId = level.Id, Location = new LocationPoint(new XYZ(point.U, point.V, level.Elevation)) };
            document.AddElement(area);
            area.Name = "面积";
            area.Number = (number + 1).ToString();
            if (region != null) { area.SetBoundary(new[] { region.Select(p => p.Curve) }, new[] { region.Select(p => p.Element) }); }
            return area;
        }

        /// <summary>A tag of the area at the point, in the area plan.</summary>
        public AreaTag NewAreaTag(ViewPlan areaView, Area area, UV point)
        {
            return document.AddElement(new AreaTag { Area = area, OwnerViewId = areaView.Id, Location = new LocationPoint(new XYZ(point.U, point.V, 0)) });
        }

        /// <summary>A roof on the level extruded from the profile on the plane, from start to end along the plane's normal.</summary>
        public ExtrusionRoof NewExtrusionRoof(CurveArray profile, ReferencePlane refPlane, Level level, RoofType roofType, double extrusionStart, double extrusionEnd)
        {
            var roof = new ExtrusionRoof { Profile = profile, ReferencePlane = refPlane, LevelId = level.Id };
            roof.ChangeTypeId(roofType.Id);
            document.AddElement(roof);
            roof.AddParameter(BuiltInParameter.ROOF_CONSTRAINT_LEVEL_PARAM, level.Id);
            roof.AddParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, 0.0);
            roof.AddParameter(BuiltInParameter.EXTRUSION_START_PARAM, extrusionStart);
            roof.AddParameter(BuiltInParameter.EXTRUSION_END_PARAM, extrusionEnd);
            return roof;
        }

        /// <summary>A reference plane through the two ends and the third point.</summary>
        public ReferencePlane NewReferencePlane2(XYZ bubbleEnd, XYZ freeEnd, XYZ thirdPnt, View pView)
        {
            return document.AddElement(new ReferencePlane(bubbleEnd, freeEnd, thirdPnt - freeEnd));
        }
    

        /// <summary>A point-based instance in the host (or none), its X axis along the reference direction.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, XYZ referenceDirection, Element host, StructuralType structuralType)
        {
            FamilyInstance instance = NewFamilyInstance(location, symbol, host, structuralType);
            instance.Location = new LocationPoint(location, XYZ.BasisX.AngleOnPlaneTo(referenceDirection, XYZ.BasisZ));
            return instance;
        }

        /// <summary>A point-based instance with no level or host.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType)
        {
            return NewFamilyInstance(location, symbol, null, null, structuralType);
        }

        /// <summary>A new drafting view.</summary>
        public ViewDrafting NewViewDrafting()
        {
            return document.AddElement(new ViewDrafting());
        }
}
}
