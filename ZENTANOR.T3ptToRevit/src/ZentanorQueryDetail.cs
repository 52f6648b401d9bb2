/*
 * Revit command that lets the user pick any element, loads the DCP module and the document's saved
 * T3PT file, then queries the beam reinforcement data for the element's DCP id.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorQueryDetail : ExternalCommand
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
                // A null filter lets any element be picked, and a null pick skips the query but
                // still returns Succeeded.
                Element pickelem = wrapper.UIApp.PickElement("选择构件", null, ObjectType.Element);
                if (null != pickelem)
                {
                    // The DCP module and the file are loaded only after a pick, just before the id
                    // is read and the data requested.
                    RAxOfcepProxy.LoadDCP(AppBaseInfo.AppRunPath);
                    RAxOfcepProxy.LoadFile(ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));
                    string dcpId = DcpDataWrap.GetDcpElementId(pickelem);
                    int modelingId = dcpId.ToInt();
                    RClrZENTANOR_ZentanorDCP_Db.getData_DcpPReinBeam(modelingId);
                }
            }
            catch (Exception)
            {
                // Exceptions are not shown and no message is set.
                return Result.Failed;
            }
            return Result.Succeeded;
        }

    }
   
}
