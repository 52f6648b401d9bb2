/*
 * Revit command that lets the user pick structural columns and builds their rebar through
 * CreateColumnRebarFactory. It stops with Failed when ProjectDeal.DtColumnProject is null, so
 * column quantities must be computed first. It then opens an ElementSelect window and attaches a
 * handler to DoDealElement. The handler passes the picked family instances to the factory.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using System.Linq;
using ZENTANOR.FenlabexToRevit.Column;

namespace ZENTANOR.FenlabexToRevit
{
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class ColumnRebarCreateOne : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            // The loop body returns on its first pass, so this acts as a single check: a cancelled
            // base setup ends the command as Cancelled.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (ProjectDeal.DtColumnProject == null)
            {
                MessageShow.Show("未计算柱工程量！");
                return Result.Failed;
            }
            var select = new ElementSelect(SelectionFilters.StColumn, "请选择要创建钢筋的柱");
            select.Show(winImpl);
            // Runs per selection event; a null selection does nothing.
            select.DoDealElement += new SendElementDeal(pickObj =>
            {
                if (pickObj.SelectElement!= null)
                {
                    try
                    {
                         // A fresh factory per event, built from the same commandData.
                         var ccrFac = new CreateColumnRebarFactory(commandData);
                         // OfType keeps only FamilyInstance elements, so any other picked element
                         // is dropped silently rather than failing the cast.
                         ccrFac.CreateColumnRebar(pickObj.SelectElement.OfType<FamilyInstance>().ToList());
                    }
                    catch (Exception e)
                    {
                        // Errors are shown to the user and swallowed, so the selection window
                        // keeps working after a failed column.
                        MessageShow.Show(e);
                    }
                }
            });
            return Result.Succeeded;
        }        
    }
}
