/*
 * Revit command that opens the database list through RClrOfcep_UPI after the base command checks
 * pass, and turns any exception into a Failed result.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorDbDatalist : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(
          ExternalCommandData commandData,
          ref string message,
          Autodesk.Revit.DB.ElementSet elements)
        {
            // The loop exits on its first pass, so a cancelled base Execute ends the command
            // before the list opens.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // 打开数据库列表
                RClrOfcep_UPI.COcDataBase_DbDatalist();
            }
            catch (Exception)
            {
                // The exception text is dropped, so a failure leaves message unchanged.
                return Result.Failed;
            }
            return Result.Succeeded;
        }

    }
   
}
