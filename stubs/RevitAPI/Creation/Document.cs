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

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, Level level, StructuralType structuralType)
        {
            var instance = new FamilyInstance(symbol, structuralType) { Location = new LocationPoint(location), Host = host };
            document.AddElement(instance);
            if (level != null)
            {
                instance.LevelId = level.Id;
                // Structural and architectural columns stand between a base and a top level.
                bool architecturalColumn = symbol != null && symbol.Category != null && symbol.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Columns;
                if (structuralType == StructuralType.Column || architecturalColumn)
                {
                    instance.AddParameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, level.Id);
                    instance.AddParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, 0.0);
                    instance.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, level.Id);
                    instance.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, 0.0);
                }
                else
                {
                    instance.AddParameter(BuiltInParameter.FAMILY_LEVEL_PARAM, level.Id);
                }
            }
            return instance;
        }

        /// <summary>A curve-based instance (a beam or brace) along the curve, on the level.</summary>
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            var instance = new FamilyInstance(symbol, structuralType) { Location = new LocationCurve(curve) };
            document.AddElement(instance);
            if (level != null)
            {
                instance.LevelId = level.Id;
                instance.AddParameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, level.Id);
            }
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
            return document.AddElement(new TextNote { Text = text, Coord = origin, Width = lineWidth, OwnerViewId = view.Id, Location = new LocationPoint(origin) });
        }

        /// <summary>A tag of the element in the view, its head at the point.</summary>
        public IndependentTag NewTag(View dbView, Element elemToTag, bool addLeader, TagMode tagMode, TagOrientation tagOrientation, XYZ pnt)
        {
            var tag = new IndependentTag { TaggedLocalElementId = elemToTag.Id, OwnerViewId = dbView.Id, HasLeader = addLeader, TagOrientation = tagOrientation };
            document.AddElement(tag);
            tag.TagHeadPosition = pnt;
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
    }
}
