using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitWall;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.RevitSlab;

namespace Zentanor.Tests.RevitWall
{
    /// <summary>
    /// The slab scene with the template's basic 200 mm wall type (an exterior one); the wall jobs
    /// load the family files shipped in the install's ZentanorFamily folder.
    /// </summary>
    internal class WallScene : SlabScene
    {
        public WallType WallType;

        public WallScene(string fileName) : base(fileName)
        {
            WallType = Doc.FilterElements<WallType>().Single(t => t.Name == "常规 - 200mm");
        }

        public Wall AddWall(XYZ start, XYZ end, WallType type = null, Level level = null)
        {
            return Bodies.AddWall(Doc, Line.CreateBound(start, end), type ?? WallType, level ?? Level, 10);
        }

        /// <summary>An interior wall type as thick as the basic one (the template's wall types are exterior).</summary>
        public WallType AddInteriorWallType()
        {
            WallType type = Doc.AddElement(new WallType { Name = "内墙 - 200", Kind = WallKind.Basic });
            type.SetCompoundStructure(WallType.GetCompoundStructure());
            type.AddParameter(BuiltInParameter.FUNCTION_PARAM, (int)WTFunction.Interior);
            return type;
        }

        public FamilySymbol AddSymbol(string familyName, string typeName, BuiltInCategory category)
        {
            Family family = Doc.AddElement(new Family { Name = familyName, FamilyCategory = Doc.Settings.Categories.get_Item(category) });
            return Doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }
    }

    public class WallCommandTests : IDisposable
    {
        public WallCommandTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
        }

        private WallScene Scene(string fileName)
        {
            return new WallScene(fileName);
        }

        private static Line LineOf(Element element)
        {
            return (Line)((LocationCurve)element.Location).Curve;
        }

        private static bool Runs(Line line, XYZ start, XYZ end)
        {
            return line.GetEndPoint(0).IsAlmostEqualTo(start) && line.GetEndPoint(1).IsAlmostEqualTo(end);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WallCreatePutsAStructuralOrArchitecturalWallOfTheTypeAlongTheDrawnLine(bool structural)
        {
            WallScene scene = Scene("TypeWall" + structural + ".rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(20, 0, 0));

            scene.RunPlacement<CreateTypeWall>(structural ? (IExternalCommand)new ZentanorStruWallCreate() : new ZentanorArchWallCreate(), f => HostRun.Find<RadioButton>(f, "rdoAnyLine").Checked = true);

            Wall wall = scene.Doc.FilterElements<Wall>().Single();
            Assert.True(Runs(LineOf(wall), XYZ.Zero, new XYZ(20, 0, 0)));
            Assert.Equal(200 / 304.8, wall.Width, 6);
            Assert.Equal(scene.Level.Id, wall.LevelId);
            Assert.Equal(structural, wall.GetIsStructural());
        }

        [Fact]
        public void WallCreateOnAChainWithAPointTypedTwiceShowsTheErrorAndLeavesNoWall()
        {
            WallScene scene = Scene("TypeWallTwice.rvt");
            foreach (XYZ point in new[] { XYZ.Zero, new XYZ(20, 0, 0), new XYZ(20, 0, 0), new XYZ(20, 10, 0) })
            {
                Selection.Answers.Enqueue(point);
            }

            // The first cancelled pick ends the chain; the next one closes the form.
            int cancels = 0;
            var error = Assert.Throws<Xunit.Sdk.TrueException>(() => scene.RunPlacement<CreateTypeWall>(new ZentanorStruWallCreate(), f => HostRun.Find<RadioButton>(f, "rdoPolyLine").Checked = true,
                pick: (prompt, type) => { if (cancels++ > 0) HostRun.Shown<CreateTypeWall>().Close(); return null; }));

            Assert.Contains("curve", error.Message);
            Assert.Empty(scene.Doc.FilterElements<Wall>());
        }

        [Fact]
        public void WallConnectChamfersTheCornerOfTheTwoPickedWalls()
        {
            WallScene scene = Scene("WallConnect.rvt");
            Wall first = scene.AddWall(new XYZ(20, 0, 0), new XYZ(0, 0, 0));
            Wall second = scene.AddWall(new XYZ(0, 0, 0), new XYZ(0, 10, 0));
            Selection.Answers.Enqueue(first);
            Selection.Answers.Enqueue(second);

            scene.RunPlacement<ZENTANOR.RevitWall.Walls.WallConnect>(new ZentanorWallConnect());

            // Both walls stop 1000 mm short of the corner, and a wall of the first one's type joins
            // the new ends.
            double d = 1000 / 304.8;
            List<Line> lines = scene.Doc.FilterElements<Wall>().Select(LineOf).ToList();
            Assert.Equal(3, lines.Count);
            Assert.Contains(lines, l => Runs(l, new XYZ(20, 0, 0), new XYZ(d, 0, 0)));
            Assert.Contains(lines, l => Runs(l, new XYZ(0, d, 0), new XYZ(0, 10, 0)));
            Assert.Contains(lines, l => Runs(l, new XYZ(d, 0, 0), new XYZ(0, d, 0)));
            Assert.All(scene.Doc.FilterElements<Wall>(), w => Assert.Equal(scene.WallType.Id, w.WallType.Id));
        }

        [Fact]
        public void WallConnectGivesTheNewWallTheTopLevelOfTheFirstWall()
        {
            WallScene scene = Scene("WallConnectTop.rvt");
            Level upper = scene.Doc.FilterElements<Level>().Single(l => l.Name == "标高 2");
            // Both walls run up to 标高 2.
            foreach (Wall wall in new[] { scene.AddWall(new XYZ(20, 0, 0), new XYZ(0, 0, 0)), scene.AddWall(new XYZ(0, 0, 0), new XYZ(0, 10, 0)) })
            {
                wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).Set(upper.Id);
                Selection.Answers.Enqueue(wall);
            }

            scene.RunPlacement<ZENTANOR.RevitWall.Walls.WallConnect>(new ZentanorWallConnect());

            double d = 1000 / 304.8;
            Wall joining = scene.Doc.FilterElements<Wall>().Single(w => Runs(LineOf(w), new XYZ(d, 0, 0), new XYZ(0, d, 0)));
            Assert.Equal(upper.Id, joining.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId());
        }

        [Fact]
        public void DisjoinWallColumnUnjoinsTheColumnsOfTheBoxedWalls()
        {
            WallScene scene = Scene("Disjoin.rvt");
            Wall wall = scene.AddWall(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            Wall other = scene.AddWall(new XYZ(20, 0, 0), new XYZ(20, 10, 0));
            FamilySymbol symbol = scene.Doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "混凝土 - 矩形 - 柱");
            FamilyInstance column;
            using (Transaction t = new Transaction(scene.Doc, "join"))
            {
                t.Start();
                column = scene.Doc.Create.NewFamilyInstance(new XYZ(10, 0, 0), symbol, scene.Level, StructuralType.Column);
                JoinGeometryUtils.JoinGeometry(scene.Doc, wall, column);
                JoinGeometryUtils.JoinGeometry(scene.Doc, wall, other);
                t.Commit();
            }
            Selection.Answers.Enqueue(new List<Element> { wall });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorDisjoinWallColumn(), scene.UIApp, out message));

