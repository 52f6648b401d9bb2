// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class ReferenceArray : ItemArray<Reference>
    {
        /// <summary>Puts the reference at the index (the size appends it).</summary>
        public void Insert(Reference item, int index) { items.Insert(index, item); }
    }
}
