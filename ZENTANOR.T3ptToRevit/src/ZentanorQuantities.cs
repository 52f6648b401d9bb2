/*
 * Revit command that draws the 2D material quantities table. It uses the same setup as the
 * joint-node board command: create the two drawing observers if missing, load the Ofcep module
 * with the document's saved T3PT data, then call the draw menu.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.Forms;
using ZENTANOR.T3ptToRevit.T3PT.Observer;
using ZENTANOR.RevitBaseDll.XData;
using System.Windows.Forms;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 创建材料表
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorQuantities : ExternalCommand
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
                // These static observers outlive the command and keep the wrapper of whichever
                // command created them first.
                if (ExecuteManage.DrawQuantities == null)
                {
                    ExecuteManage.DrawQuantities = new ReturnDrawQuantities(wrapper);
                }
                if (ExecuteManage.DrawJointNodeBoard == null)
                {
                    ExecuteManage.DrawJointNodeBoard = new ReturnDrawJointNodeBoard(wrapper);
                }
                // The file name is read from the current document on each run, so each drawing
                // uses the document that is open; any exception is shown and returns Failed.
                RAxOfcepProxy.LoadOfcep(DotNetDll.AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));
                RClrOfcep_UPI_Menu.Draw_2DFigure_Quantities();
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
