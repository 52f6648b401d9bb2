// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    /// <summary>The creation methods of a family document (Document.FamilyCreate).</summary>
    public class FamilyItemFactory : Document
    {
        private readonly Autodesk.Revit.DB.Document familyDocument;

        internal FamilyItemFactory(Autodesk.Revit.DB.Document document) : base(document)
        {
            familyDocument = document;
        }

        /// <summary>A solid extruded from the profile loops on the sketch plane, by the height.</summary>
        public Extrusion NewExtrusion(bool isSolid, CurveArrArray profile, SketchPlane sketchPlane, double end)
        {
            return familyDocument.AddElement(new Extrusion(isSolid, profile, sketchPlane, end));
        }
    }
}
