// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class FloorType : HostObjAttributes
    {
        public FloorType()
        {
            builtInCategory = BuiltInCategory.OST_Floors;
        }

        /// <summary>Whether floors of the type are foundation slabs; set when the type is made.</summary>
        public bool IsFoundationSlab { get; set; }
    }
}
