using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.SimpleFactory;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.SimpleFactory
{
    /// <summary>
    /// The simple factory command as the host runs it: the main dialog comes back after each
    /// placement until the user closes it.
    /// </summary>
    public class SimpleFactoryCommandTests
    {
        private const double Mm = 1 / 304.8;

        [Fact]
        public void PlacingTheLevelPageReplacesTheLevelsWithTheFactoryLevels()
        {
            UIApplication uiapp = HostRun.Open("SimpleFactory.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Level old = doc.AddElement(new Level { Name = "标高 1", Elevation = 0 });
            doc.AddElement(new View3D { Name = "{三维}", ViewType = ViewType.ThreeD });
            foreach (string name in new[] { "上标头", "正负零标高", "下标头" })
            {
                doc.AddElement(new LevelType { Name = name });
            }

            int shown = 0;
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorSimpleCreate(), uiapp, form =>
            {
                if (!(form is FactoryMain)) return false;
                // Place the part of the page shown first (the levels), then close the dialog.
                HostRun.Find<Button>(form, ++shown == 1 ? "btnOK" : "btnCancel").PerformClick();
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(2, shown);
            Assert.False(old.IsValidObject);
            var levels = doc.FilterElements<Level>().OrderBy(l => l.Elevation).ToList();
            Assert.Equal(new[] { "室外标高", "一层平面图", "梁底标高" }, levels.Select(l => l.Name));
            Assert.Equal(new[] { -150.0, 0, 7500 }, levels.Select(l => Math.Round(l.Elevation / Mm, 6)));
            Assert.Equal("下标头", levels[0].LevelType.Name);
            Assert.Equal("上标头", levels[2].LevelType.Name);
        }
        [Fact]
        public void TheDoorPageListsTheDoorFamiliesAfterTheLevelsArePlaced()
        {
            UIApplication uiapp = HostRun.OpenNew("FactoryDoor.rvt");
            string door = null;
            int shown = 0;
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorSimpleCreate(), uiapp, form =>
            {
                if (!(form is FactoryMain)) return false;
                if (++shown == 1)
                {
                    // The levels first, which load the shipped level heads.
                    HostRun.Find<Button>(form, "btnOK").PerformClick();
                    return true;
                }
                HostRun.Find<ListBox>(form, "lstParts").SelectedIndex = 3;
                door = HostRun.Find<ComboBox>(form, "cboSmallType").Text;
                HostRun.Find<Button>(form, "btnCancel").PerformClick();
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            // The new project's door family is offered for the small doors.
            Assert.Equal("单扇 - 与墙齐", door);
        }

        [Fact]
        public void TheWallPageRaisesTheWallsByTheBaseOffsetInMillimetres()
        {
            UIApplication uiapp = HostRun.OpenNew("FactoryWalls.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            int shown = 0;
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorSimpleCreate(), uiapp, form =>
            {
                if (!(form is FactoryMain)) return false;
                if (++shown == 2)
                {
                    // The corner columns of the default 6 x 6000 by 1 x 24000 hall bound the walls.
                    FamilySymbol column = doc.FilterElements<FamilySymbol>().First(s => s.Category.Name == "结构柱");
                    foreach (XYZ corner in new[] { new XYZ(-1, -1, 0), new XYZ(-1, 1, 0), new XYZ(1, 1, 0), new XYZ(1, -1, 0) })
                    {
                        doc.Create.NewFamilyInstance(new XYZ(corner.X * 18000 * Mm, corner.Y * 12000 * Mm, 0), column, doc.GetLevel("室外标高"), Autodesk.Revit.DB.Structure.StructuralType.Column)
                            .AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, doc.GetLevel("梁底标高").Id);
                    }
                    HostRun.Find<ListBox>(form, "lstParts").SelectedIndex = 1;
                    HostRun.Find<TextBox>(form, "txtBaseOffSet").Text = "-300";
                }
                HostRun.Find<Button>(form, shown < 3 ? "btnOK" : "btnCancel").PerformClick();
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            var walls = doc.FilterElements<Wall>();
            Assert.Equal(4, walls.Count);
            Assert.All(walls, w => Assert.Equal(-300.0, Math.Round(w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() / Mm, 6)));
        }

        [Fact]
        public void LevelDataTakesTheSecondLowestAndTheHighestLevels()
        {
            UIApplication uiapp = HostRun.Open("FactoryLevels.rvt");
            using (Form host = new Form())
            {
                LevelForm page = new LevelForm(new ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper(uiapp)) { Dock = DockStyle.Fill };
                host.Controls.Add(page);
                host.Show();
                DataGridView grid = HostRun.Find<DataGridView>(host, "dgvShow");

                LevelData data = page.GetLevels();
                Assert.Equal("一层平面图", data.BaseLevelName);
                Assert.Equal("梁底标高", data.TopLevelName);
                Assert.Equal(-150.0, data.AllLevelValue["室外标高"]);

                // Two names at one elevation: the first is kept, and one elevation alone has no
                // second-lowest level.
                grid.Rows[2].Cells[1].Value = "0";
                Assert.Equal(new[] { "室外标高", "一层平面图" }, page.GetLevels().AllLevelName);
                Assert.Equal("一层平面图", page.GetLevels().TopLevelName);
                grid.Rows[0].Cells[1].Value = "0";
                Assert.Throws<ArgumentOutOfRangeException>(() => page.GetLevels());
            }
        }
    }
}
