/*
 * Computes column quantities and keeps the result both in ProjectDeal and in the Revit document,
 * so a later run can reuse it instead of recomputing. When a stored column rebar list exists, the
 * user chooses between recomputing and reloading the stored list and quantity table. Otherwise it
 * computes directly. It needs ProjectDeal.DtColumn, which GetColumnData fills or reloads.
 */
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using static ZENTANOR.FenlabexToRevit.LeftWindow;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]  
    public class ColumnProjectCount: ExternalCommand 
    {

    
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }

            if (ProjectDeal.DtColumn == null)
            {
                MessageShowBase.Infomation("请先获取柱的配筋数据！");
                return Result.Cancelled;
            }
            // A non-null result means the document already holds a list under "ColumnRebarList",
            // the same key this command saves to below.
            var rebarList = Globals.GetListFromProject< RebarData[]>("ColumnRebarList", wrapper.Doc);
            if (rebarList!=null)
            {
                var bl=MessageShowBase.Question("是否重新加载柱工程量");
                if(bl)
                {
                    var columnRebar = new ColumnRebar();
                    // ColumnProjectCount reports success as a bool. On false nothing is assigned,
                    // saved or announced, and the earlier ProjectDeal values stay as they were.
                    var blExcute = columnRebar.ColumnProjectCount();
                    if (blExcute)
                    {
                        ProjectDeal.ColumnRebarList = columnRebar.ColumnRebarList;
                        //存储节点钢筋数据
                        Globals.SaveDataToProject<RebarData>("ColumnRebarList", ProjectDeal.ColumnRebarList.ToArray(), wrapper.Doc);
                        // The quantity table is saved together with the list, so the reuse branch
                        // can read both back.
                        Globals.SaveDataToProject(ProjectDeal.DtColumnProject, wrapper.Doc);
                        MessageShowBase.Infomation("柱工程量计算完成！");          
                    }
                }
                else
                {
                    // Reusing replaces both ProjectDeal values with the stored copies and skips
                    // the computation and its message.
                    ProjectDeal.DtColumnProject = Globals.GetDataTableFromProject("ColumnProject", wrapper.Doc);
                    ProjectDeal.ColumnRebarList = rebarList.ToList();
                }
            }
            else
            {
                var columnRebar = new ColumnRebar();
                var blExcute = columnRebar.ColumnProjectCount();
                if (blExcute)
                {
                    ProjectDeal.ColumnRebarList = columnRebar.ColumnRebarList;
                    //存储节点钢筋数据
                    Globals.SaveDataToProject< RebarData>("ColumnRebarList", ProjectDeal.ColumnRebarList.ToArray(), wrapper.Doc);
                    Globals.SaveDataToProject(ProjectDeal.DtColumnProject, wrapper.Doc);
                    MessageShowBase.Infomation("柱工程量计算完成！");
                  
                }
            }
            // Reached on every path past the DtColumn check, even when the computation fails, so
            // the window shows whatever ProjectDeal holds at this point.
            Window.SetConlumnContent();

            return Result.Succeeded;
        }
    }
}
