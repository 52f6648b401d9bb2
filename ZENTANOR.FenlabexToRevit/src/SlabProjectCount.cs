/*
 * A Revit command that computes slab quantities: once the base setup succeeds and slab rebar data
 * has been read, it runs the calculation on a new SlabRebar object and stores that object's list
 * in ProjectDeal for later commands.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using static ZENTANOR.FenlabexToRevit.LeftWindow;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;

namespace ZENTANOR.FenlabexToRevit
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    public class SlabProjectCount : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message,
           ElementSet elements)
        {
            // The loop body returns on its first pass, so this acts as a single cancel check.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // Rebar data from the read command must exist first; the list produced here gates both
            // slab rebar creation commands.
            if (ProjectDeal.DtSlabRebar == null)
            {
                MessageShowBase.Infomation("请先获取板的配筋数据！");
                return Result.Cancelled;
            }
            SlabRebar slabRebarInterface = new SlabRebar();
            slabRebarInterface.SlabProjectCount();
            // The list is taken from the same instance only after SlabProjectCount has run on it.
            ProjectDeal.SlabRebarList = slabRebarInterface.SlabRebarList;
            // Refreshes the side window menu after quantities are ready.
            Window.SetBeamMenuContext();
            TaskDialog.Show("板算量", "板工程量计算完成！");
            return Result.Succeeded;
        }
    }
}
