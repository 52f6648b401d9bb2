// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>What a failures preprocessor decides: go on with the commit.</summary>
    public enum FailureProcessingResult
    {
        Continue,
    }
}
