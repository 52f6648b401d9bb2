using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 梁钢筋工程量详表
    /// </summary>
    public class BeamRebarForm : EntityRebarDetail
    {
        public BeamRebarForm()
        {
            Text = "梁钢筋工程量详表";
            Icon = AppBaseInfo.AppIcon;
            ReportType = ReportTypeOptions.BeamReport;
            InitViewer(BeamDealData.getBeamProject());
        }
    }
}
