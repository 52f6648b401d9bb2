using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.Text;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 单行文字
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSingleText : ExternalCommand
    {
        /// <summary>
        /// Opens the single-line text form; each point picked places the text.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            SingleText form = new SingleText();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
