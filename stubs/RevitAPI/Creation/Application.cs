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
        public Options NewGeometryOptions() { return new Options(); }
        public CategorySet NewCategorySet() { return new CategorySet(); }
        public InstanceBinding NewInstanceBinding(CategorySet categorySet) { return new InstanceBinding(categorySet); }
        public TypeBinding NewTypeBinding(CategorySet categorySet) { return new TypeBinding(categorySet); }
    }
}
