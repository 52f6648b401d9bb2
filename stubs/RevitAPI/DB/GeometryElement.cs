// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The geometry of an element: solids, curves and instances of symbol geometry.</summary>
    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> objects;

        internal GeometryElement(IEnumerable<GeometryObject> objects)
        {
            this.objects = objects.ToList();
        }

        public IEnumerator<GeometryObject> GetEnumerator() { return objects.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return objects.GetEnumerator(); }

        internal override IEnumerable<XYZ> GetPoints() { return objects.SelectMany(o => o.GetPoints()); }

        internal override GeometryObject Transformed(Transform transform)
        {
            return new GeometryElement(objects.Select(o => o.Transformed(transform)));
        }
    }
}
