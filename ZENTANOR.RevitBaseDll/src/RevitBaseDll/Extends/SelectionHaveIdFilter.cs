/*
 * Accepts elements that carry an integer identifier: model curves through their joint XData, and
 * every other element through the Dcp element id.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class SelectionHaveIdFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            int intGuid;
            ModelCurve curve = elem as ModelCurve;
            if (curve != null)
            {
                // Accepted only if the stored string parses as an int; for example, "123" passes,
                // while an empty or non-numeric value is rejected.
                string guid = curve.GetJointXData();
                if (!string.IsNullOrEmpty(guid)
                    && int.TryParse(guid, out intGuid))
                {
                    return true;
                }
            }
            else
            {
                string guid = DcpDataWrap.GetDcpElementId(elem);
                if (int.TryParse(guid, out intGuid))
                {
                    return true;
                }
            }

            return false;
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            return true;
        }
    }
}
