// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Architecture
{
    public class GutterType : ElementType
    {
        public GutterType()
        {
            builtInCategory = BuiltInCategory.OST_Gutter;
        }
    }
}
