/*
 * Selection filter that accepts only wall-hosted openings: family instances hosted by a wall that
 * are doors, windows, or whose symbol's 族类型 parameter reads 洞口, and Opening elements hosted by a
 * wall. Anything else, and any exception while reading that parameter, is rejected. References are
 * never accepted, since AllowReference returns false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.RevitBeam
{
   public class OpeningSelectionFilter :ISelectionFilter
    { 



        #region ISelectionFilter

        public bool AllowElement(Element elem)
        {
            FamilyInstance fa = elem as FamilyInstance;
            Opening op = elem as Opening;
            if (fa != null)
            {   //增加选择模型构件（类型：洞口）上开洞
                // Instances with no host or a non-wall host are rejected before any type check.
                Wall wall = fa.Host as Wall;
                if (wall == null) { return false; }
                if (fa.IsDoor() || fa.IsWindow()) { return true; }
                try 
                {   //增加选择模型构件（类型：洞口）上开洞
                    string name = fa.Symbol.GetParameterString("族类型");
                    if (name == "洞口") { return true; }
                }
                catch { return false; }
            }
            else
                if (op != null)
                {   //增加选择Opening构件上开洞
                    Wall wall = op.Host as Wall;
                    if (wall != null) { return true; }else {return false;}
                }
            return false;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }

        #endregion
    }
}
