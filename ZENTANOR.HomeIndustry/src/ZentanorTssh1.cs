/*
 * Registers a Revit command whose work runs entirely in the inherited ExternalCommand.Execute,
 * relaying its outcome to Revit.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.HomeIndustry
{
    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class ZentanorTssh1 : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Only Cancelled is passed through; every other base result becomes Succeeded.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
