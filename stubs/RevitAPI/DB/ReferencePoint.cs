// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A point that can be moved (an adaptive point of a family instance).</summary>
    public class ReferencePoint : Element
    {
        public XYZ Position { get; set; }
    }
}
