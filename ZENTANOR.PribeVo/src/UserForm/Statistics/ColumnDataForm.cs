using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 柱构件钢筋表
    /// </summary>
    public class ColumnDataForm : EntityRebarDetail
    {
        public ColumnDataForm(string ColumnID, string StructFloor, string ClearHeight, string PositionType, string UpAZNo, string SerialNo)
        {
            Text = "柱构件钢筋表 " + SerialNo;
            Icon = AppBaseInfo.AppIcon;
            ReportType = ReportTypeOptions.ColumnReport;
            InitViewer(ColumnDealData.GetColumnProject(ColumnID, StructFloor, ClearHeight, PositionType, UpAZNo));
        }
    }
}
