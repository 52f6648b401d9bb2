using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.RAWall;
using ZENTANOR.RAWall.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RAWall
{
    /// <summary>
    /// The curtain wall commands as the host runs them: the command opens its setup window, the
    /// window's creator runs on the host's next idle time with the picks queued, and the user
    /// closes the window when the picks run out.
    /// </summary>
    public class CurtainWallCommandTests : IDisposable
    {
        public CurtainWallCommandTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
            CWallSetupCache.Default = null;
            CGridLineSetupCache.Default = null;
        }

        /// <summary>A new project as the host opens it (the plan of its lower level open, its basic and curtain wall types), its upper level moved to 3000 mm.</summary>
        private static UIApplication OpenProject(string fileName, out Level first, out Level second)
        {
            UIApplication uiapp = HostRun.OpenNew(fileName);
            Document doc = uiapp.ActiveUIDocument.Document;
            first = doc.FilterElements<Level>().Single(l => l.Name == "标高 1");
            second = doc.FilterElements<Level>().Single(l => l.Name == "标高 2");
            second.Elevation = 3000.0.ConvertToAPI();
            return uiapp;
        }

        private static Wall AddWall(Document doc, WallType type, Level level, XYZ start, XYZ end)
        {
            using (Transaction t = new Transaction(doc, "wall"))
            {
                t.Start();
                Wall wall = Wall.Create(doc, Line.CreateBound(start, end), type.Id, level.Id, 3000.0.ConvertToAPI(), 0, false, false);
                t.Commit();
                return wall;
            }
        }

        /// <summary>
        /// Runs the command, lets the test set up the window it shows, then raises the host's idle
        /// time with the picks queued; the window is closed once they run out.
        /// </summary>
        private static void RunWindow<TForm>(IExternalCommand command, UIApplication uiapp, Action<TForm> setUp, params object[] picks) where TForm : Form
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, uiapp, out message));
            TForm form = HostRun.Shown<TForm>();
            setUp(form);
            foreach (object pick in picks) Selection.Answers.Enqueue(pick);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, () =>
            {
                Application.DoEvents();
                uiapp.RaiseIdling();
            });
            Assert.True(form.IsDisposed);
        }

        private static Wall[] CurtainWalls(Document doc)
        {
            return doc.FilterElements<Wall>().Where(w => w.WallType.Kind == WallKind.Curtain).ToArray();
        }

        [Fact]
        public void CurtainWallBuildsAWallOfACopiedCurtainTypeAlongTheDrawnLine()
        {
            Level first, second;
            UIApplication uiapp = OpenProject("CurtainWall.rvt", out first, out second);
            Document doc = uiapp.ActiveUIDocument.Document;

            RunWindow<CurtainWallSetupEx>(new ZentanorCurtainWall(), uiapp,
                form => HostRun.Find<RadioButton>(form, "chkLine").Checked = true,
                XYZ.Zero, new XYZ(10, 0, 0));

            Wall wall = CurtainWalls(doc).Single();
            Assert.StartsWith("幕墙_", wall.WallType.Name);
            Curve curve = ((LocationCurve)wall.Location).Curve;
            Assert.True(curve.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, 0, second.Elevation)));
            Assert.True(curve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(10, 0, second.Elevation)));
            Assert.Equal(first.Id, wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).AsElementId());
            Assert.Equal(second.Id, wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId());
            // The copy keeps the function of the template's curtain type.
            WallType template = doc.FilterElements<WallType>().Single(t => t.Name == "幕墙");
            Assert.Equal(template.get_Parameter(BuiltInParameter.FUNCTION_PARAM).AsInteger(), wall.WallType.get_Parameter(BuiltInParameter.FUNCTION_PARAM).AsInteger());
        }

        [Fact]
        public void WallCurtainFollowsThePickedWallShortenedByTheSideOffsetsAsAnExteriorType()
        {
            Level first, second;
            UIApplication uiapp = OpenProject("WallCurtain.rvt", out first, out second);
            Document doc = uiapp.ActiveUIDocument.Document;
            WallType basic = doc.FilterElements<WallType>().Single(t => t.Kind == WallKind.Basic);
            Wall host = AddWall(doc, basic, first, XYZ.Zero, new XYZ(3000.0.ConvertToAPI(), 0, 0));

            RunWindow<CurtainWallSetupEx>(new ZentanorWallCurtain(), uiapp, form =>
            {
                HostRun.Find<RadioButton>(form, "chkSingle").Checked = true;
                HostRun.Find<NumericTextBox>(form, "txtLeftOffset").Text = "500";
                HostRun.Find<NumericTextBox>(form, "txtRightOffset").Text = "300";
            }, new Reference(host));

            Wall wall = CurtainWalls(doc).Single();
            Curve curve = ((LocationCurve)wall.Location).Curve;
            Assert.Equal(500.0, Math.Round(curve.GetEndPoint(0).X.ConvertFromAPI(), 6));
            Assert.Equal(2700.0, Math.Round(curve.GetEndPoint(1).X.ConvertFromAPI(), 6));
            Assert.Equal(1, wall.WallType.get_Parameter(BuiltInParameter.FUNCTION_PARAM).AsInteger());
        }

        [Fact]
        public void CurtainGridLineAddsOffsetLinesBesideEachGridLineOfThePickedWall()
        {
            Level first, second;
            UIApplication uiapp = OpenProject("GridLine.rvt", out first, out second);
            Document doc = uiapp.ActiveUIDocument.Document;
            Wall curtain = AddWall(doc, doc.FilterElements<WallType>().Single(t => t.Kind == WallKind.Curtain), first, XYZ.Zero, new XYZ(10, 0, 0));
            using (Transaction t = new Transaction(doc, "grid"))
            {
                t.Start();
                curtain.CurtainGrid.AddGridLine(true, new XYZ(5, 0, 1000.0.ConvertToAPI()), false);
                curtain.CurtainGrid.AddGridLine(true, new XYZ(5, 0, 2000.0.ConvertToAPI()), false);
                t.Commit();
            }

            // Each line gets one line 100 mm toward (top) and one 200 mm away from (bottom) its
            // neighbour's side, measured upward from the lower line.
            RunWindow<GridLineSetup>(new ZentanorCurtainGridLine(), uiapp, form =>
            {
                HostRun.Find<NumericTextBox>(form, "txtTopWidth").Text = "100";
                HostRun.Find<NumericTextBox>(form, "txtBottomWidth").Text = "200";
            }, new Reference(curtain));

            double[] heights = curtain.CurtainGrid.GetUGridLineIds().Select(id => Math.Round(((CurtainGridLine)doc.GetElement(id)).FullCurve.GetEndPoint(0).Z.ConvertFromAPI(), 6)).OrderBy(z => z).ToArray();
            Assert.Equal(new[] { 800.0, 1000.0, 1100.0, 1800.0, 2000.0, 2100.0 }, heights);
        }

        [Fact]
        public void CurtainGridLineAddsLinesBesideTheGridOfTheCurtainTypeLayout()
        {
            Level first, second;
            UIApplication uiapp = OpenProject("LayoutGridLine.rvt", out first, out second);
            Document doc = uiapp.ActiveUIDocument.Document;
            // A curtain wall whose type has two horizontal grid lines (a fixed number).
            RunWindow<CurtainWallSetupEx>(new ZentanorCurtainWall(), uiapp, form =>
            {
                HostRun.Find<RadioButton>(form, "chkLine").Checked = true;
                ZENTANOR.DotNetDll.WinForms.MultiEditor editor = HostRun.Find<ZENTANOR.DotNetDll.WinForms.MultiEditor>(form, "editorPlanH");
                ((ComboBox)editor.GetEditorItem("布局").Control).SelectedIndex = 2;
                editor.GetEditorItem("数量").Value = 2;
            }, XYZ.Zero, new XYZ(10, 0, 0));
            Wall curtain = CurtainWalls(doc).Single();
            double[] layout = Heights(curtain);
            Assert.Equal(2, layout.Length);

            RunWindow<GridLineSetup>(new ZentanorCurtainGridLine(), uiapp, form =>
            {
                HostRun.Find<NumericTextBox>(form, "txtTopWidth").Text = "100";
                HostRun.Find<NumericTextBox>(form, "txtBottomWidth").Text = "200";
            }, new Reference(curtain));

            Assert.Equal(layout.SelectMany(h => new[] { Math.Round(h - 200, 6), h, Math.Round(h + 100, 6) }), Heights(curtain));
        }

        private static double[] Heights(Wall curtain)
        {
            return curtain.CurtainGrid.GetUGridLineIds().Select(id => Math.Round(((CurtainGridLine)curtain.Document.GetElement(id)).FullCurve.GetEndPoint(0).Z.ConvertFromAPI(), 6)).OrderBy(z => z).ToArray();
        }

        [Fact]
        public void CurtainGridLineSkipsALineWhoseOffsetPassesHalfTheGapToItsNeighbour()
        {
            Level first, second;
            UIApplication uiapp = OpenProject("GridLineGap.rvt", out first, out second);
            Document doc = uiapp.ActiveUIDocument.Document;
            Wall curtain = AddWall(doc, doc.FilterElements<WallType>().Single(t => t.Kind == WallKind.Curtain), first, XYZ.Zero, new XYZ(10, 0, 0));
            using (Transaction t = new Transaction(doc, "grid"))
            {
                t.Start();
                curtain.CurtainGrid.AddGridLine(true, new XYZ(5, 0, 1000.0.ConvertToAPI()), false);
                curtain.CurtainGrid.AddGridLine(true, new XYZ(5, 0, 1400.0.ConvertToAPI()), false);
                t.Commit();
            }

            // 300 mm below a line passes half of the 400 mm gap to the line below it, so only the
            // lower line, which has no line below it, gets its offset line.
            RunWindow<GridLineSetup>(new ZentanorCurtainGridLine(), uiapp,
                form =>
                {
                    HostRun.Find<NumericTextBox>(form, "txtTopWidth").Text = "";
                    HostRun.Find<NumericTextBox>(form, "txtBottomWidth").Text = "300";
                }, new Reference(curtain));

            double[] heights = curtain.CurtainGrid.GetUGridLineIds().Select(id => Math.Round(((CurtainGridLine)doc.GetElement(id)).FullCurve.GetEndPoint(0).Z.ConvertFromAPI(), 6)).OrderBy(z => z).ToArray();
            Assert.Equal(new[] { 700.0, 1000.0, 1400.0 }, heights);
        }

        [Fact]
        public void CurtainWallEditorSelectsTheFirstPickedCurtainWall()
        {
            Level first, second;
            UIApplication uiapp = OpenProject("Editor.rvt", out first, out second);
            Document doc = uiapp.ActiveUIDocument.Document;
            Wall basic = AddWall(doc, doc.FilterElements<WallType>().Single(t => t.Kind == WallKind.Basic), first, XYZ.Zero, new XYZ(10, 0, 0));
            Wall curtain = AddWall(doc, doc.FilterElements<WallType>().Single(t => t.Kind == WallKind.Curtain), first, new XYZ(0, 5, 0), new XYZ(10, 5, 0));
            Selection.Answers.Enqueue(new Reference(basic));
            Selection.Answers.Enqueue(new Reference(curtain));

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorCurtainWallEditor(), uiapp, out message));

            Assert.Equal(new[] { curtain.Id }, uiapp.ActiveUIDocument.Selection.Elements.Cast<Element>().Select(e => e.Id));
        }

        [Fact]
        public void AnotherCurtainCommandFailsWhileASetupWindowIsOpen()
        {
            Level first, second;
            UIApplication uiapp = OpenProject("OneAtATime.rvt", out first, out second);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorCurtainWall(), uiapp, out message));
            CurtainWallSetupEx form = HostRun.Shown<CurtainWallSetupEx>();
            try
            {
                Assert.Equal(Result.Failed, HostRun.Execute(new ZentanorWallCurtain(), uiapp, out message));
                Assert.Equal("一次只能执行一个命令", message);
                Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorCurtainWall(), uiapp, out message));
                Assert.Single(Application.OpenForms.OfType<CurtainWallSetupEx>());
            }
            finally
            {
                HostRun.Close(form);
            }
            Assert.Null(CWallSetupCache.Default);
        }
    }
}
