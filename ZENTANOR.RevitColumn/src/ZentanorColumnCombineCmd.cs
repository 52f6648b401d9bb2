using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitColumn.Columns;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 柱合并
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorColumnCombineCmd : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // The combine operation picks the columns and opens its own transaction.
                return new ColumnCombineOper(wrapper).CombineColumn();
            }
            catch
            {
                return Result.Cancelled;
            }
        }
    }
}
