using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitColumn.STS;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 门式刚架柱
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSTSColumn : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (!ViewExtend.GoToPlanView(wrapper.Doc))
            {
                return Result.Failed;
            }
            return ColumnCmds.Execute(ColumnTypes.Single, commandData, ref message, elements);
        }
    }
}
