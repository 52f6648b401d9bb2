// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>Lists the worksets of a document.</summary>
    public class FilteredWorksetCollector
    {
        private readonly Document document;

        public FilteredWorksetCollector(Document document)
        {
            this.document = document;
        }

        public IList<Workset> ToWorksets()
        {
            return document.GetWorksetTable().Worksets;
        }
    }
}
