/*
 * Command that aligns beams to columns. After the shared ExternalCommand setup, it requires
 * GoToPlanView to succeed and then shows an AlignForm built with CommandType.BeamAlignToColumn. If
 * either check fails, it returns Cancelled.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.AlignTool;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 梁对齐到柱
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamAlignToColumn : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // A false result ends the command before the form is created.
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }
            AlignForm form = new AlignForm(CommandType.BeamAlignToColumn);
            form.Show(winImpl);
            return Result.Succeeded;
        }

    }
}
