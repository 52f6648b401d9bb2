using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Security2;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitInitSetup;
using ZENTANOR.RevitInitSetup.InitSetup;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitInitSetup
{
    public class InitSetupTests
    {
        private static UIApplication OpenPlan(string fileName)
        {
            UIApplication uiapp = HostRun.Open(fileName);
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            uiapp.ActiveUIDocument.ActiveView = doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan, GenLevel = level });
            return uiapp;
        }

        private static Dictionary<string, object> Stored(Document doc)
        {
            Schema schema = Schema.Lookup(new Guid("5BC74B22-4893-4E04-BECF-C3A954F1346F"));
            string json = doc.ProjectInformation.GetEntity(schema).Get<string>(schema.GetField("InitSetupParams"));
            return (Dictionary<string, object>)SerializerHelper.DeSerializeObject(json);
        }

        [Fact]
        public void InitSetupStoresThePagesSettingsInTheProject()
        {
            UIApplication uiapp = OpenPlan("InitSetup.rvt");
            string font = null;
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorInitSetup(), uiapp, form =>
            {
                if (!(form is InitSetups) || font != null) return form is InitSetups;
                HostRun.Find<CheckBox>(form, "chkSaveToSystem").Checked = false;
                // The pages' default font (宋体) is not installed here: the user picks the first one listed.
                foreach (ComboBox fonts in form.Controls.Find("drpFontFamily", true).Cast<ComboBox>())
                {
                    fonts.SelectedIndex = 0;
                    font = fonts.Text;
                }
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Dictionary<string, object> stored = Stored(uiapp.ActiveUIDocument.Document);
            var text = (Dictionary<string, object>)stored[typeof(NavFonts).FullName];
            Assert.Equal(new[] { "通用", "宋体", "3.0", "0.4" }, (string[])text["通用"]);
            var signs = (Dictionary<string, object>)stored[typeof(NavSigns).FullName];
            Assert.Equal(font, signs["drpFontFamily"]);
            Assert.Equal("6.0", signs["drpFontSize"]);

            // The next start shows the project's settings.
            string shown = null;
            HostRun.ExecuteAnswering(new ZentanorInitSetup(), uiapp, form =>
            {
                if (!(form is InitSetups)) return false;
                shown = string.Join(",", form.Controls.Find("drpFontFamily", true).Select(c => c.Text));
                HostRun.Click(form, "btnCancel");
                return true;
            }, out message);
            Assert.Equal(font + "," + font, shown);
        }

        [Fact]
        public void LicenceCommandsRefuseWithoutTheLicenceLibrary()
        {
            UIApplication uiapp = HostRun.Open("Licence.rvt");
            // A failed login leaves the shared session object set; each command starts without one.
            FieldInfo session = typeof(BitAnswerAgent).GetField("bitanswer", BindingFlags.NonPublic | BindingFlags.Static);
            IExternalCommand[] commands = { new ZentanorBitanswerActive(), new ZentanorBitanswerRevoke(), new ZentanorBitanswerUpdateGiveback(), new ZentanorBitanswerConfig() };
            foreach (IExternalCommand command in commands)
            {
                session.SetValue(null, null);
                try
                {
                    string message;
                    Assert.Throws<DllNotFoundException>(() => HostRun.Execute(command, uiapp, out message));
                    Assert.Empty(System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == typeof(BitAnswerAgent).Namespace));
                }
                finally
                {
                    session.SetValue(null, null);
                }
            }
        }

        [Fact]
        public void ShortcutKeyListsTheAddInsShortcutsOfTheHostAndSavesThem()
        {
            UIApplication uiapp = HostRun.Open("Shortcut.rvt");
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Revit", uiapp.Application.VersionName);
            string file = Path.Combine(folder, "KeyboardShortcuts.xml");
            string original = File.Exists(file) ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "<Shortcuts><ShortcutItem CommandName=\"初始化软件\" CommandId=\"CustomCtrl_%ZENTANOR.RevitInitSetup.ZentanorInitSetup\" Shortcuts=\"CS\" Paths=\"ZENTANOR 通用&gt;初始设置\" /></Shortcuts>");
            TaskDialog.Shown.Clear();
            try
            {
                string[] listed = null;
                string message;
                Result result = HostRun.ExecuteAnswering(new ZentanorShortcutKey(), uiapp, form =>
                {
                    if (!(form is ShortcutKeyForm) || listed != null) return form is ShortcutKeyForm;
                    DataTable table = (DataTable)HostRun.Find<DataGridView>(form, "dgvShow").DataSource;
                    listed = table.Rows.Cast<DataRow>().Select(r => r[KeyData.NameStr] + " " + r[KeyData.KeyStr]).ToArray();
                    HostRun.Click(form, "btnSure");
                    return true;
                }, out message);

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal(new[] { "初始化软件 CS" }, listed);
                Assert.Contains(TaskDialog.Shown, s => s.Contains("设置成功"));
                Assert.Contains("Shortcuts=\"CS\"", File.ReadAllText(file));
            }
            finally
            {
                TaskDialog.Shown.Clear();
                if (original != null) File.WriteAllText(file, original); else File.Delete(file);
            }
        }
    }
}
