/*
 * Runs the tag-moving command: once the base setup succeeds, it creates a MoveTag and hands it the
 * document wrapper.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// Hands the whole tag-moving operation to MoveTag. Any transaction handling happens inside it.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorMoveTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // Move is called outside any try block, so an exception from it leaves Execute
            // unhandled; Succeeded is returned whenever Move returns normally.
            MoveTag move = new MoveTag();
            move.Move(wrapper);
            return Result.Succeeded;
        }

    }
}
