using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.EvlaTo;
using static ZENTANOR.FenlabexToRevit.LeftWindow;

namespace ZENTANOR.FenlabexToRevit
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    public class GetSlabGeneralInfo : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            // The loop returns on its first pass; a cancelled base setup ends the command.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // Loads the level data, then computes the slab general data. The left window is then
            // given ProjectDeal.DtSlabGeneral, which GetSlabData requires to be non-null before it
            // will run.
            DcpDataWrap.InitDcpData();
            Slab.SlabGeneralInfo.GetSlabGeneralData();
            Window.DealSlabGeneralData(ProjectDeal.DtSlabGeneral);
            TaskDialog.Show("板算量", "板总体信息读取成功！");
            return Result.Succeeded;
        }
    }
}
