// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Kind of value a parameter definition holds.</summary>
    public enum ParameterType
    {
        Invalid,
        Text,
        Length,
        Area,
        Volume,
        Angle,
        Integer,
        Number,
    }
}
