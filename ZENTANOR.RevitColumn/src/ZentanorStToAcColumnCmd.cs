using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 结构柱转建筑柱
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorStToAcColumnCmd : ColumnTypeChangeCommand
    {
        public ZentanorStToAcColumnCmd()
            : base(SelectionFilters.StColumn, "结构柱", false)
        {
        }
    }
}
