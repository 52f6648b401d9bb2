/*
 * Revit command that passes every drafting view in the document to
 * ViewSheetManage.UpdateViewNumber inside one manual transaction. Unlike the other commands, it
 * does not load Ofcep. Any exception rolls back what was started and returns Failed without a
 * message.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorUpdateIndexNumber : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // The transaction is declared outside the try block so the catch block can reach it to
            // roll it back.
            Transaction transaction = new Transaction(wrapper.Doc,"ZentanorUpdateIndexNumber");
            try
            {
                transaction.Start();
                // Both numeric arguments of ViewSheetManage are 0 here.
                ViewSheetManage manage = new ViewSheetManage(wrapper,0,0);
                // Despite the variable name, this collects ViewDrafting elements, and the full
                // list is passed with the flag true.
                List<ViewDrafting> viewSheets = wrapper.Doc.GetElements<ViewDrafting>();
                manage.UpdateViewNumber(viewSheets, true);
               
                transaction.Commit();
            }
            catch (Exception)
            {
                // Start itself can throw, so RollBack is called only when the transaction actually
                // began.
                if (transaction.HasStarted())
                {
                    transaction.RollBack();
                }
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
