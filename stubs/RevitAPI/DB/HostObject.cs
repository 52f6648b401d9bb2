// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An element that can host others (walls, floors, roofs).</summary>
    public class HostObject : Element
    {
        /// <summary>A wall's or floor's name is its type's name, unless one is set.</summary>
        public override string Name
        {
            get
            {
                string own = base.Name;
                ElementType type = own.Length == 0 && Document != null ? Document.GetElement(GetTypeId()) as ElementType : null;
                return type == null ? own : type.Name;
            }
            set { base.Name = value; }
        }
    }
}
