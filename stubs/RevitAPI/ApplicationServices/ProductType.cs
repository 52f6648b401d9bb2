// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>Which edition of the host is running.</summary>
    public enum ProductType
    {
        Unknown,
        Revit,
        Architecture,
        Structure,
        MEP,
    }
}
