/*
 * Revit external command, run in manual transaction mode, whose Execute only runs the base command
 * setup and then reports Succeeded. It returns Failed when that base Execute reports Failed, and
 * does no geometry work of its own.
 */
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.AsistCommand.Forms;

namespace ZENTANOR.AsistCommand
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorExportGeometry : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