            Assert.False(JoinGeometryUtils.AreElementsJoined(scene.Doc, wall, column));
            Assert.True(JoinGeometryUtils.AreElementsJoined(scene.Doc, wall, other));
        }

        /// <summary>
        /// Runs a retaining-wall command: its form loads the family from the install, then the
        /// line is drawn and the wall placed along it with a type named by the form's sizes.
        /// </summary>
        private void PlacesTheRetainingWallAlongTheDrawnLine<TForm>(IExternalCommand command, string family, int count = 1) where TForm : Form
        {
            WallScene scene = Scene(family + ".rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(20, 0, 0));

            scene.RunPlacement<TForm>(command, f => HostRun.Find<ComboBox>(f, "cboH").Text = "4000");

            List<FamilyInstance> walls = scene.Doc.FilterElements<FamilyInstance>();
            Assert.Equal(count, walls.Count);
            Assert.All(walls, w =>
            {
                Assert.Equal(family, w.Symbol.Family.Name);
                Assert.StartsWith("4000x", w.Symbol.Name);
                Assert.True(Runs(LineOf(w), XYZ.Zero, new XYZ(20, 0, 0)));
            });
        }

        [Fact]
        public void YangXieWallPlacesTheBackwardSlopedWall()
        {
            PlacesTheRetainingWallAlongTheDrawnLine<ZENTANOR.RevitWall.RetainingWalls.YangXieSetup>(new ZentanorYangXieWall(), "挡土墙-仰斜式");
        }

        [Fact]
        public void NutationWallPlacesTheForwardSlopedWallAndItsFooting()
        {
            PlacesTheRetainingWallAlongTheDrawnLine<ZENTANOR.RevitWall.RetainingWalls.NutationSetup>(new ZentanorNutationWall(), "挡土墙-俯斜式", 2);
        }

        [Fact]
        public void ZhiLiWallPlacesTheUprightWall()
        {
            PlacesTheRetainingWallAlongTheDrawnLine<ZENTANOR.RevitWall.RetainingWalls.ZhiLiSetup>(new ZentanorZhiLiWall(), "挡土墙-直立式");
        }

        [Fact]
        public void ZheBeiWallPlacesTheBrokenBackWall()
        {
            PlacesTheRetainingWallAlongTheDrawnLine<ZENTANOR.RevitWall.RetainingWalls.ZheBeiSetup>(new ZentanorZheBeiWall(), "挡土墙-折背式");
        }

        [Fact]
        public void WeightWallPlacesTheShelfWall()
        {
            PlacesTheRetainingWallAlongTheDrawnLine<ZENTANOR.RevitWall.RetainingWalls.WeightSetup>(new ZentanorWeightWall(), "挡土墙-衡重式");
        }

        [Fact]
        public void XuanBiFWallPlacesTheFirstCantileverWall()
        {
            PlacesTheRetainingWallAlongTheDrawnLine<ZENTANOR.RevitWall.RetainingWalls.XuanBiFSetup>(new ZentanorXuanBiFWall(), "挡土墙-悬臂式1");
        }

        [Fact]
        public void XuanBiSWallPlacesTheSecondCantileverWall()
        {
            PlacesTheRetainingWallAlongTheDrawnLine<ZENTANOR.RevitWall.RetainingWalls.XuanBiSSetup>(new ZentanorXuanBiSWall(), "挡土墙-悬臂式2");
        }

        [Fact]
        public void BrimGrooveSweepsAnApronOfTheChosenSizesAlongThePickedWall()
        {
            WallScene scene = Scene("BrimGroove.rvt");
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(wall);

            scene.RunPlacement<WallPlinth>(new ZentanorBrimGroove());

            // 800 wide, 40 thick, 60 at the end, 120 thickened, on the ±0 level: raised 50, less
            // the 50 of the outside ground (-0.05 m), 40 off the wall.
            WallSweep sweep = scene.Doc.FilterElements<WallSweep>().Single();
            Assert.Same(wall, sweep.Host);
            Assert.StartsWith("散水-800x40x60x120x0x", sweep.GetElementType().Name);
            Assert.Equal(scene.Level.Id, sweep.GetParameterElementId(BuiltInParameter.WALL_SWEEP_LEVEL_PARAM));
            Assert.Equal(0, sweep.GetParameterDouble(BuiltInParameter.WALL_SWEEP_OFFSET_PARAM), 6);
            Assert.Equal(40 / 304.8, sweep.GetParameterDouble(BuiltInParameter.WALL_SWEEP_WALL_OFFSET_PARAM), 6);
        }

        [Fact]
        public void BrimGrooveRefusesAnEndNoThickerThanTheApron()
        {
            WallScene scene = Scene("BrimGrooveThin.rvt");
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(wall);

            scene.RunPlacement<WallPlinth>(new ZentanorBrimGroove(), f => HostRun.Find<ComboBox>(f, "cmbAddThick").SelectedIndex = 0);

            Assert.Empty(scene.Doc.FilterElements<WallSweep>());
            Assert.Contains(TaskDialog.Shown, m => m.EndsWith("端部加厚必须大于散水厚度"));
        }

        /// <summary>Runs an adornment command on the picked wall with a 900 x 20 profile.</summary>
        private static WallSweep Adorn(WallScene scene, IExternalCommand command, Wall wall, string profile)
        {
            Selection.Answers.Enqueue(wall);

            scene.RunPlacement<ZENTANOR.RevitWall.WallAdorn.WallAdornForm>(command, f =>
            {
                HostRun.Find<ComboBox>(f, "cmbHeight").Text = "900";
                HostRun.Find<ComboBox>(f, "cmbThick").Text = "20";
            });
            return scene.Doc.FilterElements<WallSweep>().SingleOrDefault();
        }

        [Fact]
        public void WallDadoAdornSweepsThePlywoodDadoOfTheSizeAlongTheWall()
        {
            WallScene scene = Scene("Dado.rvt");
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            Material plywood = scene.Doc.FilterElements<Material>().Single(m => m.Name == "胶合板");

            WallSweep sweep = Adorn(scene, new ZentanorWallDadoAdorn(), wall, "墙裙");

            Assert.Same(wall, sweep.Host);
            ElementType type = (ElementType)sweep.GetElementType();
            Assert.Equal("墙裙-900x20", type.Name);
            Assert.Equal(plywood.Id, type.GetParameterElementId(BuiltInParameter.MATERIAL_ID_PARAM));
        }

        [Fact]
        public void WallPlinthAdornSweepsTheTiledPlinthOnTheOutsideGround()
        {
            WallScene scene = Scene("Plinth.rvt");
            Level ground = scene.Doc.AddElement(new Level { Name = "室外地坪", Elevation = -0.5 });
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0), null, ground);
            Material tiles = scene.Doc.FilterElements<Material>().Single(m => m.Name == "面砖");

            WallSweep sweep = Adorn(scene, new ZentanorWallPlinthAdorn(), wall, "勒脚");

            Assert.Same(wall, sweep.Host);
            ElementType type = (ElementType)sweep.GetElementType();
            Assert.Equal("勒脚-900x20", type.Name);
            Assert.Equal(tiles.Id, type.GetParameterElementId(BuiltInParameter.MATERIAL_ID_PARAM));
        }

        [Fact]
        public void WallPlinthAdornRefusesAWallOffTheOutsideGround()
        {
            WallScene scene = Scene("PlinthOff.rvt");
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            scene.Doc.AddElement(new Material { Name = "面砖" });

            Assert.Null(Adorn(scene, new ZentanorWallPlinthAdorn(), wall, "勒脚"));
            Assert.Contains(TaskDialog.Shown, m => m.EndsWith("勒脚只支持在\"室外地坪\"标高上创建"));
        }

        /// <summary>Runs the wall opening command on the wall picked at x = 5.</summary>
        private static List<FamilyInstance> Openings(WallScene scene, Action<ZENTANOR.RevitWall.Openings.OpeningSetup> setUp = null)
        {
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(5, -100 / 304.8, 3), null));

            scene.RunPlacement<ZENTANOR.RevitWall.Openings.OpeningSetup>(new ZentanorWallOpeningCreate(), setUp);

            List<FamilyInstance> openings = scene.Doc.FilterElements<FamilyInstance>();
            Assert.All(openings, o => Assert.Same(wall, o.Host));
            return openings;
        }

        [Fact]
        public void WallOpeningCreateCutsTheOpeningAtTheDistanceFromTheLeftEnd()
        {
            WallScene scene = Scene("WallOpening.rvt");

            FamilyInstance opening = Openings(scene).Single();

            // 1000 x 1500 x 200, its centre 600 + 500 from the end, 900 + 750 up.
            Assert.Equal("1500x1000x200", opening.Symbol.Name);
            XYZ point = ((LocationPoint)opening.Location).Point;
            Assert.Equal(1100 / 304.8, point.X, 6);
            Assert.Equal(1650 / 304.8, point.Z, 6);
        }

        [Fact]
        public void WallOpeningRowsShareTheWallEquallyOrAreRefusedWhenTheyDoNotFit()
        {
            WallScene scene = Scene("OpeningRow.rvt");
            List<FamilyInstance> row = Openings(scene, f =>
            {
                HostRun.Find<RadioButton>(f, "rdoEquational").Checked = true;
                HostRun.Find<TextBox>(f, "txtCount").Text = "2";
            });
            Assert.Equal(new[] { 5.0, 15.0 }, row.Select(o => Math.Round(((LocationPoint)o.Location).Point.X, 6)).OrderBy(x => x));

            // Seven 1000 mm openings are longer than the 20 ft wall.
            WallScene tooShort = Scene("OpeningRowTooLong.rvt");
            Assert.Empty(Openings(tooShort, f =>
            {
                HostRun.Find<RadioButton>(f, "rdoEquational").Checked = true;
                HostRun.Find<TextBox>(f, "txtCount").Text = "7";
            }));
            Assert.Contains(TaskDialog.Shown, m => m.EndsWith("按当前尺寸参数无法容纳洞口！"));
        }

        [Fact]
        public void WallOpeningEditResizesAndLowersThePickedOpening()
        {
            WallScene scene = Scene("OpeningEdit.rvt");
            // The opening 墙洞口 makes with its defaults: 1000 x 1500, its sill 900 mm up.
            FamilyInstance opening = Openings(scene).Single();
            Selection.Answers.Enqueue(opening);
            object sill = null;

            scene.RunPlacement<ElementSelect>(new ZentanorWallOpeningEdit(), null, f =>
            {
                if (!(f is ZENTANOR.RevitWall.Openings.OpeningEdit)) return false;
                DataGridView grid = HostRun.Find<DataGridView>(f, "dgvSectionPara");
                sill = grid.Rows[3].Cells["ParamValue"].Value;
                grid.Rows[0].Cells["ParamValue"].Value = "1200";
                grid.Rows[3].Cells["ParamValue"].Value = "600";
                HostRun.Click(f, "btnYes");
                return true;
            });

            // The sill read from the opening's box; the type with the new width (named height x
            // width x depth); the sill 600 mm up, the centre 750 above it.
            Assert.Equal(900.0, Convert.ToDouble(sill), 6);
            Assert.Equal("1500x1200x200", opening.Symbol.Name);
            Assert.Equal(1350 / 304.8, ((LocationPoint)opening.Location).Point.Z, 6);
        }

        [Theory]
        [InlineData(BuiltInCategory.OST_Doors, "750 × 2000 mm")]
        [InlineData(BuiltInCategory.OST_Windows, "900 × 1500 mm")]
        public void WallDoorAndWindowCreateCentresTheFirstOneOnThePickedWall(BuiltInCategory category, string typeName)
        {
            WallScene scene = Scene("DoorWindow.rvt");
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(4, -100 / 304.8, 3), null));

            IExternalCommand command = category == BuiltInCategory.OST_Doors ? (IExternalCommand)new ZentanorWallDoorCreate() : new ZentanorWallWindowCreate();
            scene.RunPlacement<ZENTANOR.RevitWall.Openings.DoorAndWindowForm>(command);

            // No grids: the span is the whole wall; the type is named by the form's sizes.
            FamilyInstance instance = scene.Doc.FilterElements<FamilyInstance>().Single();
            Assert.Same(wall, instance.Host);
            Assert.Equal(typeName, instance.Symbol.Name);
            Assert.Equal(category, (BuiltInCategory)instance.Symbol.Family.FamilyCategory.Id.IntegerValue);
            Assert.True(((LocationPoint)instance.Location).Point.IsAlmostEqualTo(new XYZ(10, 0, 0)));
        }

        [Fact]
        public void WallWindowCentredAmongTheWallsOpeningsIsCutAndSpacedByEachWidth()
        {
            WallScene scene = Scene("WindowAmongOpenings.rvt");
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(30, 0, 0));
            // A 600 window and a 900 door of the shipped library's families, as the 门窗 panel places them.
            using (Transaction t = new Transaction(scene.Doc, "openings"))
            {
                t.Start();
                foreach (var opening in new[] { Tuple.Create("PkwS_1", 5.0), Tuple.Create("PkdoorS_1", 25.0) })
                {
                    Family family;
                    Assert.True(scene.Doc.LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, "DB", "Files", opening.Item1, opening.Item1 + ".rfa"), out family));
                    scene.Doc.Create.NewFamilyInstance(new XYZ(opening.Item2, 0, 0), family.Symbols.Cast<FamilySymbol>().First(), wall, scene.Level, StructuralType.NonStructural);
                }
                t.Commit();
            }
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(12, -100 / 304.8, 3), null));

            scene.RunPlacement<ZENTANOR.RevitWall.Openings.DoorAndWindowForm>(new ZentanorWallWindowCreate(), f =>
            {
                HostRun.Find<RadioButton>(f, "rdoPoint").Checked = true;
                HostRun.Find<Control>(f, "txtWidth").Text = "600";
                HostRun.Find<Control>(f, "txtHeight").Text = "1500";
            });
            Selection.Answers.Enqueue(new List<object> { wall });
            Selection.Answers.Enqueue(new XYZ(15, -5, 0));
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZENTANOR.RevitDimension.ZentanorInDimension(), scene.UIApp, out message));

            // 内墙标注 measures the three in the wall's order, 500 apart, centred on it: the window
            // 600, the new one 600, the door 900.
            Dimension dimension = scene.Doc.FilterElements<Dimension>().Single();
            Assert.Equal(new[] { 3022.0, 600, 500, 600, 500, 900, 3022 }, dimension.Segments.Cast<DimensionSegment>().Select(s => Math.Round(s.Value.Value * 304.8)));

            // A 900 door centred between the new window and the 900 door goes between them; the
            // door after it moves on along the wall.
            scene.Doc.Delete(dimension.Id);
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(16.5, -100 / 304.8, 3), null));
            scene.RunPlacement<ZENTANOR.RevitWall.Openings.DoorAndWindowForm>(new ZentanorWallDoorCreate(), f =>
            {
                HostRun.Find<RadioButton>(f, "rdoPoint").Checked = true;
                HostRun.Find<Control>(f, "txtWidth").Text = "900";
                HostRun.Find<Control>(f, "txtHeight").Text = "2100";
            });
            Selection.Answers.Enqueue(new List<object> { wall });
            Selection.Answers.Enqueue(new XYZ(15, -5, 0));
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZENTANOR.RevitDimension.ZentanorInDimension(), scene.UIApp, out message));
            dimension = scene.Doc.FilterElements<Dimension>().Single();
            Assert.Equal(new[] { 2322.0, 600, 500, 600, 500, 900, 500, 900, 2322 }, dimension.Segments.Cast<DimensionSegment>().Select(s => Math.Round(s.Value.Value * 304.8)));
            Assert.Equal(4, scene.Doc.FilterElements<FamilyInstance>().Select(i => Math.Round(((LocationPoint)i.Location).Point.X * 304.8)).Distinct().Count());
        }

        /// <summary>
        /// Two equal exterior walls and an interior one; lists the rows the command's dialog shows.
        /// </summary>
        private List<object[]> ListedWalls(IExternalCommand command)
        {
            WallScene scene = Scene("WallList.rvt");
            scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            scene.AddWall(new XYZ(0, 10, 0), new XYZ(20, 10, 0));
            scene.AddWall(new XYZ(0, 5, 0), new XYZ(20, 5, 0), scene.AddInteriorWallType());

            List<object[]> rows = null;
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(command, scene.UIApp, f =>
            {
                if (!(f is ZENTANOR.RevitWall.WallList.WallListCreat)) return false;
                C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(f, "dgvView");
                rows = Enumerable.Range(2, grid.Rows.Count - 2).Select(r => Enumerable.Range(0, 12).Select(c => grid[r, c]).ToArray()).ToList();
                f.Close();
                return true;
            }, out message));
            return rows;
        }

        [Fact]
        public void OsWallListCreatCountsTheEqualExteriorWallsInOneRow()
        {
            object[] row = ListedWalls(new ZentanorOsWallListCreat()).Single();

            Assert.Equal(new object[] { 1, "外墙", "标高 1" }, row.Take(3));
            // Each wall 20 ft long, 10 ft high and 200 mm thick, in metres.
            Assert.Equal(new[] { 6.096, 0.2, 3.048, 3.716 }, new[] { 6, 7, 8, 9 }.Select(c => Convert.ToDouble(row[c])));
            Assert.Equal(2, Convert.ToInt32(row[10]));
        }

        [Fact]
        public void IsWallListCreatListsOnlyTheInteriorWall()
        {
            object[] row = ListedWalls(new ZentanorIsWallListCreat()).Single();

            Assert.Equal(new object[] { 1, "内墙", "标高 1" }, row.Take(3));
            Assert.Equal(1, Convert.ToInt32(row[10]));
        }

        [Fact]
        public void WallListScheduleStoresTheWallVolumeWithItsSmallOpeningAddedBack()
        {
            WallScene scene = Scene("WallListSchedule.rvt");
            Wall wall = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            // A 500 x 400 x 200 mm rectangular opening: 0.04 m³ added back to the wall's 3.716 m³.
            FamilySymbol symbol = scene.AddSymbol("矩形洞口", "400x500x200", BuiltInCategory.OST_GenericModel);
            symbol.AddParameter("宽度B", 500 / 304.8);
            symbol.AddParameter("长度L", 400 / 304.8);
            symbol.AddParameter("洞深h", 200 / 304.8);
            using (Transaction t = new Transaction(scene.Doc, "opening"))
            {
                t.Start();
                scene.Doc.Create.NewFamilyInstance(new XYZ(5, 0, 3), symbol, wall, scene.Level, StructuralType.NonStructural);
                t.Commit();
            }

            string message;
            HostRun.ExecuteAnswering(new ZentanorOsWallListCreat(), scene.UIApp, f =>
            {
                if (!(f is ZENTANOR.RevitWall.WallList.WallListCreat)) return false;
                HostRun.Click(f, "btnSchedule");
                return true;
            }, out message);

            Assert.Equal(3.756, wall.GetParameterDouble("体积(m³)").ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 6);
        }

        [Fact]
        public void WallSweepListCreatGroupsTheApronsByVolume()
        {
            WallScene scene = Scene("SweepList.rvt");
            // Aprons along two 20 ft walls, as 散水 places them from the shipped profile.
            Selection.Answers.Enqueue(scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0)));
            Selection.Answers.Enqueue(scene.AddWall(new XYZ(0, 10, 0), new XYZ(20, 10, 0)));
            scene.RunPlacement<WallPlinth>(new ZentanorBrimGroove());
            foreach (WallSweep sweep in scene.Doc.FilterElements<WallSweep>())
            {
                // The host shows a length parameter in the project's millimetres.
                sweep.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH).Set(10000 / 304.8);
            }

            object[] row = null;
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWallSweepListCreat(), scene.UIApp, f =>
            {
                if (!(f is ZENTANOR.RevitWall.WallSweepList.WallSweepListCreat)) return false;
                C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(f, "dgvView");
                Assert.Equal(2, grid.Rows.Count);
                row = Enumerable.Range(0, 4).Select(c => grid[1, c]).ToArray();
                f.Close();
                return true;
            }, out message));

            // The form's default apron, 0.04 m thick by 0.8 m wide, its end 0.06 m thick over 0.12 m,
            // along 10 m: 0.344 m³ each, two of them.
            Assert.Equal(new object[] { 1, 0.344.ToString("0.000"), 2 }, row.Take(3));
            Assert.Equal(0.688, Convert.ToDouble(row[3]), 6);
        }

        [Fact]
        public void WindowRationWallGivesEachSideItsWindowShareOfTheExteriorWalls()
        {
            WallScene scene = Scene("WindowRatio.rvt");
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(WindowRatioWallForm).FullName);
            WallType curtain = scene.Doc.FilterElements<WallType>().Single(t => t.Kind == WallKind.Curtain);
            Wall south = scene.AddWall(XYZ.Zero, new XYZ(20, 0, 0));
            Wall east = scene.AddWall(new XYZ(20, 0, 0), new XYZ(20, 10, 0), curtain);
            Wall inner = scene.AddWall(new XYZ(0, 5, 0), new XYZ(20, 5, 0), scene.AddInteriorWallType());
            // Two of the template's 900 x 1500 mm windows, whose areas the host computes.
            FamilySymbol symbol = scene.Doc.FilterElements<FamilySymbol>().Single(s => s.Name == "C0915");
            using (Transaction t = new Transaction(scene.Doc, "window"))
            {
                t.Start();
                foreach (double x in new[] { 5.0, 15.0 }) scene.Doc.Create.NewFamilyInstance(new XYZ(x, 0, 3), symbol, south, scene.Level, StructuralType.NonStructural);
                t.Commit();
            }
            // The walls' areas the host computes, net of their openings.
            south.AddParameter(BuiltInParameter.HOST_AREA_COMPUTED, 150.0);
            east.AddParameter(BuiltInParameter.HOST_AREA_COMPUTED, 80.0);
            inner.AddParameter(BuiltInParameter.HOST_AREA_COMPUTED, 100.0);

            string[] ratios = null;
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWindowRationWall(), scene.UIApp, f =>
            {
                if (!(f is WindowRatioWallForm)) return false;
                ratios = new[] { "tbEast", "tbSouth", "tbWest", "tbNorth" }.Select(n => HostRun.Find<TextBox>(f, n).Text).ToArray();
                f.Close();
                return true;
            }, out message));

            // South: 2 x 1.35 m² of 13.94 m² + 2.7 m²; the curtain wall east is all window; the interior wall counts nowhere.
            Assert.Equal(new[] { "1.00", "0.16", "0.00", "0.00" }, ratios);
        }

        private List<Wall> Walls(WallScene scene) { return scene.Doc.FilterElements<Wall>(); }

        /// <summary>The ends of each wall's line as "x0,y0-x1,y1", ordered.</summary>
        private static IEnumerable<string> Ends(IEnumerable<Wall> walls)
        {
            return walls.Select(LineOf).Select(l => string.Join("-", new[] { l.GetEndPoint(0), l.GetEndPoint(1) }.Select(p => Math.Round(p.X, 6) + "," + Math.Round(p.Y, 6)))).OrderBy(e => e, StringComparer.Ordinal);
        }

        [Fact]
        public void WallSplitCutsEachPickedWallWhereTheCrossWallMeetsIt()
        {
            WallScene scene = Scene("WallSplit.rvt");
            Selection.Answers.Enqueue(scene.AddWall(new XYZ(0, 0, 0), new XYZ(20, 0, 0)));
            Selection.Answers.Enqueue(scene.AddWall(new XYZ(0, 10, 0), new XYZ(20, 10, 0)));
            Wall cross = scene.AddWall(new XYZ(8, -5, 0), new XYZ(8, 15, 0));

            scene.RunPlacement<ElementSelect>(new ZentanorWallSplitCmd(), null, f =>
            {
                if (!(f is ZENTANOR.RevitWall.Walls.SelectSplitTypeForm)) return false;
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            });

            Assert.Equal(new[] { "0,0-8,0", "0,10-8,10", "8,-5-8,15", "8,0-20,0", "8,10-20,10" }, Ends(Walls(scene)));
            Assert.NotNull(scene.Doc.GetElement(cross.Id));
        }

        [Fact]
        public void WallCombineMergesTwoCollinearWallsOfOneType()
        {
            WallScene scene = Scene("WallCombine.rvt");
            Selection.Answers.Enqueue(new List<Element> { scene.AddWall(new XYZ(0, 0, 0), new XYZ(10, 0, 0)), scene.AddWall(new XYZ(10, 0, 0), new XYZ(25, 0, 0)) });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorWallCombineCmd(), scene.UIApp, out message));

            Assert.Equal(new[] { "0,0-25,0" }, Ends(Walls(scene)));
            Assert.Equal(scene.WallType.Id, Walls(scene).Single().WallType.Id);
        }

        [Fact]
        public void WallBreakWithColumnsCutsEachPickedWallAtTheStructuralColumnsFaces()
        {
            FamilyLibraryTests.Reset();
            WallScene scene = Scene("WallBreakColumn.rvt");
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            Selection.Answers.Enqueue(new XYZ(10, 10, 0));
            scene.RunPlacement<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd());
            Selection.Answers.Enqueue(scene.AddWall(new XYZ(0, 0, 0), new XYZ(20, 0, 0)));
            Selection.Answers.Enqueue(scene.AddWall(new XYZ(0, 10, 0), new XYZ(20, 10, 0)));

            scene.RunPlacement<ElementSelect>(new ZentanorWallBreakWithColumns());

            // The pieces end at the faces of the 400 mm columns.
            double face = Math.Round(200 / 304.8, 6);
            Assert.Equal(new[] { "0,0-" + (10 - face) + ",0", "0,10-" + (10 - face) + ",10", (10 + face) + ",0-20,0", (10 + face) + ",10-20,10" }, Ends(Walls(scene)));
        }

        [Fact]
        public void WallBreakWithColumnsLeavesAWallThatTheColumnDoesNotReachUpThrough()
        {
            FamilyLibraryTests.Reset();
            WallScene scene = Scene("WallBreakShortColumn.rvt");
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            scene.RunPlacement<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd());
            // The column ends at the level above, well below the top of the 20 ft wall.
            Selection.Answers.Enqueue(Wall.Create(scene.Doc, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(20, 0, 0)), scene.WallType.Id, scene.Level.Id, 20, 0, false, false));

            scene.RunPlacement<ElementSelect>(new ZentanorWallBreakWithColumns());

            Assert.Equal(new[] { "0,0-20,0" }, Ends(Walls(scene)));
        }

        [Fact]
        public void WallBreakWithLevelCutsEachPickedWallAtTheLevelItCrosses()
        {
            WallScene scene = Scene("WallBreakLevel.rvt");
            List<Wall> walls = new[] { 0.0, 10 }.Select(y => Wall.Create(scene.Doc, Line.CreateBound(new XYZ(0, y, 0), new XYZ(20, y, 0)), scene.WallType.Id, scene.Level.Id, 20, 0, false, false)).ToList();
            walls.ForEach(Selection.Answers.Enqueue);

            // The level form lists 标高 2, unticked: it takes part.
            scene.RunPlacement<ElementSelect>(new ZentanorWallBreakWithLevel(), null, f =>
            {
                if (!(f is SelectSplitLevelForm)) return false;
                HostRun.Find<Button>(f, "btnSure").PerformClick();
                return true;
            });

            // Each wall is one from 标高 1 up to 标高 2 and one from there up to its old top.
            Level upper = scene.Doc.FilterElements<Level>().Single(l => l.Name == "标高 2");
            Assert.Equal(4, Walls(scene).Count);
            Assert.Equal(2, Walls(scene).Count(w => w.LevelId == upper.Id));
            Assert.All(Walls(scene), w => Assert.Equal(w.LevelId == upper.Id ? 20 - upper.Elevation : upper.Elevation, w.GetHeight(), 6));
        }

        [Fact]
        public void WallTypeChangeMakesThePickedWallsStructuralAndBack()
        {
            WallScene scene = Scene("WallTypeChange.rvt");
            scene.AddWall(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            scene.AddWall(new XYZ(0, 10, 0), new XYZ(20, 10, 0));

            foreach (bool structural in new[] { true, false })
            {
                Walls(scene).ForEach(Selection.Answers.Enqueue);
                scene.RunPlacement<ElementSelect>(structural ? (IExternalCommand)new ZentanorAcWallToStWall() : new ZentanorStWallToAcWall());

                Assert.Equal(new[] { "0,0-20,0", "0,10-20,10" }, Ends(Walls(scene)));
                Assert.All(Walls(scene), w => Assert.Equal(structural, w.GetIsStructural()));
            }
        }

        [Fact]
        public void WallOffSetMovesTheBoxedWallsByTheDistanceTowardsThePoint()
        {
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(ZENTANOR.RevitWall.WallModify.WallOffSetForm).FullName);
            WallScene scene = Scene("WallOffSet.rvt");
            Selection.Answers.Enqueue(new List<Element> { scene.AddWall(new XYZ(0, 0, 0), new XYZ(20, 0, 0)), scene.AddWall(new XYZ(0, 10, 0), new XYZ(20, 10, 0)) });
            Selection.Answers.Enqueue(new XYZ(10, 20, 0));

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWallOffSet(), scene.UIApp, f =>
            {
                if (f is ZENTANOR.RevitWall.WallModify.PickForm)
                {
                    HostRun.Find<RadioButton>(f, "radArea").Checked = true;
                    HostRun.Find<Button>(f, "btnOK").PerformClick();
                    return true;
                }
                if (!(f is ZENTANOR.RevitWall.WallModify.WallOffSetForm)) return false;
                HostRun.Find<CheckBox>(f, "chkOffSet").Checked = true;
                HostRun.Find<TextBox>(f, "txtDistance").Text = "500";
                HostRun.Find<Button>(f, "btnStruCenter").PerformClick();
                return true;
            }, out message));

            double d = Math.Round(500 / 304.8, 6);
            Assert.Equal(new[] { "0," + d + "-20," + d, "0," + (10 + d) + "-20," + (10 + d) }, Ends(Walls(scene)));
        }

        [Fact]
        public void WallEditGivesTheBoxedWallsTheChosenType()
        {
            WallScene scene = Scene("WallEdit.rvt");
            WallType inner = scene.AddInteriorWallType();
            Selection.Answers.Enqueue(new List<Element> { scene.AddWall(new XYZ(0, 0, 0), new XYZ(20, 0, 0)), scene.AddWall(new XYZ(0, 10, 0), new XYZ(20, 10, 0)) });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWallEditCmd(), scene.UIApp, f =>
            {
                if (!(f is ZENTANOR.RevitWall.Walls.WallModifySetup)) return false;
                HostRun.Find<ComboBox>(f, "cboType").SelectItemByValue(inner.Name);
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, out message));

            Assert.All(Walls(scene), w => Assert.Equal(inner.Id, w.WallType.Id));
        }

        [Fact]
        public void WallOverlapCheckDeletesTheUncheckedOfTwoOverlappingWalls()
        {
            WallScene scene = Scene("WallOverlap.rvt");
            // A room of four walls joined at their corners holds no overlap.
            XYZ[] corners = { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(20, 30, 0), new XYZ(0, 30, 0) };
            List<Wall> room = corners.Select((c, i) => scene.AddWall(c, corners[(i + 1) % 4])).ToList();
            string message;
            HostRun.ExecuteAnswering(new ZentanorWallOvlapCheck(), scene.UIApp, f => { f.Close(); return true; }, out message);
            Assert.Contains(TaskDialog.Shown, m => m.EndsWith("项目中无重叠墙"));

            Wall second = scene.AddWall(new XYZ(5, 0, 0), new XYZ(15, 0, 0));
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorWallOvlapCheck(), scene.UIApp, f =>
            {
                if (!(f is ZENTANOR.RevitWall.Walls.ElementOverlapCheckForm)) return false;
                CheckedListBox list = HostRun.Find<CheckedListBox>(f, "clbElements");
                Assert.Equal(2, list.Items.Count);
                list.SetItemChecked(1, false);
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, out message));

            Assert.Equal(room.Select(w => w.Id), Walls(scene).Select(w => w.Id));
            Assert.Null(scene.Doc.GetElement(second.Id));
        }

        [Theory]
        [InlineData(3.456, 10, 0.35)]
        [InlineData(1, 3, 0.33)]
        [InlineData(5, 0.0001, 0)]
        public void WindowRatioIsRoundedToWholePercentsAndZeroWithoutWallArea(double window, double wall, double ratio)
        {
            Assert.Equal(ratio, new WindowRationWall(wall, window).Ratio, 9);
        }
    }
}
