// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A filter of the phases a view shows.</summary>
    public class PhaseFilter : Element
    {
        /// <summary>Whether the filter is one the document starts with.</summary>
        public bool IsDefault { get; set; }
    }
}
