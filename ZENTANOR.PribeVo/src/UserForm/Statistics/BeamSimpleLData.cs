using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 全楼梁钢筋汇总简表
    /// </summary>
    public class BeamSimpleLData : EntitySimpleForm
    {
        public BeamSimpleLData()
        {
            Text = "全楼梁钢筋汇总简表";
            Icon = AppBaseInfo.AppIcon;
            InitViewer(BeamDealData.getBeamProject(), true, true);
        }

        /// <summary>
        /// 全楼：每个标准层的用量乘以它代表的楼层数
        /// </summary>
        public override int GetSamCount(System.Data.DataRow row)
        {
            return StatisticsPages.SameCount(row);
        }
    }
}
