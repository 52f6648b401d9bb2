using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Xunit;
using Zentanor.Tests.RevitBaseDll;
using ZENTANOR.XTManage.Common.Forms;
using ZENTANOR.XTManageTools;
using ZENTANOR.XTManageTools.UI;

namespace Zentanor.Tests.XTManageTools
{
    /// <summary>
    /// The commands as the host runs them. The management centre's database is SQL Server, which
    /// this machine lacks: the setting points it at this machine, so the commands that need it
    /// stop with the server's error before their dialog, and nothing is opened.
    /// </summary>
    public class CommandTests
    {
        private static void AssertStopsAtTheDatabase<TForm>(IExternalCommand command, string fileName) where TForm : Form
        {
            UIApplication uiapp = HostRun.Open(fileName);
            string message;
            Assert.Throws<SqlException>(() => HostRun.Execute(command, uiapp, out message));
            Assert.Empty(Application.OpenForms.OfType<TForm>());
            Assert.Equal(fileName, uiapp.ActiveUIDocument.Document.PathName);
        }

        [Fact]
        public void NewTemplateSucceedsOnTheActiveDocument()
        {
            UIApplication uiapp = HostRun.Open("NewTemplate.rvt");
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorXTNewTemplate(), uiapp, out message));
            Assert.Equal("NewTemplate.rvt", uiapp.ActiveUIDocument.Document.PathName);
        }

        [Fact]
        public void NewProjectStopsAtTheDatabaseOfThisMachine()
        {
            AssertStopsAtTheDatabase<CreateRevitProject>(new ZentanorXTNewProject(), "NewProject.rvt");
        }

        [Fact]
        public void OpenProjectFromDbStopsAtTheDatabaseOfThisMachine()
        {
            AssertStopsAtTheDatabase<OpenRevitProject>(new ZentanorXTOpenProjectFromDb(), "OpenProject.rvt");
        }

        [Fact]
        public void UserSelectStopsAtTheDatabaseOfThisMachine()
        {
            AssertStopsAtTheDatabase<UserSelect>(new ZentanorXTUserSelect(), "UserSelect.rvt");
        }
    }
}
