/*
 * Revit command that draws the 2D joint-node board figure. It creates the shared quantities and
 * joint-node-board observers if they are missing, loads the Ofcep module with the current
 * document's saved T3PT data, then calls the draw menu.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.Forms;
using ZENTANOR.T3ptToRevit.T3PT.Observer;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 创建节点板排版图
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorJointNodeBoard : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(
          ExternalCommandData commandData,
          ref string message,
          Autodesk.Revit.DB.ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // This command and the quantities command both set up the two observers, so either
                // drawing works whichever command runs first.
                if (ExecuteManage.DrawQuantities == null)
                {
                    ExecuteManage.DrawQuantities = new ReturnDrawQuantities(wrapper);
                }
                if (ExecuteManage.DrawJointNodeBoard == null)
                {
                    ExecuteManage.DrawJointNodeBoard = new ReturnDrawJointNodeBoard(wrapper);
                }   
                // The T3PT data is loaded before drawing, and errors reach the user through Show
                // and end as Failed.
                RAxOfcepProxy.LoadOfcep(DotNetDll.AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));
                RClrOfcep_UPI_Menu.Draw_2DFigure_JointNodeBoard();
            }
            catch (Exception er)
            {
                er.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

    }

}
