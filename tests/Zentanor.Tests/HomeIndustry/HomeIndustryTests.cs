using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.DotNetDll.Security2;
using ZENTANOR.HomeIndustry;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.HomeIndustry
{
    public class HomeIndustryTests
    {
        /// <summary>
        /// The four commands only run the shared setup: the modules of their button are registered
        /// and the document's lengths are shown in millimetres.
        /// </summary>
        [Fact]
        public void EachCommandSetsUpTheDocumentAndItsModules()
        {
            IExternalCommand[] commands = { new ZentanorTssh1(), new ZentanorTssh2(), new ZentanorTssh3(), new ZentanorTssh4() };
            foreach (IExternalCommand command in commands)
            {
                UIApplication uiapp = HostRun.Open(command.GetType().Name + ".rvt");
                Document doc = uiapp.ActiveUIDocument.Document;

                string message;
                Assert.Equal(Result.Succeeded, HostRun.Execute(command, uiapp, out message));
                Assert.Equal(DisplayUnitType.DUT_MILLIMETERS, doc.GetUnits().GetFormatOptions(UnitType.UT_Length).DisplayUnits);
            }
            Assert.True(RegistedMultiFeature.Default.IsRegisted(MultiFeature.Create(new VersionInfo(2014), Features.Default, Features.TSRA, Features.TSRS)));
        }
    }
}
