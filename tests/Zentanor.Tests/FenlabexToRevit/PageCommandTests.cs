using Autodesk.Revit.UI;
using ZENTANOR.FenlabexToRevit;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FenlabexToRevit
{
    public class PageCommandTests
    {
        [Fact]
        public void ShowPageShowsBothPanels()
        {
            UIApplication uiapp = HostRun.Open("ShowPage.rvt");
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ExternalCommandShowPage(), uiapp, out message));
            Assert.True(uiapp.GetDockablePane(Globals.m_leftDockablePanelId).IsShown());
            Assert.True(uiapp.GetDockablePane(Globals.m_bottomDockablePanelId).IsShown());
        }

        [Fact]
        public void HidePageHidesBothPanels()
        {
            UIApplication uiapp = HostRun.Open("HidePage.rvt");
            uiapp.GetDockablePane(Globals.m_leftDockablePanelId).Show();
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ExternalCommandHidePage(), uiapp, out message));
            Assert.False(uiapp.GetDockablePane(Globals.m_leftDockablePanelId).IsShown());
            Assert.False(uiapp.GetDockablePane(Globals.m_bottomDockablePanelId).IsShown());
        }
    }
}
