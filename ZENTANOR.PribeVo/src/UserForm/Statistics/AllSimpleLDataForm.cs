using System.Data;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 全楼材料汇总简表：梁、柱、墙、板的钢筋按级别直径汇总
    /// </summary>
    public class AllSimpleLDataForm : EntitySimpleForm
    {
        public AllSimpleLDataForm()
        {
            Text = "全楼材料汇总简表";
            Icon = AppBaseInfo.AppIcon;
            // 梁、柱按同号构件数计，墙、板按本身；最后一次调用生成表格
            if (ProjectDeal.DtBeamProject != null)
                InitViewer(BeamDealData.getBeamProject(), true, false);
            if (ProjectDeal.DtColumnProject != null)
                InitViewer(ColumnDealData.GetColumnProjects(), true, false);
            if (ProjectDeal.DtWallProject != null)
                InitViewer(WallDealData.GetWallProjects(), false, false);
            if (ProjectDeal.DtSlabProject != null)
                InitViewer(SlabDealData.GetSlabProjects(), false, false);
            InitViewer(new DataRow[0], false, true);
        }

        /// <summary>
        /// 梁按标准层代表的楼层数计，其它构件为1
        /// </summary>
        public override int GetSamCount(DataRow row)
        {
            return row.Table.Columns.Contains("IsAdd") ? StatisticsPages.SameCount(row) : 1;
        }
    }
}
