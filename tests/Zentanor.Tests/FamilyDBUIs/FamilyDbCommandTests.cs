using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.FamilyDB.UIs;
using ZENTANOR.RevitBaseDll.Componets;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FamilyDBUIs
{
    /// <summary>
    /// The family library's commands, run as the host runs them. The local standard library is
    /// made afresh for each test; no family library server is set up on this machine.
    /// </summary>
    public class FamilyDbCommandTests : IDisposable
    {
        public FamilyDbCommandTests()
        {
            FamilyLibraryTests.Reset();
            LoginUserInfo.LoginServer = null;
        }

        public void Dispose()
        {
            FamilyLibraryTests.Reset();
        }

        [Fact]
        public void UploadFamilysStoresTheFamilyFileInTheChosenClass()
        {
            string strFile = Path.Combine(Path.GetTempPath(), "门A.rfa");
            File.WriteAllText(strFile, "family");
            UIApplication uiapp = HostRun.Open("Upload.rvt");
            bool classAsked = false;
            bool runClicked = false;

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorUploadFamilys(), uiapp, form =>
            {
                if (form is ClassSelect)
                {
                    TreeView tree = form.Controls.OfType<TreeView>().Single();
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "本地标准库");
                    HostRun.Click(form, "btnOK");
                    return true;
                }
                if (form is UploadFamilys && !classAsked)
                {
                    classAsked = true;
                    HostRun.Click(form, "btnSelectClass");
                    return true;
                }
                if (form is UploadFamilys && HostRun.Find<TextBox>(form, "txtParentClass").Text.Length > 0 && !runClicked)
                {
                    runClicked = true;
                    TextBox path = HostRun.Find<TextBox>(form, "txtFamilyDbPath");
                    path.Text = Path.GetFileName(strFile);
                    path.Tag = new[] { strFile };
                    HostRun.Click(form, "btnRun");
                    return true;
                }
                return false;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            SqlDataBase db = ManageObjects.SqlDataBase;
            DbFamilyData family = db.GetFamilyDatas(XDataTypes.Local, "Local").Single();
            Assert.Equal("门A", family.FamilyName);
            DbFamilyFileData file = db.GetFamilyFileDatas(XDataTypes.Local, family.Family_ID).Single();
            Assert.Equal("family", File.ReadAllText(file.FullFileName));
            File.Delete(strFile);
        }

        [Fact]
        public void ParamPropertyAddsTheParameterOfTheChosenTypeAndGroupToTheFamily()
        {
            // The host opens a shipped family file for editing.
            UIApplication uiapp = HostRun.OpenNew(Path.Combine(AppBaseInfo.AppRunPath, "DB", "Files", "PkdoorS_1", "PkdoorS_1.rfa"));

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorParamProperty(), uiapp, form =>
            {
                if (!(form is ParamProperty)) return false;
                HostRun.Find<TextBox>(form, "txtDefName").Text = "门宽";
                foreach (var pick in new[] { new[] { "drpDefParameterType", "长度" }, new[] { "drpDefParameterGroup", "标识数据" } })
                {
                    ComboBox box = HostRun.Find<ComboBox>(form, pick[0]);
                    box.SelectedItem = box.Items.Cast<KeyValueEntity>().Single(i => i.Value == pick[1]);
                }
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Definition added = uiapp.ActiveUIDocument.Document.FamilyManager.Parameters.Cast<FamilyParameter>().Single(p => p.Definition.Name == "门宽").Definition;
            Assert.Equal(ParameterType.Length, added.ParameterType);
            Assert.Equal(BuiltInParameterGroup.PG_IDENTITY_DATA, added.ParameterGroup);
        }

        [Fact]
        public void ServerFormsReportTheMissingServer()
        {
            UIApplication uiapp = HostRun.Open("Server.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Family family = doc.AddElement(new Family { Name = "M0921" });
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(family) { Name = "900x2100" });
            FamilyInstance door = doc.Create.NewFamilyInstance(XYZ.Zero, symbol, (Level)null, StructuralType.NonStructural);
            string strNoServer = new ServerConnectConfigException().Message;

            string message;
            Assert.Equal(Result.Failed, HostRun.Execute(new ZentanorUserInfo(), uiapp, out message));
            Assert.Equal(strNoServer, message);

            Selection.Answers.Clear();
            Selection.Answers.Enqueue(door);
            Assert.Equal(Result.Failed, HostRun.Execute(new ZentanorFamilyHistory(), uiapp, out message));
            Assert.Equal(strNoServer, message);
        }

        [Fact]
        public void UserInfoSavesAUserWithTheSpecialtyAndSexItWasOpenedWith()
        {
            // The server's user tables, on a SQLite file in place of the server's database.
            string strFile = Path.Combine(Path.GetTempPath(), "FamilyDbUsers.db");
            File.Delete(strFile);
            RoleBus bus = new RoleBus(ZENTANOR.DataAccess.ProviderTypes.SQLite, "Data Source=" + strFile);
            bus.DataAccess.ExecuteSql(@"CREATE TABLE Base_Specialty_Tb(Spec_ID TEXT, SpecName TEXT);
                CREATE TABLE Base_Dept_Tb(Dept_ID TEXT, SuperID TEXT, DeptName TEXT, ShortName TEXT, DataOrder INT, OperUsrID TEXT, OperDate TEXT, Remark TEXT);
                CREATE TABLE Base_User_Tb(Usr_ID TEXT, Dept_ID TEXT, UsrName TEXT, CnName TEXT, UsrPassword TEXT, Sex TEXT, Spec_ID TEXT,
                    IsEnable TEXT, WorkPath TEXT, OperUsrID TEXT, OperDate TEXT, Remark TEXT);
                INSERT INTO Base_Specialty_Tb VALUES('S1', '建筑'); INSERT INTO Base_Specialty_Tb VALUES('S2', '结构');
                INSERT INTO Base_Dept_Tb(Dept_ID, DeptName) VALUES('D1', '结构所');
                INSERT INTO Base_User_Tb(Usr_ID, Dept_ID, UsrName, Sex, Spec_ID) VALUES('U1', 'D1', 'zhangs', '1', 'S2');");
            typeof(ManageObjects).GetField("m_SqlRoleBus", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, bus);
            UserDataEntity user = new UserDataEntity { Usr_ID = "U1", Dept_ID = "D1", UsrName = "zhangs", UsrPassword = StringOperate.Encrypt("1"),
                IsEnable = "1", Sex = "1", Spec_ID = "S2", OperDate = "2024-01-01" };

            using (UserInfo form = new UserInfo(user))
            {
                HostRun.Answering(f => false, () => { form.Show(); HostRun.Find<Button>(form, "btnSave").PerformClick(); });
            }

            Assert.Equal(new object[] { "1", "S2" }, bus.DataAccess.GetDataTable("SELECT Sex, Spec_ID FROM Base_User_Tb").Rows[0].ItemArray);
            bus.Dispose();
        }

        [Fact]
        public void ImportLocalFamilyOpensItsDialog()
        {
            UIApplication uiapp = HostRun.Open("Import.rvt");
            string title = null;

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorImportLocalFamily(), uiapp, form =>
            {
                if (!(form is ImportLocalFamily)) return false;
                title = form.Text;
                form.Close();
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("导入本地库到服务器", title);
        }
    }
}
