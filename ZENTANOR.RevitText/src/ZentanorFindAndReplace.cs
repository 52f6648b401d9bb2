using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.Text;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 查找替换
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorFindAndReplace : ExternalCommand
    {
        /// <summary>
        /// Opens the form that finds and replaces text in the notes.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            FindAndReplace form = new FindAndReplace();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
