// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class CurveArray : ItemArray<Curve>
    {
        /// <summary>Puts the curve at the index (the array's size adds it at the end).</summary>
        public void Insert(Curve item, int index) { items.Insert(index, item); }
    }
}
