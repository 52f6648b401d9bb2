/*
 * Combined wall, column and beam alignment command. After the shared setup and a successful
 * GoToPlanView, it shows an AlignForm for CommandType.WallColumnBeamAlign. A failure at either
 * step returns Cancelled.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.AlignTool;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 墙柱梁对齐
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallColumnBeamAlign : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // The form is created only when the view step returns true.
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }
            AlignForm form = new AlignForm(CommandType.WallColumnBeamAlign);
            form.Show(winImpl);
            return Result.Succeeded;
        }

    }
}
