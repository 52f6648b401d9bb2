using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Roof.LightBars;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 采光带
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorLightBarSetUp : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            new LightBarSetUp().Show(winImpl);
            return Result.Succeeded;
        }
    }
}
