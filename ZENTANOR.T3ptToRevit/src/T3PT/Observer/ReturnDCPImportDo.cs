/*
 * Observer for the import-file message. Based on the plugin tool name in the DataReturnDCPImportDo
 * payload, it either imports the file at mStrPath1 through ImportT3PTEntity or loads DCP and Ofcep
 * via RAxOfcepProxy with the document's stored T3PT data and opens the file through
 * RClrOfcep_UPI_Menu. Each branch runs inside ExecuteManage.ExecuteCommand.
 */
using Autodesk.Revit.UI;
using Zentanor.T3ptEntityData.Observer;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;

namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnDCPImportDo : OcGenObserver
    {
        public ReturnDCPImportDo() :
            base(
                (uint)ESubjectObserverType.EInterfaceObserverType.GetHashCode(), true)
        {
        }

        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            if (lHint != null)
            {
                DataReturnDCPImportDo data = lHint as DataReturnDCPImportDo;
                if (data != null && wHint == (uint)EObserverID.EDCP_RitImportFile.GetHashCode())
                {
                    // Any exception from either branch, including a NullReferenceException from a
                    // null tool name, is swallowed here, so the flag set afterwards only says the
                    // message was handled, not that the import worked.
                    try
                    {
                        // Names are compared exactly; a tool name matching neither branch does
                        // nothing but still gets oSuccess set.
                        if (data.mPluginToolName.Equals(PluginName.RitRevitName))
                        {
                            ExecuteManage.ExecuteCommand(() =>
                            {
                                ImportT3PTEntity import = new ImportT3PTEntity(ExternalDataWrapper.Current);
                                return import.CreateData(data.mStrPath1, null);
                            });

                        }
                        else if (data.mPluginToolName.Equals(PluginName.DCPName))
                        {
                            ExecuteManage.ExecuteCommand(() =>
                            {
                                RAxOfcepProxy.LoadDCP(DotNetDll.AppBaseInfo.AppRunPath);
                                RAxOfcepProxy.LoadOfcep(DotNetDll.AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(ExternalDataWrapper.Current.Doc));
                                RClrOfcep_UPI_Menu.File_Open(data.mStrPath1);
                                return Result.Succeeded;
                            });
                        }
                    }
                    catch
                    {

                    }
                    data.oSuccess = true;
                }
            }
            return 0;
        }
    }
}
