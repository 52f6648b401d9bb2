using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 标准层砼工程量详表（梁）
    /// </summary>
    public class BeamConcreteForm : EntityConcreteForm
    {
        public BeamConcreteForm(int StandardFloor, int IsAdd)
        {
            Text = "标准层砼工程量详表";
            Icon = AppBaseInfo.AppIcon;
            ReportType = ReportTypeOptions.BeamReport;
            intBeamIsadd = IsAdd;
            ConcreteGrade = BeamDealData.GetConcreteGrade(StandardFloor, IsAdd);
            InitViewer(BeamDealData.GetBeam(StandardFloor, IsAdd));
        }
    }
}
