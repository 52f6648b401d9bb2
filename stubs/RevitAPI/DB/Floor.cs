// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A floor: its profile (in plan), on its level at FLOOR_HEIGHTABOVELEVEL_PARAM.</summary>
    public class Floor : HostObject
    {
        private SlabShapeEditor slabShapeEditor;

        public Floor()
        {
            builtInCategory = BuiltInCategory.OST_Floors;
        }

        /// <summary>The boundary the floor was made from.</summary>
        internal CurveArray Profile { get; set; }

        public FloorType FloorType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as FloorType; }
            set { ChangeTypeId(value.Id); }
        }

        public SlabShapeEditor SlabShapeEditor
        {
            get { return slabShapeEditor ?? (slabShapeEditor = new SlabShapeEditor(this)); }
        }

        /// <summary>The floor stands on the level its LEVEL_PARAM names.</summary>
        internal override void ParameterSet(Parameter parameter)
        {
            var definition = parameter.Definition as InternalDefinition;
            if (definition != null && definition.BuiltInParameter == BuiltInParameter.LEVEL_PARAM) { LevelId = parameter.AsElementId(); }
        }

        /// <summary>The given geometry, else the solid of the floor: its profile from its top down by its type's thickness.</summary>
        internal override IEnumerable<GeometryObject> GetGeometryObjects()
        {
            if (geometry.Count > 0 || Profile == null || Profile.IsEmpty) { return geometry; }
            List<XYZ> extent = GetExtentPoints();
            double bottom = extent.Min(p => p.Z), top = extent.Max(p => p.Z);
            if (top <= bottom) { return geometry; }
            return new[] { Owned(Solid.CreatePrism(Profile, bottom, top)) };
        }

        internal override List<XYZ> GetExtentPoints()
        {
            if (geometry.Count > 0 || Profile == null) { return base.GetExtentPoints(); }
            var level = Document == null ? null : Document.GetElement(LevelId) as Level;
            Parameter offset = get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
            double top = (level == null ? 0 : level.Elevation) + (offset == null ? 0 : offset.AsDouble());
            FloorType type = FloorType;
            CompoundStructure structure = type == null ? null : type.GetCompoundStructure();
            double bottom = top - (structure == null ? 0 : structure.GetWidth());
            return Profile.SelectMany(c => c.Tessellate())
                .SelectMany(p => new[] { new XYZ(p.X, p.Y, bottom), new XYZ(p.X, p.Y, top) }).ToList();
        }
    }
}
