using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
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

            // The next start shows the project's settings; 简化命令 leaves the dialog and sends the host its shortcut keys.
            string shown = null;
            result = HostRun.ExecuteAnswering(new ZentanorInitSetup(), uiapp, form =>
            {
                if (!(form is InitSetups) || shown != null) return form is InitSetups;
                shown = string.Join(",", form.Controls.Find("drpFontFamily", true).Select(c => c.Text));
                TreeView tree = HostRun.Find<TreeView>(form, "treeNanigate");
                // As a click on the node reports it.
                TreeViewEventArgs click = new TreeViewEventArgs(tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "简化命令"), TreeViewAction.ByMouse);
                form.BeginInvoke((Action)(() => typeof(TreeView).GetMethod("OnAfterSelect", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { click })));
                return true;
            }, out message);
            Assert.Equal(font + "," + font, shown);
            Assert.Equal(Result.Succeeded, result);
        }

        [Fact]
        public void InitSetupOpensOnProjectSettingsStoredWithoutSomePages()
        {
            UIApplication uiapp = OpenPlan("InitSetupEarlier.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Guid guid = new Guid("5BC74B22-4893-4E04-BECF-C3A954F1346F");
            Schema schema = Schema.Lookup(guid);
            if (schema == null)
            {
                SchemaBuilder builder = new SchemaBuilder(guid);
                builder.SetSchemaName("ZENTANORInitSetupSchema");
                builder.AddSimpleField("InitSetupParams", typeof(string));
                schema = builder.Finish();
            }
            // Settings saved when only the index page had any: no entry for the text and sign pages.
            Entity entity = new Entity(schema);
            entity.Set<string>(schema.GetField("InitSetupParams"), SerializerHelper.SerializeObject(new Dictionary<string, object> { { typeof(NavIndex).FullName, new Dictionary<string, object>() } }));
            using (Transaction t = new Transaction(doc, "earlier"))
            {
                t.Start();
                doc.ProjectInformation.SetEntity(entity);
                t.Commit();
            }

            bool shown = false;
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorInitSetup(), uiapp, form =>
            {
                if (!(form is InitSetups) || shown) return form is InitSetups;
                shown = true;
                HostRun.Click(form, "btnCancel");
                return true;
            }, out message);

            Assert.True(shown);
            Assert.Equal(Result.Succeeded, result);
        }

        [Fact]
        public void InitSetupRefusesProjectSettingsHoldingATypeItNeverStores()
        {
            UIApplication uiapp = OpenPlan("InitSetupOther.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Guid guid = new Guid("5BC74B22-4893-4E04-BECF-C3A954F1346F");
            Schema schema = Schema.Lookup(guid);
            if (schema == null)
            {
                SchemaBuilder builder = new SchemaBuilder(guid);
                builder.SetSchemaName("ZENTANORInitSetupSchema");
                builder.AddSimpleField("InitSetupParams", typeof(string));
                schema = builder.Finish();
            }
            // A project from elsewhere whose settings hold a list, which no page saves.
            Entity entity = new Entity(schema);
            entity.Set<string>(schema.GetField("InitSetupParams"), SerializerHelper.SerializeObject(new Dictionary<string, object>
                { { typeof(NavIndex).FullName, new Dictionary<string, object>() }, { "其他", new System.Collections.ArrayList { "外来数据" } } }));
            using (Transaction t = new Transaction(doc, "other"))
            {
                t.Start();
                doc.ProjectInformation.SetEntity(entity);
                t.Commit();
            }

            new ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper(new ExternalCommandData(uiapp));
            using (InitSetups form = new InitSetups())
            {
                Assert.Throws<System.Runtime.Serialization.SerializationException>(() => form.LoadConfig());
            }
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
        public void ShortcutKeyListsTheAddInsCommandsAndKeepsAKeySetThere()
        {
            UIApplication uiapp = HostRun.Open("Shortcut.rvt");
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Revit", uiapp.Application.VersionName);
            string file = Path.Combine(folder, "KeyboardShortcuts.xml");
            string original = File.Exists(file) ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(folder);
            // The host's own file as it is before the add-in's list has been merged into it.
            File.WriteAllText(file, "<Shortcuts />");
            TaskDialog.Shown.Clear();
            try
            {
                List<string[]> listed = new List<string[]>();
                foreach (string key in new[] { "zk", null })
                {
                    string message;
                    bool answered = false;
                    Result result = HostRun.ExecuteAnswering(new ZentanorShortcutKey(), uiapp, form =>
                    {
                        if (!(form is ShortcutKeyForm) || answered) return form is ShortcutKeyForm;
                        answered = true;
                        DataGridView grid = HostRun.Find<DataGridView>(form, "dgvShow");
                        listed.Add(((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r[KeyData.NameStr] + " " + r[KeyData.KeyStr]).ToArray());
                        if (key == null) { HostRun.Click(form, "btnCancel"); return true; }
                        // The user types the key into the command's row.
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[KeyData.NameStr].Value.Equals("自定义快捷键")).Cells[KeyData.KeyStr];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = key;
                        grid.EndEdit();
                        HostRun.Click(form, "btnSure");
                        return true;
                    }, out message);
                    Assert.Equal(Result.Succeeded, result);
                }

                Assert.Contains("初始化软件 ", listed[0]);
                Assert.Contains("自定义快捷键 ", listed[0]);
                Assert.Contains(TaskDialog.Shown, s => s.Contains("设置成功"));
                XElement item = XDocument.Load(file).Root.Elements("ShortcutItem").Single(e => (string)e.Attribute("CommandId") == typeof(ZentanorShortcutKey).FullName);
                Assert.Equal("ZK", (string)item.Attribute("Shortcuts"));
                // The next start shows the key.
                Assert.Contains("自定义快捷键 ZK", listed[1]);
            }
            finally
            {
                TaskDialog.Shown.Clear();
                if (original != null) File.WriteAllText(file, original); else File.Delete(file);
            }
        }

        /// <summary>
        /// The keys that 自定义快捷键 saves for its own command, which the host's file gives the
        /// keys ZK and ZL, when the user types the given keys into its rows (null leaves a row).
        /// </summary>
        private static string SavedOwnKeys(params string[] typed)
        {
            UIApplication uiapp = HostRun.Open("ShortcutKeys.rvt");
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Revit", uiapp.Application.VersionName, "KeyboardShortcuts.xml");
            string original = File.Exists(file) ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<Shortcuts><ShortcutItem CommandName=\"自定义快捷键\" CommandId=\"" + typeof(ZentanorShortcutKey).FullName + "\" Shortcuts=\"ZK#ZL\" Paths=\"ZENTANOR 通用&gt;初始设置\" /></Shortcuts>");
            TaskDialog.Shown.Clear();
            try
            {
                string message;
                bool answered = false;
                Result result = HostRun.ExecuteAnswering(new ZentanorShortcutKey(), uiapp, form =>
                {
                    if (!(form is ShortcutKeyForm) || answered) return form is ShortcutKeyForm;
                    answered = true;
                    DataGridView grid = HostRun.Find<DataGridView>(form, "dgvShow");
                    int first = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[KeyData.NameStr].Value.Equals("自定义快捷键")).Index;
                    for (int i = 0; i < typed.Length; i++)
                    {
                        if (typed[i] == null) continue;
                        grid.CurrentCell = grid.Rows[first + i].Cells[KeyData.KeyStr];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = typed[i];
                        grid.EndEdit();
                    }
                    HostRun.Click(form, "btnSure");
                    return true;
                }, out message);
                Assert.Equal(Result.Succeeded, result);
                return (string)XDocument.Load(file).Root.Elements("ShortcutItem").Single(e => (string)e.Attribute("CommandId") == typeof(ZentanorShortcutKey).FullName).Attribute("Shortcuts");
            }
            finally
            {
                TaskDialog.Shown.Clear();
                if (original != null) File.WriteAllText(file, original); else File.Delete(file);
            }
        }

        [Fact]
        public void ShortcutKeySavesACommandsKeysApartAsItReadsThem()
        {
            Assert.Equal("ZA#ZB", SavedOwnKeys("za", "zb"));
        }

        [Fact]
        public void ShortcutKeyKeepsTheOtherKeysOfACommandWhenOneOfItsRowsIsEdited()
        {
            Assert.Equal("ZK#ZM", SavedOwnKeys(null, "zm"));
        }

        [Fact]
        public void ShortcutKeyRemovesTheKeyWhoseCellIsCleared()
        {
            Assert.Equal(new[] { "ZK" }, new KeyData { Shortcuts = SavedOwnKeys(null, "") }.Keys());
        }
    }
}
