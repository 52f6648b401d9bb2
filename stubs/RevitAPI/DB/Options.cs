// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>What get_Geometry should return; the stand-in returns what the element holds either way.</summary>
    public class Options
    {
        public bool ComputeReferences { get; set; }
        public View View { get; set; }
    

        public ViewDetailLevel DetailLevel { get; set; }
}
}
