/*
 * Opens the roof purlin brace setup dialog without changing views. Any exception is shown in a
 * message box, and every path past the base setup check returns Succeeded.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorRoofPurlineBraceCreate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            try
            {
                new RoofPurlineBraceSetup().Show(this.winImpl);
            }
            catch (Exception exception)
            {
                MessageShow.Show(exception);
                return Result.Succeeded;
            }
            return Result.Succeeded;
        }
    }
}
