using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 结构层柱钢筋汇总简表
    /// </summary>
    public class ColumnSimpleCData : EntitySimpleForm
    {
        public ColumnSimpleCData(int StructFloor)
        {
            Text = "结构层柱钢筋汇总简表";
            Icon = AppBaseInfo.AppIcon;
            InitViewer(ColumnDealData.GetColumnProjects(StructFloor.ToString()), true, true);
        }
    }
}
