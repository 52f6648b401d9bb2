/*
 * Loads column reinforcement data into ProjectDeal.DtColumn. It either runs the left window's
 * column processing or reuses a table stored in the document under "Column". Freshly processed
 * data is written back to the document only when it has at least one row. It needs
 * ProjectDeal.DtColumnGeneral first.
 */
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using static ZENTANOR.FenlabexToRevit.LeftWindow;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class GetColumnData : ExternalCommand
    {

        /// <summary>
        /// 执行
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }

            if (ProjectDeal.DtColumnGeneral == null)
            {
                MessageShowBase.Infomation("请先获取柱的总体信息！");
                return Result.Cancelled;
            }

            // The window gets the command data before DealColumnData runs in either branch below.
            Window.ExternalCommandData = commandData;
            var dt= Globals.GetDataTableFromProject("Column", wrapper.Doc);
            // With no stored table, the data is processed without asking the user.
            if(dt==null)
            {
                Window.DealColumnData();
                if (ProjectDeal.DtColumn != null && ProjectDeal.DtColumn.Rows.Count > 0)
                {
                    Globals.SaveDataToProject(ProjectDeal.DtColumn, wrapper.Doc);
                }
            }
            else
            {
                var bl = MessageShowBase.Question("是否重新加载数据？");
                if (bl)
                {
                    Window.DealColumnData();
                    // If reprocessing gives no rows, nothing is saved and the previously stored
                    // table stays in the document.
                    if (ProjectDeal.DtColumn != null && ProjectDeal.DtColumn.Rows.Count > 0)
                    {
                        Globals.SaveDataToProject(ProjectDeal.DtColumn, wrapper.Doc);
                    }
                }
                else
                {
                    // Reusing takes DtColumn from the document and rebuilds the tree view instead
                    // of reprocessing.
                    ProjectDeal.DtColumn = dt;
                    Window.LoadTreeView();
                }
            }   
            return Result.Succeeded;
        }
    }
}
