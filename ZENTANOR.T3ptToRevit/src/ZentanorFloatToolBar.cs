/*
 * Revit command that lets the user pick an element, finds its modeling id and shows a floating
 * short toolbar for that id at the mouse position. The id comes from joint extended data for model
 * curves and from the DCP element id for other elements. An id of 0 or less shows nothing. The
 * FloatBar observer is created once and keeps the wrapper of the run that made it.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Zentanor.T3ptEntityData.Ge;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.Observer;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorFloatToolBar : ExternalCommand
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
                if (ExecuteManage.FloatBar == null)
                {
                    ExecuteManage.FloatBar = new ReturnJointNodeFloatBarShow(wrapper);
                }
                // Only elements that pass the HaveIdElement filter can be picked, and a null
                // result skips the toolbar.
                Element pickelem = wrapper.UIApp.PickElement("请选择要查看的构件", SelectionFilters.HaveIdElement, ObjectType.Element);
                if (null != pickelem)
                {
                    int id = GetElementId(pickelem);
                    ShowFlatShortBar(id);
                }
            }
            catch (Exception er)
            {
                er.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        private int GetElementId(Element elem)
        {
            // 0 is the fallback id, returned when a model curve carries no joint data.
            int id = 0;
            ModelCurve model = elem as ModelCurve;
            if (null != model)
            {
                string strId = ZentanorLevel.GetJointXData(model);
                if (!string.IsNullOrEmpty(strId))
                {
                    id = strId.ToInt();
                }
            }
            else
            {
                // Elements that are not model curves are read through DcpDataWrap, and the
                // returned text is converted with ToInt.
                string dcpId = DcpDataWrap.GetDcpElementId(elem);
                id = dcpId.ToInt();
            }
            return id;
        }
        private void ShowFlatShortBar(int id)
        {
            if (id > 0)
            {
                // The DCP module is loaded before the current document's saved T3PT file, and the
                // toolbar is placed at the cursor's screen X and Y, with Z and the fourth value
                // set to 0.
                string fileName = ZentanorSaveFileStream.GetT3PTData(ExternalDataWrapper.Current.Doc);
                RAxOfcepProxy.LoadDCP(AppBaseInfo.AppRunPath);
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, fileName);
                RevitProcess.GetMainWindowHandle();
                TDbPoint ptMouse = new TDbPoint((double)System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y, 0, 0);
                int mode = 0;
                RClrOfcep_UPI.Render_FloatShortBar_Show(ptMouse, mode, id);
            }
        }
    }
}
