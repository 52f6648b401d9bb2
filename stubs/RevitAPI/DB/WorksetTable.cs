// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>The worksets of a document; the stand-in's documents are not workshared, so the table is empty.</summary>
    public class WorksetTable
    {
        internal WorksetTable(Document document)
        {
            Document = document;
        }

        internal Document Document { get; private set; }

        internal IList<Workset> Worksets { get { return new List<Workset>(); } }
    }
}
