using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 柱钢筋工程量详表
    /// </summary>
    public class ColumnRebarDetailForm : EntityRebarDetail
    {
        public ColumnRebarDetailForm()
        {
            Text = "柱钢筋工程量详表";
            Icon = AppBaseInfo.AppIcon;
            ReportType = ReportTypeOptions.ColumnReport;
            InitViewer(ColumnDealData.GetColumnProjects());
        }
    }
}
