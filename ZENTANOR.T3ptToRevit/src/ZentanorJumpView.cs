/*
 * Two commands hand control to T3ptDrawProcess. ZentanorJumpView requires GoToPlanView to succeed
 * and then calls JumpViewByIndex with no transaction open. ZentanorReturnView calls
 * JumpIndexByView inside a transaction, so its changes are committed or rolled back together.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using static ZENTANOR.RevitBaseDll.WinForms.ViewSelect;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorJumpView : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // default(ShowViewEnum) passes the enum's zero value; a false result cancels the
                // command.
                bool exe = wrapper.Doc.GoToPlanView(default(ShowViewEnum));
                if (!exe)
                {
                    return Result.Cancelled;
                }
                T3ptDrawProcess process = new T3ptDrawProcess(this.wrapper);
                process.JumpViewByIndex();
            }
            catch (System.Exception)
            {
                // Exceptions are not shown here and only surface as a failed result.
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorReturnView : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            Transaction trans = new Transaction(this.wrapper.Doc, "ZentanorReturnView");
            try
            {
                trans.Start();
                T3ptDrawProcess process = new T3ptDrawProcess(this.wrapper);
                process.JumpIndexByView();
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // On error the transaction is rolled back and the exception shown before Failed is
                // returned.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                ex.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
