// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>Base of curves, faces, edges, solids and the other pieces of an element's geometry.</summary>
    public abstract class GeometryObject
    {
        /// <summary>The element the geometry belongs to, once handed to one.</summary>
        internal Element Owner { get; private set; }

        internal virtual void SetOwner(Element owner)
        {
            Owner = owner;
        }

        /// <summary>Points whose box bounds the object.</summary>
        internal abstract IEnumerable<XYZ> GetPoints();

        /// <summary>The object moved by the transform.</summary>
        internal abstract GeometryObject Transformed(Transform transform);
    }
}
