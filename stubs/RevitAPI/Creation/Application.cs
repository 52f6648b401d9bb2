// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    /// <summary>Makes objects that belong to no document.</summary>
    public class Application
    {
        internal Application()
        {
        }

        public Plane NewPlane(XYZ normal, XYZ origin) { return new Plane(normal, origin); }
        public Plane NewPlane(XYZ xVec, XYZ yVec, XYZ origin) { return new Plane(xVec, yVec, origin); }
        /// <summary>The plane the curves lie in: through the first curve's start, spanned by the first two directions that are not parallel.</summary>
        public Plane NewPlane(CurveArray curves)
        {
            var points = new List<XYZ>();
            foreach (Curve curve in curves) { points.AddRange(curve.Tessellate()); }
            XYZ origin = points[0];
            for (int i = 1; i < points.Count; i++)
            {
                for (int j = i + 1; j < points.Count; j++)
                {
                    XYZ normal = (points[i] - origin).CrossProduct(points[j] - origin);
                    if (normal.GetLength() > 1e-9) { return new Plane(normal.Normalize(), origin); }
                }
            }
            throw new System.ArgumentException("The curves do not span a plane.");
        }

        public Options NewGeometryOptions() { return new Options(); }
        public CategorySet NewCategorySet() { return new CategorySet(); }
        public InstanceBinding NewInstanceBinding(CategorySet categorySet) { return new InstanceBinding(categorySet); }
        public TypeBinding NewTypeBinding(CategorySet categorySet) { return new TypeBinding(categorySet); }

        public CurveArray NewCurveArray() { return new CurveArray(); }
    }
}
