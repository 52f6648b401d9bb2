// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A wall along its location curve, from its base level (plus base offset) up by its height;
    /// the parameters WALL_BASE_CONSTRAINT, WALL_BASE_OFFSET, WALL_USER_HEIGHT_PARAM,
    /// WALL_HEIGHT_TYPE, WALL_TOP_OFFSET and WALL_STRUCTURAL_SIGNIFICANT hold those inputs.
    /// </summary>
    public class Wall : HostObject
    {
        public Wall()
        {
            builtInCategory = BuiltInCategory.OST_Walls;
        }

        public WallType WallType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as WallType; }
            set { ChangeTypeId(value.Id); }
        }

        public double Width { get { return WallType == null ? 0 : WallType.Width; } }

        /// <summary>Whether the wall has been flipped, turning its exterior side over.</summary>
        public bool Flipped { get; private set; }

        /// <summary>The exterior side: to the right of the location line looking along it (left when flipped).</summary>
        public XYZ Orientation
        {
            get
            {
                var curve = ((LocationCurve)Location).Curve;
                XYZ along = curve is Line ? ((Line)curve).Direction : (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
                XYZ right = along.CrossProduct(XYZ.BasisZ).Normalize();
                return Flipped ? -right : right;
            }
        }

        /// <summary>A wall on the curve, of the type, based on the level, up by height from the offset; a null curve is refused.</summary>
        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            if (curve == null) { throw new System.ArgumentNullException("curve"); }
            var wall = new Wall { Location = new LocationCurve(curve), Flipped = flip };
            wall.ChangeTypeId(wallTypeId);
            wall.LevelId = levelId;
            document.AddElement(wall);
            wall.AddParameter(BuiltInParameter.WALL_BASE_CONSTRAINT, levelId);
            wall.AddParameter(BuiltInParameter.WALL_BASE_OFFSET, offset);
            wall.AddParameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM, height);
            wall.AddParameter(BuiltInParameter.WALL_HEIGHT_TYPE, ElementId.InvalidElementId);
            wall.AddParameter(BuiltInParameter.WALL_TOP_OFFSET, 0.0);
            wall.AddParameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT, structural ? 1 : 0);
            wall.AddParameter(BuiltInParameter.WALL_ATTR_ROOM_BOUNDING, 1);
            HostQuantities.AddWall(wall);
            return wall;
        }

        /// <summary>A wall of the document's first wall type (or none) on the curve, 10 feet high from the level.</summary>
        public static Wall Create(Document document, Curve curve, ElementId levelId, bool structural)
        {
            WallType type = document.Elements.OfType<WallType>().FirstOrDefault();
            return Create(document, curve, type == null ? ElementId.InvalidElementId : type.Id, levelId, 10, 0, false, structural);
        }

        private CurtainGrid curtainGrid;

        /// <summary>The grid of a curtain wall (its type's kind is Curtain); null for other walls.</summary>
        public CurtainGrid CurtainGrid
        {
            get
            {
                if (WallType == null || WallType.Kind != WallKind.Curtain) { return null; }
                return curtainGrid ?? (curtainGrid = new CurtainGrid(this));
            }
        }

        /// <summary>
        /// The elevations of the wall's base (level plus base offset) and top (its top level plus the
        /// top offset when it has one, else base plus height).
        /// </summary>
        internal void GetBaseAndTop(out double bottom, out double top)
        {
            var level = Document == null ? null : Document.GetElement(LevelId) as Level;
            Parameter offset = get_Parameter(BuiltInParameter.WALL_BASE_OFFSET), height = get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM);
            Parameter topId = get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE), topOffset = get_Parameter(BuiltInParameter.WALL_TOP_OFFSET);
            var topLevel = topId == null || Document == null ? null : Document.GetElement(topId.AsElementId()) as Level;
            bottom = (level == null ? 0 : level.Elevation) + (offset == null ? 0 : offset.AsDouble());
            top = topLevel != null ? topLevel.Elevation + (topOffset == null ? 0 : topOffset.AsDouble()) : bottom + (height == null ? 0 : height.AsDouble());
        }

        /// <summary>
        /// The wall is based on the level its base constraint names; with a top level, its height
        /// is the one from its base up to that level and the top offset.
        /// </summary>
        internal override void ParameterSet(Parameter parameter)
        {
            var definition = parameter.Definition as InternalDefinition;
            if (definition == null || definition.BuiltInParameter == BuiltInParameter.WALL_USER_HEIGHT_PARAM) { return; }
            if (definition.BuiltInParameter == BuiltInParameter.WALL_BASE_CONSTRAINT) { LevelId = parameter.AsElementId(); }
            Parameter topId = get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
            if (topId == null || Document == null || !(Document.GetElement(topId.AsElementId()) is Level)) { return; }
            double bottom, top;
            GetBaseAndTop(out bottom, out top);
            AddParameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM, top - bottom);
        }

        /// <summary>
        /// The given geometry, else the solid of the wall: the band of its width round the location
        /// line, from the base to the top, with the doors, windows and openings in it cut out.
        /// </summary>
        internal override IEnumerable<GeometryObject> GetGeometryObjects()
        {
            var locationCurve = Location as LocationCurve;
            if (geometry.Count > 0 || locationCurve == null || Width <= 0) { return geometry; }
            double bottom, top;
            GetBaseAndTop(out bottom, out top);
            if (top <= bottom) { return geometry; }
            Solid solid = Solid.CreatePrism(Solid.Band(locationCurve.Curve, Width / 2), bottom, top);
            if (Document != null)
            {
                foreach (FamilyInstance instance in Document.Elements.OfType<FamilyInstance>().Where(i => i.Host == this)) { Cut(solid, instance.OpeningInWall()); }
            }
            return new[] { Owned(solid) };
        }

        /// <summary>
        /// Takes an opening's box out of the wall's solid: a face of the box on a face of the wall
        /// (its sides, a door's foot) is a hole in that face; its other faces (a window's sill, the
        /// head, the jambs), turned to face into the opening, are faces of the wall.
        /// </summary>
        private static void Cut(Solid solid, Solid box)
        {
            if (box == null) { return; }
            List<PlanarFace> wallFaces = solid.Faces.OfType<PlanarFace>().ToList();
            foreach (PlanarFace face in box.Faces.OfType<PlanarFace>())
            {
                PlanarFace on = wallFaces.FirstOrDefault(w => w.Normal.IsAlmostEqualTo(face.Normal) && System.Math.Abs((face.Origin - w.Origin).DotProduct(w.Normal)) < 1e-6);
                EdgeArrayArray loops = Face.TransformedLoops(face.EdgeLoops, Transform.Identity);
                if (on != null) { on.AddLoop(loops[0]); }
                else { solid.Faces.Append(new PlanarFace(face.Origin, face.YVector, face.XVector, loops)); }
            }
        }

        /// <summary>The location line swept by the width and from the base to the top.</summary>
        internal override List<XYZ> GetExtentPoints()
        {
            var locationCurve = Location as LocationCurve;
            if (geometry.Count > 0 || locationCurve == null) { return base.GetExtentPoints(); }
            double bottom, top;
            GetBaseAndTop(out bottom, out top);
            XYZ side = Orientation * (Width / 2);
            var points = new List<XYZ>();
            foreach (XYZ p in locationCurve.Curve.Tessellate())
            {
                foreach (XYZ q in new[] { p + side, p - side })
                {
                    points.Add(new XYZ(q.X, q.Y, bottom));
                    points.Add(new XYZ(q.X, q.Y, top));
                }
            }
            return points;
        }
    }
}
