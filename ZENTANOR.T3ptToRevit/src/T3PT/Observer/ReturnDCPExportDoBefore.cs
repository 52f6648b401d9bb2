/*
 * Observer that, on the export-before message with a DataPluginExportDoBefore payload, marks the
 * payload successful and runs an ExportManage export for ExternalDataWrapper.Current.
 */
using Zentanor.T3ptEntityData.Observer;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.T3PT.ExportModel;


namespace ZENTANOR.T3ptToRevit.T3PT.Observer
{
    public class ReturnDCPExportDoBefore : OcGenObserver
    {
        public ReturnDCPExportDoBefore() :
            base(
                (uint)ESubjectObserverType.ESendObserverType.GetHashCode(), true)
        {
        }

        public override uint OnUpdate(object pSender, object lHint, uint wHint)
        {
            if (lHint != null)
            {
                DataPluginExportDoBefore data = lHint as DataPluginExportDoBefore;
                if (data != null && wHint == (uint)EObserverID.EDCP_RitExportDoBefore.GetHashCode())
                {
                    // The flag is set before the export starts, so it is already true if
                    // StartExecute throws.
                    data.oSuccess = true;
                    ExportManage manage = new ExportManage(ExternalDataWrapper.Current);
                    manage.StartExecute();
                }
            }
            // Returns 0 whether or not the message was handled.
            return 0;
        }
    }
}
