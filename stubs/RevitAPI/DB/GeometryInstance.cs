// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A family symbol's geometry placed by a transform.</summary>
    public class GeometryInstance : GeometryObject
    {
        /// <summary>Stand-in only: the symbol geometry placed by the transform.</summary>
        public GeometryInstance(IEnumerable<GeometryObject> symbolGeometry, Transform transform)
        {
            SymbolGeometry = new GeometryElement(symbolGeometry);
            Transform = transform;
        }

        public GeometryElement SymbolGeometry { get; private set; }
        public Transform Transform { get; private set; }

        /// <summary>The symbol geometry placed by the transform, in model coordinates.</summary>
        public GeometryElement GetInstanceGeometry() { return (GeometryElement)SymbolGeometry.Transformed(Transform); }

        internal override IEnumerable<XYZ> GetPoints() { return SymbolGeometry.GetPoints().Select(Transform.OfPoint); }

        internal override GeometryObject Transformed(Transform transform)
        {
            var moved = new Transform(Transform) { Origin = transform.OfPoint(Transform.Origin), BasisX = transform.OfVector(Transform.BasisX), BasisY = transform.OfVector(Transform.BasisY), BasisZ = transform.OfVector(Transform.BasisZ) };
            return new GeometryInstance(SymbolGeometry, moved);
        }
    }
}
