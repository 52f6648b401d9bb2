using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Roof.Steps;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 台阶
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorStairsCreat : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            return new CreateStairsBus(wrapper).Create(ref message, elements, false);
        }
    }
}
