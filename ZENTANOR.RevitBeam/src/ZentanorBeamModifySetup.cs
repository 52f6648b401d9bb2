namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System.Collections.Generic;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam.Beams;

    /// <summary>
    /// 梁截面修改：点取一根梁，按截面设置对话框修改它的截面、标高、偏移与砼等级
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamModifySetup : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            Element beam = base.wrapper.UIApp.PickElement("请选择梁：", SelectionFilters.Beam);
            if (beam == null)
            {
                return Result.Cancelled;
            }
            return new BeamModifySetupBus(base.wrapper).ModifyBeam(new List<Element> { beam });
        }
    }
}
