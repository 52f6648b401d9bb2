using System.Windows.Forms;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.PribeVo
{
    [Collection("ProjectDeal")]
    public class CountLaeFormTests
    {
        [Fact]
        public void SlipFormTickCountsOnlyWhileTickedAndAnEmptyDiameterIsIgnored()
        {
            ProjectDeal.ClearData();
            CountLaeForm form = new CountLaeForm();
            form.Show();
            try
            {
                Label lae = HostRun.Find<Label>(form, "lblLae");
                CheckBox smooth = HostRun.Find<CheckBox>(form, "checkBox1");
                HostRun.Find<ComboBox>(form, "cbRGrade").Text = "HRB400";
                // C40, seismic class 2, HRB400 of 25: 33d, a tenth more with slip form.
                smooth.Checked = true;
                HostRun.Find<Button>(form, "btnCount").PerformClick();
                Assert.Equal("锚固长度：908", lae.Text);
                smooth.Checked = false;
                HostRun.Find<Button>(form, "btnCount").PerformClick();
                Assert.Equal("锚固长度：825", lae.Text);

                HostRun.Find<TextBox>(form, "txtRDia").Text = "";
                HostRun.Find<Button>(form, "btnCount").PerformClick();
                Assert.Equal("锚固长度：825", lae.Text);
                HostRun.Find<TextBox>(form, "txtRDia").Text = "25";
                smooth.Checked = true;
                HostRun.Find<Button>(form, "btnCount").PerformClick();
            }
            finally
            {
                HostRun.Close(form);
            }
            // The project's own setting is as the form found it.
            Assert.Equal("No", ProjectDeal.BSmooth);
        }
    }
}
