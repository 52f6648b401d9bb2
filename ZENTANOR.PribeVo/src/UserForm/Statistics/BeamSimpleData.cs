using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 梁钢筋汇总简表
    /// </summary>
    public class BeamSimpleData : EntitySimpleForm
    {
        public BeamSimpleData(int StandardFloor, string SerialNo, int IsAdd)
        {
            Text = "梁钢筋汇总简表";
            Icon = AppBaseInfo.AppIcon;
            InitViewer(BeamDealData.GetBeamProject(SerialNo, StandardFloor, IsAdd), false, true);
        }
    }
}
