using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 结构层砼工程量详表（柱）
    /// </summary>
    public class ColumnConcreteForm : EntityConcreteForm
    {
        public ColumnConcreteForm(int StructFloor)
        {
            Text = "结构层砼工程量详表";
            Icon = AppBaseInfo.AppIcon;
            ReportType = ReportTypeOptions.ColumnReport;
            ConcreteGrade = ColumnDealData.GetConcreteGrate(StructFloor);
            InitViewer(ColumnDealData.GetColumns(StructFloor));
        }
    }
}
