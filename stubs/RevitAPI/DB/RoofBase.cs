// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class RoofBase : HostObject
    {
        public RoofBase()
        {
            builtInCategory = BuiltInCategory.OST_Roofs;
        }

        public RoofType RoofType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as RoofType; }
            set { ChangeTypeId(value.Id); }
        }
    }
}
