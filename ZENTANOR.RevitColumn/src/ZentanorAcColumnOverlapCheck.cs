using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitColumn.Columns;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 建筑柱重叠检查
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorAcColumnOverlapCheck : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                new ColumnOverlapCheckOper(wrapper).Execute(BuiltInCategory.OST_Columns);
            }
            catch
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
