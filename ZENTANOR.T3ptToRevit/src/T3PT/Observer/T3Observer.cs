/*
 * Three observers, each built for the modeless-form subject type, react to specific hint IDs. One
 * saves an import's offset vector, base point and angle into the project information element. One
 * only raises a stop flag. One saves a file when the DCP plugin prepares an export. Each OnUpdate
 * returns 0 and ignores hints it does not match.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.T3ptEntityData.Observer;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnTraceImport : OcGenObserver
    {
        public bool IsRun = false;
        public DataReturnDCPImportDoFilished importFilish;
        public ReturnTraceImport() : base((uint)ESubjectObserverType.EType_ModelessForm.GetHashCode(), true)
        {
        }

        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            ExecuteManage.ExecuteCommandHandler ExecuteCommand = null;
            if (wHint == EObserverID.EObserver_SelectChangRunInfor.GetHashCode())
            {
                IsRun = true;
                // IsRun is set before this cast, so it becomes true even when the payload is not a
                // DataReturnDCPImportDoFilished.
                importFilish = lHint as DataReturnDCPImportDoFilished;
                if (importFilish != null)
                {
                    if (ExecuteCommand==null)
                    {
                        // The lambda reads the importFilish field when it runs, not when it is
                        // built. Writing element data needs an open transaction, which is why
                        // Start and Commit surround all three writes.
                        ExecuteCommand = () =>
                        {
                             Transaction trans = new Transaction(ExternalDataWrapper.Current.Doc, "ZentanorSaveOffsetAngle");
                             try
                             {
                                 trans.Start();
                                 // The offset vector and base point are copied into Revit XYZ
                                 // values and stored as text with ToString2. The angle is stored
                                 // with ToString.
                                 XYZ xyzOffset = new XYZ(importFilish.mOffsetVec.X, importFilish.mOffsetVec.Y, importFilish.mOffsetVec.Z);
                                 ElementDataStorage.SetElementData(ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.OffsetVec, xyzOffset.ToString2());
                                 xyzOffset = new XYZ(importFilish.mBasePoint.X, importFilish.mBasePoint.Y, importFilish.mBasePoint.Z);
                                 ElementDataStorage.SetElementData(ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.BasePoint, xyzOffset.ToString2());
                                 // The angle is stored under the ZENTANOR_SCALE key.
                                 ElementDataStorage.SetElementData(ExternalDataWrapper.Current.Doc.ProjectInformation, DataEnum.ZENTANOR_SCALE, importFilish.mAngle.ToString());
                                     trans.Commit();
                             }
                             catch (Exception e)
                             {
                                 // Roll back only if Start succeeded. The command still reports
                                 // Succeeded after the error has been shown.
                                 if(trans.HasStarted())
                                     trans.RollBack();
                                 MessageShow.Show(e);
                             }
                             return Result.Succeeded;
                        };
                    }
                    ExecuteManage.ExecuteCommand(ExecuteCommand);     
                }
            }
            return 0;
        }
    }

    public class ReturnTraceImportCancel : OcGenObserver
    {
        public bool IsStop = false;
        public ReturnTraceImportCancel()
            : base((uint)ESubjectObserverType.EType_ModelessForm.GetHashCode(), true)
        {
        }

        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            if (wHint == EObserverID.EObserver_SelecteMenuKeyID.GetHashCode())
            {
                // Nothing here sets IsStop back to false, so once a matching hint arrives it stays
                // true for this instance.
                IsStop = true;
            }
            return 0;
        }
    }

    public class ReturnDCPExportDo : OcGenObserver
    {
        public ReturnDCPExportDo()
        : base((uint)ESubjectObserverType.EType_ModelessForm.GetHashCode(), true)
        {
        }

        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            if (lHint != null)
            {
                DataReturnDCPExportDo data = lHint as DataReturnDCPExportDo;
                if (data != null)
                { 
                    if(wHint == EObserverID.EObserver_PlugInFirstOrPrepareExportDCP.GetHashCode())
                    {
                        // Only exports raised by the DCP plugin trigger the save. Other plugin
                        // names are ignored.
                        if(data.mPluginToolName.Equals(PluginName.DCPName))
                        RClrOfcep_UPI_Menu.File_Save(data.mStrPath1);
                    }
                }
            }
            return 0;
        }
    }
}
