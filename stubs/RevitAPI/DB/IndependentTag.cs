// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A tag of an element in a view (Document.Create.NewTag); its head sits at TagHeadPosition.</summary>
    public class IndependentTag : Element
    {
        private XYZ tagHeadPosition;

        /// <summary>The tagged element of this document.</summary>
        public ElementId TaggedLocalElementId { get; internal set; }

        /// <summary>The tagged element, as a link element id (the stand-in has no links: the host id).</summary>
        public LinkElementId TaggedElementId
        {
            get { return new LinkElementId(TaggedLocalElementId); }
        }

        /// <summary>Where the leader bends.</summary>
        public XYZ LeaderElbow { get; set; }

        public Element GetTaggedLocalElement()
        {
            return Document == null ? null : Document.GetElement(TaggedLocalElementId);
        }

        /// <summary>A tag is named after its tag type.</summary>
        public override string Name
        {
            get
            {
                ElementType type = Document == null ? null : Document.GetElement(GetTypeId()) as ElementType;
                return type != null ? type.Name : base.Name;
            }
            set { base.Name = value; }
        }

        /// <summary>A tag's category is the category of its tag type.</summary>
        public override Category Category
        {
            get
            {
                ElementType type = Document == null ? null : Document.GetElement(GetTypeId()) as ElementType;
                return type != null && type.Category != null ? type.Category : base.Category;
            }
        }

        public TagOrientation TagOrientation { get; set; }

        public bool HasLeader { get; set; }

        /// <summary>The text the tag shows: the name of the tagged element's type, or of the element when it has none.</summary>
        public string TagText
        {
            get
            {
                Element tagged = GetTaggedLocalElement();
                if (tagged == null) { return string.Empty; }
                Element type = tagged.Document.GetElement(tagged.GetTypeId());
                return type != null ? type.Name : tagged.Name;
            }
        }

        /// <summary>LEADER_LINE turns the leader on (1) or off (0).</summary>
        internal override void ParameterSet(Parameter parameter)
        {
            var definition = parameter.Definition as InternalDefinition;
            if (definition != null && definition.BuiltInParameter == BuiltInParameter.LEADER_LINE) { HasLeader = parameter.AsInteger() != 0; }
        }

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
