using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using ZENTANOR.FenlabexToRevit;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FenlabexToRevit
{
    /// <summary>
    /// The two parameter forms of the quantities, each opened by its own command.
    /// </summary>
    [Collection("ProjectDeal")]
    public class ParameterCommandTests
    {
        [Fact]
        public void ProjectParmSetStoresTheChosenParameters()
        {
            ProjectDeal.ClearData();
            UIApplication uiapp = HostRun.Open("ProjectParmSet.rvt");

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorProjectParmSet(), uiapp, form =>
            {
                if (!(form is ProjectParmSet)) return false;
                HostRun.Find<ComboBox>(form, "cbBLinkType").Text = "绑扎搭接";
                HostRun.Find<Button>(form, "btnConfirm").PerformClick();
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("绑扎搭接", ProjectDeal.GetSysParameter("BLinkType"));
            Assert.Equal("绑扎搭接", ProjectDeal.BLinkType);
        }

        [Fact]
        public void CountLaeFormShowsTheAnchorageOfTheChosenBar()
        {
            ProjectDeal.ClearData();
            UIApplication uiapp = HostRun.Open("CountLae.rvt");

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorCountLaeForm(), uiapp, out message));
            CountLaeForm form = HostRun.Shown<CountLaeForm>();
            try
            {
                HostRun.Find<ComboBox>(form, "cbRGrade").Text = "HRB400";
                HostRun.Find<Button>(form, "btnCount").PerformClick();
                // C40, seismic class 2, HRB400 of 25 (the form's other defaults).
                Assert.Equal("锚固长度：825", HostRun.Find<Label>(form, "lblLae").Text);
            }
            finally
            {
                HostRun.Close(form);
            }
        }
    }
}
