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
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBeam;
using ZENTANOR.RevitBeam.Beams;
using ZENTANOR.RevitBeam.NewBeam;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitBeam
{
    /// <summary>
    /// A plan with a level and beams of one framing family, as the beam commands find it.
    /// </summary>
    internal class BeamScene
    {
        public UIApplication UIApp;
        public Document Doc;
        public Level Level;
        public FamilySymbol Symbol;

        private BeamScene()
        {
        }

        /// <summary>A new project as the host opens it, the plan of its first level active; beams of its framing type.</summary>
        public static BeamScene NewProject(string fileName)
        {
            BeamScene scene = new BeamScene();
            scene.UIApp = HostRun.OpenNew(fileName);
            scene.Doc = scene.UIApp.ActiveUIDocument.Document;
            scene.Level = scene.UIApp.ActiveUIDocument.ActiveView.GenLevel;
            scene.Symbol = scene.Doc.FilterElements<FamilySymbol>().First(s => s.Family.Name == "混凝土 - 矩形梁");
            return scene;
        }

        public BeamScene(string fileName, bool familyInDocument = true)
        {
            UIApp = HostRun.Open(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            Level = Doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            ViewPlan plan = Doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan, GenLevel = Level });
            UIApp.ActiveUIDocument.ActiveView = plan;
            Symbol = AddSymbol("矩形梁_ZENTANOR", "300x600 mm", BuiltInCategory.OST_StructuralFraming, familyInDocument);
        }

        /// <summary>A new project as the host opens it, on its lower level, with its template's beam type.</summary>
        public BeamScene(UIApplication uiapp)
        {
            UIApp = uiapp;
            Doc = uiapp.ActiveUIDocument.Document;
            Level = Doc.FilterElements<Level>().Single(l => l.Name == "标高 1");
            Symbol = Doc.FilterElements<FamilySymbol>().Single(s => s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFraming);
        }

        /// <summary>
        /// A type of a family of the category. With familyInDocument false the family element
        /// stays out of the document, for a job that lists the category's elements: the
        /// stand-in's collectors list a family among them (it answers its FamilyCategory as its
        /// Category).
        /// </summary>
        public FamilySymbol AddSymbol(string familyName, string typeName, BuiltInCategory category, bool familyInDocument = true)
        {
            Family family = new Family { Name = familyName, FamilyCategory = Doc.Settings.Categories.get_Item(category) };
            if (familyInDocument) Doc.AddElement(family);
            return Doc.AddElement(new FamilySymbol(family) { Name = typeName });
        }

        public FamilyInstance AddBeam(XYZ start, XYZ end, FamilySymbol symbol = null)
        {
            using (Transaction t = new Transaction(Doc, "beam"))
            {
                t.Start();
                FamilyInstance beam = Doc.Create.NewFamilyInstance(Line.CreateBound(start, end), symbol ?? Symbol, Level, StructuralType.Beam);
                t.Commit();
                return beam;
            }
        }

        public FamilyInstance AddColumn(XYZ point, FamilySymbol symbol)
        {
            using (Transaction t = new Transaction(Doc, "column"))
            {
                t.Start();
                FamilyInstance column = Doc.Create.NewFamilyInstance(point, symbol, Level, StructuralType.Column);
                t.Commit();
                return column;
            }
        }

        /// <summary>The element's body: one flat face through the four corners.</summary>
        public static void AddFace(Element element, XYZ c0, XYZ c1, XYZ c2, XYZ c3)
        {
            element.AddGeometry(new Solid(new Face[] { Face(c0, c1, c2, c3) }));
        }

        /// <summary>A flat face through the four corners, its normal by the right hand from c0, c1 to c3.</summary>
        public static PlanarFace Face(XYZ c0, XYZ c1, XYZ c2, XYZ c3)
        {
            EdgeArray loop = new EdgeArray();
            XYZ[] corners = { c0, c1, c2, c3 };
            for (int i = 0; i < 4; i++)
            {
                loop.Append(new Edge(Line.CreateBound(corners[i], corners[(i + 1) % 4])));
            }
            EdgeArrayArray loops = new EdgeArrayArray();
            loops.Append(loop);
            return new PlanarFace(c0, c1 - c0, c3 - c0, loops);
        }

        public List<FamilyInstance> Beams
        {
            get { return Doc.FilterElements<FamilyInstance>().Where(f => f.StructuralType == StructuralType.Beam).ToList(); }
        }

        /// <summary>A steel column from the level up to the top level, with its analytical line.</summary>
        public FamilyInstance AddSteelColumn(XYZ point, Level top, FamilySymbol symbol)
        {
            FamilyInstance column = AddColumn(point, symbol);
            column.SetTopLevel(top.Id);
            Doc.AddElement(new AnalyticalModel(column, Line.CreateBound(point.NewZ(Level.Elevation), point.NewZ(top.Elevation))));
            return column;
        }

        /// <summary>
        /// Runs a command that opens a modeless form, then the form's job on the host's Idling
        /// until the picks run out (the user then closes the form); dialogs the job opens are
        /// answered by answer.
        /// </summary>
        public TForm RunPlacement<TForm>(IExternalCommand command, Func<Form, bool> answer = null, Action<TForm> setUp = null) where TForm : Form
        {
            string message;
            // The form opens with its defaults, whatever an earlier run kept.
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(TForm).FullName);
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, UIApp, out message));
            TForm form = HostRun.Shown<TForm>();
            if (setUp != null) setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            // An error the job shows is closed and fails the test with its text.
            List<string> errors = new List<string>();
            HostRun.Answering(f =>
            {
                if (f is ZENTANOR.RevitBaseDll.ErrorSupports.TErrorSupport)
                {
                    errors.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                    return true;
                }
                return answer != null && answer(f);
            }, () => UIApp.RaiseIdling());
            Assert.True(errors.Count == 0, string.Join(Environment.NewLine, errors));
            Assert.True(form.IsDisposed);
            return form;
        }
    }

    public class BeamCommandTests : IDisposable
    {
        public BeamCommandTests()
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

        private static XYZ Start(FamilyInstance beam) { return ((LocationCurve)beam.Location).Curve.GetEndPoint(0); }
        private static XYZ End(FamilyInstance beam) { return ((LocationCurve)beam.Location).Curve.GetEndPoint(1); }

        [Fact]
        public void BeamCreatePlacesARectangularBeamBetweenThePickedPoints()
        {
            BeamScene scene = new BeamScene("BeamCreate.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 5));
            Selection.Answers.Enqueue(new XYZ(20, 0, 5));

            scene.RunPlacement<CreateTypeBeam>(new ZentanorBeamCreateCmd());

            FamilyInstance beam = scene.Beams.Single(b => b.Symbol.Id != scene.Symbol.Id);
            Assert.Equal("400x400 mm", beam.Symbol.Name);
            Assert.Equal("矩形梁_ZENTANOR", beam.Symbol.Family.Name);
            Assert.True(Start(beam).IsAlmostEqualTo(new XYZ(0, 0, 0)));
            Assert.True(End(beam).IsAlmostEqualTo(new XYZ(20, 0, 0)));
            Assert.Equal(scene.Level.Id, beam.LevelId);
        }

        [Fact]
        public void BeamCombineJoinsTwoCollinearBeamsOfOneType()
        {
            BeamScene scene = new BeamScene("BeamCombine.rvt");
            FamilyInstance first = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            FamilyInstance second = scene.AddBeam(new XYZ(10, 0, 0), new XYZ(25, 0, 0));
            Selection.Answers.Enqueue(new List<Element> { first, second });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorBeamCombineCmd(), scene.UIApp, out message));

            FamilyInstance beam = scene.Beams.Single();
            Assert.Equal(scene.Symbol.Id, beam.Symbol.Id);
            Curve curve = ((LocationCurve)beam.Location).Curve;
            Assert.Equal(25, curve.Length, 6);
        }

        [Fact]
        public void BeamSplitCutsABeamWhereAnotherCrossesIt()
        {
            BeamScene scene = new BeamScene("BeamSplit.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            scene.AddBeam(new XYZ(8, -5, 0), new XYZ(8, 5, 0));
            Selection.Answers.Enqueue(beam);

            scene.RunPlacement<ElementSelect>(new ZentanorBeamSplitCmd());

            List<FamilyInstance> pieces = scene.Beams.Where(b => Math.Abs(Start(b).Y) < 1e-9 && Math.Abs(End(b).Y) < 1e-9).ToList();
            Assert.Equal(2, pieces.Count);
            Assert.Equal(new[] { 8.0, 12.0 }, pieces.Select(p => Math.Round(((LocationCurve)p.Location).Curve.Length, 6)).OrderBy(l => l));
            Assert.Null(scene.Doc.GetElement(beam.Id));
        }

        [Fact]
        public void BeamEditGivesTheBeamTheChosenType()
        {
            BeamScene scene = new BeamScene("BeamEdit.rvt");
            FamilySymbol other = scene.AddSymbol("矩形梁_ZENTANOR", "400x800 mm", BuiltInCategory.OST_StructuralFraming);
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(beam);

            scene.RunPlacement<ElementSelect>(new ZentanorBeamEditCmd(), f =>
            {
                if (!(f is BeamModifyForm)) return false;
                HostRun.Find<ComboBox>(f, "drpSymbol").SelectedItem = HostRun.Find<ComboBox>(f, "drpSymbol").Items.Cast<ZENTANOR.DotNetDll.KeyValueEntity>().Single(i => i.Tag == other);
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            });

            Assert.Equal(other.Id, beam.Symbol.Id);
        }

        [Fact]
        public void BeamMoveShiftsTheBeamByTheOffsets()
        {
            BeamScene scene = new BeamScene("BeamMove.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(beam);

            scene.RunPlacement<ElementSelect>(new ZentanorBeamMove(), f =>
            {
                if (!(f is BeamMove)) return false;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtXOffset").Text = "3048";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtZOffset").Text = "304.8";
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            });

            FamilyInstance moved = scene.Beams.Single();
            Assert.True(Start(moved).IsAlmostEqualTo(new XYZ(10, 0, 1)));
            Assert.True(End(moved).IsAlmostEqualTo(new XYZ(30, 0, 1)));
        }

        [Fact]
        public void ItalicBeamSetsTheElevationOfTheNearerEnd()
        {
            BeamScene scene = new BeamScene("ItalicBeam.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(new Reference(beam, new XYZ(18, 0, 0), null));

            string message = null;
            Result result = Result.Failed;
            HostRun.Answering(f =>
            {
                if (!(f is ItalicBeam)) return false;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtZOffset").Text = "609.6";
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, () => result = HostRun.Execute(new ZentanorItalicBeam(), scene.UIApp, out message));

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(2, beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble(), 6);
            Assert.Equal(0, beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble(), 6);
            // The far end rose by them.
            Assert.True(Start(beam).IsAlmostEqualTo(XYZ.Zero) && End(beam).IsAlmostEqualTo(new XYZ(20, 0, 2)));
        }

        [Fact]
        public void BeamOverlapCheckDeletesTheUncheckedBeam()
        {
            BeamScene scene = new BeamScene("BeamOverlap.rvt");
            FamilyInstance first = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            FamilyInstance second = scene.AddBeam(new XYZ(5, 0, 0), new XYZ(15, 0, 0));
            FamilyInstance apart = scene.AddBeam(new XYZ(0, 30, 0), new XYZ(20, 30, 0));
            // Each beam is a box one foot wide and high around its line.
            foreach (FamilyInstance beam in new[] { first, second, apart })
            {
                beam.AddGeometry(Line.CreateBound(Start(beam) - new XYZ(0, 0.5, 1), End(beam) + new XYZ(0, 0.5, 0)));
            }

            string message = null;
            HostRun.Answering(f =>
            {
                if (!(f is BeamOverlapCheckForm)) return false;
                DataGridView grid = HostRun.Find<DataGridView>(f, "dataGrid");
                Assert.Equal(2, grid.Rows.Count);
                // The second row is the second beam: unchecking it marks it for deletion.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                grid.Rows[1].Cells[0].Value = false;
                typeof(BeamOverlapCheckForm).GetMethod("dataGrid_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(0, 1) });
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, () => HostRun.Execute(new ZentanorBeamOvlapCheck(), scene.UIApp, out message));

            Assert.NotNull(scene.Doc.GetElement(first.Id));
            Assert.Null(scene.Doc.GetElement(second.Id));
            Assert.NotNull(scene.Doc.GetElement(apart.Id));
        }

        [Fact]
        public void BeamOverlapCheckListsTwoBeamsThatTheBeamCommandLaidOverEachOther()
        {
            BeamScene scene = new BeamScene(HostRun.OpenNew("NewBeamOverlap.rvt"));
            // Four beams round a rectangle, meeting at its corners: no overlap.
            XYZ[] corners = { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(20, 30, 0), new XYZ(0, 30, 0) };
            for (int i = 0; i < 4; i++) { Selection.Answers.Enqueue(corners[i]); Selection.Answers.Enqueue(corners[(i + 1) % 4]); }
            scene.RunPlacement<CreateTypeBeam>(new ZentanorBeamCreateCmd());
            string message;
            HostRun.ExecuteAnswering(new ZentanorBeamOvlapCheck(), scene.UIApp, f => { f.Close(); return true; }, out message);
            Assert.EndsWith("项目中无重叠梁", TaskDialog.Shown.LastOrDefault());

            // A fifth beam on the first one.
            Selection.Answers.Enqueue(new XYZ(5, 0, 0));
            Selection.Answers.Enqueue(new XYZ(15, 0, 0));
            scene.RunPlacement<CreateTypeBeam>(new ZentanorBeamCreateCmd());
            List<object> rows = null;
            HostRun.Answering(f =>
            {
                if (!(f is BeamOverlapCheckForm)) return false;
                rows = HostRun.Find<DataGridView>(f, "dataGrid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToList();
                f.Close();
                return true;
            }, () => HostRun.Execute(new ZentanorBeamOvlapCheck(), scene.UIApp, out message));

            Assert.Equal(5, scene.Beams.Count);
            // Each row names the beam's family and type.
            Assert.Equal(new object[] { "矩形梁_ZENTANOR-400x400 mm", "矩形梁_ZENTANOR-400x400 mm" }, rows);
        }

        [Fact]
        public void BeamBreakWithColumnsCutsTheBeamAtTheSteelColumn()
        {
            BeamScene scene = new BeamScene("BeamBreak.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            beam.AddGeometry(Line.CreateBound(new XYZ(0, -0.5, -1), new XYZ(20, 0.5, 0)));
            FamilyInstance column = scene.AddColumn(new XYZ(10, 0, 0), scene.AddSymbol("H型钢柱", "HN400", BuiltInCategory.OST_StructuralColumns));
            column.AddGeometry(Line.CreateBound(new XYZ(9.5, -0.5, -1), new XYZ(10.5, 0.5, 10)));
            Selection.Answers.Enqueue(beam);

            scene.RunPlacement<ElementSelect>(new ZentanorBeamBreakWithColumns());

            List<FamilyInstance> pieces = scene.Beams;
            Assert.Equal(2, pieces.Count);
            Assert.Null(scene.Doc.GetElement(beam.Id));
            Assert.All(pieces, p => Assert.Equal(scene.Symbol.Id, p.Symbol.Id));
            // The two pieces meet at the column.
            Assert.Equal(new[] { "0-10", "10-20" }, pieces.Select(p => Math.Round(Start(p).X, 6) + "-" + Math.Round(End(p).X, 6)).OrderBy(x => x));
        }

        [Fact]
        public void BeamBreakWithColumnsCutsABeamOfANewProjectAtItsStructuralColumn()
        {
            FamilyLibraryTests.Reset();
            BeamScene scene = new BeamScene(HostRun.OpenNew("NewBeamBreak.rvt"));
            // A column placed by the structural column command, a beam through it by the beam command,
            // on the column's top level, so the column reaches through the beam's depth.
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            scene.RunPlacement<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd());
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(20, 0, 0));
            scene.RunPlacement<CreateTypeBeam>(new ZentanorBeamCreateCmd(), setUp: form =>
            {
                ComboBox level = HostRun.Find<ComboBox>(form, "drpLevel");
                level.SelectedIndex = level.Items.Count - 1;
            });
            FamilyInstance beam = scene.Beams.Single();
            Selection.Answers.Enqueue(beam);

            scene.RunPlacement<ElementSelect>(new ZentanorBeamBreakWithColumns());

            List<FamilyInstance> pieces = scene.Beams;
            Assert.Null(scene.Doc.GetElement(beam.Id));
            // The pieces end at the faces of the 400 mm column.
            double face = Math.Round(200 / 304.8, 6);
            Assert.Equal(new[] { "0-" + (10 - face), (10 + face) + "-20" }, pieces.Select(p => Math.Round(Start(p).X, 6) + "-" + Math.Round(End(p).X, 6)).OrderBy(x => x));
        }

        [Fact]
        public void LintelIsPlacedOverADoorThatTheDoorCommandPutInAWall()
        {
            BeamScene scene = new BeamScene(HostRun.OpenNew("DoorLintel.rvt"));
            WallType basic = scene.Doc.FilterElements<WallType>().Single(t => t.Kind == WallKind.Basic);
            Wall wall;
            using (Transaction t = new Transaction(scene.Doc, "wall"))
            {
                t.Start();
                wall = Wall.Create(scene.Doc, Line.CreateBound(XYZ.Zero, new XYZ(30, 0, 0)), basic.Id, scene.Level.Id, 10, 0, false, false);
                t.Commit();
            }
            // The door command places doors where the user picks, until the pick is cancelled.
            Selection.Answers.Enqueue(new XYZ(10, 0.1, 0));
            bool placed = false;
            string message;
            HostRun.ExecuteAnswering(new ZENTANOR.WindowDoor.ZentanorDoor(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.WindowDoor.Forms.MCSetupNew2)) return false;
                if (!placed)
                {
                    placed = true;
                    ((ZENTANOR.WindowDoor.Forms.MCSetupNew2)form).chkFreeLayer.PerformClick();
                    HostRun.Click(form, "btnOK");
                }
                else
                {
                    HostRun.Click(form, "btnCancel");
                }
                return true;
            }, out message);
            FamilyInstance door = scene.Doc.FilterElements<FamilyInstance>().Single();
            Selection.Answers.Enqueue(door);

            // The template's wall is 200 mm thick, which has no standard lintel: the lintel is sized by hand.
            scene.RunPlacement<LintelSetup>(new ZentanorLintelCreate(), null, f => HostRun.Find<RadioButton>(f, "radHand").Checked = true);
            // The form keeps its mode: the next lintel tests start in the standard mode.
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(LintelSetup).FullName);

            FamilyInstance lintel = scene.Doc.FilterElements<FamilyInstance>().Single(f => f.Symbol.Family.Name == "矩形截面过梁");
            Assert.Same(wall, lintel.Host);
            Assert.Equal(10.0, Math.Round(((LocationPoint)lintel.Location).Point.X, 6));
        }

        [Fact]
        public void BeamListCountsIdenticalBeamsInOneRow()
        {
            // A new project's beams of its template's concrete beam type, given its C30 concrete.
            UIApplication uiapp = HostRun.OpenNew("BeamList.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            FamilySymbol symbol = doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "混凝土 - 矩形梁");
            Material concrete = doc.FilterElements<Material>().Single(m => m.Name == "混凝土，现场浇注 - C30");
            using (Transaction t = new Transaction(doc, "beams"))
            {
                t.Start();
                foreach (double length in new[] { 20.0, 20.0, 10.0 })
                {
                    FamilyInstance beam = doc.Create.NewFamilyInstance(Line.CreateBound(new XYZ(0, length, 0), new XYZ(length, length, 0)), symbol, uiapp.ActiveUIDocument.ActiveView.GenLevel, StructuralType.Beam);
                    beam.AddParameter(BuiltInParameter.STRUCTURAL_MATERIAL_PARAM, concrete.Id);
                }
                t.Commit();
            }

            List<string[]> rows = new List<string[]>();
            string message = null;
            HostRun.Answering(f =>
            {
                if (!(f is ZENTANOR.RevitBaseDll.BeamList.BeamListCreat) || rows.Count > 0) return false;
                C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(f, "dgvView");
                for (int i = 2; i < grid.Rows.Count; i++)
                {
                    rows.Add(Enumerable.Range(0, grid.Cols.Count).Select(j => Convert.ToString(grid.Rows[i][j])).ToArray());
                }
                // The schedule of the listed beams, its fields the shared parameters the list binds to beams.
                HostRun.Click(f, "btnSchedule");
                return true;
            }, () => HostRun.Execute(new ZentanorBeamListCreat(), uiapp, out message));

            Assert.Equal(2, rows.Count);
            string[] twenty = rows.Single(r => r[8] == "6.096");
            Assert.Equal("标高 1", twenty[1]);
            Assert.Equal("混凝土", twenty[2]);
            // The concrete section, 300 x 600 mm, from the volume along the length.
            Assert.Equal("0.18", twenty[5]);
            Assert.Equal("2", twenty[9]);
            Assert.Equal("1", rows.Single(r => r[8] == "3.048")[9]);
            ScheduleDefinition schedule = doc.FilterElements<ViewSchedule>().Single(s => s.Name == "梁工程量统计明细表").Definition;
            Assert.Equal(new[] { "编号", "位置", "材料", "强度", "混凝土类型", "混凝土面积(m²)", "型钢类型", "型钢面积(m²)", "梁长", "混凝土体积(m³)", "型钢体积(m³)" },
                Enumerable.Range(0, schedule.GetFieldCount()).Select(i => schedule.GetField(i).GetName()));
        }

        [Fact]
        public void BeamListShowsTheSectionAreaAndVolumeOfTheBeamsThatBeamCreatePlaced()
        {
            // Two beams of the shipped rectangular beam family on a new project.
            BeamScene scene = BeamScene.NewProject("BeamCreateList.rvt");
            foreach (double y in new[] { 0.0, 10.0 })
            {
                Selection.Answers.Enqueue(new XYZ(0, y, 0));
                Selection.Answers.Enqueue(new XYZ(20, y, 0));
            }
            scene.RunPlacement<CreateTypeBeam>(new ZentanorBeamCreateCmd());

            string[] row = null;
            string message;
            HostRun.ExecuteAnswering(new ZentanorBeamListCreat(), scene.UIApp, f =>
            {
                if (!(f is ZENTANOR.RevitBaseDll.BeamList.BeamListCreat) || row != null) return false;
                C1.Win.C1FlexGrid.C1FlexGrid grid = HostRun.Find<C1.Win.C1FlexGrid.C1FlexGrid>(f, "dgvView");
                row = Enumerable.Range(0, grid.Cols.Count).Select(j => Convert.ToString(grid.Rows[grid.Rows.Count - 1][j])).ToArray();
                f.Close();
                return true;
            }, out message);

            // Their C30 concrete, the 400 x 400 mm section and its volume along the 6.096 m.
            Assert.Equal(new[] { "混凝土", "C30", "矩形梁_ZENTANO", "0.16" }, row.Skip(2).Take(4));
            Assert.Equal(new[] { "6.096", "2", "0.975" }, row.Skip(8).Take(3));
        }

        private static Wall AddWall(BeamScene scene, double widthMm)
        {
            WallType type = scene.Doc.AddElement(new WallType { Name = "砖墙" + widthMm });
            type.SetCompoundStructure(new CompoundStructure(new[] { new CompoundStructureLayer(widthMm / 304.8, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) }));
            using (Transaction t = new Transaction(scene.Doc, "wall"))
            {
                t.Start();
                Wall wall = Wall.Create(scene.Doc, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(30, 0, 0)), type.Id, scene.Level.Id, 10, 0, false, false);
                t.Commit();
                return wall;
            }
        }

        [Fact]
        public void OpeningCreateCutsARectangleCentredOnThePickedPoint()
        {
            BeamScene scene = new BeamScene("Opening.rvt");
            Wall wall = AddWall(scene, 240);
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(10, 0.2, 3), null));

            scene.RunPlacement<ZENTANOR.RevitBeam.Openings.OpeningSetup>(new ZentanorOpeningCreate(), null, f =>
            {
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtWidth").Text = "1219.2";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtHeight").Text = "609.6";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtSill").Text = "914.4";
            });

            Opening opening = scene.Doc.FilterElements<Opening>().Single();
            Assert.Same(wall, opening.Host);
            BoundingBoxXYZ box = opening.get_BoundingBox(null);
            Assert.True(box.Min.IsAlmostEqualTo(new XYZ(8, 0, 3)));
            Assert.True(box.Max.IsAlmostEqualTo(new XYZ(12, 0, 5)));
        }

        [Fact]
        public void LintelIsPlacedOverTheOpeningWithTheStandardNumber()
        {
            BeamScene scene = new BeamScene("Lintel.rvt");
            Wall wall = AddWall(scene, 240);
            Opening opening;
            using (Transaction t = new Transaction(scene.Doc, "opening"))
            {
                t.Start();
                opening = scene.Doc.Create.NewOpening(wall, new XYZ(8, 0, 3), new XYZ(12.92, 0, 8));
                t.Commit();
            }
            Selection.Answers.Enqueue(opening);

            scene.RunPlacement<LintelSetup>(new ZentanorLintelCreate());

            FamilyInstance lintel = scene.Doc.FilterElements<FamilyInstance>().Single(f => f.Symbol.Family.Name == "矩形截面过梁");
            Assert.Same(wall, lintel.Host);
            Assert.StartsWith("GL-415", lintel.Symbol.Name);
            Assert.True(((LocationPoint)lintel.Location).Point.IsAlmostEqualTo(new XYZ(10.46, 0, 8)));
        }

        [Fact]
        public void BeamModifySetupGivesTheBeamTheChosenSection()
        {
            BeamScene scene = new BeamScene("BeamModify.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(beam);

            string message = null;
            Result result = Result.Failed;
            HostRun.Answering(f =>
            {
                if (!(f is BeamModifySetup)) return false;
                DataGridView grid = HostRun.Find<DataGridView>(f, "dgvSectionPara");
                grid.Rows[0].Cells[1].Value = "250";
                grid.Rows[1].Cells[1].Value = "500";
                HostRun.Find<Button>(f, "btnOK").PerformClick();
                return true;
            }, () => result = HostRun.Execute(new ZentanorBeamModifySetup(), scene.UIApp, out message));

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("250x500 mm", beam.Symbol.Name);
            Assert.Equal("矩形梁_ZENTANOR", beam.Symbol.Family.Name);
        }

        [Fact]
        public void TieBarJoinsTheNeighbouringFrameBeamsInThreeRows()
        {
            BeamScene scene = new BeamScene("TieBar.rvt");
            List<FamilyInstance> frames = new[] { 0.0, 10.0, 20.0 }.Select(x => scene.AddBeam(new XYZ(x, 0, 0), new XYZ(x, 30, 0))).ToList();
            frames.ForEach(b => b.SetBeamXData(ZENTANOR.RevitBaseDll.XData.BeamTypeEnum.Default));
            Selection.Answers.Enqueue(frames[0]);
            Selection.Answers.Enqueue(frames[2]);

            scene.RunPlacement<ZENTANOR.RevitBeam.Underprop.TieBarForm>(new ZentanorTieBarCreate(), null, f =>
            {
                // A pipe of the shipped catalogue.
                ComboBox sections = HostRun.Find<ComboBox>(f, "cmbSectionParam");
                sections.Items.Add("32X2.0");
                sections.SelectedItem = "32X2.0";
            });

            List<FamilyInstance> bars = scene.Beams.Where(b => b.GetBeamXData() == ZENTANOR.RevitBaseDll.XData.BeamTypeEnum.TieBar).ToList();
            Assert.Equal(6, bars.Count);
            Assert.All(bars, b => Assert.Equal("32X2.0", b.Symbol.Name));
            // Each bay gets bars at both ends and at the middle of the frame beams.
            Assert.Equal(new[] { 0.0, 0.0, 15.0, 15.0, 30.0, 30.0 }, bars.Select(b => Math.Round(Start(b).Y, 6)).OrderBy(y => y));
        }

        private static List<FamilyInstance> Braces(BeamScene scene, StructuralType type)
        {
            return scene.Doc.FilterElements<FamilyInstance>().Where(f => f.StructuralType == type && f.Symbol.Name == "L50x3").ToList();
        }

        /// <summary>A purline along y = 5 at z = 1, with its lower face, over a beam along x = 10.</summary>
        private static FamilyInstance PurlineCrossingABeam(BeamScene scene, out FamilyInstance beam)
        {
            FamilyInstance purline = scene.AddBeam(new XYZ(0, 5, 1), new XYZ(30, 5, 1));
            purline.SetBeamXData(BeamTypeEnum.Purline);
            BeamScene.AddFace(purline, new XYZ(0, 5, 0.5), new XYZ(30, 5, 0.5), new XYZ(30, 5, 1), new XYZ(0, 5, 1));
            beam = scene.AddBeam(new XYZ(10, 0, 0), new XYZ(10, 20, 0));
            return purline;
        }

        [Fact]
        public void RoofPurlineBraceSetsTwoBracesWhereThePurlineCrossesTheBeam()
        {
            BeamScene scene = new BeamScene("RoofPurlineBrace.rvt");
            FamilyInstance beam;
            FamilyInstance purline = PurlineCrossingABeam(scene, out beam);
            Selection.Answers.Enqueue(purline);
            Selection.Answers.Enqueue(beam);

            scene.RunPlacement<RoofPurlineBraceSetup>(new ZentanorRoofPurlineBraceCreate());

            List<FamilyInstance> braces = Braces(scene, StructuralType.Brace);
            Assert.Equal(2, braces.Count);
            // They start on the purline 400 mm each side of the crossing and, turned 45 degrees,
            // meet below it.
            Assert.Equal(new[] { 10 - 400 / 304.8, 10 + 400 / 304.8 }.Select(x => Math.Round(x, 6)), braces.Select(b => Math.Round(Start(b).X, 6)).OrderBy(x => x));
            Assert.All(braces, b => Assert.True(End(b).IsAlmostEqualTo(new XYZ(10, 5, 1 - 400 / 304.8))));
        }

        [Fact]
        public void RoofPurlineBraceInAWindowSetsTwoBracesWhereThePurlineCrossesTheBeam()
        {
            BeamScene scene = new BeamScene("RoofPurlineBraceRange.rvt");
            FamilyInstance beam;
            FamilyInstance purline = PurlineCrossingABeam(scene, out beam);
            Selection.Answers.Enqueue(new List<Element> { purline, beam });

            scene.RunPlacement<RoofPurlineBraceSetup>(new ZentanorRoofPurlineBraceCreate(), null, f => HostRun.Find<RadioButton>(f, "chkUseRange").Checked = true);

            // The window gives the same two braces as picking the purline and the beam.
            List<FamilyInstance> braces = Braces(scene, StructuralType.Brace);
            Assert.Equal(new[] { 10 - 400 / 304.8, 10 + 400 / 304.8 }.Select(x => Math.Round(x, 6)), braces.Select(b => Math.Round(Start(b).X, 6)).OrderBy(x => x));
        }

        [Fact]
        public void WallPurlineBraceSetsTwoBracesFromTheGirtToTheColumn()
        {
            BeamScene scene = new BeamScene("WallPurlineBrace.rvt");
            Level top = scene.Doc.AddElement(new Level { Name = "2F", Elevation = 10 });
            FamilyInstance column = scene.AddColumn(new XYZ(10, 1, 0), scene.AddSymbol("H型钢柱", "HN400", BuiltInCategory.OST_StructuralColumns));
            column.SetTopLevel(top.Id);
            column.AddGeometry(Line.CreateBound(new XYZ(9.5, 0.5, 0), new XYZ(10.5, 1.5, 10)));
            FamilyInstance girt = scene.AddBeam(new XYZ(0, 0, 3), new XYZ(20, 0, 3));
            girt.AddGeometry(Line.CreateBound(new XYZ(0, -0.2, 2.5), new XYZ(20, 0.2, 3)));
            Selection.Answers.Enqueue(column);
            Selection.Answers.Enqueue(girt);

            scene.RunPlacement<WallPurlineBraceSetup>(new ZentanorWallPurlineBraceCreate());

            List<FamilyInstance> braces = Braces(scene, StructuralType.Brace);
            Assert.Equal(2, braces.Count);
            // They sit at the top of the girt, one on each side of the column.
            Assert.All(braces, b => Assert.Equal(3, Start(b).Z, 6));
            Assert.Single(braces, b => Start(b).X < 10);
        }

        [Fact]
        public void PurlineBraceSetupLessSetsTwoBracesUnderThePurline()
        {
            BeamScene scene = new BeamScene("PurlineBrace.rvt");
            FamilyInstance beam;
            FamilyInstance purline = PurlineCrossingABeam(scene, out beam);
            Selection.Answers.Enqueue(purline);
            Selection.Answers.Enqueue(beam);

            scene.RunPlacement<PurlineBraceSetupLess>(new ZentanorPurlineBraceSetupLess());

            List<FamilyInstance> braces = Braces(scene, StructuralType.Beam);
            Assert.Equal(2, braces.Count);
            // They run from the purline's mid-depth, 400 mm each side of the beam, down at 45
            // degrees to a point under the crossing.
            XYZ foot = new XYZ(10, 5, 0.75 - 400 / 304.8);
            Assert.Single(braces, b => End(b).IsAlmostEqualTo(foot) && Start(b).IsAlmostEqualTo(new XYZ(10 - 400 / 304.8, 5, 0.75)));
            Assert.Single(braces, b => Start(b).IsAlmostEqualTo(foot) && End(b).IsAlmostEqualTo(new XYZ(10 + 400 / 304.8, 5, 0.75)));
        }

        [Fact]
        public void PurlineLaysPurlinesAcrossTheFrameBeamsWithTiesBetweenThem()
        {
            BeamScene scene = BeamScene.NewProject("Purline.rvt");
            List<Element> frames = new List<Element> { scene.AddBeam(new XYZ(0, 0, 0), new XYZ(0, 20, 0)), scene.AddBeam(new XYZ(10, 0, 0), new XYZ(10, 20, 0)) };
            Selection.Answers.Enqueue(frames);

            scene.RunPlacement<PurlineSetup>(new ZentanorPurlineCreate());

            List<FamilyInstance> purlines = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.檩条).ToList();
            Assert.NotEmpty(purlines);
            // Each purlin spans from one frame beam to the other.
            Assert.All(purlines, p => Assert.Equal(new[] { 0.0, 10.0 }, new[] { Start(p).X, End(p).X }.Select(x => Math.Round(x, 6)).OrderBy(x => x)));
            Assert.All(purlines, p => Assert.Equal("80X40X15X2.0", p.Symbol.Name));
            // The purlins are 1500 mm apart, but for the eave purlin, which takes what is left.
            List<double> ys = purlines.Select(p => Start(p).Y).OrderBy(y => y).ToList();
            List<double> gaps = ys.Skip(1).Zip(ys, (a, b) => a - b).ToList();
            Assert.Equal(4, gaps.Count);
            Assert.All(gaps.Take(3), d => Assert.Equal(1500 / 304.8, d, 6));
            Assert.True(gaps[3] < 1500 / 304.8);
            // The tie rods of the form's default diameter.
            List<FamilyInstance> ties = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.拉条).ToList();
            Assert.NotEmpty(ties);
            Assert.All(ties, t => Assert.Equal("D-20", t.Symbol.Name));
        }

        [Fact]
        public void PurlineBraceTakesAPurlinThatThePurlineCommandLaid()
        {
            BeamScene scene = BeamScene.NewProject("PurlineBraces.rvt");
            FamilyInstance frame = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(0, 20, 0));
            Selection.Answers.Enqueue(new List<Element> { frame, scene.AddBeam(new XYZ(10, 0, 0), new XYZ(10, 20, 0)) });
            scene.RunPlacement<PurlineSetup>(new ZentanorPurlineCreate());
            Selection.Answers.Enqueue(scene.Beams.First(b => b.GetBeamXData() == BeamTypeEnum.檩条));
            Selection.Answers.Enqueue(frame);

            scene.RunPlacement<PurlineBraceSetupLess>(new ZentanorPurlineBraceSetupLess());

            Assert.NotEmpty(Braces(scene, StructuralType.Beam));
        }

        [Fact]
        public void RoofPurlineBraceTakesAPurlinThatThePurlineCommandLaid()
        {
            BeamScene scene = BeamScene.NewProject("RoofPurlineBraces.rvt");
            FamilyInstance frame = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(0, 20, 0));
            Selection.Answers.Enqueue(new List<Element> { frame, scene.AddBeam(new XYZ(10, 0, 0), new XYZ(10, 20, 0)) });
            scene.RunPlacement<PurlineSetup>(new ZentanorPurlineCreate());
            FamilyInstance purline = scene.Beams.First(b => b.GetBeamXData() == BeamTypeEnum.檩条);
            Selection.Answers.Enqueue(purline);
            Selection.Answers.Enqueue(frame);

            scene.RunPlacement<RoofPurlineBraceSetup>(new ZentanorRoofPurlineBraceCreate());

            // They start on the purlin, at its height.
            List<FamilyInstance> braces = Braces(scene, StructuralType.Brace);
            Assert.NotEmpty(braces);
            Assert.All(braces, b => Assert.Equal(Start(purline).Z, Start(b).Z, 6));
        }

        [Fact]
        public void STSBeamSpansThePortalBetweenTheColumnsAtThePickedEnds()
        {
            BeamScene scene = new BeamScene("STSBeam.rvt");
            ViewPlan roof = scene.Doc.AddElement(new ViewPlan { Name = "屋面平面", ViewType = ViewType.FloorPlan, GenLevel = scene.Level });
            scene.UIApp.ActiveUIDocument.ActiveView = roof;
            FamilySymbol columnType = scene.AddSymbol("等截面柱", "TS-1", BuiltInCategory.OST_StructuralColumns);
            columnType.AddParameter("TS柱类型", "等截面柱");
            columnType.AddParameter("节点端板厚度d", 20 / 304.8);
            columnType.AddParameter("柱翼缘厚度tf", 12 / 304.8);
            columnType.AddParameter("柱截面高度H", 400 / 304.8);
            scene.AddColumn(new XYZ(0, 0, 0), columnType);
            scene.AddColumn(new XYZ(30, 0, 0), columnType);
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(30, 0, 0));

            scene.RunPlacement<ZENTANOR.RevitBeam.STS.STSBeamSetup>(new ZentanorSTSBeam());

            FamilyInstance beam = scene.Beams.Single(b => b.Symbol.Id != scene.Symbol.Id);
            Assert.Equal("等截面梁1a", beam.Symbol.Family.Name);
            Assert.Equal(BeamTypeEnum.DeckingBeam, beam.GetBeamXData());
            Assert.True(Start(beam).IsAlmostEqualTo(new XYZ(0, 0, 0)));
            Assert.True(End(beam).IsAlmostEqualTo(new XYZ(30, 0, 0)));
            // The first section of the list, 300*250*6*8.
            Assert.Equal(300 / 304.8, beam.Symbol.get_Parameter("截面高度H").AsDouble(), 6);
        }

        private static FamilySymbol WallFrameScene(BeamScene scene, out Level top)
        {
            top = scene.Doc.AddElement(new Level { Name = "2F", Elevation = 20 });
            return scene.AddSymbol("H型钢柱", "HN400", BuiltInCategory.OST_StructuralColumns);
        }

        [Fact]
        public void DoorOpeningSetsJambsAndAHeadBetweenTheColumns()
        {
            BeamScene scene = new BeamScene("DoorOpening.rvt");
            Level top;
            FamilySymbol columnType = WallFrameScene(scene, out top);
            FamilyInstance left = scene.AddSteelColumn(new XYZ(0, 0, 0), top, columnType);
            FamilyInstance right = scene.AddSteelColumn(new XYZ(20, 0, 0), top, columnType);
            FamilyInstance girt = scene.AddBeam(new XYZ(-1, 0, 12), new XYZ(21, 0, 12));
            girt.SetElementData<int>(DataEnum.硕正, (int)BeamTypeEnum.WallBeam);
            Selection.Answers.Enqueue(new List<Element> { left, right });

            scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.DoorOpening>(new ZentanorDooorOpenCreate(), null, f =>
            {
                // The form's defaults (the form keeps what was entered last time).
                HostRun.Find<CheckBox>(f, "chkCenter").Checked = true;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtWidth").Text = "1800";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtHeight").Text = "2400";
            });

            // The 1800 x 2400 door is centred between the columns.
            double jamb = (20 - 1800 / 304.8) / 2;
            List<FamilyInstance> jambs = scene.Doc.FilterElements<FamilyInstance>()
                .Where(f => f.GetElementData<int>(DataEnum.硕正) == (int)BeamTypeEnum.Column).ToList();
            Assert.Equal(new[] { jamb, 20 - jamb }.Select(x => Math.Round(x, 6)), jambs.Select(j => Math.Round(((LocationPoint)j.Location).Point.X, 6)).OrderBy(x => x));
            Assert.All(jambs, j => Assert.Equal("100X50X20X2.5", j.Symbol.Name));
            FamilyInstance head = scene.Beams.Single(b => b.GetBeamXData() == BeamTypeEnum.P400DianJIa);
            Assert.True(Start(head).IsAlmostEqualTo(new XYZ(jamb, 0, 2400 / 304.8)));
            Assert.True(End(head).IsAlmostEqualTo(new XYZ(20 - jamb, 0, 2400 / 304.8)));
        }

        [Fact]
        public void DoorOpeningUnderAGirtAtTheHeadHeightEndsTheJambsAtThatGirt()
        {
            BeamScene scene = new BeamScene("DoorOpeningGirtAtHead.rvt");
            Level top;
            FamilySymbol columnType = WallFrameScene(scene, out top);
            FamilyInstance left = scene.AddSteelColumn(new XYZ(0, 0, 0), top, columnType);
            FamilyInstance right = scene.AddSteelColumn(new XYZ(20, 0, 0), top, columnType);
            foreach (double z in new[] { 2400 / 304.8, 12 })
            {
                scene.AddBeam(new XYZ(-1, 0, z), new XYZ(21, 0, z)).SetElementData<int>(DataEnum.硕正, (int)BeamTypeEnum.WallBeam);
            }
            Selection.Answers.Enqueue(new List<Element> { left, right });

            scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.DoorOpening>(new ZentanorDooorOpenCreate(), null, f =>
            {
                HostRun.Find<CheckBox>(f, "chkCenter").Checked = true;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtWidth").Text = "1800";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtHeight").Text = "2400";
            });

            // The girt at 2400 is the head: the jambs reach up to it, measured from the top level.
            List<FamilyInstance> jambs = scene.Doc.FilterElements<FamilyInstance>()
                .Where(f => f.GetElementData<int>(DataEnum.硕正) == (int)BeamTypeEnum.Column).ToList();
            Assert.Equal(2, jambs.Count);
            Assert.All(jambs, j => Assert.Equal(2400 / 304.8 - top.Elevation, j.GetTopOffset(), 6));
        }

        [Fact]
        public void DoorOpeningCutsTheGirtsThatTheWallBeamCommandLaidInANewProject()
        {
            FamilyLibraryTests.Reset();
            BeamScene scene = new BeamScene(HostRun.OpenNew("NewDoorOpening.rvt"));
            foreach (XYZ p in new[] { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(0, 10, 0), new XYZ(20, 10, 0) }) Selection.Answers.Enqueue(p);
            scene.RunPlacement<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd());
            List<FamilyInstance> columns = scene.Doc.FilterElements<FamilyInstance>().OrderBy(c => ((LocationPoint)c.Location).Point.Y).ThenBy(c => ((LocationPoint)c.Location).Point.X).ToList();
            Selection.Answers.Enqueue(columns[2]);
            Selection.Answers.Enqueue(columns[3]);
            scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.WallBeamForm>(new ZentanorWallBeamCreate(), null, f => HostRun.Find<RadioButton>(f, "rdoColumn").Checked = true);
            List<FamilyInstance> girts = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.WallBeam).ToList();
            Assert.NotEmpty(girts);
            // 墙梁's default tie post, mid-bay.
            Func<List<double>> postBases = () => scene.Doc.FilterElements<FamilyInstance>().Where(f => f.Location is LocationPoint && Math.Round(((LocationPoint)f.Location).Point.X, 6) == 10)
                .Select(f => f.GetAnalyticalModel().GetCurve().StartPoint().Z).ToList();
            Assert.Contains(postBases(), z => z < 2400 / 304.8);
            Selection.Answers.Enqueue(new List<Element> { columns[2], columns[3] });

            scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.DoorOpening>(new ZentanorDooorOpenCreate(), null, f =>
            {
                HostRun.Find<CheckBox>(f, "chkCenter").Checked = true;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtWidth").Text = "1800";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtHeight").Text = "2400";
            });

            // The 1800 x 2400 door is centred between the columns in the line of the girts, not
            // on the tie post beyond them; the girts and the post below its head are cut away.
            double jamb = (20 - 1800 / 304.8) / 2, y = Start(girts[0]).Y;
            List<FamilyInstance> jambs = scene.Doc.FilterElements<FamilyInstance>().Where(f => f.GetBeamXData() == BeamTypeEnum.Column).ToList();
            Assert.Equal(new[] { jamb, 20 - jamb }.Select(x => Math.Round(x, 6)), jambs.Select(j => Math.Round(((LocationPoint)j.Location).Point.X, 6)).OrderBy(x => x));
            FamilyInstance head = scene.Beams.Single(b => b.GetBeamXData() == BeamTypeEnum.P400DianJIa);
            Assert.True(Start(head).IsAlmostEqualTo(new XYZ(jamb, y, 2400 / 304.8)) && End(head).IsAlmostEqualTo(new XYZ(20 - jamb, y, 2400 / 304.8)));
            List<string> pieces = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.WallBeam && Start(b).Z < 2400 / 304.8)
                .Select(b => Math.Round(Start(b).X, 6) + "-" + Math.Round(End(b).X, 6)).Distinct().OrderBy(x => x).ToList();
            Assert.Equal(new[] { "0-" + Math.Round(jamb, 6), Math.Round(20 - jamb, 6) + "-20" }, pieces);
            Assert.Equal(2, scene.Beams.Count(b => b.GetBeamXData() == BeamTypeEnum.WallBeam && Start(b).Z > 2400 / 304.8 && Math.Round(End(b).X - Start(b).X, 6) == 20));
            Assert.NotEmpty(postBases());
            Assert.DoesNotContain(postBases(), z => z < 2400 / 304.8);
        }

        [Fact]
        public void WindowOpeningSetsJambsHeadAndSillAndCutsTheGirtThrough()
        {
            BeamScene scene = new BeamScene("WindowOpening.rvt");
            Level top;
            FamilySymbol columnType = WallFrameScene(scene, out top);
            FamilyInstance left = scene.AddSteelColumn(new XYZ(0, 0, 0), top, columnType);
            FamilyInstance right = scene.AddSteelColumn(new XYZ(20, 0, 0), top, columnType);
            FamilyInstance low = scene.AddBeam(new XYZ(-1, 0, 1), new XYZ(21, 0, 1));
            FamilyInstance middle = scene.AddBeam(new XYZ(-1, 0, 5), new XYZ(21, 0, 5));
            FamilyInstance high = scene.AddBeam(new XYZ(-1, 0, 12), new XYZ(21, 0, 12));
            foreach (FamilyInstance girt in new[] { low, middle, high })
            {
                girt.SetElementData<int>(DataEnum.BeamType, (int)BeamTypeEnum.Wall);
            }
            Selection.Answers.Enqueue(new List<Element> { left, right });

            scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.WindowOpening>(new ZentanorWindowOpenCreate());

            // The 1800 x 1500 window on a 900 sill is centred between the columns.
            double jamb = (20 - 1800 / 304.8) / 2;
            List<FamilyInstance> jambs = scene.Doc.FilterElements<FamilyInstance>().Where(f => f.GetBeamXData() == BeamTypeEnum.WindowColumn).ToList();
            Assert.Equal(new[] { jamb, 20 - jamb }.Select(x => Math.Round(x, 6)), jambs.Select(j => Math.Round(((LocationPoint)j.Location).Point.X, 6)).OrderBy(x => x));
            List<double> heights = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.ElSpanDoor).Select(b => Math.Round(Start(b).Z, 6)).OrderBy(z => z).ToList();
            Assert.Equal(new[] { 900 / 304.8, 2400 / 304.8 }.Select(z => Math.Round(z, 6)), heights);
            // The girt through the opening is cut at the jambs; those below the sill and above
            // the head stay.
            Assert.Null(scene.Doc.GetElement(middle.Id));
            List<FamilyInstance> pieces = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.Wall).ToList();
            Assert.Equal(new[] { "-1-" + Math.Round(jamb, 6), Math.Round(20 - jamb, 6) + "-21" }, pieces.OrderBy(b => Start(b).X).Select(b => Math.Round(Start(b).X, 6) + "-" + Math.Round(End(b).X, 6)));
            Assert.NotNull(scene.Doc.GetElement(low.Id));
            Assert.NotNull(scene.Doc.GetElement(high.Id));
        }

        [Fact]
        public void DoorAndWindowOpeningsOnNeighbouringBaysOfTheGirtRowAreBothMadeEitherOrder()
        {
            FamilyLibraryTests.Reset();
            // The first opening's jambs stand on the girt line outside the row: the second
            // command's outline leaves them out, so the row stays its edge.
            foreach (bool doorFirst in new[] { true, false })
            {
                // Two rows of three columns from the column command, girts on the lower row.
                BeamScene scene = new BeamScene(HostRun.OpenNew("NewDoorWindow" + doorFirst + ".rvt"));
                foreach (XYZ p in new[] { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(40, 0, 0), new XYZ(0, 10, 0), new XYZ(20, 10, 0), new XYZ(40, 10, 0) }) Selection.Answers.Enqueue(p);
                scene.RunPlacement<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd());
                List<FamilyInstance> columns = scene.Doc.FilterElements<FamilyInstance>().OrderBy(c => ((LocationPoint)c.Location).Point.Y).ThenBy(c => ((LocationPoint)c.Location).Point.X).ToList();
                Selection.Answers.Enqueue(columns[0]);
                Selection.Answers.Enqueue(columns[2]);
                scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.WallBeamForm>(new ZentanorWallBeamCreate(), null, f => HostRun.Find<RadioButton>(f, "rdoColumn").Checked = true);
                Action door = () =>
                {
                    Selection.Answers.Enqueue(new List<Element> { columns[0], columns[1] });
                    scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.DoorOpening>(new ZentanorDooorOpenCreate());
                };
                Action window = () =>
                {
                    Selection.Answers.Enqueue(new List<Element> { columns[1], columns[2] });
                    scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.WindowOpening>(new ZentanorWindowOpenCreate());
                };
                (doorFirst ? door : window)();
                (doorFirst ? window : door)();

                // Each 1800 wide opening is centred in its bay.
                double jamb = (20 - 1800 / 304.8) / 2;
                Func<BeamTypeEnum, IEnumerable<double>> jambs = type => scene.Doc.FilterElements<FamilyInstance>().Where(f => f.GetBeamXData() == type)
                    .Select(j => Math.Round(((LocationPoint)j.Location).Point.X, 6)).OrderBy(x => x);
                Assert.Equal(new[] { jamb, 20 - jamb }.Select(x => Math.Round(x, 6)), jambs(BeamTypeEnum.Column));
                Assert.Equal(new[] { 20 + jamb, 40 - jamb }.Select(x => Math.Round(x, 6)), jambs(BeamTypeEnum.WindowColumn));
            }
        }

        [Fact]
        public void WallBeamLaysGirtsAlongTheEdgeBetweenTheTwoColumns()
        {
            BeamScene scene = new BeamScene("WallBeam.rvt");
            Level top;
            FamilySymbol columnType = WallFrameScene(scene, out top);
            // A column one foot square.
            BeamScene.AddFace(columnType, new XYZ(-0.5, -0.5, 0), new XYZ(0.5, -0.5, 0), new XYZ(0.5, 0.5, 0), new XYZ(-0.5, 0.5, 0));
            List<FamilyInstance> columns = new[] { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(0, 10, 0), new XYZ(20, 10, 0) }
                .Select(p => scene.AddSteelColumn(p, top, columnType)).ToList();
            Selection.Answers.Enqueue(columns[2]);
            Selection.Answers.Enqueue(columns[3]);

            // One tie post a bay (the form keeps what was entered last time).
            scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.WallBeamForm>(new ZentanorWallBeamCreate(), null, f =>
            {
                HostRun.Find<RadioButton>(f, "rdoColumn").Checked = true;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtCount").Text = "1";
            });

            // Girts every 1500 mm from 500 mm up, and one at the column top, off the outer face
            // of the top edge by the depth of their section.
            List<FamilyInstance> girts = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.WallBeam).ToList();
            double[] heights = { 500, 2000, 3500, 5000 };
            Assert.Equal(heights.Select(h => Math.Round(h / 304.8, 6)).Concat(new[] { 20.0 }), girts.Select(g => Math.Round(Start(g).Z, 6)).OrderBy(z => z));
            double y = 10.5 + girts[0].Symbol.get_Parameter("h").AsDouble();
            Assert.True(y > 10.5);
            Assert.All(girts, g => Assert.True(Start(g).IsAlmostEqualTo(new XYZ(0, y, Start(g).Z)) && End(g).IsAlmostEqualTo(new XYZ(20, y, Start(g).Z))));
            // A tie post between each pair of girts and one above them, at the middle of the bay.
            List<FamilyInstance> posts = scene.Doc.FilterElements<FamilyInstance>().Where(f => f.GetElementData<int>(DataEnum.elementType) == (int)BeamTypeEnum.FourSteelColumn).ToList();
            Assert.Equal(4, posts.Count);
            Assert.All(posts, p => Assert.Equal("D-120", p.Symbol.Name));
        }

        [Fact]
        public void WallBeamOnAGridLaysGirtsAlongTheColumnsOfThatEdge()
        {
            BeamScene scene = new BeamScene("WallBeamGrid.rvt");
            Level top;
            FamilySymbol columnType = WallFrameScene(scene, out top);
            BeamScene.AddFace(columnType, new XYZ(-0.5, -0.5, 0), new XYZ(0.5, -0.5, 0), new XYZ(0.5, 0.5, 0), new XYZ(-0.5, 0.5, 0));
            foreach (XYZ p in new[] { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(0, 10, 0), new XYZ(20, 10, 0) })
            {
                scene.AddSteelColumn(p, top, columnType);
            }
            Grid upper;
            using (Transaction t = new Transaction(scene.Doc, "grids"))
            {
                t.Start();
                scene.Doc.Create.NewGrid(Line.CreateBound(new XYZ(-2, 0, 0), new XYZ(22, 0, 0)));
                upper = scene.Doc.Create.NewGrid(Line.CreateBound(new XYZ(-2, 10, 0), new XYZ(22, 10, 0)));
                scene.Doc.Create.NewGrid(Line.CreateBound(new XYZ(0, -2, 0), new XYZ(0, 12, 0)));
                scene.Doc.Create.NewGrid(Line.CreateBound(new XYZ(20, -2, 0), new XYZ(20, 12, 0)));
                t.Commit();
            }
            Selection.Answers.Enqueue(upper);

            scene.RunPlacement<ZENTANOR.RevitBeam.WallFrameSection.WallBeamForm>(new ZentanorWallBeamCreate(), null, f => HostRun.Find<RadioButton>(f, "rdoGrid").Checked = true);

            // The upper grid takes the top edge: the girts run between its two columns.
            List<FamilyInstance> girts = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.WallBeam).ToList();
            Assert.Equal(5, girts.Count);
            Assert.All(girts, g => Assert.True(Start(g).Y > 10.5 && Math.Abs(Start(g).X) < 1e-6 && Math.Abs(End(g).X - 20) < 1e-6));
        }

        /// <summary>
        /// A bay of four steel columns up to 2F, the double-angle brace family (its type has a
        /// body, for the plates placed on its faces); the connection plate families are the shipped ones.
        /// </summary>
        private static List<FamilyInstance> BracingScene(BeamScene scene)
        {
            Level top = scene.Doc.AddElement(new Level { Name = "2F", Elevation = 20 });
            FamilySymbol columnType = scene.AddSymbol("H型钢柱", "HN400", BuiltInCategory.OST_StructuralColumns);
            List<FamilyInstance> columns = new[] { new XYZ(0, 0, 0), new XYZ(10, 0, 0), new XYZ(0, 20, 0), new XYZ(10, 20, 0) }
                .Select(p => scene.AddSteelColumn(p, top, columnType)).ToList();
            foreach (ZENTANOR.FrameSection.SectionEnum section in new[] { ZENTANOR.FrameSection.SectionEnum.HotRolledAngleIronCombine, ZENTANOR.FrameSection.SectionEnum.HotRolledAngleIron })
            {
                FamilySymbol brace = scene.AddSymbol(ZENTANOR.FrameSection.FrameSections.GetBeamFamily(section), "默认", BuiltInCategory.OST_StructuralFraming);
                // Two faces up and one down.
                brace.AddGeometry(new Solid(new Face[]
                {
                    BeamScene.Face(new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0)),
                    BeamScene.Face(new XYZ(0, 0, 0.1), new XYZ(1, 0, 0.1), new XYZ(1, 1, 0.1), new XYZ(0, 1, 0.1)),
                    BeamScene.Face(new XYZ(0, 0, -0.1), new XYZ(0, 1, -0.1), new XYZ(1, 1, -0.1), new XYZ(1, 0, -0.1)),
                }));
            }
            return columns;
        }

        private static List<FamilyInstance> Plates(BeamScene scene, string family)
        {
            return scene.Doc.FilterElements<FamilyInstance>().Where(f => f.Symbol.Family.Name == family).ToList();
        }

        private static void SelectItem(Form form, string name, string item)
        {
            ComboBox box = HostRun.Find<ComboBox>(form, name);
            box.Items.Add(item);
            box.SelectedItem = item;
        }

        [Fact]
        public void UnderpropCrossesBothRowsOfTheBayWithPlates()
        {
            BeamScene scene = new BeamScene("Underprop.rvt");
            BracingScene(scene);
            Selection.Answers.Enqueue(new XYZ(5, 10, 0));

            scene.RunPlacement<ZENTANOR.RevitBeam.Underprop.UnderpropForm>(new ZentanorUnderpropCreate());

            // In each row one diagonal runs whole and the other is cut at the centre plate.
            List<FamilyInstance> braces = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.BFB_ZCZJZC).ToList();
            Assert.Equal(6, braces.Count);
            // The form's first section.
            Assert.All(braces, b => Assert.Equal("2L80x5", b.Symbol.Name));
            Assert.Equal(3, braces.Count(b => Math.Abs(Start(b).Y) < 1e-6 && Math.Abs(End(b).Y) < 1e-6));
            // A centre plate where the diagonals cross, in the middle of each row.
            List<XYZ> centres = Plates(scene, "柱间支撑中间连接板").Select(p => ((LocationPoint)p.Location).Point).OrderBy(p => p.Y).ToList();
            Assert.Equal(new[] { 0.0, 20.0 }, centres.Select(p => Math.Round(p.Y, 6)));
            Assert.All(centres, p => Assert.Equal(5, p.X, 6));
            // Plates at the tops and at the feet of the columns of both rows.
            Assert.All(Plates(scene, "上柱间支撑连接板"), p => Assert.True(((LocationPoint)p.Location).Point.Z > 18));
            Assert.All(Plates(scene, "下柱间支撑连接板"), p => Assert.True(((LocationPoint)p.Location).Point.Z < 2));
            Assert.Equal(new[] { 0.0, 20.0 }, Plates(scene, "上柱间支撑连接板").Select(p => Math.Round(((LocationPoint)p.Location).Point.Y, 6)).Distinct().OrderBy(y => y));
        }

        [Fact]
        public void UnderpropCrossesTheBayOfColumnsThatTheColumnCommandPlacedInANewProject()
        {
            FamilyLibraryTests.Reset();
            BeamScene scene = new BeamScene(HostRun.OpenNew("NewUnderprop.rvt"));
            foreach (XYZ p in new[] { new XYZ(0, 0, 0), new XYZ(10, 0, 0), new XYZ(0, 20, 0), new XYZ(10, 20, 0) }) Selection.Answers.Enqueue(p);
            scene.RunPlacement<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd());
            Selection.Answers.Enqueue(new XYZ(5, 10, 0));

            scene.RunPlacement<ZENTANOR.RevitBeam.Underprop.UnderpropForm>(new ZentanorUnderpropCreate());

            // The centre plate of each row sits on a face of its cut brace.
            Assert.Equal(6, scene.Beams.Count(b => b.GetBeamXData() == BeamTypeEnum.BFB_ZCZJZC));
            Assert.Equal(2, Plates(scene, "柱间支撑中间连接板").Count);
        }

        [Fact]
        public void RoofUnderpropCrossesTheBayBetweenTheTwoFrameBeams()
        {
            BeamScene scene = new BeamScene("RoofUnderprop.rvt");
            BracingScene(scene);
            FamilyInstance left = scene.AddBeam(new XYZ(0, 0, 20), new XYZ(0, 20, 20));
            FamilyInstance right = scene.AddBeam(new XYZ(10, 0, 20), new XYZ(10, 20, 20));
            foreach (FamilyInstance beam in new[] { left, right })
            {
                beam.SetBeamXData(BeamTypeEnum.ZL);
                // Placed on their top: the beams' vertical justification.
                beam.AddParameter(BuiltInParameter.HOOK_VERT_JUSTIFICA, 0);
            }
            Selection.Answers.Enqueue(new XYZ(5, 10, 20));

            scene.RunPlacement<ZENTANOR.RevitBeam.Underprop.PlaneUnderpropForm>(new ZentanorRoofUnderpropCreate(), null, f => SelectItem(f, "cboSection", "L25x3"));

            // Two crossing pairs, one in each half of the bay, 120 mm below the beams.
            List<FamilyInstance> braces = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.BZZC).ToList();
            Assert.Equal(4, braces.Count);
            Assert.All(braces, b => Assert.Equal("L25x3", b.Symbol.Name));
            Assert.All(braces, b => Assert.True(Math.Min(Start(b).X, End(b).X) < 5 && Math.Max(Start(b).X, End(b).X) > 5));
        }

        [Fact]
        public void TopUnderpropSetsChevronBracesBetweenTheUpperColumns()
        {
            BeamScene scene = new BeamScene("TopUnderprop.rvt");
            List<FamilyInstance> columns = BracingScene(scene);
            // A corbel on each column, 12 feet up: the upper column runs from it to the top.
            FamilySymbol corbel = scene.AddSymbol("钢牛腿", "默认", BuiltInCategory.OST_GenericModel);
            using (Transaction t = new Transaction(scene.Doc, "corbels"))
            {
                t.Start();
                columns.ForEach(c => scene.Doc.Create.NewFamilyInstance(((LocationPoint)c.Location).Point.NewZ(12), corbel, scene.Level, StructuralType.NonStructural));
                t.Commit();
            }
            Selection.Answers.Enqueue(new XYZ(5, 10, 0));

            scene.RunPlacement<ZENTANOR.RevitBeam.Underprop.TopUnderpropForm>(new ZentanorTopUnderpropCreate(), null, f =>
            {
                HostRun.Find<RadioButton>(f, "rdoPeopel").Checked = true;
                SelectItem(f, "cboSection", "2L25x3");
                SelectItem(f, "cboPlaneSection", "2L20x3");
            });

            // Each row gets the two legs of the chevron and the rod between the column tops.
            List<FamilyInstance> braces = scene.Beams.Where(b => b.GetBeamXData() == BeamTypeEnum.TopUnderpropTB).ToList();
            Assert.Equal(4, braces.Count(b => b.Symbol.Name == "2L25x3"));
            Assert.Equal(2, braces.Count(b => b.Symbol.Name == "2L20x3"));
            Assert.All(braces, b => Assert.True(Math.Min(Start(b).Z, End(b).Z) > 12 && Math.Max(Start(b).Z, End(b).Z) < 20));
        }
    }
}
