using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RacToRst;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RacToRst
{
    /// <summary>
    /// The data exchange commands as the host runs them: the file is chosen in the file dialog
    /// the command opens, and the data is written from, or built into, the active document.
    /// </summary>
    public class RacToRstCommandTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "RacToRst" + Guid.NewGuid().ToString("N"));

        public RacToRstCommandTests()
        {
            Directory.CreateDirectory(folder);
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            TaskDialog.Answers.Clear();
            Directory.Delete(folder, true);
        }

        /// <summary>Types the file name into the open or save dialog and confirms it.</summary>
        private static bool AnswerFileDialog(Form form, string path)
        {
            if (form.GetType().Name != "DialogForm") return false;
            ComboBox fileName = form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*"));
            fileName.Text = path;
            Button confirm = form.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save");
            form.BeginInvoke((Action)confirm.PerformClick);
            return true;
        }

        private static Result Run(IExternalCommand command, UIApplication uiapp, Func<Form, bool> answer)
        {
            string message;
            Result result = HostRun.ExecuteAnswering(command, uiapp, answer, out message);
            Assert.True(result == Result.Succeeded, message);
            return result;
        }

        /// <summary>
        /// Runs 保存建筑数据 on the model: <paramref name="record"/> works the form first, then the
        /// file is named and confirmed. Returns the file's path.
        /// </summary>
        private string SaveRac(UIApplication uiapp, Action<Form> record = null)
        {
            string file = Path.Combine(folder, "rac.xml");
            Run(new ZentanorSaveRacData(), uiapp, f =>
            {
                if (!(f is ExportElementSetXml)) return false;
                if (record != null) record(f);
                HostRun.Find<TextBox>(f, "txtFilePath").Text = file;
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                f.BeginInvoke((Action)f.Close);
                return true;
            });
            return file;
        }

        /// <summary>The closed outline of a 20 x 10 ft rectangle at the origin.</summary>
        private static CurveArray Rectangle()
        {
            CurveArray outline = new CurveArray();
            XYZ[] corners = { XYZ.Zero, new XYZ(20, 0, 0), new XYZ(20, 10, 0), new XYZ(0, 10, 0) };
            for (int i = 0; i < 4; i++) outline.Append(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
            return outline;
        }

        private static FamilySymbol AddSymbol(Document doc, string familyName, string typeName, BuiltInCategory category)
        {
            Family family = doc.AddElement(new Family { Name = familyName, FamilyCategory = doc.Settings.Categories.get_Item(category) });
            return doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }

        [Fact]
        public void SaveRstDataWritesTheBeamsAndWallsOfTheStructuralModel()
        {
            UIApplication uiapp = HostRun.Open("SaveRst.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            FamilySymbol symbol = AddSymbol(doc, "矩形梁_ZENTANOR", "300x600 mm", BuiltInCategory.OST_StructuralFraming);
            symbol.AddParameter("B", 300.0.ConvertToAPI());
            symbol.AddParameter("H", 600.0.ConvertToAPI());
            WallType wallType = doc.AddElement(new WallType { Name = "剪力墙 200", Kind = WallKind.Basic });
            using (Transaction t = new Transaction(doc, "model"))
            {
                t.Start();
                doc.Create.NewFamilyInstance(Line.CreateBound(XYZ.Zero, new XYZ(6000.0.ConvertToAPI(), 0, 0)), symbol, level, StructuralType.Beam);
                Wall.Create(doc, Line.CreateBound(new XYZ(0, 10, 0), new XYZ(10, 10, 0)), wallType.Id, level.Id, 10, 0, false, true);
                t.Commit();
            }
            string file = Path.Combine(folder, "rst.xml");

            Run(new ZentanorSaveRstData(), uiapp, f => AnswerFileDialog(f, file));

            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            Assert.Equal("1", xml.SelectSingleNode("ZENTANORStructData/梁信息/梁数量").InnerText);
            Assert.Equal("0,0,0", xml.SelectSingleNode("ZENTANORStructData/梁信息/梁1/起点").InnerText);
            Assert.Equal("6000,0,0", xml.SelectSingleNode("ZENTANORStructData/梁信息/梁1/终点").InnerText);
            Assert.Equal("1", xml.SelectSingleNode("ZENTANORStructData/梁信息/梁1/截面类型").InnerText);
            Assert.Equal("300", xml.SelectSingleNode("ZENTANORStructData/梁信息/梁1/截面参数1").InnerText);
            Assert.Equal("600", xml.SelectSingleNode("ZENTANORStructData/梁信息/梁1/截面参数2").InnerText);
            Assert.Equal("1", xml.SelectSingleNode("ZENTANORStructData/剪力墙信息/剪力墙数量").InnerText);
        }

        [Fact]
        public void InputRsDataBuildsTheChosenBeamsFromTheStructuralFile()
        {
            UIApplication uiapp = HostRun.Open("InputRst.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            string file = Path.Combine(folder, "rst.xml");
            File.WriteAllText(file,
                "<ZENTANORStructData><梁信息><梁数量>1</梁数量><梁1><起点>0,0,0</起点><终点>6000,0,0</终点><凸度>0</凸度>" +
                "<截面类型>1</截面类型><截面参数1>300</截面参数1><截面参数2>600</截面参数2></梁1></梁信息></ZENTANORStructData>");

            Run(new ZentanorInputRsData(), uiapp, f =>
            {
                if (AnswerFileDialog(f, file)) return true;
                if (!(f is RstToRacForm)) return false;
                HostRun.Find<CheckBox>(f, "chkBeam").Checked = true;
                HostRun.Click(f, "btnOk");
                return true;
            });

            FamilyInstance beam = doc.FilterElements<FamilyInstance>().Single(fi => fi.StructuralType == StructuralType.Beam);
            Assert.Equal("300x600 mm", beam.Symbol.Name);
            Curve curve = ((LocationCurve)beam.Location).Curve;
            Assert.True(curve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(6000.0.ConvertToAPI(), 0, 0)));
        }

        [Fact]
        public void InputRsDataBuildsAFloorOfTheThicknessOfTheStructuralFile()
        {
            UIApplication uiapp = HostRun.OpenNew("InputRstFloor.rvt");
            string file = Path.Combine(folder, "rst.xml");
            string[] corners = { "0,0,0", "6000,0,0", "6000,6000,0", "0,6000,0" };
            string edges = string.Concat(corners.Select((p, i) => "<边" + i + "><起点>" + p + "</起点><终点>" + corners[(i + 1) % 4] + "</终点><凸度>0</凸度></边" + i + ">"));
            File.WriteAllText(file, "<ZENTANORStructData><板信息><板数量>1</板数量><板1><板厚>120</板厚><板边>" + edges + "</板边></板1></板信息></ZENTANORStructData>");

            Run(new ZentanorInputRsData(), uiapp, f =>
            {
                if (AnswerFileDialog(f, file)) return true;
                if (!(f is RstToRacForm)) return false;
                HostRun.Find<CheckBox>(f, "chkFloor").Checked = true;
                HostRun.Click(f, "btnOk");
                return true;
            });

            Floor floor = uiapp.ActiveUIDocument.Document.FilterElements<Floor>().Single();
            Assert.Equal(120, floor.GetFloorStructThickMm(), 6);
        }

        [Fact]
        public void SaveRacDataWritesTheLevelsAndGridsOfTheArchitecturalModel()
        {
            UIApplication uiapp = HostRun.Open("SaveRac.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Level first = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            doc.AddElement(new Level { Name = "2F", Elevation = 10 });
            WallType wallType = doc.AddElement(new WallType { Name = "常规 - 200mm", Kind = WallKind.Basic });
            using (Transaction t = new Transaction(doc, "model"))
            {
                t.Start();
                doc.Create.NewGrid(Line.CreateBound(XYZ.Zero, new XYZ(0, 20, 0))).Name = "1";
                Wall.Create(doc, Line.CreateBound(new XYZ(5, 0, 0), new XYZ(5, 20, 0)), wallType.Id, first.Id, 10, 0, false, false);
                t.Commit();
            }
            XmlDocument xml = new XmlDocument();
            xml.Load(SaveRac(uiapp));
            Assert.Equal("2", xml.SelectSingleNode("建筑构件导出信息/标高信息/标高数量").InnerText);
            Assert.Equal(new[] { "1F", "2F" }, xml.SelectNodes("建筑构件导出信息/标高信息/*/LevelName").Cast<XmlNode>().Select(n => n.InnerText).OrderBy(n => n));
            Assert.Equal("1", xml.SelectSingleNode("建筑构件导出信息/轴网信息/轴网1/轴线名称").InnerText);
            Assert.Equal("0,20,0", xml.SelectSingleNode("建筑构件导出信息/轴网信息/轴网1/终点").InnerText);
        }

        [Fact]
        public void SaveRacDataWritesTheColumnsOfANewProjectWithTheirSizes()
        {
            UIApplication uiapp = HostRun.OpenNew("SaveRacColumns.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = uiapp.ActiveUIDocument.ActiveView.GenLevel;
            // A column of the template's architectural and one of its structural column type.
            using (Transaction t = new Transaction(doc, "columns"))
            {
                t.Start();
                doc.Create.NewFamilyInstance(XYZ.Zero, doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "矩形柱"), level, StructuralType.NonStructural);
                doc.Create.NewFamilyInstance(new XYZ(20, 0, 0), doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "混凝土 - 矩形 - 柱"), level, StructuralType.Column);
                t.Commit();
            }
            XmlDocument xml = new XmlDocument();
            xml.Load(SaveRac(uiapp));
            Assert.Equal(new[] { "1", "475", "610" }, new[] { "建筑柱数量", "柱1/矩形宽度B", "柱1/矩形高度H" }.Select(n => xml.SelectSingleNode("建筑构件导出信息/建筑柱信息/" + n).InnerText));
            Assert.Equal(new[] { "1", "300", "450" }, new[] { "结构柱数量", "柱1/矩形宽度B", "柱1/矩形高度H" }.Select(n => xml.SelectSingleNode("建筑构件导出信息/结构柱信息/" + n).InnerText));
        }

        [Fact]
        public void SaveRacDataWritesTheRoofsOfANewProjectAsRoofs()
        {
            UIApplication uiapp = HostRun.OpenNew("SaveRacRoofs.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = uiapp.ActiveUIDocument.ActiveView.GenLevel;
            using (Transaction t = new Transaction(doc, "roof"))
            {
                t.Start();
                ModelCurveArray lines;
                doc.Create.NewFootPrintRoof(Rectangle(), level, doc.FilterElements<RoofType>().First(), out lines);
                t.Commit();
            }
            XmlDocument xml = new XmlDocument();
            xml.Load(SaveRac(uiapp));
            Assert.Equal("1", xml.SelectSingleNode("建筑构件导出信息/屋顶信息/屋顶数量").InnerText);
            Assert.NotNull(xml.SelectSingleNode("建筑构件导出信息/屋顶信息/屋顶1/板厚"));
        }

        [Fact]
        public void SaveRacDataKeepsTheOffsetOfAFloorTypeRecordedByHand()
        {
            UIApplication uiapp = HostRun.OpenNew("SaveRacFloors.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = uiapp.ActiveUIDocument.ActiveView.GenLevel;
            using (Transaction t = new Transaction(doc, "floor"))
            {
                t.Start();
                doc.Create.NewFloor(Rectangle(), doc.FilterElements<FloorType>().First(), level, true);
                t.Commit();
            }

            // The user selects the floor type and records its two rows, thickness and offset, as
            // the form shows them.
            XmlDocument xml = new XmlDocument();
            xml.Load(SaveRac(uiapp, f =>
            {
                TreeView tree = HostRun.Find<TreeView>(f, "treeMenu");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "板类型").Nodes[0].Nodes[0];
                HostRun.Find<Button>(f, "btnRecord").PerformClick();
            }));
            Assert.Equal("1", xml.SelectSingleNode("建筑构件导出信息/板信息/板数量").InnerText);
            Assert.NotNull(xml.SelectSingleNode("建筑构件导出信息/板信息/板1/板厚"));
            Assert.NotNull(xml.SelectSingleNode("建筑构件导出信息/板信息/板1/偏移"));
        }

        [Fact]
        public void ReadRacDataBuildsTheLevelsAndGridsOfTheArchitecturalFile()
        {
            UIApplication uiapp = HostRun.Open("ReadRac.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string file = Path.Combine(folder, "rac.xml");
            File.WriteAllText(file,
                "<建筑构件导出信息><标高信息><标高数量>1</标高数量><标高1><LevelName>2F</LevelName><Elevation>10</Elevation></标高1></标高信息>" +
                "<轴网信息><轴网数量>1</轴网数量><轴网1><轴线名称>A</轴线名称><起点>0,0,0</起点><终点>20,0,0</终点><凸度>0</凸度></轴网1></轴网信息></建筑构件导出信息>");

            Run(new ZentanorReadRacData(), uiapp, f => AnswerFileDialog(f, file));

            Level level = doc.FilterElements<Level>().Single();
            Assert.Equal("2F", level.Name);
            Assert.Equal(10, level.Elevation);
            Assert.Contains(doc.FilterElements<ViewPlan>(), v => v.Name == "2F");
            Grid grid = doc.FilterElements<Grid>().Single();
            Assert.Equal("A", grid.Name);
            Assert.True(grid.Curve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(20, 0, 0)));
        }

        [Fact]
        public void ReadRacDataRebuildsTheStraightWallsOfItsOwnExport()
        {
            UIApplication uiapp = HostRun.OpenNew("SaveRacWalls.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            WallType wallType = doc.FilterElements<WallType>().First(w => w.Kind == WallKind.Basic);
            Level level = doc.FilterElements<Level>().OrderBy(l => l.Elevation).First();
            XYZ[] corners = { XYZ.Zero, new XYZ(20, 0, 0), new XYZ(20, 10, 0), new XYZ(0, 10, 0) };
            using (Transaction t = new Transaction(doc, "walls"))
            {
                t.Start();
                for (int i = 0; i < 4; i++)
                {
                    Wall.Create(doc, Line.CreateBound(corners[i], corners[(i + 1) % 4]), wallType.Id, level.Id, 10, 0, false, false);
                }
                t.Commit();
            }
            string file = SaveRac(uiapp);

            UIApplication target = HostRun.OpenNew("ReadRacWalls.rvt");
            Run(new ZentanorReadRacData(), target, f =>
            {
                // A wall that cannot be built shows the host's error form; it is closed so that the job ends.
                if (f.GetType().Name == "TErrorSupport") f.Close();
                return AnswerFileDialog(f, file) || f.GetType().Name == "TErrorSupport";
            });

            Assert.DoesNotContain(TaskDialog.Shown, s => s.EndsWith("导入失败！"));
            var walls = target.ActiveUIDocument.Document.FilterElements<Wall>().Select(w => ((LocationCurve)w.Location).Curve).ToList();
            Assert.Equal(4, walls.Count);
            Assert.All(walls, c => Assert.IsAssignableFrom<Line>(c));
            Assert.All(corners, p => Assert.Contains(walls, c => c.GetEndPoint(0).IsAlmostEqualTo(p)));
        }
    }
}
