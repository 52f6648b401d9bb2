/*
 * Revit command whose override forwards to ExternalCommand.Execute and reduces the base result to
 * Cancelled or Succeeded.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.HomeIndustry
{
    /// <summary>
    /// With manual transaction mode, Revit wraps the command in no transaction of its own.
    /// </summary>
    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class ZentanorTssh4 : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
