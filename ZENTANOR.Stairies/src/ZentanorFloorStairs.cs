/*
 * A Revit command for the floor stair style; the shared base setup runs first, and on any result
 * but Failed the command returns StairsCmds.Execute's result for ZentanorFloorStairs.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using ZENTANOR.Stairies.Forms;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorFloorStairs:ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Failed)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            else
            {
                // The result and any message come back from StairsCmds unchanged.
                return StairsCmds.Execute(StairsStyles.ZentanorFloorStairs, commandData, ref message, elements);
            }
        }
    }
}
