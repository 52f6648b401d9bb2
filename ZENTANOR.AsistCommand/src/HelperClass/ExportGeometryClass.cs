/*
 * Visits the geometry of every element returned by GetAllElements(true), descending through groups
 * to their members before walking the solids and faces of each. The wrapper given to the
 * constructor supplies the document for both the query and the member lookups.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;

namespace Zentanor.AsistCommand.HelperClass
{
    public class ExportGeometryClass
    {
        ExternalDataWrapper wrapper;
        public ExportGeometryClass(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public void Execute()
        {
            List<Element> allElements = wrapper.Doc.GetAllElements(true);
            foreach (Element el in allElements)
            {
                DrawElement(el);
            }
        }
        /// <summary>
        /// A group yields no solids of its own here; each member id is resolved and visited in
        /// turn, so nested groups unwind down to leaf elements.
        /// </summary>
        void DrawElement(Element elem)
        {
            if (elem is Group)
            {
                Group g = elem as Group;
                foreach (ElementId id in g.GetMemberIds())
                {
                    DrawElement(wrapper.Doc.GetElement(id));
                }
                return;
            }

            List<Solid> solids = elem.GetSolids();
            foreach (Solid solid in solids)
            {
                foreach (Face f in solid.Faces)
                {
                }
            }
        }
    }
}
