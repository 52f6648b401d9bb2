using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitColumn.Columns;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 结构柱重叠检查
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorStColumnOverlapCheck : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                new ColumnOverlapCheckOper(wrapper).Execute(BuiltInCategory.OST_StructuralColumns);
            }
            catch
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
