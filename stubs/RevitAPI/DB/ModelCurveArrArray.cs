// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class ModelCurveArrArray : ItemArray<ModelCurveArray>
    {
    }
}
