/*
 * Command that aligns walls to beams. It runs the shared setup and the plan-view check, returns
 * Cancelled if either fails, and otherwise shows an AlignForm built with
 * CommandType.WallAlignToBeam.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.AlignTool;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 墙对齐到梁
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallAlignToBeam : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // GoToPlanView must return true before the form is built.
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }
            AlignForm form = new AlignForm(CommandType.WallAlignToBeam);
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
