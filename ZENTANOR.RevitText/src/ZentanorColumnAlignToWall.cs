/*
 * Command that aligns columns to walls. Once the shared setup and the GoToPlanView check succeed,
 * it shows an AlignForm for CommandType.ColumnAlignToWall. A failure at either step returns
 * Cancelled.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.AlignTool;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 柱对齐到墙
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorColumnAlignToWall : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // A false result from GoToPlanView stops the command without creating the form.
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }
            AlignForm form = new AlignForm(CommandType.ColumnAlignToWall);
            form.Show(winImpl);
            return Result.Succeeded;
        }

    }
}
