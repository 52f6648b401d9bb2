using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 梁构件钢筋表：先设置标准层、附加层与梁号，再由SetReportData生成
    /// </summary>
    public class BeamDataForm : EntityRebarDetail
    {
        public BeamDataForm()
        {
            Text = "梁构件钢筋表";
            Icon = AppBaseInfo.AppIcon;
            ReportType = ReportTypeOptions.BeamReport;
        }

        public int StandardFloor { get; set; }
        public int IsAdd { get; set; }
        public string SerialNo { get; set; }

        public void SetReportData()
        {
            intBeamIsadd = IsAdd;
            InitViewer(BeamDealData.GetBeamProject(SerialNo, StandardFloor, IsAdd));
        }
    }
}
