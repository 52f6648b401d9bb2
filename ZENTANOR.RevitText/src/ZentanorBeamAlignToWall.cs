/*
 * Command that aligns beams to walls. It runs the shared setup and then the plan-view check, and
 * stops with Cancelled if either fails. Otherwise it shows an AlignForm for
 * CommandType.BeamAlignToWall and returns Succeeded.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.AlignTool;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 梁对齐到墙
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamAlignToWall : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // If GoToPlanView returns false, no form is shown.
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }
            AlignForm form = new AlignForm(CommandType.BeamAlignToWall);
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
