using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitGrid;
using ZENTANOR.RevitGrid.Forms;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitGrid
{
    /// <summary>
    /// A new project as the host opens it: the plan of its first level, with its work plane, and
    /// the template's grid type to copy, as the grid commands find them.
    /// </summary>
    internal class GridScene
    {
        public UIApplication UIApp;
        public Document Doc;
        public ViewPlan Plan;

        public GridScene(string fileName)
        {
            UIApp = HostRun.OpenNew(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            Plan = (ViewPlan)UIApp.ActiveUIDocument.ActiveView;
        }

        /// <summary>The errors the commands showed (the host's error form, closed at once).</summary>
        public readonly List<string> Errors = new List<string>();

        /// <summary>Answers the dialogs as answer does; the host's error form is noted in Errors and closed.</summary>
        public Func<Form, bool> Answer(Func<Form, bool> answer)
        {
            return form =>
            {
                if (form.GetType().Name == "TErrorSupport")
                {
                    Errors.Add(string.Join(" | ", form.Controls.OfType<Control>().Select(c => c.Text)));
                    form.Close();
                    return true;
                }
                return answer != null && answer(form);
            };
        }

        public Result Execute(IExternalCommand command, Func<Form, bool> answer)
        {
            string message;
            Result result = HostRun.ExecuteAnswering(command, UIApp, Answer(answer), out message);
            Assert.Empty(Errors);
            return result;
        }

        public List<Grid> Grids
        {
            get { return Doc.FilterElements<Grid>(); }
        }

        public Grid AddGrid(XYZ start, XYZ end, string name)
        {
            Grid grid = Doc.Create.NewGrid(Line.CreateBound(start, end));
            grid.Name = name;
            grid.GridType = Doc.FilterElements<GridType>().First();
            return grid;
        }

        /// <summary>
        /// Runs a command that opens a modeless form, then the form's job on the host's Idling
        /// until the picks run out (the user then closes the form).
        /// </summary>
        public TForm RunForm<TForm>(IExternalCommand command, Action<TForm> setUp = null, Func<Form, bool> answer = null) where TForm : Form
        {
            string message;
            Result result = Result.Failed;
            HostRun.Answering(Answer(null), () => result = HostRun.Execute(command, UIApp, out message));
            Assert.Equal(Result.Succeeded, result);
            TForm form = HostRun.Shown<TForm>();
            if (setUp != null) setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(Answer(answer), () => UIApp.RaiseIdling());
            Assert.Empty(Errors);
            Assert.True(form.IsDisposed);
            return form;
        }
    }

    public class GridCommandTests : IDisposable
    {
        public GridCommandTests()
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

        private static Line LineOf(Grid grid) { return (Line)grid.Curve; }

        [Fact]
        public void RectangleGridMakesAGridAtEachEndOfEverySpacing()
        {
            GridScene scene = new GridScene("RectangleGrid.rvt");
            Result result = scene.Execute(new ZentanorRectangleGrid(), form =>
            {
                RectangleGrid dialog = form as RectangleGrid;
                if (dialog == null) return false;
                dialog.LstTopLines.Items.AddRange(new object[] { 6000.0, 6000.0, 6000.0 });
                dialog.LstLeftLines.Items.AddRange(new object[] { 6000.0, 6000.0 });
                HostRun.Find<ComboBox>(dialog, "cboInsert").SelectedIndex = 4;
                HostRun.Find<Button>(dialog, "btnOK").PerformClick();
                return true;
            });

            Assert.Equal(Result.Succeeded, result);
            List<Grid> grids = scene.Grids;
            // Three bays and two depths: a grid at each end of every spacing.
            List<Grid> vertical = grids.Where(g => Math.Abs(LineOf(g).Direction.X) < 1e-9).OrderBy(g => LineOf(g).GetEndPoint(0).X).ToList();
            List<Grid> horizontal = grids.Except(vertical).OrderBy(g => LineOf(g).GetEndPoint(0).Y).ToList();
            Assert.Equal(new[] { "1", "2", "3", "4" }, vertical.Select(g => g.Name));
            Assert.Equal(new[] { "A", "B", "C" }, horizontal.Select(g => g.Name));
            Assert.Equal(new[] { 0.0, 6000.0, 12000.0, 18000.0 }, vertical.Select(g => Math.Round(LineOf(g).GetEndPoint(0).X.ConvertFromAPI() - LineOf(vertical[0]).GetEndPoint(0).X.ConvertFromAPI())));
        }
        /// <summary>
        /// Answers the arc grid dialog: radius 5000, the start line, equal bays of the angle given
        /// and one depth of 3000.
        /// </summary>
        private static Func<Form, bool> ArcGridDialog(string startAngle, bool endLine, string bayAngle, int bays)
        {
            return form =>
            {
                ArcGridForm dialog = form as ArcGridForm;
                if (dialog == null) return false;
                HostRun.Find<ListBox>(dialog, "lstAngle").Items.Clear();
                HostRun.Find<ListBox>(dialog, "lstDepth").Items.Clear();
                HostRun.Find<TextBox>(dialog, "txtRadius").Text = "5000";
                HostRun.Find<TextBox>(dialog, "txtStartAngle").Text = startAngle;
                HostRun.Find<CheckBox>(dialog, "chkStartLine").Checked = true;
                HostRun.Find<CheckBox>(dialog, "chkEndLine").Checked = endLine;
                HostRun.Find<CheckBox>(dialog, "chkCombine").Checked = false;
                HostRun.Find<CheckBox>(dialog, "chkCenter").Checked = false;
                HostRun.Find<RadioButton>(dialog, "rdoAngle").Checked = true;
                HostRun.Find<TextBox>(dialog, "txtValue").Text = bayAngle;
                HostRun.Find<NumericUpDown>(dialog, "nudCount").Value = bays;
                HostRun.Find<Button>(dialog, "btnAdd").PerformClick();
                HostRun.Find<RadioButton>(dialog, "rdoDepth").Checked = true;
                HostRun.Find<TextBox>(dialog, "txtValue").Text = "3000";
                HostRun.Find<NumericUpDown>(dialog, "nudCount").Value = 1;
                HostRun.Find<Button>(dialog, "btnAdd").PerformClick();
                HostRun.Find<ComboBox>(dialog, "cboInsert").SelectedIndex = 5;
                HostRun.Find<Button>(dialog, "btnOK").PerformClick();
                return true;
            };
        }

        [Fact]
        public void ArcGridMakesTheArcsOfTheDepthsAndTheRadialLinesOfTheBays()
        {
            GridScene scene = new GridScene("ArcGrid.rvt");
            Result result = scene.Execute(new ZentanorArcGrid(), ArcGridDialog("0", true, "45", 2));

            Assert.Equal(Result.Succeeded, result);
            List<Grid> grids = scene.Grids;
            List<double> radii = grids.Select(g => g.Curve).OfType<Arc>().Select(a => Math.Round(a.Radius.ConvertFromAPI())).OrderBy(r => r).ToList();
            Assert.Equal(new[] { 5000.0, 8000.0 }, radii);
            Assert.Equal(3, grids.Count(g => g.Curve is Line));
        }

        [Fact]
        public void ArcGridOfBaysMakingAFullTurnFromAStartAngleDrawsTheArcsAllRound()
        {
            GridScene scene = new GridScene("ArcGridFullTurn.rvt");
            Result result = scene.Execute(new ZentanorArcGrid(), ArcGridDialog("30", false, "90", 4));

            Assert.Equal(Result.Succeeded, result);
            List<Arc> arcs = scene.Grids.Select(g => g.Curve).OfType<Arc>().ToList();
            Assert.Equal(2, arcs.Count);
            // Each arc turns all round but for the 0.001 rad that keeps its ends apart.
            Assert.All(arcs, a => Assert.Equal(2 * Math.PI - 0.001, a.Length / a.Radius, 6));
        }

        [Fact]
        public void AddAnyGridMakesAGridOfTheDrawnLineWithTheNameGiven()
        {
            GridScene scene = new GridScene("AddAnyGrid.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(30, 0, 0));

            scene.RunForm<AddAnyGridForm>(new ZentanorAddAnyGrid(), answer: form =>
            {
                if (!(form is GridNameForm)) return false;
                HostRun.Find<TextBox>(form, "txtGridName").Text = "X1";
                HostRun.Find<Button>(form, "btnOk").PerformClick();
                return true;
            });

            Grid grid = scene.Grids.Single();
            Assert.Equal("X1", grid.Name);
            Assert.True(LineOf(grid).GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, 0, 0)));
            Assert.True(LineOf(grid).GetEndPoint(1).IsAlmostEqualTo(new XYZ(30, 0, 0)));
        }

        [Fact]
        public void CreateGridMakesAGridAlongEachPickedWallLengthenedByTheLengthGiven()
        {
            GridScene scene = new GridScene("CreateGrid.rvt");
            Wall wall;
            using (Transaction t = new Transaction(scene.Doc, "wall"))
            {
                t.Start();
                wall = Wall.Create(scene.Doc, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 20, 0)), scene.Plan.GenLevel.Id, false);
                t.Commit();
            }
            Selection.Answers.Enqueue(new List<Element> { wall });

            scene.RunForm<CreateGridForm>(new ZentanorCreateGrid(), form => HostRun.Find<TextBox>(form, "txtLength").Text = "1000");

            Line line = LineOf(scene.Grids.Single());
            Assert.Equal(20 + 2 * 1000.0.ConvertToAPI(), line.Length, 6);
            Assert.Equal(0, line.GetEndPoint(0).X, 6);
        }

        [Fact]
        public void GridCutTrimsTheGridsCrossingThePickedBox()
        {
            GridScene scene = new GridScene("GridCut.rvt");
            scene.AddGrid(new XYZ(0, 0, 0), new XYZ(30, 0, 0), "A");
            Selection.Answers.Enqueue(new PickedBox(new XYZ(10, -5, 0), new XYZ(20, 5, 0)));

            scene.RunForm<GridCutForm>(new ZentanorGridCut(), form => HostRun.Find<RadioButton>(form, "rdoRec").Checked = true);

            List<Line> pieces = scene.Grids.Select(LineOf).OrderBy(l => Math.Min(l.GetEndPoint(0).X, l.GetEndPoint(1).X)).ToList();
            Assert.Equal(2, pieces.Count);
            Assert.Equal(10, Math.Max(pieces[0].GetEndPoint(0).X, pieces[0].GetEndPoint(1).X), 6);
            Assert.Equal(20, Math.Min(pieces[1].GetEndPoint(0).X, pieces[1].GetEndPoint(1).X), 6);
        }

        [Fact]
        public void GridCutNewCutsThePickedGridBackToTheDrawnLine()
        {
            GridScene scene = new GridScene("GridCutNew.rvt");
            Grid grid = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(30, 0, 0), "A");
            Selection.Answers.Enqueue(new XYZ(10, -5, 0));
            Selection.Answers.Enqueue(new XYZ(10, 5, 0));
            Selection.Answers.Enqueue(new XYZ(20, 1, 0));
            Selection.Answers.Enqueue(grid);

            scene.RunForm<GridCutNewForm>(new ZentanorGridCutNew(), form => HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Single);

            Line line = LineOf(scene.Grids.Single());
            Assert.Equal(0, Math.Min(line.GetEndPoint(0).X, line.GetEndPoint(1).X), 6);
            Assert.Equal(10, Math.Max(line.GetEndPoint(0).X, line.GetEndPoint(1).X), 6);
            Assert.Empty(scene.Doc.FilterElements<DetailCurve>());
        }

        [Fact]
        public void GridDimensionKeepsTheHeadDiameterForTheGridTypes()
        {
            GridScene scene = new GridScene("GridDimension.rvt");
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorGridDimension(), scene.UIApp, out message));
            GridDimensionForm form = HostRun.Shown<GridDimensionForm>();
            Control diameter = form.Controls.Find("txtD", true).Single();
            diameter.Text = "12";
            HostRun.Answering(f => false, () => HostRun.Find<Button>(form, "btnSure").PerformClick());

            Assert.Equal(6, GridTypeExtend.GetOption().GridTitleR);
        }

        [Fact]
        public void GridNumResetRenamesThePickedGridsWithTheRunningNumber()
        {
            GridScene scene = new GridScene("GridNumReset.rvt");
            Grid first = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "A");
            Grid second = scene.AddGrid(new XYZ(10, 0, 0), new XYZ(10, 30, 0), "B");
            Selection.Answers.Enqueue(first);
            Selection.Answers.Enqueue(second);

            scene.RunForm<GridNumResetForm>(new ZentanorGridNumReset(), form =>
            {
                HostRun.Find<TextBox>(form, "txtPrefix").Text = "S";
                HostRun.Find<TextBox>(form, "txtNow").Text = "1";
            });

            Assert.Equal("S1", first.Name);
            Assert.Equal("S2", second.Name);
        }

        [Fact]
        public void GridNumberEditRenamesTheChosenGrid()
        {
            GridScene scene = new GridScene("GridNumberEdit.rvt");
            Grid grid = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "7");
            Selection.Answers.Enqueue(new List<Element> { grid });

            Result result = scene.Execute(new ZentanorGridNumberEdit(), form =>
            {
                if (!(form is GridNumberEdit)) return false;
                HostRun.Find<TextBox>(form, "txtNewNumber").Text = "9";
                HostRun.Find<Button>(form, "btnEditSingle").PerformClick();
                HostRun.Find<Button>(form, "btnSure").PerformClick();
                return true;
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("9", grid.Name);
        }

        [Fact]
        public void GridNumberEditListsAGridNumberedWithALeadingZeroUnderItsOwnName()
        {
            GridScene scene = new GridScene("GridNumberEditZero.rvt");
            Grid grid = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "07");
            Selection.Answers.Enqueue(new List<Element> { grid });

            Result result = scene.Execute(new ZentanorGridNumberEdit(), form =>
            {
                if (!(form is GridNumberEdit)) return false;
                Assert.Equal(new[] { "07" }, HostRun.Find<ListView>(form, "lvOld").Items.Cast<ListViewItem>().Select(i => i.Text));
                HostRun.Find<TextBox>(form, "txtNewNumber").Text = "8";
                HostRun.Find<Button>(form, "btnEditSingle").PerformClick();
                HostRun.Find<Button>(form, "btnSure").PerformClick();
                return true;
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("8", grid.Name);
        }

        [Fact]
        public void GridSubareaPutsTheZoneInFrontOfThePickedGridNames()
        {
            GridScene scene = new GridScene("GridSubarea.rvt");
            Grid grid = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "3");
            Selection.Answers.Enqueue(grid);

            scene.RunForm<GridSubarea>(new ZentanorGridSubarea(), form =>
            {
                HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Single;
                form.Controls.Find("txtGridName", true).Single().Text = "A";
            });

            Assert.Equal("A-3", grid.Name);
        }

        [Fact]
        public void GridSingleDisplayShowsTheHeadOnlyAtTheOtherEndOfThePickedGrid()
        {
            GridScene scene = new GridScene("GridSingleDisplay.rvt");
            Grid grid = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "1");
            Selection.Answers.Enqueue(new Reference(grid, new XYZ(0, 1, 0), null));

            scene.RunForm<GridSingleDisplayForm>(new ZentanorGridSingleDisplay(), form => HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Single);

            Assert.Equal(ZENTANOR.RevitBaseDll.GridTitleType.End, grid.GetGridTitleType());
        }

        [Fact]
        public void GridSingleDisplayInASectionTogglesTheHeadsOfTheBoxedGridsOfOneTypeOnce()
        {
            GridScene scene = new GridScene("GridSingleDisplaySection.rvt");
            Grid first = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "1");
            scene.AddGrid(new XYZ(10, 0, 0), new XYZ(10, 30, 0), "2");
            using (Transaction t = new Transaction(scene.Doc, "section"))
            {
                t.Start();
                scene.UIApp.ActiveUIDocument.ActiveView = ViewSection.CreateSection(scene.Doc, scene.Doc.FilterElements<ViewFamilyType>().First(v => v.ViewFamily == ViewFamily.Section).Id, new BoundingBoxXYZ());
                t.Commit();
            }
            Selection.Answers.Enqueue(new PickedBox(new XYZ(-5, 5, 0), new XYZ(15, 10, 0)));

            scene.RunForm<GridSingleDisplayForm>(new ZentanorGridSingleDisplay(), form => HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Frame);

            Assert.Equal(3, first.GridType.GetParameterInteger(BuiltInParameter.ELEVATION_ELEMENT_CONICAL_SHADED_GEOM));
        }

        [Fact]
        public void SubNameAsksForTheZoneName()
        {
            GridScene scene = new GridScene("SubName.rvt");
            SubNameForm shown = null;
            Result result = scene.Execute(new ZentanorSubName(), form =>
            {
                shown = form as SubNameForm;
                if (shown == null) return false;
                HostRun.Find<TextBox>(form, "txtSubName").Text = " B区 ";
                HostRun.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(DialogResult.OK, shown.DialogResult);
            Assert.Equal("B区", shown.SubName);
        }

        [Fact]
        public void FaceViewSectionMakesASectionOfThePickedWallFaceAndShowsIt()
        {
            GridScene scene = new GridScene("FaceViewSection.rvt");
            WallType type = scene.Doc.FilterElements<WallType>().Single(t => t.Name == "常规 - 200mm");
            Wall wall;
            using (Transaction t = new Transaction(scene.Doc, "wall"))
            {
                t.Start();
                wall = Wall.Create(scene.Doc, Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)), type.Id, scene.Plan.GenLevel.Id, 10, 0, false, false);
                t.Commit();
            }
            // A click on the wall's face on its -Y side, 100 mm off its line.
            Selection.Answers.Enqueue(new Reference(wall, new XYZ(5, -100 / 304.8, 3), null));

            Result result = scene.Execute(new ZentanorFaceViewSection(), form =>
            {
                if (form.GetType().Name != "FaceViewSectionSetup") return false;
                HostRun.Find<TextBox>(form, "txtFront").Text = "1000";
                HostRun.Find<TextBox>(form, "txtBehind").Text = "500";
                HostRun.Find<Button>(form, "btnSure").PerformClick();
                return true;
            });

            Assert.Equal(Result.Succeeded, result);
            ViewSection section = scene.Doc.FilterElements<ViewSection>().Single();
            Assert.Same(section, scene.UIApp.ActiveUIDocument.ActiveView);
            Assert.True(section.ViewDirection.IsAlmostEqualTo(-XYZ.BasisY));
            Assert.True(section.Origin.IsAlmostEqualTo(new XYZ(0, -100 / 304.8, 0)));
        }

        /// <summary>Answers a message box with its button of the result given.</summary>
        private static bool Press(Form form, DialogResult button)
        {
            if (form.GetType().Name != "MessageBoxForm") return false;
            form.Controls.OfType<Button>().First(b => b.Text == button.ToString()).PerformClick();
            return true;
        }

        /// <summary>Answers the start number the renumbering asks for.</summary>
        private static bool StartNumber(Form form, string number)
        {
            if (!(form is GridNameForm) || form.DialogResult != DialogResult.None) return form is GridNameForm;
            HostRun.Find<TextBox>(form, "txtGridName").Text = number;
            HostRun.Click(form, "btnOk");
            return true;
        }

        [Fact]
        public void GridCombineJoinsTheGridsPickedInOrderIntoOneMultiSegmentGrid()
        {
            GridScene scene = new GridScene("GridCombine.rvt");
            Grid first = scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "1");
            Grid second = scene.AddGrid(new XYZ(-5, 25, 0), new XYZ(30, 25, 0), "A");
            Selection.Answers.Enqueue(new Reference(first, new XYZ(0, 5, 0), null));
            Selection.Answers.Enqueue(new Reference(second, new XYZ(20, 25, 0), null));

            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorGridCombine(), null));

            MultiSegmentGrid joined = scene.Doc.FilterElements<MultiSegmentGrid>().Single();
            Assert.Equal("1", joined.Name);
            // The first grid ends at the second, which goes on from there to the picked side.
            List<Line> segments = joined.GetGridIds().Select(id => LineOf((Grid)scene.Doc.GetElement(id))).ToList();
            Assert.True(segments[0].GetEndPoint(1).IsAlmostEqualTo(new XYZ(0, 25, 0)));
            Assert.True(segments[1].GetEndPoint(1).IsAlmostEqualTo(new XYZ(30, 25, 0)));
            Assert.DoesNotContain(scene.Doc.FilterElements<Grid>(), g => g.Id == first.Id || g.Id == second.Id);
        }

        [Fact]
        public void GridSplitBreaksThePickedGridAtThePointWithAGap()
        {
            GridScene scene = new GridScene("GridSplit.rvt");
            scene.AddGrid(new XYZ(0, 0, 0), new XYZ(30, 0, 0), "A");
            Selection.Answers.Enqueue(new Reference(scene.Grids.Single(), new XYZ(15, 0, 0), null));

            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorGridSplit(), null));

            List<Line> pieces = scene.Grids.Select(LineOf).ToList();
            Assert.Equal(2, pieces.Count);
            Assert.All(pieces, l => Assert.Equal(15 - 4.5, l.Length, 6));
            Assert.Contains(scene.Grids, g => g.Name == "A");
        }

        [Fact]
        public void OrderGridRenumbersTheGridsFromTheStartGridToTheEndGrid()
        {
            GridScene scene = new GridScene("OrderGrid.rvt");
            List<Grid> grids = Enumerable.Range(0, 4).Select(i => scene.AddGrid(new XYZ(10 * i, 0, 0), new XYZ(10 * i, 30, 0), (i + 1).ToString())).ToList();
            Selection.Answers.Enqueue(grids[0]);
            Selection.Answers.Enqueue(grids[3]);

            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorOrderGrid(), f => StartNumber(f, "11")));

            Assert.Equal(new[] { "11", "12", "13", "14" }, grids.Select(g => g.Name));
        }

        /// <summary>
        /// Radial grids round the centre of their arc, picked from one end of the fan to the other:
        /// a fan from -60° to 60° across the zero direction, and one from 0° to 270° picked
        /// clockwise.
        /// </summary>
        [Theory]
        [InlineData(-60, 30, 5, false)]
        [InlineData(0, 90, 4, true)]
        public void OrderGridRenumbersTheRadialGridsOfTheFanFromTheStartGridToTheEndGrid(double from, double step, int count, bool clockwise)
        {
            GridScene scene = new GridScene("OrderGridRadial.rvt");
            List<Grid> grids = Enumerable.Range(0, count).Select(i =>
            {
                XYZ dir = new XYZ(Math.Cos((from + step * i) * Math.PI / 180), Math.Sin((from + step * i) * Math.PI / 180), 0);
                return scene.AddGrid(dir * 5, dir * 30, (i + 1).ToString());
            }).ToList();
            Grid arc = scene.Doc.Create.NewGrid(Arc.Create(XYZ.Zero, 20, from * Math.PI / 180, (from + step * (count - 1)) * Math.PI / 180, XYZ.BasisX, XYZ.BasisY));
            arc.Name = "A";
            if (clockwise) grids.Reverse();
            Selection.Answers.Enqueue(grids[0]);
            Selection.Answers.Enqueue(grids[count - 1]);

            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorOrderGrid(), f => StartNumber(f, "11")));

            Assert.Equal(Enumerable.Range(11, count).Select(n => n.ToString()), grids.Select(g => g.Name));
        }

        [Fact]
        public void ConvertGridMakesThePickedGridASubGridOfTheOneBefore()
        {
            GridScene scene = new GridScene("ConvertGrid.rvt");
            List<Grid> grids = Enumerable.Range(0, 3).Select(i => scene.AddGrid(new XYZ(10 * i, 0, 0), new XYZ(10 * i, 30, 0), (i + 1).ToString())).ToList();
            // The grid A across them makes them one group.
            scene.AddGrid(new XYZ(-5, 5, 0), new XYZ(25, 5, 0), "A");
            Selection.Answers.Enqueue(grids[1]);

            // 是否需要重排轴号? Yes, from 1 (the heads stay as they are).
            bool renumber = false;
            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorConvertGrid(), f => (!renumber && (renumber = Press(f, DialogResult.OK))) || StartNumber(f, "1")));

            Assert.True(grids[1].GetElementData<bool>(DataEnum.IsEvenOdd));
            Assert.Equal(new[] { "1", "1/1", "2" }, grids.Select(g => g.Name));
        }

        [Fact]
        public void ThreeDViewGridDrawsTheGridsOfTheChosenPlansAndTheHideCommandRemovesThem()
        {
            GridScene scene = new GridScene("ThreeDViewGrid.rvt");
            scene.AddGrid(new XYZ(0, 0, 0), new XYZ(0, 30, 0), "1");
            Func<List<ModelCurve>> drawn = () => scene.Doc.FilterElements<ModelCurve>().Where(c => c.GetElementData<string>(DataEnum.Signal) == "3DGrid").ToList();

            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorThreeDViewGrid(), f =>
            {
                if (!(f is ViewSelect)) return false;
                if (f.DialogResult == DialogResult.None) HostRun.Click(f, "btnConfirm");
                return true;
            }));

            // The grid at the elevation of each level of the new project's plans.
            List<Level> levels = scene.Doc.FilterElements<Level>();
            Assert.Equal(levels.Select(l => l.Elevation).OrderBy(z => z), drawn().Select(c => ((Line)c.GeometryCurve).GetEndPoint(0).Z).OrderBy(z => z));

            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorThreeDViewGridHide(), null));
            Assert.Empty(drawn());
        }
    }
}
