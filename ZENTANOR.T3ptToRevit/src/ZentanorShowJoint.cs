/*
 * Opens a 3D joint dialog for the joints the user picks. Each element's id comes from its joint
 * XData or, failing that, from its 节点编号 integer. The ids are joined with semicolons, the
 * document's stored T3PT data is loaded through RAxOfcepProxy.LoadOfcep, and the joined string is
 * passed to Get_JointNode3DDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;
namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorShowJoint : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                List<Element> list = this.wrapper.UIApp.WindowSelectElement("选择节点", SelectionFilters.Joint);
                // An empty or cancelled selection ends quietly with success.
                if (list == null || list.Count <= 0)
                {
                    return Result.Succeeded;
                }
                string ids = null;
                foreach (var item in list)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    string jointId = ZentanorLevel.GetJointXData(item);
                    if (string.IsNullOrEmpty(jointId))
                    {
                        // Fallback id; a value of 0 counts as no id and the element is skipped.
                        jointId = item.GetElementData<int>(DataEnum.节点编号).ToString();
                        if (jointId.Equals("0"))
                        {
                            continue;
                        }
                    }
                    // Ids 3 and 8, for example, give "3;8".
                    if (!string.IsNullOrEmpty(ids))
                    {
                        ids = ids + ";" + jointId; 
                    }
                    else
                    {
                        ids = jointId; 
                    }
                }
                // If no picked element yields an id, no data is loaded and no dialog opens.
                if (!string.IsNullOrEmpty(ids))
                {
                    // The data is loaded before the dialog call, which receives only the id
                    // string.
                    RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(this.wrapper.Doc));
                    RClrOfcep_UPI.Get_JointNode3DDialog(ids);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is shown in a message box and reported as a failed result.
                MessageBox.Show(ex.Message);
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
