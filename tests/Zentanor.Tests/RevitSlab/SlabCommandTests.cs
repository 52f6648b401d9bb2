using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitSlab;
using ZENTANOR.RevitSlab.Floors;
using ZENTANOR.DotNetDll;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitSlab
{
    /// <summary>Walls as the scenes draw them; the host gives each its body.</summary>
    internal static class Bodies
    {
        /// <summary>A straight wall of the type on the level, height high.</summary>
        public static Wall AddWall(Document doc, Line line, WallType type, Level level, double height)
        {
            return Wall.Create(doc, line, type.Id, level.Id, height, 0, false, false);
        }
    }

    /// <summary>
    /// A new project as the host opens it, the plan of its first level open: the template's floor
    /// type (150 mm) and the concrete and finish materials the slab forms name.
    /// </summary>
    internal class SlabScene
    {
        public UIApplication UIApp;
        public Document Doc;
        public Level Level;
        public FloorType FloorType;

        public SlabScene(string fileName)
        {
            UIApp = HostRun.OpenNew(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            Level = UIApp.ActiveUIDocument.ActiveView.GenLevel;
            FloorType = Doc.FilterElements<FloorType>().Single(t => t.Name == "常规 - 150mm");
        }

        /// <summary>Four walls of the template's 200 mm type, 10 ft high, round the rectangle from the origin.</summary>
        public List<Wall> AddRoomWalls(double length, double width)
        {
            WallType type = Doc.FilterElements<WallType>().Single(t => t.Name == "常规 - 200mm");
            XYZ[] corners = { XYZ.Zero, new XYZ(length, 0, 0), new XYZ(length, width, 0), new XYZ(0, width, 0) };
            return Enumerable.Range(0, 4).Select(i => Bodies.AddWall(Doc, Line.CreateBound(corners[i], corners[(i + 1) % 4]), type, Level, 10)).ToList();
        }

        /// <summary>A floor of the scene's type over the rectangle from the origin, or from x along the X axis.</summary>
        public Floor AddFloor(double length, double width, double x = 0)
        {
            using (Transaction t = new Transaction(Doc, "floor"))
            {
                t.Start();
                XYZ[] corners = { new XYZ(x, 0, 0), new XYZ(x + length, 0, 0), new XYZ(x + length, width, 0), new XYZ(x, width, 0) };
                Floor floor = Doc.Create.NewFloor(Profile(corners), FloorType, Level, true);
                t.Commit();
                return floor;
            }
        }

        /// <summary>The closed outline through the corners.</summary>
        public static CurveArray Profile(params XYZ[] corners)
        {
            return Enumerable.Range(0, corners.Length).Select(i => (Curve)Line.CreateBound(corners[i], corners[(i + 1) % corners.Length])).ToCurveArray();
        }

        public List<Floor> Floors { get { return Doc.FilterElements<Floor>(); } }

        public Grid AddGrid(XYZ start, XYZ end)
        {
            return Doc.AddElement(new Grid(Line.CreateBound(start, end)) { Name = "G" + Doc.FilterElements<Grid>().Count });
        }

        /// <summary>
        /// Runs a command that opens a modeless form, then the form's job on the host's Idling
        /// until the picks run out (the user then closes the form), or as pick answers them; dialogs are answered by answer.
        /// </summary>
        public TForm RunPlacement<TForm>(IExternalCommand command, Action<TForm> setUp = null, Func<Form, bool> answer = null, Func<string, Type, object> pick = null) where TForm : Form
        {
            // The form starts from its designer's values, not those an earlier run saved.
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(TForm).FullName);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, UIApp, out message));
            TForm form = HostRun.Shown<TForm>();
            if (setUp != null) setUp(form);
            Selection.Prompt = pick ?? ((prompt, type) => { form.Close(); return null; });
            List<string> errors = new List<string>();
            HostRun.Answering(f => ShownError(f, errors) || (answer != null && answer(f)), () => UIApp.RaiseIdling());
            Assert.True(errors.Count == 0, string.Join("\n", errors));
            Assert.True(form.IsDisposed);
            return form;
        }

        /// <summary>Notes and closes the error form that a job's caught exception opens.</summary>
        public static bool ShownError(Form form, List<string> errors)
        {
            if (!(form is ZENTANOR.RevitBaseDll.ErrorSupports.TErrorSupport)) return false;
            errors.Add(string.Join(" ", form.Controls.OfType<TextBox>().Select(t => t.Text)));
            form.Close();
            return true;
        }
    }

    public class SlabCommandTests : IDisposable
    {
        public SlabCommandTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
        }

        private static List<XYZ> Corners(Floor floor)
        {
            BoundingBoxXYZ box = floor.get_BoundingBox(null);
            return new List<XYZ> { box.Min, box.Max };
        }

        [Fact]
        public void StruFloorCreateLaysASlabInsideTheWallsOfThePickedArea()
        {
            SlabScene scene = new SlabScene("StruFloor.rvt");
            scene.AddRoomWalls(20, 10);
            List<Type> asked = new List<Type>();

            // The single point mode is chosen on the form while its area pick waits: the Escape the
            // form sends cancels that pick, and the command starts again with a point pick inside the walls.
            scene.RunPlacement<FloorCreate>(new ZentanorStruFloorCreate(), f => HostRun.Find<RadioButton>(f, "rdoArea").Checked = true, pick: (prompt, type) =>
            {
                asked.Add(type);
                FloorCreate form = Application.OpenForms.OfType<FloorCreate>().Single();
                if (asked.Count == 1) HostRun.Find<RadioButton>(form, "rdoSingle").Checked = true;
                if (asked.Count == 2) return new XYZ(10, 5, 0);
                if (asked.Count > 2) form.Close();
                return null;
            });

            Assert.Equal(new[] { typeof(PickedBox), typeof(XYZ) }, asked.Take(2));

            Floor floor = scene.Floors.Single();
            BoundingBoxXYZ box = floor.get_BoundingBox(null);
            Assert.True(box.Min.IsAlmostEqualTo(new XYZ(0, 0, -200 / 304.8)));
            Assert.True(box.Max.IsAlmostEqualTo(new XYZ(20, 10, 0)));
            Assert.Equal(scene.Level.Id, floor.LevelId);
            Assert.Equal(1, floor.GetParameterInteger(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL));
        }

        [Fact]
        public void StruFloorPrefabricateFillsTheBayWithPlanksFromTheSideNearThePick()
        {
            SlabScene scene = new SlabScene("Prefabricate.rvt");
            scene.AddGrid(new XYZ(0, -5, 0), new XYZ(0, 15, 0));
            scene.AddGrid(new XYZ(20, -5, 0), new XYZ(20, 15, 0));
            scene.AddGrid(new XYZ(-5, 0, 0), new XYZ(25, 0, 0));
            scene.AddGrid(new XYZ(-5, 10, 0), new XYZ(25, 10, 0));
            Selection.Answers.Enqueue(new XYZ(1, 0.5, 0));

            scene.RunPlacement<FloorPrefabricate>(new ZentanorStruFloorPrefabricate(), f => HostRun.Find<CheckBox>(f, "chkGrid").Checked = true);

            // 900 mm planks across the 10 ft bay, laid along the y = 0 side from x = 0: six whole
            // planks fit in 20 ft.
            List<BoundingBoxXYZ> boxes = scene.Floors.Select(f => f.get_BoundingBox(null)).OrderBy(b => b.Min.X).ToList();
            Assert.Equal(6, boxes.Count);
            double width = 900 / 304.8;
            for (int i = 0; i < boxes.Count; i++)
            {
                Assert.Equal(i * width, boxes[i].Min.X, 6);
                Assert.Equal((i + 1) * width, boxes[i].Max.X, 6);
                Assert.Equal(0, boxes[i].Min.Y, 6);
                Assert.Equal(10, boxes[i].Max.Y, 6);
            }
        }

        [Fact]
        public void ArchFloorPrefabricateLaysThePlanksOfATypeWithAFinishOverTheConcrete()
        {
            SlabScene scene = new SlabScene("ArchPrefabricate.rvt");
            scene.AddGrid(new XYZ(0, -5, 0), new XYZ(0, 15, 0));
            scene.AddGrid(new XYZ(20, -5, 0), new XYZ(20, 15, 0));
            scene.AddGrid(new XYZ(-5, 0, 0), new XYZ(25, 0, 0));
            scene.AddGrid(new XYZ(-5, 10, 0), new XYZ(25, 10, 0));
            Selection.Answers.Enqueue(new XYZ(1, 0.5, 0));

            scene.RunPlacement<FloorPrefabricate>(new ZentanorArchFloorPrefabricate(), f => HostRun.Find<CheckBox>(f, "chkGrid").Checked = true);

            // The same six planks, not structural, of one type: 25 mm of cement mortar over a
            // membrane and 175 mm of C25 concrete, 200 mm in all.
            Assert.Equal(6, scene.Floors.Count);
            Assert.All(scene.Floors, f => Assert.Equal(0, f.GetParameterInteger(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL)));
            FloorType type = scene.Floors.Select(f => f.FloorType).Distinct().Single();
            Assert.Equal("预制砼板 200x水泥砂浆x25xC25", type.Name);
            List<CompoundStructureLayer> layers = type.GetCompoundStructure().GetLayers();
            Assert.Equal(new[] { MaterialFunctionAssignment.Finish1, MaterialFunctionAssignment.Membrane, MaterialFunctionAssignment.Structure }, layers.Select(l => l.Function).ToArray());
            Assert.Equal(new[] { 25 / 304.8, 0, 175 / 304.8 }, layers.Select(l => Math.Round(l.Width, 9)), new ToleranceComparer());
            Assert.Equal("水泥砂浆", scene.Doc.GetElement(layers[0].MaterialId).Name);
        }

        [Fact]
        public void FloorSlopeRaisesThePickedEdgeAndKeepsTheFarEdge()
        {
            SlabScene scene = new SlabScene("Slope.rvt");
            Floor floor = scene.AddFloor(20, 10);
            Selection.Answers.Enqueue(new Reference(floor, new XYZ(10, 0.2, 0), null));

            scene.RunPlacement<ZENTANOR.RevitSlab.FloorModify.FloorSlopeForm>(new ZentanorFloorSlope());

            // ΔZ 200 mm at the picked edge (y = 0), nothing at the far edge (y = 10).
            double dz = 200 / 304.8;
            foreach (SlabShapeVertex vertex in floor.SlabShapeEditor.SlabShapeVertices)
            {
                Assert.Equal(Math.Abs(vertex.Position.Y) < 1e-9 ? dz : 0, vertex.Position.Z, 6);
            }
        }

        [Fact]
        public void FloorUpDownRaisesThePickedFloorByTheDistance()
        {
            SlabScene scene = new SlabScene("UpDown.rvt");
            Floor floor = scene.AddFloor(20, 10);
            Floor other = scene.AddFloor(20, 10);
            Selection.Answers.Enqueue(floor);

            scene.RunPlacement<ZENTANOR.RevitSlab.FloorModify.FloorUpDownForm>(new ZentanorFloorUpDown(),
                f => HostRun.Find<TextBox>(f, "txtNumber").Text = "300");

            Assert.Equal(300 / 304.8, floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM), 6);
            Assert.Equal(0, other.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM), 6);
        }

        [Fact]
        public void SlabOpeningCutsARectangleCentredOnThePickedPoint()
        {
            SlabScene scene = new SlabScene("SlabOpening.rvt");
            Floor floor = scene.AddFloor(20, 10);
            Selection.Answers.Enqueue(new Reference(floor, new XYZ(10, 5, 0), null));

            scene.RunPlacement<ZENTANOR.RevitSlab.Openings.OpeningSetup>(new ZentanorSlabOpening(), f =>
            {
                HostRun.Find<RadioButton>(f, "rbRect").Checked = true;
                HostRun.Find<ComboBox>(f, "cboLen").Text = "1000";
                HostRun.Find<ComboBox>(f, "cboWidth").Text = "600";
            });

            Opening opening = scene.Doc.FilterElements<Opening>().Single();
            Assert.Same(floor, opening.Host);
            BoundingBoxXYZ box = opening.get_BoundingBox(null);
            Assert.True(box.Min.IsAlmostEqualTo(new XYZ(10 - 500 / 304.8, 5 - 300 / 304.8, 0)));
            Assert.True(box.Max.IsAlmostEqualTo(new XYZ(10 + 500 / 304.8, 5 + 300 / 304.8, 0)));
        }

        [Fact]
        public void SlabListCreatCountsEqualSlabsInOneRow()
        {
            SlabScene scene = new SlabScene("SlabList.rvt");
            scene.AddFloor(20, 10);
            scene.AddFloor(20, 10);
            Level second = scene.Doc.FilterElements<Level>().Single(l => l.Name == "标高 2");
            double z = second.Elevation;
            using (Transaction t = new Transaction(scene.Doc, "floor"))
            {
                t.Start();
                scene.Doc.Create.NewFloor(SlabScene.Profile(new XYZ(0, 0, z), new XYZ(5, 0, z), new XYZ(5, 5, z), new XYZ(0, 5, z)), scene.FloorType, second, true);
                t.Commit();
            }

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSlabListCreat(), scene.UIApp, out message));
            ZENTANOR.RevitSlab.SlabList.SlabListCreat form = HostRun.Shown<ZENTANOR.RevitSlab.SlabList.SlabListCreat>();
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(form, "dgvView");
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal(new object[] { 1, "标高 1", "结构-常规" }, new[] { grid[2, 0], grid[2, 1], grid[2, 2] });
                // 20 x 10 ft (18.581 m²), 150 mm thick, and its volume.
                Assert.Equal(new[] { 18.581, 0.15, 2.787 }, new[] { 4, 5, 9 }.Select(c => Convert.ToDouble(grid[2, c])));
                Assert.Equal(2, Convert.ToInt32(grid[2, 8]));
                Assert.Equal(new object[] { 2, "标高 2" }, new[] { grid[3, 0], grid[3, 1] });
                Assert.Equal(1, Convert.ToInt32(grid[3, 8]));
            }
            finally
            {
                HostRun.Close(form);
            }
        }

        [Fact]
        public void SlabListCreatGivesTheFinishVolumeFromTheFinishThicknessAndTheArea()
        {
            SlabScene scene = new SlabScene("SlabListFinish.rvt");
            // A 20 x 10 ft slab (18.581 m²) of a type with 25 mm of cement mortar over the concrete.
            FloorType finished = (FloorType)scene.FloorType.Duplicate("现浇砼板 200x水泥砂浆x25xC25");
            CompoundStructure cs = finished.GetCompoundStructure();
            cs.SetLayers(new List<CompoundStructureLayer> { new CompoundStructureLayer(25 / 304.8, MaterialFunctionAssignment.Finish1, scene.Doc.GetMaterial("水泥砂浆").Id),
                new CompoundStructureLayer(175 / 304.8, MaterialFunctionAssignment.Structure, scene.Doc.GetMaterial("混凝土，现场浇注 - C25").Id) });
            finished.SetCompoundStructure(cs);
            scene.FloorType = finished;
            scene.AddFloor(20, 10);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSlabListCreat(), scene.UIApp, out message));
            ZENTANOR.RevitSlab.SlabList.SlabListCreat form = HostRun.Shown<ZENTANOR.RevitSlab.SlabList.SlabListCreat>();
            try
            {
                // 0.025 m x 18.581 m².
                Assert.Equal(0.465, Convert.ToDouble(HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(form, "dgvView")[2, 14]));
            }
            finally
            {
                HostRun.Close(form);
            }
        }

        [Fact]
        public void SlabVerandahHangsARectangularSlabOffTheWallsExteriorFace()
        {
            SlabScene scene = new SlabScene("SlabVerandah.rvt");
            Wall wall = scene.AddRoomWalls(20, 10)[0];
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(10, 0, 0), null));

            scene.RunPlacement<ZENTANOR.RevitSlab.Verandah.VerandahSetup>(new ZentanorSlabVerandah());

            // 2000 mm wide, centred on the pick, reaching 1000 mm out from the exterior face
            // (y = -100 mm), its top 30 mm below the level; grouped, its kind and volume noted.
            Floor floor = scene.Floors.Single();
            Assert.Equal("阳台板 Rectangle-a1000b2000", floor.Name);
            BoundingBoxXYZ box = floor.get_BoundingBox(null);
            Assert.True(box.Min.NewZ(0).IsAlmostEqualTo(new XYZ(10 - 1000 / 304.8, -1100 / 304.8, 0)));
            Assert.True(box.Max.IsAlmostEqualTo(new XYZ(10 + 1000 / 304.8, -100 / 304.8, -30 / 304.8)));
            Assert.Contains(floor.Id, scene.Doc.FilterElements<Group>().Single().GetMemberIds());
            Assert.False(floor.GetElementData<bool>(DataEnum.BeamBalcony));
            Assert.Equal("0", floor.GetElementData<string>(DataEnum.PlateVolumeForReinforcement));
            // The finish and grade the user cannot reach are the form's defaults.
            List<CompoundStructureLayer> layers = floor.FloorType.GetCompoundStructure().GetLayers();
            Assert.Equal(new[] { "水泥砂浆", "混凝土，现场浇注 - C25" }, new[] { layers[0], layers[2] }.Select(l => scene.Doc.GetElement(l.MaterialId).Name));

            // 阳台明细表 then lists it, a slab balcony on the level.
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorVerandahListCreat(), scene.UIApp, out message));
            ZENTANOR.RevitSlab.VerandahList.VerandahListCreat list = HostRun.Shown<ZENTANOR.RevitSlab.VerandahList.VerandahListCreat>();
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(list, "dgvView");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new object[] { "标高 1", "板式阳台" }, new[] { grid[2, 1], grid[2, 2] });
            }
            finally
            {
                HostRun.Close(list);
            }
        }

        [Fact]
        public void BeamVerandahHangsTheSlabAndItsBeamOffTheBeamOnThePickedSide()
        {
            SlabScene scene = new SlabScene("BeamVerandah.rvt");
            FamilySymbol symbol = scene.Doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "混凝土 - 矩形梁");
            FamilyInstance beam;
            using (Transaction t = new Transaction(scene.Doc, "beam"))
            {
                t.Start();
                beam = scene.Doc.Create.NewFamilyInstance(Line.CreateBound(XYZ.Zero, new XYZ(20, 0, 0)), symbol, scene.Level, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                t.Commit();
            }
            Selection.Answers.Enqueue(new Reference(beam, new XYZ(10, 0, 0), null));
            Selection.Answers.Enqueue(new XYZ(10, 5, 0));

            scene.RunPlacement<ZENTANOR.RevitSlab.Verandah.VerandahSetup>(new ZentanorBeamVerandah(), f =>
            {
                HostRun.Find<RadioButton>(f, "rbBeam").Checked = true;
                HostRun.Find<CheckBox>(f, "chkBeam").Checked = true;
            });

            // Out from the beam line towards the picked side, 2000 mm wide round the pick, its top
            // one slab thickness (100 mm) above the beam's top.
            Floor floor = scene.Floors.Single();
            BoundingBoxXYZ box = floor.get_BoundingBox(null);
            Assert.True(box.Min.NewZ(0).IsAlmostEqualTo(new XYZ(10 - 1000 / 304.8, 0, 0)));
            Assert.True(box.Max.IsAlmostEqualTo(new XYZ(10 + 1000 / 304.8, 1000 / 304.8, 100 / 304.8)));
            Assert.True(floor.GetElementData<bool>(DataEnum.BeamBalcony));
            // Its 挑梁 a slab edge of the form's 100 x 200 mm section, copied from the template's type.
            Assert.Equal("阳台梁 100*200mm", scene.Doc.FilterElements<SlabEdge>().Single().SlabEdgeType.Name);
        }

        [Fact]
        public void ArchFloorCreateGivesTheSlabTypeAFinishOverAMembraneWithinTheThickness()
        {
            SlabScene scene = new SlabScene("ArchFloor.rvt");
            scene.AddRoomWalls(20, 10);
            Selection.Answers.Enqueue(new PickedBox(new XYZ(-2, -2, 0), new XYZ(22, 12, 0)));

            scene.RunPlacement<FloorCreate>(new ZentanorArchFloorCreate(), f => HostRun.Find<RadioButton>(f, "rdoArea").Checked = true);

            // 200 mm in all: 25 mm of cement mortar, a membrane, 175 mm of C25 concrete.
            Floor floor = scene.Floors.Single();
            Assert.Equal("现浇砼板 200x水泥砂浆x25xC25", floor.FloorType.Name);
            Assert.Equal(0, floor.GetParameterInteger(BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL));
            List<CompoundStructureLayer> layers = floor.FloorType.GetCompoundStructure().GetLayers();
            Assert.Equal(new[] { MaterialFunctionAssignment.Finish1, MaterialFunctionAssignment.Membrane, MaterialFunctionAssignment.Structure }, layers.Select(l => l.Function).ToArray());
            Assert.Equal(new[] { 25 / 304.8, 0, 175 / 304.8 }, layers.Select(l => Math.Round(l.Width, 9)), new ToleranceComparer());
            Assert.Equal("水泥砂浆", scene.Doc.GetElement(layers[0].MaterialId).Name);
        }

        [Fact]
        public void ArchFloorCreateWithAnotherFinishThicknessLeavesTheFirstSlabsFinish()
        {
            SlabScene scene = new SlabScene("ArchFloorTwice.rvt");
            scene.AddRoomWalls(20, 10);

            // The same slab twice, the second time with a 30 mm finish.
            foreach (string finish in new[] { "25", "30" })
            {
                Selection.Answers.Enqueue(new PickedBox(new XYZ(-2, -2, 0), new XYZ(22, 12, 0)));
                scene.RunPlacement<FloorCreate>(new ZentanorArchFloorCreate(), f =>
                {
                    HostRun.Find<RadioButton>(f, "rdoArea").Checked = true;
                    HostRun.Find<ComboBox>(f, "cboFinishThick").Text = finish;
                });
            }

            // Each keeps its own finish, and the finish and membrane above the concrete are the
            // exterior shell.
            List<CompoundStructure> structures = scene.Floors.Select(f => f.FloorType.GetCompoundStructure()).ToList();
            Assert.Equal(new[] { 25 / 304.8, 30 / 304.8 }, structures.Select(cs => Math.Round(cs.GetLayers()[0].Width, 9)), new ToleranceComparer());
            Assert.All(structures, cs => Assert.Equal(2, cs.GetNumberOfShellLayers(ShellLayerType.Exterior)));
        }

        [Fact]
        public void FloorCreateInAutoModeTakesTheWallsAndTheGridsAsBoundaries()
        {
            SlabScene scene = new SlabScene("AutoFloor.rvt");
            scene.AddRoomWalls(20, 10);
            scene.AddGrid(new XYZ(10, -5, 0), new XYZ(10, 15, 0));

            scene.RunPlacement<FloorCreate>(new ZentanorStruFloorCreate(), f =>
            {
                HostRun.Find<RadioButton>(f, "rdoAuto").Checked = true;
                HostRun.Find<CheckBox>(f, "chkGrid").Checked = true;
                HostRun.Find<RadioButton>(f, "chkMinArea").Checked = true;
            });

            // The grid parts the walls' rectangle into two slabs.
            Assert.Equal(new[] { "0,0,10,10", "10,0,20,10" }, scene.Floors.Select(f => string.Join(",", Corners(f).SelectMany(p => new[] { Math.Round(p.X, 6), Math.Round(p.Y, 6) }))).OrderBy(c => c));
        }

        [Fact]
        public void FloorCreateOnTheInnerOutlineKeepsTheSlabInsideTheWallFaces()
        {
            SlabScene scene = new SlabScene("InnerFloor.rvt");
            scene.AddRoomWalls(20, 10);
            Selection.Answers.Enqueue(new PickedBox(new XYZ(-2, -2, 0), new XYZ(22, 12, 0)));

            scene.RunPlacement<FloorCreate>(new ZentanorStruFloorCreate(), f =>
            {
                HostRun.Find<RadioButton>(f, "rdoArea").Checked = true;
                HostRun.Find<CheckBox>(f, "chkInnerLine").Checked = true;
            });

            // Each edge moves in by half the 200 mm walls.
            BoundingBoxXYZ box = scene.Floors.Single().get_BoundingBox(null);
            double half = 100 / 304.8;
            Assert.True(box.Min.NewZ(0).IsAlmostEqualTo(new XYZ(half, half, 0)));
            Assert.True(box.Max.NewZ(0).IsAlmostEqualTo(new XYZ(20 - half, 10 - half, 0)));
        }

        [Fact]
        public void SlabVerandahWithParapetsWallsTheOuterEdgesInsideTheSlab()
        {
            SlabScene scene = new SlabScene("Parapet.rvt");
            Wall wall = scene.AddRoomWalls(20, 10)[0];
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(10, 0, 0), null));
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(ZENTANOR.RevitSlab.Verandah.VerandahWall).FullName);

            scene.RunPlacement<ZENTANOR.RevitSlab.Verandah.VerandahSetup>(new ZentanorSlabVerandah(), f =>
            {
                HostRun.Find<CheckBox>(f, "chkWall").Checked = true;
            });

            // The single parapet (200 mm thick, 20 mm in from the edge: its line 120 mm in) on the
            // three outer edges; its ends reach the wall face the slab hangs from.
            List<Wall> parapets = scene.Doc.FilterElements<Wall>().Where(w => w.Name == "阳台栏板 200mm").ToList();
            Assert.Equal(3, parapets.Count);
            double inset = 120 / 304.8, face = -100 / 304.8, depth = -1100 / 304.8, left = 10 - 1000 / 304.8, right = 10 + 1000 / 304.8;
            List<Line> lines = parapets.Select(w => (Line)((LocationCurve)w.Location).Curve).ToList();
            Assert.Contains(lines, l => SameLine(l, new XYZ(left + inset, face, 0), new XYZ(left + inset, depth + inset, 0)));
            Assert.Contains(lines, l => SameLine(l, new XYZ(left + inset, depth + inset, 0), new XYZ(right - inset, depth + inset, 0)));
            Assert.Contains(lines, l => SameLine(l, new XYZ(right - inset, depth + inset, 0), new XYZ(right - inset, face, 0)));
            Assert.All(parapets, p => Assert.Contains(p.Id, scene.Doc.FilterElements<Group>().Single().GetMemberIds()));
        }

        [Fact]
        public void SlabVerandahConcaveBuildsNoSlabWhereCIsNotSmallerThanA()
        {
            SlabScene scene = new SlabScene("Concave.rvt");
            Wall wall = scene.AddRoomWalls(20, 10)[0];
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(10, 0, 0), null));

            scene.RunPlacement<ZENTANOR.RevitSlab.Verandah.VerandahSetup>(new ZentanorSlabVerandah(), f =>
            {
                HostRun.Find<ComboBox>(f, "drpSection").SelectedIndex = (int)ZENTANOR.RevitSlab.Verandah.VerandahStyle.Concave;
                DataGridView grid = HostRun.Find<DataGridView>(f, "dgvSectionPara");
                grid.Rows[0].Cells["ParamValue"].Value = "600";
                grid.Rows[1].Cells["ParamValue"].Value = "1000";
            });

            // a 600 and c 1000 leave no depth: no slab on either side of the wall.
            Assert.Empty(scene.Floors);
        }

        [Fact]
        public void SlabVerandahKnaggyArcBuildsNoSlabWhereDIsNotSmallerThanA()
        {
            SlabScene scene = new SlabScene("KnaggyArc.rvt");
            Wall wall = scene.AddRoomWalls(20, 10)[0];
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(10, 0, 0), null));

            scene.RunPlacement<ZENTANOR.RevitSlab.Verandah.VerandahSetup>(new ZentanorSlabVerandah(), f =>
            {
                HostRun.Find<ComboBox>(f, "drpSection").SelectedIndex = (int)ZENTANOR.RevitSlab.Verandah.VerandahStyle.KnaggyArc;
                DataGridView grid = HostRun.Find<DataGridView>(f, "dgvSectionPara");
                grid.Rows[0].Cells["ParamValue"].Value = "600";
                grid.Rows[2].Cells["ParamValue"].Value = "1200";
            });

            // d 1200 deeper than a 600 would turn the side edges back through the wall: no slab.
            Assert.Empty(scene.Floors);
        }

        private static bool SameLine(Line line, XYZ a, XYZ b)
        {
            XYZ p = line.GetEndPoint(0).NewZ(0), q = line.GetEndPoint(1).NewZ(0);
            return (p.IsAlmostEqualTo(a) && q.IsAlmostEqualTo(b)) || (p.IsAlmostEqualTo(b) && q.IsAlmostEqualTo(a));
        }

        [Fact]
        public void VerandahListCreatListsTheBalconySlabsWithTheirPartVolumes()
        {
            SlabScene scene = new SlabScene("VerandahList.rvt");
            scene.AddFloor(20, 10);
            FloorType balcony = (FloorType)scene.FloorType.Duplicate("阳台板 Rectangle-a1000b2000");
            Floor floor = scene.AddFloor(5, 2);
            using (Transaction t = new Transaction(scene.Doc, "data"))
            {
                t.Start();
                floor.FloorType = balcony;
                floor.SetElementData(DataEnum.ElementVolumeForReinforcement, "0.5");
                floor.SetElementData(DataEnum.PlateVolumeForReinforcement, "0.2");
                floor.SetElementData(DataEnum.BeamVolumeForReinforcement, "0.1");
                floor.SetElementData(DataEnum.CornerVolumeForReinforcement, "0.05");
                floor.SetElementData(DataEnum.BeamBalcony, true);
                t.Commit();
            }

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorVerandahListCreat(), scene.UIApp, out message));
            ZENTANOR.RevitSlab.VerandahList.VerandahListCreat form = HostRun.Shown<ZENTANOR.RevitSlab.VerandahList.VerandahListCreat>();
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(form, "dgvView");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new object[] { "标高 1", "梁式阳台" }, new[] { grid[2, 1], grid[2, 2] });
                Assert.Equal(new[] { 0.5, 0.2, 0.1, 0.05, 0.85 }, Enumerable.Range(3, 5).Select(c => Math.Round(Convert.ToDouble(grid[2, c]), 6)));
            }
            finally
            {
                HostRun.Close(form);
            }
        }

        [Fact]
        public void VerandahPromptPlacesTheChosenLibraryBalconyAndMarksIt()
        {
            FamilyLibraryTests.Reset();
            try
            {
                // The shipped library's balcony group: its first class and family.
                SlabScene scene = new SlabScene("VerandahPrompt.rvt");
                Selection.Answers.Enqueue(new XYZ(3, -2, 0));

                string message;
                Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorVerandahPrompt(), scene.UIApp, out message));
                ZENTANOR.RevitSlab.Verandah.VerandahPrompt form = HostRun.Shown<ZENTANOR.RevitSlab.Verandah.VerandahPrompt>();
                // OK hides the dialog for the placement, which the host runs on Idling; the dialog
                // then comes back as a dialog, and the user closes it.
                using (new System.Threading.Timer(state =>
                {
                    if (!form.IsDisposed && form.Visible) form.BeginInvoke((Action)(() => form.DialogResult = DialogResult.Cancel));
                }, null, 100, 100))
                {
                    HostRun.Find<Button>(form, "btnOK").PerformClick();
                    scene.UIApp.RaiseIdling();
                    for (int n = 0; n < 200 && !form.IsDisposed; n++)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                }

                FamilyInstance balcony = scene.Doc.FilterElements<FamilyInstance>().Single();
                Assert.Equal("矩形阳台", balcony.Symbol.Family.Name);
                Assert.True(((LocationPoint)balcony.Location).Point.IsAlmostEqualTo(new XYZ(3, -2, 0)));
                Assert.Equal("veranda", balcony.GetElementData<string>(DataEnum.GroupMark));
                Assert.Equal("悬挑阳台", balcony.GetElementData<string>(DataEnum.ReBarsClass));
            }
            finally
            {
                FamilyLibraryTests.Reset();
            }
        }

        [Fact]
        public void FloorCombineMergesTwoTouchingSlabsIntoOne()
        {
            SlabScene scene = new SlabScene("FloorCombine.rvt");
            Selection.Answers.Enqueue(new List<Element> { scene.AddFloor(10, 10), scene.AddFloor(10, 10, 10) });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorFloorCombineCmd(), scene.UIApp, out message));

            Floor floor = scene.Floors.Single();
            Assert.Equal(new[] { "0,0", "20,10" }, Corners(floor).Select(p => Math.Round(p.X, 6) + "," + Math.Round(p.Y, 6)));
            Assert.Equal(scene.FloorType.Id, floor.FloorType.Id);
        }

        [Fact]
        public void FloorCutTakesTheStructuralColumnAtEachSlabsCornerOutOfIt()
        {
            FamilyLibraryTests.Reset();
            SlabScene scene = new SlabScene("FloorCut.rvt");
            List<Floor> floors = new List<Floor> { scene.AddFloor(20, 10), scene.AddFloor(20, 10, 30) };
            // The structural column command puts its 400 mm column on each slab's first corner.
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(30, 0, 0));
            scene.RunPlacement<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd());
            floors.ForEach(Selection.Answers.Enqueue);

            scene.RunPlacement<ZENTANOR.RevitBaseDll.WinForms.ElementSelect>(new ZentanorFloorCutCmd());

            // Each slab loses the quarter of the column inside it.
            Assert.All(floors, f => Assert.Null(scene.Doc.GetElement(f.Id)));
            Assert.Equal(2, scene.Floors.Count);
            double notch = 200 / 304.8 * (200 / 304.8);
            Assert.All(scene.Floors, f => Assert.Equal(200 - notch, f.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED), 6));
        }

        [Fact]
        public void FloorOverlapCheckDeletesTheUncheckedOfTwoOverlappingSlabs()
        {
            SlabScene scene = new SlabScene("FloorOverlap.rvt");
            Floor first = scene.AddFloor(20, 10);
            Floor second = scene.AddFloor(10, 10, 5);
            Floor apart = scene.AddFloor(10, 10, 40);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorFloorOvlapCheck(), scene.UIApp, f =>
            {
                if (!(f is FloorOverlapCheckForm)) return false;
                CheckedListBox list = HostRun.Find<CheckedListBox>(f, "clbFloors");
                Assert.Equal(2, list.Items.Count);
                list.SetItemChecked(1, false);
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, out message));

            Assert.Equal(new[] { first.Id, apart.Id }, scene.Floors.Select(f => f.Id));
            Assert.Null(scene.Doc.GetElement(second.Id));
        }

        [Fact]
        public void FloorEditGivesEverySlabOfThePickedOnesTypeTheNewThickness()
        {
            SlabScene scene = new SlabScene("FloorEdit.rvt");
            scene.AddFloor(10, 10);
            Selection.Answers.Enqueue(scene.AddFloor(10, 10, 20));

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorFloorEditCmd(), scene.UIApp, f =>
            {
                if (!(f is ZENTANOR.RevitSlab.FloorModify.StruFloorModifyForm)) return false;
                HostRun.Find<TextBox>(f, "txtThickness").Text = "200";
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, out message));

            Assert.Equal(2, scene.Floors.Count);
            Assert.All(scene.Floors, f => Assert.Equal("板-200", f.FloorType.Name));
            Assert.All(scene.Floors, f => Assert.Equal(200 / 304.8, f.GetParameterDouble(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM), 6));
        }

        [Fact]
        public void FloorEditAfterFloorSetupKeepsTheSlabsLevelOrMovesItToTheNextOne()
        {
            SlabScene scene = new SlabScene("FloorEditLevel.rvt");
            string message;
            Assert.Equal(Result.Succeeded, Zentanor.Tests.RevitFloor.FloorCommandTests.RunFloorSetup(scene.UIApp));
            scene.Level = scene.Doc.FilterElements<Level>().Single(l => l.Name == "1F-1");
            Floor floor = scene.AddFloor(10, 10);
            string chosen = null;

            // First with the level the form shows unchanged, then with the next one chosen.
            foreach (int next in new[] { 0, 1 })
            {
                Selection.Answers.Enqueue(floor);
                Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorFloorEditCmd(), scene.UIApp, f =>
                {
                    if (!(f is ZENTANOR.RevitSlab.FloorModify.StruFloorModifyForm)) return false;
                    ComboBox levels = HostRun.Find<ComboBox>(f, "cboFloorLevel");
                    levels.SelectedIndex += next;
                    chosen = levels.Text;
                    HostRun.Find<Button>(f, "btnOK").PerformClick();
                    return true;
                }, out message));
                Assert.Equal(chosen, scene.Doc.GetElement(floor.LevelId).Name);
            }
            Assert.NotEqual("1F-1", chosen);
        }

        private class ToleranceComparer : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 1e-6; }
            public int GetHashCode(double obj) { return 0; }
        }
    }
}
