// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A wall type; its width is the thickness of its layers.</summary>
    public class WallType : HostObjAttributes
    {
        public WallType()
        {
            builtInCategory = BuiltInCategory.OST_Walls;
        }

        /// <summary>Basic, curtain or stacked; set when the type is made.</summary>
        public WallKind Kind { get; set; }

        public double Width
        {
            get
            {
                CompoundStructure structure = GetCompoundStructure();
                return structure == null ? 0 : structure.GetWidth();
            }
        }
    }
}
