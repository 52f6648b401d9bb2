// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Text placed in a view.</summary>
    public class TextNote : TextElement
    {
        public TextNote()
        {
            builtInCategory = BuiltInCategory.OST_TextNotes;
        }

        private XYZ coord;

        /// <summary>Where the note stands: its location point, which moves with it.</summary>
        public XYZ Coord
        {
            get { return Location is LocationPoint ? ((LocationPoint)Location).Point : coord; }
            internal set { coord = value; }
        }

        /// <summary>The width of the note's text box.</summary>
        public double Width { get; set; }

        /// <summary>The note's type (its font, size and width factor).</summary>
        public TextNoteType TextNoteType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as TextNoteType; }
            set { ChangeTypeId(value.Id); }
        }

        /// <summary>The note's type, as the element's symbol.</summary>
        public TextNoteType Symbol
        {
            get { return TextNoteType; }
        }
    }
}
