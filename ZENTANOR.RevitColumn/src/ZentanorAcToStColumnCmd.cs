using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 建筑柱转结构柱
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorAcToStColumnCmd : ColumnTypeChangeCommand
    {
        public ZentanorAcToStColumnCmd()
            : base(SelectionFilters.AcColumn, "建筑柱", true)
        {
        }
    }
}
