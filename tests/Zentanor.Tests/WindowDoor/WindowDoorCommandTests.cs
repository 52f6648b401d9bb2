using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.WindowDoor;
using ZENTANOR.WindowDoor.Forms;
using ZENTANOR.WindowDoor.Statistic;
using Zentanor.Tests.RevitBaseDll;
using Xunit;
using Control = System.Windows.Forms.Control;

namespace Zentanor.Tests.WindowDoor
{
    /// <summary>
    /// The door and window commands, run as the host runs them on a document the test builds; the
    /// door and window kinds and sizes come from the shipped local standard library.
    /// </summary>
    public class WindowDoorCommandTests : IDisposable
    {
        public WindowDoorCommandTests()
        {
            FamilyLibraryTests.Reset();
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            ForgetSettings();
        }

        public void Dispose()
        {
            FamilyLibraryTests.Reset();
            ForgetSettings();
        }

        private static void ForgetSettings()
        {
            ConfigSupport.Default.Remove(MCSerialNumber.SerialNumberConfigNameM);
            ConfigSupport.Default.Remove(MCSerialNumber.SerialNumberConfigNameC);
        }

        private static Level level;

        /// <summary>A 1F plan on show and a 20 ft wall, 200 mm thick, along X.</summary>
        private static Wall AddWall(Document doc)
        {
            level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            new UIDocument(doc).ActiveView = doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan, GenLevel = level });
            WallType type = doc.AddElement(new WallType { Name = "200" });
            type.SetCompoundStructure(new CompoundStructure(new[] { new CompoundStructureLayer(200 / 304.8, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) }));
            return Wall.Create(doc, Line.CreateBound(XYZ.Zero, new XYZ(20, 0, 0)), type.Id, level.Id, 10, 0, false, false);
        }

        /// <summary>
        /// Runs the door or window command: the first time its dialog shows, labels by size are on
        /// and the wall picked is split into the count of parts; once the openings are in, the
        /// dialog is cancelled.
        /// </summary>
        private static Result PlaceBySplittingTheWall(IExternalCommand command, UIApplication uiapp, Wall wall, int count)
        {
            Selection.Answers.Enqueue(new Reference(wall));
            bool placed = false;
            int before = wall.Document.FilterElements<FamilyInstance>().Count;
            string message;
            return HostRun.ExecuteAnswering(command, uiapp, form =>
            {
                if (!(form is MCSetupNew2)) return false;
                if (wall.Document.FilterElements<FamilyInstance>().Count == before)
                {
                    if (placed) return true;
                    placed = true;
                    HostRun.Find<CheckBox>(form, "chkShow").Checked = true;
                    HostRun.Find<RadioButton>(form, "chkBH").Checked = true;
                    HostRun.Find<RadioButton>(form, "chkSplitWall").PerformClick();
                    HostRun.Find<NumericUpDown>(form, "txtSplitCount").Value = count;
                    HostRun.Click(form, "btnOK");
                }
                else
                {
                    HostRun.Click(form, "btnCancel");
                }
                return true;
            }, out message);
        }

        [Fact]
        public void DoorSplitsThePickedWallAndTagsEachDoor()
        {
            UIApplication uiapp = HostRun.Open("Doors.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Wall wall = AddWall(doc);

            Assert.Equal(Result.Succeeded, PlaceBySplittingTheWall(new ZentanorDoor(), uiapp, wall, 2));

            // Two doors at the middles of the halves, in the wall, of a type "900 x 2100" sized
            // and marked from the dialog.
            List<FamilyInstance> doors = doc.FilterElements<FamilyInstance>().OrderBy(d => ((LocationPoint)d.Location).Point.X).ToList();
            Assert.Equal(new[] { 5.0, 15.0 }, doors.Select(d => Math.Round(((LocationPoint)d.Location).Point.X, 6)));
            Assert.All(doors, d => Assert.Same(wall, d.Host));
            Assert.Same(doors[0].Symbol, doors[1].Symbol);
            // The shipped library's first door family, loaded from its file.
            Assert.Equal("PkdoorS_1", doors[0].Symbol.Family.Name);
            Assert.Equal("900 x 2100", doors[0].Symbol.Name);
            Assert.Equal("M0921", doors[0].Symbol.get_Parameter(BuiltInParameter.WINDOW_TYPE_ID).AsString());
            Assert.Equal(900 / 304.8, doors[0].Symbol.GetParameter("宽度").AsDouble(), 6);
            // Each door is tagged once, with the tag type, in the plan.
            List<IndependentTag> tags = doc.FilterElements<IndependentTag>();
            Assert.Equal(doors.Select(d => d.Id), tags.Select(t => t.TaggedLocalElementId).OrderBy(id => ((LocationPoint)doc.GetElement(id).Location).Point.X));
            Assert.All(tags, t => Assert.Equal("探索者门标记", doc.GetElement(t.GetTypeId()).Name));
        }

        [Fact]
        public void WindowGoesIntoTheMiddleOfThePickedWall()
        {
            UIApplication uiapp = HostRun.Open("Windows.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Wall wall = AddWall(doc);
            // The code set for the class in the serial numbers leads the window's mark.
            ConfigSupport.Default[MCSerialNumber.SerialNumberConfigNameC] = new Dictionary<string, string> { { "单扇平开窗", "GC" } };

            Assert.Equal(Result.Succeeded, PlaceBySplittingTheWall(new ZentanorWindow(), uiapp, wall, 1));

            FamilyInstance window = doc.FilterElements<FamilyInstance>().Single();
            Assert.Same(wall, window.Host);
            Assert.Equal(10, ((LocationPoint)window.Location).Point.X, 6);
            Assert.Equal(level.Id, window.LevelId);
            // At the dialog's first 窗台高度, 900 mm above the level.
            Assert.Equal(900 / 304.8, window.get_Parameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM).AsDouble(), 6);
            Assert.Equal(900 / 304.8, ((LocationPoint)window.Location).Point.Z, 6);
            Assert.Equal("GC0615", window.Symbol.get_Parameter(BuiltInParameter.WINDOW_TYPE_ID).AsString());
            Assert.Equal(window.Id, doc.FilterElements<IndependentTag>().Single().TaggedLocalElementId);
        }

        [Fact]
        public void StatisticCountsTheDoorsAndWindowsOfEachLevelIntoTheSchedule()
        {
            UIApplication uiapp = HostRun.Open("Statistic.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            // Two doors of 门 on 1F; two windows of 窗 on 2F, in a wall there.
            Wall wall = AddWall(doc);
            Level first = level;
            Assert.Equal(Result.Succeeded, PlaceBySplittingTheWall(new ZentanorDoor(), uiapp, wall, 2));
            Level second = doc.AddElement(new Level { Name = "2F", Elevation = 10 });
            uiapp.ActiveUIDocument.ActiveView = doc.AddElement(new ViewPlan { Name = "2F", ViewType = ViewType.FloorPlan, GenLevel = second });
            Wall upper = Wall.Create(doc, Line.CreateBound(new XYZ(0, 0, 10), new XYZ(20, 0, 10)), wall.GetTypeId(), second.Id, 10, 0, false, false);
            Assert.Equal(Result.Succeeded, PlaceBySplittingTheWall(new ZentanorWindow(), uiapp, upper, 2));
            FamilySymbol door = doc.FilterElements<FamilyInstance>().First(i => i.Host == wall).Symbol;
            FamilySymbol window = doc.FilterElements<FamilyInstance>().First(i => i.Host == upper).Symbol;

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWindowDoorStatistic(), uiapp, f => false, out message));

            // The door type holds its number, size and counts per level and in all.
            string mark = "･WindowDoorSchedule_1_";
            Assert.Equal("2", door.GetParameter(mark + "Number").AsString());
            Assert.Equal("900x2100", door.GetParameter("･WindowDoor_Rough Size(WxH)").AsString());
            Assert.Equal("2", door.GetParameter(mark + "Level_1F_" + first.Id.IntegerValue).AsString());
            Assert.Equal(2, door.GetParameter(mark + "Total").AsInteger());
            Assert.Equal(2, window.GetParameter(mark + "Total").AsInteger());

            // The schedule on show has one row a type, sorted by the type mark, the level columns
            // under the count heading.
            ViewSchedule schedule = Assert.IsType<ViewSchedule>(uiapp.ActiveUIDocument.ActiveView);
            Assert.Equal("门窗表", schedule.Name);
            Func<int, string[]> row = r => Enumerable.Range(0, 8).Select(c => schedule.GetCellText(SectionType.Body, r, c)).ToArray();
            Assert.Equal(new[] { "序号", "名称", "门窗编号", "洞口尺寸(宽x高)", "总数", "门窗数量: 1F", "门窗数量: 2F", "标准图集代号" }, row(0));
            Assert.Equal(new[] { "1", "PkwS_1", "C0615", "600x1500", "2", "0", "2", "" }, row(1));
            Assert.Equal(new[] { "2", "PkdoorS_1", "M0921", "900x2100", "2", "2", "0", "" }, row(2));
            Assert.Equal("门窗表", schedule.GetTableData().GetSectionData(SectionType.Header).GetCellText(0, 0));
        }

        [Fact]
        public void StatisticRunAgainTakesItsOwnParameters()
        {
            UIApplication uiapp = HostRun.Open("StatisticTwice.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Wall wall = AddWall(doc);
            Assert.Equal(Result.Succeeded, PlaceBySplittingTheWall(new ZentanorDoor(), uiapp, wall, 2));
            FamilySymbol door = doc.FilterElements<FamilyInstance>().First().Symbol;

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWindowDoorStatistic(), uiapp, f => false, out message));
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWindowDoorStatistic(), uiapp, f => false, out message));

            // The second schedule counts into parameters of its own mark, not the first one's.
            Assert.Equal("门窗表2", uiapp.ActiveUIDocument.ActiveView.Name);
            Assert.Equal("2", uiapp.ActiveUIDocument.ActiveView.GetEntity(ZENTANOR.WindowDoor.Statistic.MCS.WDSCommonData.EsSchema).Get<string>("UniqueParameterMark"));
            Assert.Equal(2, door.GetParameter("･WindowDoorSchedule_2_Total").AsInteger());
        }

        [Fact]
        public void StatisticWithoutDoorsOrWindowsStillMakesTheSchedule()
        {
            UIApplication uiapp = HostRun.Open("StatisticEmpty.rvt");
            AddWall(uiapp.ActiveUIDocument.Document);

            TaskDialog.Shown.Clear();

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWindowDoorStatistic(), uiapp, f => false, out message));

            // No error is shown; the schedule is made, with no door or window in it.
            Assert.Empty(TaskDialog.Shown);
            Assert.Equal("门窗表", Assert.IsType<ViewSchedule>(uiapp.ActiveUIDocument.ActiveView).Name);
        }

        [Fact]
        public void PlanConfigKeepsTheClickedSymbolOfTheType()
        {
            UIApplication uiapp = HostRun.Open("PlanConfig.rvt");
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorMCPlanConfig(), uiapp, form =>
            {
                if (!(form is MCPlanConfig)) return false;
                HostRun.Find<RadioButton>(form, "chkDoor").Checked = true;
                HostRun.Find<ComboBox>(form, "drpTypes").SelectedIndex = 1;
                PictureBox symbol = HostRun.Find<Control>(form, "tableLayoutImages").Controls.OfType<PictureBox>()
                    .Single(p => ((KeyValuePair<string, System.Drawing.Image>)p.Tag).Key == "双扇平开门45");
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(symbol, new object[] { EventArgs.Empty });
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Dictionary<string, string> saved = ConfigSupport.Default.GetObjectT<Dictionary<string, string>>(MCPlanConfig.PlanConfigConfigNameALL);
            Assert.Equal("双扇平开门45", saved["双扇平开门"]);
            Assert.Equal("单扇平开门90D", saved["单扇平开门"]);
        }

        private static void ClickSymbol(Form form, string key)
        {
            PictureBox symbol = HostRun.Find<Control>(form, "tableLayoutImages").Controls.OfType<PictureBox>()
                .Single(p => ((KeyValuePair<string, System.Drawing.Image>)p.Tag).Key == key);
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(symbol, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs 门窗二维设置 once: the 双扇平开门 symbol clicked (or, for null, the defaults restored), then the button.</summary>
        private static void PlanConfig(UIApplication uiapp, string symbol, string button)
        {
            bool done = false;
            string message;
            HostRun.ExecuteAnswering(new ZentanorMCPlanConfig(), uiapp, form =>
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    form.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                    return true;
                }
                if (!(form is MCPlanConfig)) return false;
                if (!done && symbol == null)
                {
                    done = true;
                    HostRun.Click(form, "btnSetDefault");
                    return true;
                }
                if (symbol != null)
                {
                    HostRun.Find<RadioButton>(form, "chkDoor").Checked = true;
                    HostRun.Find<ComboBox>(form, "drpTypes").SelectedIndex = 1;
                    ClickSymbol(form, symbol);
                }
                HostRun.Click(form, button);
                return true;
            }, out message);
        }

        [Fact]
        public void PlanConfigCancelKeepsAndDefaultsReplaceTheSavedSymbols()
        {
            UIApplication uiapp = HostRun.Open("PlanConfigCancel.rvt");
            Func<string> saved = () => ConfigSupport.Default.GetObjectT<Dictionary<string, string>>(MCPlanConfig.PlanConfigConfigNameALL)["双扇平开门"];
            PlanConfig(uiapp, "双扇平开门90", "btnOK");
            // A symbol clicked and then cancelled is neither kept nor saved.
            PlanConfig(uiapp, "双扇平开门60", "btnCancel");
            Assert.Equal("双扇平开门90", MCPlanConfig.AllConfigParameters["双扇平开门"]);
            Assert.Equal("双扇平开门90", saved());
            // The defaults restored stay after OK.
            PlanConfig(uiapp, null, "btnOK");
            Assert.Equal("双扇平开门90D", MCPlanConfig.AllConfigParameters["双扇平开门"]);
            Assert.Equal("双扇平开门90D", saved());
        }

        [Fact]
        public void PlanSymbolOfTheDoorDialogIsKeptOnOKOnly()
        {
            UIApplication uiapp = HostRun.Open("PlanSingleConfig.rvt");
            string kind = null;
            string[] symbols = { "90D", "60" };
            string[] buttons = { "btnOK", "btnCancel" };
            int round = 0;
            string message;
            // In the door dialog, 二维设置 twice: a symbol clicked and OK, then another clicked and
            // cancelled; then the door dialog is cancelled.
            HostRun.ExecuteAnswering(new ZentanorDoor(), uiapp, form =>
            {
                MCPlanSingleConfig plan = form as MCPlanSingleConfig;
                if (plan != null)
                {
                    kind = plan.CurrectDetailType;
                    ClickSymbol(form, kind + symbols[round]);
                    HostRun.Click(form, buttons[round++]);
                    return true;
                }
                if (!(form is MCSetupNew2)) return false;
                HostRun.Click(form, round < 2 ? "btnSetting" : "btnCancel");
                return true;
            }, out message);

            Assert.Equal(2, round);
            Assert.Equal(kind + "90D", MCPlanSingleConfig.AllConfigParameters[kind]);
            Assert.Equal(kind + "90D", ConfigSupport.Default.GetObjectT<Dictionary<string, string>>(MCPlanSingleConfig.PlanConfigConfigNameALL)[kind]);
        }

        [Fact]
        public void SerialNumberSavesTheEditedCodes()
        {
            UIApplication uiapp = HostRun.Open("SerialNumber.rvt");
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorMCSerialNumber(), uiapp, form =>
            {
                if (!(form is MCSerialNumber)) return false;
                HostRun.Find<ComboBox>(form, "drpTypes").SelectedItem = "窗";
                DataGridView grid = HostRun.Find<Control>(form, "gridViewEditor").Controls.OfType<DataGridView>().Single();
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "凸窗").Cells[1].Value = "TC-";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Dictionary<string, string> codes = MCSerialNumber.GetSerialNumberConfig(TelementTypes.Window);
            Assert.Equal("TC-", codes["凸窗"]);
            Assert.Equal("C", codes["固定窗"]);
        }

        [Fact]
        public void SerialNumberShowsAndKeepsTheSavedCodesOfTheCategorySwitchedTo()
        {
            UIApplication uiapp = HostRun.Open("SerialNumberSwitch.rvt");
            ConfigSupport.Default[MCSerialNumber.SerialNumberConfigNameC] = new Dictionary<string, string> { { "凸窗", "TC-" } };
            string shown = null;
            string message;
            HostRun.ExecuteAnswering(new ZentanorMCSerialNumber(), uiapp, form =>
            {
                if (!(form is MCSerialNumber)) return false;
                // Whichever category the form opens on, the windows are then switched to.
                HostRun.Find<ComboBox>(form, "drpTypes").SelectedItem = "门";
                HostRun.Find<ComboBox>(form, "drpTypes").SelectedItem = "窗";
                DataGridView grid = HostRun.Find<Control>(form, "gridViewEditor").Controls.OfType<DataGridView>().Single();
                shown = (string)grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "凸窗").Cells[1].Value;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal("TC-", shown);
            Assert.Equal("TC-", MCSerialNumber.GetSerialNumberConfig(TelementTypes.Window)["凸窗"]);
        }

        [Fact]
        public void HeaderEditAddsAColumnUnderTheSelectedHeading()
        {
            string folder = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily", "门窗");
            string file = Path.Combine(folder, "默认门窗表.xml");
            // As the part ships it (other tests clear the family folder of the install).
            string original = File.ReadAllText(Path.Combine(AppBaseInfo.AppRunPath, "..", "..", "ZENTANOR.WindowDoor", "ZentanorFamily", "门窗", "默认门窗表.xml"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, original);
            UIApplication uiapp = HostRun.Open("Header.rvt");
            try
            {
                string message;
                string[][] preview = null;
                Result result = HostRun.ExecuteAnswering(new ZentanorHeaderEditForm(), uiapp, form =>
                {
                    if (!(form is HeaderEditForm)) return false;
                    C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(form, "dgvView");
                    preview = preview ?? Enumerable.Range(0, grid.Rows.Count).Select(r => Enumerable.Range(0, grid.Cols.Count).Select(c => (string)grid[r, c]).ToArray()).ToArray();
                    TreeView tree = HostRun.Find<TreeView>(form, "tvHeader");
                    if (tree.Nodes.Cast<TreeNode>().Any(n => n.Text == "洞口尺寸" && n.Nodes.Count == 3))
                    {
                        HostRun.Click(form, "button3");
                        return true;
                    }
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "洞口尺寸");
                    HostRun.Click(form, "btnAddSubNode");
                    return true;
                }, out message);

                Assert.Equal(Result.Succeeded, result);
                // The preview spans each group over its columns and fills a single heading down.
                Assert.Equal(new[] { "名称", "设计编号", "洞口尺寸", "洞口尺寸", "各层樘数", "总樘数", "采用标准图集及编号", "采用标准图集及编号", "采用标准图集及编号" }, preview[0]);
                Assert.Equal(new[] { "名称", "设计编号", "宽度", "高度", "各层樘数", "总樘数", "图集代号", "编号", "备注" }, preview[1]);
                XmlDocument saved = new XmlDocument();
                saved.Load(file);
                Assert.Equal(new[] { "宽", "高", "新节点12" }, saved.SelectNodes("Header/洞口尺寸/*").Cast<XmlNode>().Select(n => n.Name));
            }
            finally
            {
                File.WriteAllText(file, original);
            }
        }

        [Fact]
        public void HeaderEditNamesANodeAddedAfterADeleteApart()
        {
            string folder = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily", "门窗");
            string file = Path.Combine(folder, "默认门窗表.xml");
            string original = File.ReadAllText(Path.Combine(AppBaseInfo.AppRunPath, "..", "..", "ZENTANOR.WindowDoor", "ZentanorFamily", "门窗", "默认门窗表.xml"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, original);
            UIApplication uiapp = HostRun.Open("HeaderTwice.rvt");
            try
            {
                // Adds a column under 洞口尺寸, starts renaming 宽 but deletes it, and adds another
                // column there.
                string[] steps = { "btnAddSubNode", "btnReName", "btnDeleteNode", "btnAddSubNode", "button3" };
                int step = 0;
                string message;
                Result result = HostRun.ExecuteAnswering(new ZentanorHeaderEditForm(), uiapp, form =>
                {
                    if (!(form is HeaderEditForm)) return false;
                    if (step == steps.Length) return true;
                    TreeView tree = HostRun.Find<TreeView>(form, "tvHeader");
                    TreeNode size = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "洞口尺寸");
                    tree.SelectedNode = step == 1 || step == 2 ? size.Nodes.Cast<TreeNode>().Single(n => n.Text == "宽") : size;
                    HostRun.Click(form, steps[step++]);
                    return true;
                }, out message);

                Assert.Equal(Result.Succeeded, result);
                XmlDocument saved = new XmlDocument();
                saved.Load(file);
                Assert.Equal(new[] { "高", "新节点12", "新节点13" }, saved.SelectNodes("Header/洞口尺寸/*").Cast<XmlNode>().Select(n => n.Name));
            }
            finally
            {
                File.WriteAllText(file, original);
            }
        }
    }
}
