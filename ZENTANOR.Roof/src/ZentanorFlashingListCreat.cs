/*
 * Runs as a Revit external command that, unless the base command's Execute reports cancellation,
 * shows the flashing list creation form modally and then reports success.
 */
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Roof
{
    /// <summary>
    ///生成天沟板列表
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorFlashingListCreat : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Any base result other than Cancelled falls through to the dialog.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
                Roof.FlashingList.FlashingListCreat _flashingListCreat = new FlashingList.FlashingListCreat();
                // Blocks until the form closes; its dialog result is ignored, so Succeeded is
                // returned either way.
                _flashingListCreat.ShowDialog();
            return Result.Succeeded;
        }

    }
}
