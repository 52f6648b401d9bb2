// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Reads the parameter of that id from an element.</summary>
    public class ParameterValueProvider
    {
        public ParameterValueProvider(ElementId parameter)
        {
            Parameter = parameter;
        }

        public ElementId Parameter { get; set; }

        /// <summary>The element's parameter of that id, or null.</summary>
        internal Parameter GetParameter(Element element)
        {
            return element.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == Parameter);
        }
    }
}
