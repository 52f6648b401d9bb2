using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 全楼柱钢筋汇总简表
    /// </summary>
    public class ColumnSimpleLData : EntitySimpleForm
    {
        public ColumnSimpleLData()
        {
            Text = "全楼柱钢筋汇总简表";
            Icon = AppBaseInfo.AppIcon;
            InitViewer(ColumnDealData.GetColumnProjects(), true, true);
        }
    }
}
