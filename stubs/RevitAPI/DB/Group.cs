// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Elements gathered into one group.</summary>
    public class Group : Element
    {
        private readonly List<ElementId> memberIds;

        public Group(IEnumerable<ElementId> memberIds)
        {
            this.memberIds = memberIds.ToList();
        }

        public IList<ElementId> GetMemberIds() { return memberIds.ToList(); }
    

        /// <summary>Dissolves the group: its members stay in the document, the group goes.</summary>
        public ICollection<ElementId> UngroupMembers()
        {
            List<ElementId> members = memberIds.ToList();
            Document.Delete(Id);
            return members;
        }
}
}
