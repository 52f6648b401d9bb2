/*
 * Holds a list of Revit elements in the settable Result property; the empty constructor leaves
 * Result null until a caller assigns it.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;

namespace ZENTANOR.RevitBaseDll
{
    /// <summary>
    /// Element的集合包装
    /// </summary>
    public class ElementList2
    {
        public List<Element> Result
        {
            get;
            set;
        }


        public ElementList2()
        {
        }
    }
}
