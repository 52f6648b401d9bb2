/*
 * Revit command that, unless the base command's setup cancels, hands the shared wrapper to a wall
 * and column disjoin helper and reports that helper's Result as its own.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitWall
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorDisjoinWallColumn : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            WallModify.DisjoinWallCloumn disjoin = new WallModify.DisjoinWallCloumn(wrapper);
            // No extra handling happens here, so success, failure or cancel comes only from
            // DisjoinWallAndColumn.
            return disjoin.DisjoinWallAndColumn();
        }
    }
}
