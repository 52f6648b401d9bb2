using System.Data;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 全楼钢筋接头汇总表：各标准层乘以它代表的楼层数
    /// </summary>
    public class AllBLinkForm : BLinkForm
    {
        public AllBLinkForm()
            : base("全楼钢筋接头汇总表", BeamDealData.getBeamProject())
        {
        }

        protected override int GetBarCount(DataRow drProject)
        {
            return base.GetBarCount(drProject) * StatisticsPages.SameCount(drProject);
        }
    }
}
