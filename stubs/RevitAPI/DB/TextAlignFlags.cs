// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How text is aligned at its point.</summary>
    public enum TextAlignFlags
    {
        TEF_ALIGN_MIDDLE,
        TEF_ALIGN_TOP,
        TEF_ALIGN_LEFT,
        TEF_ALIGN_RIGHT,
        TEF_ALIGN_CENTER,
        TEF_ALIGN_BOTTOM,
    }
}
