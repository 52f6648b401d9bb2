using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.Text;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 多行文字
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorMuitText : ExternalCommand
    {
        /// <summary>
        /// Edits the selected notes, or places a new note, from the multi-line text dialog.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            TextOper oper = new TextOper(wrapper);
            oper.CreateMuitText();
            return Result.Succeeded;
        }
    }
}
