// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A line pattern kept in the document, named after its pattern.</summary>
    public class LinePatternElement : Element
    {
        private LinePattern pattern;

        public static LinePatternElement Create(Document document, LinePattern linePattern)
        {
            return document.AddElement(new LinePatternElement { pattern = linePattern, Name = linePattern.Name });
        }

        /// <summary>The pattern element of that name, or null.</summary>
        public static LinePatternElement GetLinePatternElementByName(Document document, string name)
        {
            return document.Elements.OfType<LinePatternElement>().FirstOrDefault(e => e.Name == name);
        }

        public LinePattern GetLinePattern() { return pattern; }
    }
}
