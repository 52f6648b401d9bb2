// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A straight detail curve (what NewDetailCurve makes for a line).</summary>
    public class DetailLine : DetailCurve
    {
    }
}
