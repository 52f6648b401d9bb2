// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A tag of an element in a view (Document.Create.NewTag); its head sits at TagHeadPosition.</summary>
    public class IndependentTag : Element
    {
        private XYZ tagHeadPosition;

        /// <summary>The tagged element of this document.</summary>
        public ElementId TaggedLocalElementId { get; internal set; }

        public Element GetTaggedLocalElement()
        {
            return Document == null ? null : Document.GetElement(TaggedLocalElementId);
        }

        public TagOrientation TagOrientation { get; set; }

        public bool HasLeader { get; set; }

        public XYZ TagHeadPosition
        {
            get { return tagHeadPosition; }
            set
            {
                XYZ old = tagHeadPosition;
                Record(() => tagHeadPosition = old);
                tagHeadPosition = value;
            }
        }
    }
}
