using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 标准层梁钢筋汇总简表
    /// </summary>
    public class BeamSimpleCData : EntitySimpleForm
    {
        public BeamSimpleCData(int StandardFloor, int IsAdd)
        {
            Text = "标准层梁钢筋汇总简表";
            Icon = AppBaseInfo.AppIcon;
            InitViewer(BeamDealData.getBeamProject(StandardFloor, IsAdd), true, true);
        }
    }
}
