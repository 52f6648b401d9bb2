/*
 * Creates column reinforcement by passing the Revit command data to CreateColumnRebarFactory and
 * calling its CreateColumnRebar. The command itself does no checks on column data or bar types.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FenlabexToRevit.Column;

namespace ZENTANOR.FenlabexToRevit
{
    /// <summary>
    /// 柱钢筋创建入口
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ColumnRebarCreate : ExternalCommand
    {
        /// <summary>
        /// 执行创建柱钢筋
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
           
            // The loop body always returns, so a cancelled base setup cancels the command before
            // the factory is built.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }
            CreateColumnRebarFactory createFactory = new CreateColumnRebarFactory(commandData);
            // CreateColumnRebar is given null. The command returns Succeeded whatever that call
            // does, unless it throws.
            createFactory.CreateColumnRebar(null);
            return Result.Succeeded;
        }
    }
}
