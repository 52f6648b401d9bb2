// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A placed family type: at a point (LocationPoint) or along a curve (LocationCurve), maybe in
    /// a host. Without geometry of its own it shows its symbol's geometry placed by GetTransform;
    /// one along a curve or between levels shows its sized body in model coordinates instead.
    /// </summary>
    public class FamilyInstance : Instance
    {
        /// <summary>Stand-in only: an instance of the type (Document.Create.NewFamilyInstance makes one in a document).</summary>
        public FamilyInstance(FamilySymbol symbol, StructuralType structuralType)
        {
            Symbol = symbol;
            StructuralType = structuralType;
            if (symbol != null && symbol.Family != null)
            {
                foreach (KeyValuePair<string, object> parameter in symbol.Family.InstanceParameters) { Autodesk.Revit.DB.Document.AddParameterNamed(this, parameter.Key, parameter.Value); }
            }
        }

        public FamilySymbol Symbol
        {
            get { return symbolOf(GetTypeId()); }
            set { symbol = value; ChangeTypeId(value.Id); }
        }

        private FamilySymbol symbol;

        private FamilySymbol symbolOf(ElementId id)
        {
            return (Document == null ? null : Document.GetElement(id) as FamilySymbol) ?? symbol;
        }

        public StructuralType StructuralType { get; private set; }

        /// <summary>An instance's name is its type's name, unless one is set.</summary>
        public override string Name
        {
            get
            {
                string own = base.Name;
                return own.Length > 0 || Symbol == null ? own : Symbol.Name;
            }
            set { base.Name = value; }
        }

        /// <summary>The element hosting the instance (a wall for a door, ...), or null.</summary>
        public Element Host { get; internal set; }

        /// <summary>The face the instance was placed on, or null.</summary>
        public Reference HostFace { get; internal set; }

        /// <summary>The side the instance faces: its wall host's exterior side, else its own Y axis turned by its rotation; reversed once flipped.</summary>
        public XYZ FacingOrientation
        {
            get
            {
                var wall = Host as Wall;
                XYZ facing = wall != null && wall.Location is LocationCurve ? wall.Orientation : GetTransform().OfVector(XYZ.BasisY);
                return FacingFlipped ? -facing : facing;
            }
        }

        /// <summary>Whether flipFacing has turned the instance to face the other side.</summary>
        public bool FacingFlipped { get; private set; }

        public bool flipFacing()
        {
            bool old = FacingFlipped;
            Record(() => FacingFlipped = old);
            FacingFlipped = !old;
            return true;
        }

        /// <summary>The instance's own X axis, turned by its rotation.</summary>
        public XYZ HandOrientation { get { return GetTransform().OfVector(XYZ.BasisX); } }

        public override Category Category { get { return Symbol == null ? null : Symbol.Category; } }

        /// <summary>The placement: at the location point, turned by its rotation; or at the start of the location curve.</summary>
        internal override Transform InstanceTransform() { return GetTransform(); }

        public new Transform GetTransform()
        {
            var point = Location as LocationPoint;
            if (point != null)
            {
                Transform rotation = Transform.CreateRotationAtPoint(XYZ.BasisZ, point.Rotation, XYZ.Zero);
                rotation.Origin = point.Point;
                return rotation;
            }
            var curve = Location as LocationCurve;
            return curve != null && curve.Curve.IsBound ? Transform.CreateTranslation(curve.Curve.GetEndPoint(0)) : Transform.Identity;
        }

        /// <summary>The symbol's geometry, else the instance's box (see SizedBox), not placed.</summary>
        public GeometryElement GetOriginalGeometry(Options options)
        {
            if (Symbol == null) { return new GeometryElement(Enumerable.Empty<GeometryObject>()); }
            Solid box = Symbol.geometry.Count == 0 ? SizedBox() : null;
            return box == null ? Symbol.get_Geometry(options) : new GeometryElement(new[] { box });
        }

        internal override IEnumerable<GeometryObject> GetGeometryObjects()
        {
            if (geometry.Count > 0 || Symbol == null) { return geometry; }
            Solid box = Symbol.geometry.Count == 0 ? SizedBox() : null;
            if (Symbol.geometry.Count == 0 && box == null) { return geometry; }
            if (box != null && (Location is LocationCurve || (HostFace == null && !(Host is Wall) && GetBaseAndTop(out double bottom, out double top)))) { return new[] { Owned(box.Transformed(GetTransform())) }; }
            return new GeometryObject[] { Owned(new GeometryInstance(box == null ? Symbol.geometry : new[] { box }, GetTransform())) };
        }

        /// <summary>
        /// The body of an instance sized by b (across) and h (deep or high), or B and H, in the
        /// instance's own coordinates (placed by GetTransform): a column's b x h box from its base level and offset
        /// up to its top level and offset; a beam's b wide band round its curve, from the curve down
        /// by h, or round a vertical line its b x h box along it; an angle's L along its line (see
        /// AngleBody). A plate placed on a face, sized by Length, Height (or Width) and Thick: that
        /// box on the face. A door, window or opening in a wall: its box there (see InWallBox).
        /// Null for an instance without those sizes.
        /// </summary>
        private Solid SizedBox()
        {
            double b = SizeParameter("b"), h = SizeParameter("h"), t = SizeParameter("t");
            var line = Location is LocationCurve ? ((LocationCurve)Location).Curve as Line : null;
            if (h <= 0 && t > 0 && t < b && line != null && line.IsBound) { return AngleBody(line, b, t); }
            var point = Location as LocationPoint;
            if (HostFace != null && point != null)
            {
                double length = SizeParameter("Length"), width = Math.Max(SizeParameter("Height"), SizeParameter("Width")), thick = SizeParameter("Thick");
                if (length > 0 && width > 0 && thick > 0) { return (Solid)Owned(Solid.CreatePrism(Rectangle(length, width), 0, thick)); }
            }
            if (point != null && (HostFace != null || Host is Wall)) { return InWallBox(point, Host as Wall); }
            if (b <= 0 || h <= 0 || Document == null) { return null; }
            double bottom, top;
            if (point != null && GetBaseAndTop(out bottom, out top))
            {
                if (top <= bottom) { return null; }
                return (Solid)Owned(Solid.CreatePrism(Rectangle(b, h), bottom - point.Point.Z, top - point.Point.Z));
            }
            var curve = Location as LocationCurve;
            if (curve == null || !curve.Curve.IsBound || (!(curve.Curve is Line) && !(curve.Curve is Arc))) { return null; }
            Curve local = curve.Curve.CreateTransformed(Transform.CreateTranslation(-curve.Curve.GetEndPoint(0)));
            XYZ end = local.GetEndPoint(1);
            if (local is Line && Math.Abs(end.X) < 1e-9 && Math.Abs(end.Y) < 1e-9) { return (Solid)Owned(Solid.CreatePrism(Rectangle(b, h), Math.Min(0, end.Z), Math.Max(0, end.Z))); }
            return (Solid)Owned(Solid.CreatePrism(Solid.Band(local, b / 2), -h, 0));
        }

        /// <summary>
        /// The box of a door, window or opening in a wall: its width (长度L, 洞口直径D or 宽度)
        /// along the wall, the wall's thickness across it, and its height (宽度B, 洞口直径D or
        /// 高度) up from its point, or centred on it for a rectangular (宽度B) or round (洞口直径D)
        /// opening. Null without a wall or those sizes.
        /// </summary>
        private Solid InWallBox(LocationPoint point, Wall wall)
        {
            double width, height;
            GetOpeningSize(out width, out height);
            double bottom = Size("宽度B", "洞口直径D") > 0 ? -height / 2 : 0;
            if (wall == null || width <= 0 || height <= 0 || wall.Width <= 0) { return null; }
            Transform turn = Transform.CreateRotationAtPoint(XYZ.BasisZ, XYZ.BasisX.AngleOnPlaneTo(XYZ.BasisZ.CrossProduct(wall.Orientation), XYZ.BasisZ) - point.Rotation, XYZ.Zero);
            return (Solid)Owned(Solid.CreatePrism(Rectangle(width, wall.Width).Select(c => c.CreateTransformed(turn)), bottom, bottom + height));
        }

        /// <summary>The box a door, window or opening takes out of its wall, in model coordinates; null for other instances.</summary>
        internal Solid OpeningInWall()
        {
            var point = Location as LocationPoint;
            Solid box = point == null || HostFace != null || !(Host is Wall) || Symbol == null ? null : InWallBox(point, (Wall)Host);
            return box == null ? null : (Solid)box.Transformed(GetTransform());
        }

        /// <summary>
        /// A door's, window's or opening's width along its wall and its height, as InWallBox takes
        /// them (0 where it has none).
        /// </summary>
        internal void GetOpeningSize(out double width, out double height)
        {
            double centred = Size("宽度B", "洞口直径D");
            width = Size("长度L", "洞口直径D", "宽度");
            height = centred > 0 ? centred : Size("高度");
        }

        /// <summary>The first of the sizes given that the instance or its type has.</summary>
        private double Size(params string[] names) { return names.Select(n => SizeParameter(n)).FirstOrDefault(v => v > 0); }

        /// <summary>
        /// The elevations of a column's base (its base level plus base offset) and top (its top level
        /// plus top offset; a missing level counts as 0); false unless it has both levels.
        /// </summary>
        internal bool GetBaseAndTop(out double bottom, out double top)
        {
            var baseLevel = Document == null ? null : Document.GetElement(ParameterId(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM)) as Level;
            var topLevel = Document == null ? null : Document.GetElement(ParameterId(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM)) as Level;
            bottom = (baseLevel == null ? 0 : baseLevel.Elevation) + SizeParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
            top = (topLevel == null ? 0 : topLevel.Elevation) + SizeParameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
            return baseLevel != null && topLevel != null;
        }

        /// <summary>The outline of a b x h rectangle round the origin, in the XY plane.</summary>
        private static IEnumerable<Curve> Rectangle(double b, double h)
        {
            XYZ[] corners = { new XYZ(-b / 2, -h / 2, 0), new XYZ(b / 2, -h / 2, 0), new XYZ(b / 2, h / 2, 0), new XYZ(-b / 2, h / 2, 0) };
            return corners.Select((c, i) => Line.CreateBound(c, corners[(i + 1) % 4]));
        }

        /// <summary>
        /// The body of an angle (legs b, thickness t, no h) along its line, in the instance's own
        /// coordinates: its heel on the line, one leg across the line level and one upright to it.
        /// </summary>
        private Solid AngleBody(Line line, double b, double t)
        {
            XYZ along = line.GetEndPoint(1) - line.GetEndPoint(0), d = along.Normalize();
            XYZ u = Math.Abs(d.Z) > 1 - 1e-9 ? XYZ.BasisX : d.CrossProduct(XYZ.BasisZ).Normalize(), w = d.CrossProduct(u);
            double[,] corners = { { 0, 0 }, { b, 0 }, { b, t }, { t, t }, { t, b }, { 0, b } };
            var outline = new List<XYZ>();
            for (int i = 0; i < 6; i++) { outline.Add(u * corners[i, 0] + w * corners[i, 1]); }
            return (Solid)Owned(Solid.Extrude(outline, along));
        }

        private double SizeParameter(string name)
        {
            Parameter parameter = get_Parameter(name) ?? Symbol.get_Parameter(name) ?? get_Parameter(name.ToUpper()) ?? Symbol.get_Parameter(name.ToUpper());
            return parameter == null || parameter.StorageType != StorageType.Double ? 0 : parameter.AsDouble();
        }

        private double SizeParameter(BuiltInParameter id)
        {
            Parameter parameter = get_Parameter(id) ?? Symbol.get_Parameter(id);
            return parameter == null || parameter.StorageType != StorageType.Double ? 0 : parameter.AsDouble();
        }

        private ElementId ParameterId(BuiltInParameter id)
        {
            Parameter parameter = get_Parameter(id);
            return parameter == null || parameter.StorageType != StorageType.ElementId ? ElementId.InvalidElementId : parameter.AsElementId();
        }

        /// <summary>A hosted instance goes with its host; one placed on a face stays, without it.</summary>
        internal override bool IsDependentOn(Element other) { return Host == other && HostFace == null; }

        /// <summary>
        /// A door's or window's sill height puts its location point that high above its level.
        /// A beam's end elevation (above its level) puts that end of its location line at that height.
        /// A column made end point driven (slanted column type 2) stands along its axis line, up from
        /// its base to its top (a foot up where it has no height yet).
        /// </summary>
        internal override void ParameterSet(Parameter parameter)
        {
            var definition = parameter.Definition as InternalDefinition;
            double bottom, top;
            if (definition != null && definition.BuiltInParameter == BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM && Location is LocationPoint)
            {
                XYZ at = ((LocationPoint)Location).Point;
                ((LocationPoint)Location).Point = new XYZ(at.X, at.Y, (Level == null ? 0 : Level.Elevation) + parameter.AsDouble());
                return;
            }
            if (definition != null && definition.BuiltInParameter == BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM && parameter.AsInteger() == 2
                && Location is LocationPoint && GetBaseAndTop(out bottom, out top))
            {
                XYZ point = ((LocationPoint)Location).Point;
                Location = new LocationCurve(Line.CreateBound(new XYZ(point.X, point.Y, bottom), new XYZ(point.X, point.Y, Math.Max(top, bottom + 1))));
                return;
            }
            var location = Location as LocationCurve;
            if (definition == null || location == null || !(location.Curve is Line) || Level == null) { return; }
            int end = definition.BuiltInParameter == BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION ? 0 : definition.BuiltInParameter == BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION ? 1 : -1;
            if (end < 0) { return; }
            XYZ[] ends = { location.Curve.GetEndPoint(0), location.Curve.GetEndPoint(1) };
            ends[end] = new XYZ(ends[end].X, ends[end].Y, Level.Elevation + parameter.AsDouble());
            location.Curve = Line.CreateBound(ends[0], ends[1]);
        }

        /// <summary>
        /// The room the instance stands in: the room on its level whose boundary holds its
        /// location point; for an instance in a wall (a door, a window) the point half the wall's
        /// width behind its facing side. Null when none does.
        /// </summary>
        public Architecture.Room Room { get { return RoomBeside(-1); } }

        /// <summary>For a door or window in a wall: the room on its facing side, else null.</summary>
        public Architecture.Room FromRoom { get { return Host is Wall ? RoomBeside(1) : null; } }

        /// <summary>For a door or window in a wall: the room behind its facing side, else null.</summary>
        public Architecture.Room ToRoom { get { return Host is Wall ? RoomBeside(-1) : null; } }

        /// <summary>The room holding the location point, moved for an instance in a wall to the side (1 facing, -1 behind).</summary>
        private Architecture.Room RoomBeside(int side)
        {
            var point = Location as LocationPoint;
            if (Document == null || point == null) { return null; }
            XYZ at = point.Point;
            var wall = Host as Wall;
            if (wall != null) { at = at + FacingOrientation * side * (wall.Width / 2 + 0.01); }
            ElementId levelId = LevelId != ElementId.InvalidElementId || Host == null ? LevelId : Host.LevelId;
            return Document.Elements.OfType<Architecture.Room>().FirstOrDefault(r => r.LevelId == levelId && r.Contains(at));
        }
    

        /// <summary>
        /// The placement points of an adaptive instance. The stand-in's families define no
        /// adaptive points, so the list is empty.
        /// </summary>
        public System.Collections.Generic.IList<FamilyPointPlacementReference> GetFamilyPointPlacementReferences()
        {
            return new System.Collections.Generic.List<FamilyPointPlacementReference>();
        }
}
}
