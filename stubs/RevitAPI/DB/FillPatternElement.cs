// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A fill pattern kept in the document, for drafting or model use.</summary>
    public class FillPatternElement : Element
    {
        /// <summary>Stand-in only: whether the pattern is for drafting or model use.</summary>
        public FillPatternTarget Target { get; set; }

        /// <summary>The pattern element of that target and name, or null.</summary>
        public static FillPatternElement GetFillPatternElementByName(Document document, FillPatternTarget target, string name)
        {
            return document.Elements.OfType<FillPatternElement>().FirstOrDefault(e => e.Target == target && e.Name == name);
        }
    }
}
