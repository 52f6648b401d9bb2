/*
 * Revit command that runs the export manager over the current document and then saves its 3D
 * information.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.T3PT.ExportModel;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorTestExportMesh : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(
          ExternalCommandData commandData,
          ref string message,
          Autodesk.Revit.DB.ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                ExportManage export = new ExportManage(wrapper);
                // Save3DInfo is called on the GManage of the same export object after StartExecute
                // returns, and an exception from either call is shown and returns Failed.
                export.StartExecute();
                export.GManage.Save3DInfo();
            }
            catch (Exception er)
            {
                er.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
