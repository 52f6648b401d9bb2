/*
 * Base class for alignment operations. A caller fills in wrapper and form and then calls Align,
 * which returns Succeeded unless a subclass overrides it. GetMinVector keeps a running shortest
 * offset.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitText.AlignTool
{
    class BaseAlignOper
    {
        public ExternalDataWrapper wrapper;
        public AlignForm form;
        public virtual Result Align()
        {
            return Result.Succeeded;
        }
        /// <summary>
        /// Callers start minlength at double.MaxValue. vector is replaced only when a distance is
        /// strictly shorter, so a tie keeps the earlier candidate.
        /// </summary>
        protected static void GetMinVector(Autodesk.Revit.DB.Line fixedIntersect, ref double minlength, ref XYZ vector, XYZ start)
        {
            XYZ VerticalPointPo = fixedIntersect.VerticalPoint(start);
            double minlengthTemp = VerticalPointPo.FindDistance(start);
            if (minlengthTemp < minlength)
            {
                minlength = minlengthTemp;
                vector = VerticalPointPo.Subtract(start).NewZ();
            }
        }
    }
}
