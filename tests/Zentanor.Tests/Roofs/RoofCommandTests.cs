using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using C1.Win.C1FlexGrid;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.Roof;
using ZENTANOR.Roof.FlashingList;
using ZENTANOR.Roof.RoofList;
using ZENTANOR.Roof.StairList;
using ZENTANOR.Roof.TigWindowsList;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.Roofs
{
    /// <summary>
    /// A new project as the host opens it, the plan of its first level open (its second level 4 m
    /// above), with a 20 x 10 ft outline of the template's 200 mm walls on the first level, as the
    /// roof commands find it; the roofs take the template's roof type.
    /// </summary>
    internal class RoofScene
    {
        public const double Mm = 1 / 304.8;

        public UIApplication UIApp;
        public Document Doc;
        public Level Level;
        public Level Top;
        public List<Wall> Walls = new List<Wall>();

        public RoofScene(string fileName)
        {
            UIApp = HostRun.OpenNew(fileName);
            Doc = UIApp.ActiveUIDocument.Document;
            Level = ((ViewPlan)UIApp.ActiveUIDocument.ActiveView).GenLevel;
            Top = Doc.FilterElements<Level>().Single(l => l.Name == "标高 2");
            new ExternalDataWrapper(UIApp);
            WallType wallType = Doc.FilterElements<WallType>().Single(t => t.Name == "常规 - 200mm");
            using (Transaction t = new Transaction(Doc, "walls"))
            {
                t.Start();
                XYZ[] corners = { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(20, 10, 0), new XYZ(0, 10, 0) };
                for (int i = 0; i < 4; i++)
                {
                    Walls.Add(Wall.Create(Doc, Line.CreateBound(corners[i], corners[(i + 1) % 4]), wallType.Id, Level.Id, 10, 0, false, false));
                }
                t.Commit();
            }
        }

        /// <summary>A generic model instance of the family (made when missing) at the point, of the volume.</summary>
        public FamilyInstance AddGenericModel(string familyName, XYZ point, double volume)
        {
            Family family = Doc.FilterElements<Family>().FirstOrDefault(f => f.Name == familyName)
                ?? Doc.AddElement(new Family { Name = familyName, FamilyCategory = Doc.Settings.Categories.get_Item(BuiltInCategory.OST_GenericModel) });
            FamilySymbol symbol = family.Symbols.Cast<FamilySymbol>().FirstOrDefault() ?? Doc.AddElement(new FamilySymbol(family) { Name = familyName });
            using (Transaction t = new Transaction(Doc, "instance"))
            {
                t.Start();
                FamilyInstance instance = Doc.Create.NewFamilyInstance(point, symbol, Level, StructuralType.NonStructural);
                instance.AddParameter(BuiltInParameter.HOST_VOLUME_COMPUTED, volume.ToString());
                t.Commit();
                return instance;
            }
        }

        /// <summary>
        /// Runs a command whose family dialog the user confirms once (the picks then place the
        /// instances until they run out) and cancels the next time; familyName and typeName, when
        /// given, are the library family and type chosen first.
        /// </summary>
        public void RunFamilyDialog<TForm>(IExternalCommand command, string familyName = null, string typeName = null) where TForm : Form
        {
            int shown = 0;
            string message;
            Result result = HostRun.ExecuteAnswering(command, UIApp, form =>
            {
                if (!(form is TForm)) return false;
                if (familyName != null && shown == 0) HostRun.Find<ZENTANOR.RevitBaseDll.UserControls.DBFamilyLoad>(form, "dbFamilyLoad1").FindFamily(familyName, typeName);
                HostRun.Find<Button>(form, ++shown == 1 ? "btnOK" : "btnCancel").PerformClick();
                return true;
            }, out message);
            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(2, shown);
        }

        /// <summary>
        /// A single-slope roof over the rectangle, as the host builds it: a plate 1 ft thick whose
        /// top rises by rise from its eave at y0 to y1, starting at z0; its faces share their edges.
        /// </summary>
        public FootPrintRoof AddSlopedRoof(double x0, double x1, double y0, double y1, double z0, double rise)
        {
            RoofType type = Doc.FilterElements<RoofType>().First();
            FootPrintRoof roof;
            using (Transaction t = new Transaction(Doc, "roof"))
            {
                t.Start();
                ModelCurveArray lines;
                CurveArray outline = new CurveArray();
                XYZ[] corners = { new XYZ(x0, y0, 0), new XYZ(x1, y0, 0), new XYZ(x1, y1, 0), new XYZ(x0, y1, 0) };
                for (int i = 0; i < 4; i++) outline.Append(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
                roof = Doc.Create.NewFootPrintRoof(outline, Level, type, out lines);
                t.Commit();
            }
            XYZ a = new XYZ(x0, y0, z0), b = new XYZ(x1, y0, z0), c = new XYZ(x1, y1, z0 + rise), d = new XYZ(x0, y1, z0 + rise);
            XYZ down = new XYZ(0, 0, -1);
            XYZ a1 = a + down, b1 = b + down, c1 = c + down, d1 = d + down;
            Dictionary<string, Edge> edges = new Dictionary<string, Edge>();
            Func<XYZ, XYZ, Edge> edge = (p, q) =>
            {
                string key = string.Join("|", new[] { p.ToString(), q.ToString() }.OrderBy(k => k));
                Edge e;
                if (!edges.TryGetValue(key, out e)) edges[key] = e = new Edge(Line.CreateBound(p, q));
                return e;
            };
            Func<XYZ, XYZ, XYZ, XYZ, PlanarFace> face = (o, u, w, z) =>
            {
                EdgeArray loop = new EdgeArray();
                foreach (var pair in new[] { new[] { o, u }, new[] { u, z }, new[] { z, w }, new[] { w, o } }) loop.Append(edge(pair[0], pair[1]));
                EdgeArrayArray loops = new EdgeArrayArray();
                loops.Append(loop);
                return new PlanarFace(o, u - o, w - o, loops);
            };
            roof.AddGeometry(new Solid(new[]
            {
                face(a, b, d, c), face(a1, d1, b1, c1), face(a1, b1, a, b), face(d1, d, c1, c), face(a1, a, d1, d), face(b1, c1, b, c),
            }));
            return roof;
        }

        /// <summary>Runs a list command and reads its grid before the user closes it.</summary>
        public void ShowList<TForm>(IExternalCommand command, Action<C1FlexGrid> look) where TForm : Form
        {
            bool seen = false;
            string message;
            Result result = HostRun.ExecuteAnswering(command, UIApp, form =>
            {
                if (!(form is TForm)) return false;
                if (!seen)
                {
                    seen = true;
                    look(HostRun.Find<C1FlexGrid>(form, "dgvView"));
                }
                form.Close();
                return true;
            }, out message);
            Assert.Equal(Result.Succeeded, result);
            Assert.True(seen);
        }

        /// <summary>
        /// Runs a roof setup: the user ticks walls as the outline's source, boxes the four walls
        /// once, then closes the setup.
        /// </summary>
        public RoofBase RunRoofSetup<TForm>(IExternalCommand command, Action<TForm> setUp = null) where TForm : Form
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, UIApp, out message));
            TForm form = HostRun.Shown<TForm>();
            HostRun.Find<CheckBox>(form, "chkWall").Checked = true;
            if (setUp != null) setUp(form);
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(new PickedBox(new XYZ(-1, -1, 0), new XYZ(21, 11, 0)));
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, () => UIApp.RaiseIdling());
            Assert.True(form.IsDisposed);
            return Doc.FilterElements<RoofBase>().Single();
        }

        /// <summary>The slopes of the footprint roof's sketch lines, keyed by the line's middle point.</summary>
        public static Dictionary<string, double> Slopes(FootPrintRoof roof, ModelCurveArray lines)
        {
            return lines.Cast<ModelCurve>().Where(roof.get_DefinesSlope)
                .ToDictionary(c => Math.Round(c.GeometryCurve.Evaluate(0.5, true).X, 3) + "," + Math.Round(c.GeometryCurve.Evaluate(0.5, true).Y, 3), c => roof.get_SlopeAngle(c));
        }
    }

    /// <summary>
    /// The roof commands as the host runs them, on the four-wall plan.
    /// </summary>
    public class RoofCommandTests : IDisposable
    {
        public RoofCommandTests()
        {
            FamilyLibraryTests.Reset();
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
            FamilyLibraryTests.Reset();
        }

        [Fact]
        public void FlashingListCountsTheCanopiesOfEachFamilyAndVolume()
        {
            RoofScene scene = new RoofScene("FlashingList.rvt");
            scene.AddGenericModel("钢雨蓬", new XYZ(0, -3, 0), 1.5);
            scene.AddGenericModel("钢雨蓬", new XYZ(10, -3, 0), 1.5);
            scene.AddGenericModel("坡道", new XYZ(5, -3, 0), 4);

            scene.ShowList<FlashingListCreat>(new ZentanorFlashingListCreat(), grid =>
            {
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("钢雨蓬", grid[1, 1]);
                Assert.Equal("2", grid[1, 3].ToString());
                Assert.Equal(3.0, Convert.ToDouble(grid[1, 4]));
            });
        }

        [Fact]
        public void StairListNamesEachStepBySides()
        {
            RoofScene scene = new RoofScene("StairList.rvt");
            scene.AddGenericModel("二面台阶", new XYZ(0, -3, 0), 2);
            scene.AddGenericModel("台阶-自定义", new XYZ(5, -3, 0), 2);

            scene.ShowList<StairListCreat>(new ZentanorStairListCreat(), grid =>
            {
                Assert.Equal(new object[] { "二面台阶", "三面台阶" }, new[] { grid[1, 1], grid[2, 1] });
            });
        }
        [Fact]
        public void PlanRoofCoversTheBoxedWallsOutToTheEaves()
        {
            RoofScene scene = new RoofScene("PlanRoof.rvt");

            FootPrintRoof roof = Assert.IsType<FootPrintRoof>(scene.RunRoofSetup<PlanRoofSetup>(new ZentanorPlanRoof()));

            Assert.Equal("常规屋顶 160 mm", roof.RoofType.Name);
            Assert.Equal(scene.Level.Id, roof.LevelId);
            // The outer faces of the walls, 100 mm out, and the 500 mm eaves beyond.
            BoundingBoxXYZ box = roof.get_BoundingBox(null);
            Assert.Equal(-600 * RoofScene.Mm, box.Min.X, 6);
            Assert.Equal(20 + 600 * RoofScene.Mm, box.Max.X, 6);
        }

        [Fact]
        public void PlanRoofCoversTheBoxedBeamsWhenBeamsAreTheSource()
        {
            RoofScene scene = new RoofScene("PlanRoofBeams.rvt");
            FamilySymbol symbol = scene.Doc.FilterElements<FamilySymbol>().Single(s => s.Family.Name == "混凝土 - 矩形梁");
            using (Transaction t = new Transaction(scene.Doc, "beams"))
            {
                t.Start();
                XYZ[] corners = { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(20, 10, 0), new XYZ(0, 10, 0) };
                for (int i = 0; i < 4; i++) scene.Doc.Create.NewFamilyInstance(Line.CreateBound(corners[i], corners[(i + 1) % 4]), symbol, scene.Level, StructuralType.Beam);
                t.Commit();
            }

            // Beams ticked in place of walls.
            FootPrintRoof roof = Assert.IsType<FootPrintRoof>(scene.RunRoofSetup<PlanRoofSetup>(new ZentanorPlanRoof(), form =>
            {
                HostRun.Find<CheckBox>(form, "chkBeam").Checked = true;
                HostRun.Find<CheckBox>(form, "chkWall").Checked = false;
            }));

            BoundingBoxXYZ box = roof.get_BoundingBox(null);
            Assert.True(box.Min.X < 0 && box.Max.X > 20);
        }

        [Fact]
        public void SingleSlopeRoofSlopesTheEdgeOnOneSideOfTheSlopeLine()
        {
            RoofScene scene = new RoofScene("SglRoof.rvt");

            FootPrintRoof roof = Assert.IsType<FootPrintRoof>(scene.RunRoofSetup<SglSlopeRoofSetup>(new ZentanorSglSlopeRoof()));

            Assert.Equal(Math.Tan(30 * Math.PI / 180), roof.get_SlopeAngle(roof.GetProfiles().Single().Cast<ModelCurve>().Single(roof.get_DefinesSlope)), 6);
        }
        [Fact]
        public void FourSlopeRoofSlopesEveryEdgeAtTheFormsAngle()
        {
            RoofScene scene = new RoofScene("FourRoof.rvt");

            FootPrintRoof roof = Assert.IsType<FootPrintRoof>(scene.RunRoofSetup<FourSlopeRoofSetup>(new ZentanorFourSlopeRoof()));

            Assert.Equal("四坡屋顶 160 mm", roof.RoofType.Name);
            List<ModelCurve> lines = roof.GetProfiles().Single().Cast<ModelCurve>().Where(roof.get_DefinesSlope).ToList();
            Assert.Equal(4, lines.Count);
            // The form's 30 degrees, as rise over run.
            Assert.All(lines, l => Assert.Equal(Math.Tan(30 * Math.PI / 180), roof.get_SlopeAngle(l), 6));
        }

        [Fact]
        public void FourSlopeRoofGivesItsTwoEndsTheirOwnSlopes()
        {
            RoofScene scene = new RoofScene("FourRoofEnds.rvt");

            FootPrintRoof roof;
            try
            {
                roof = Assert.IsType<FootPrintRoof>(scene.RunRoofSetup<FourSlopeRoofSetup>(new ZentanorFourSlopeRoof(), form =>
                {
                    HostRun.Find<ComboBox>(form, "drpSlope1").Text = "20";
                    HostRun.Find<ComboBox>(form, "drpSlope2").Text = "40";
                }));
            }
            finally
            {
                // The next run opens with the form's own slopes, not these.
                ConfigSupport.Default.Remove(typeof(FourSlopeRoofSetup).FullName);
            }

            // The ends run along Y: the one at the low X takes the first slope, the other the second.
            List<ModelCurve> ends = roof.GetProfiles().Single().Cast<ModelCurve>()
                .Where(l => Math.Abs(((Line)l.GeometryCurve).Direction.X) < 1e-9)
                .OrderBy(l => l.GeometryCurve.Evaluate(0.5, true).X).ToList();
            Assert.Equal(Math.Tan(20 * Math.PI / 180), roof.get_SlopeAngle(ends[0]), 6);
            Assert.Equal(Math.Tan(40 * Math.PI / 180), roof.get_SlopeAngle(ends[1]), 6);
        }

        [Fact]
        public void MultiSlopeRoofGivesEveryEdgeTheOneSlope()
        {
            RoofScene scene = new RoofScene("MultRoof.rvt");

            FootPrintRoof roof = Assert.IsType<FootPrintRoof>(scene.RunRoofSetup<MultSlopeRoofSetup>(new ZentanorMultSlopeRoof()));

            List<ModelCurve> lines = roof.GetProfiles().Single().Cast<ModelCurve>().ToList();
            Assert.All(lines, l => Assert.True(roof.get_DefinesSlope(l)));
            Assert.Single(lines.Select(l => Math.Round(roof.get_SlopeAngle(l), 6)).Distinct());
        }

        [Fact]
        public void ArcRoofExtrudesAnArchAcrossTheRectangle()
        {
            RoofScene scene = new RoofScene("ArcRoof.rvt");

            ExtrusionRoof roof = Assert.IsType<ExtrusionRoof>(scene.RunRoofSetup<ArcSlopeRoofSetup>(new ZentanorArcSlopeRoof()));

            Arc arch = Assert.IsType<Arc>(roof.GetProfile().Cast<ModelCurve>().Single().GeometryCurve);
            // The span along X over the walls' outer faces and the 500 mm eaves.
            Assert.Equal(20 + 1200 * RoofScene.Mm, arch.GetEndPoint(0).DistanceTo(arch.GetEndPoint(1)), 6);
        }

        [Fact]
        public void RoofListGroupsRoofsOfOneTypeLevelAndVolume()
        {
            RoofScene scene = new RoofScene("RoofList.rvt");
            RoofType type = scene.Doc.FilterElements<RoofType>().First();
            using (Transaction t = new Transaction(scene.Doc, "roofs"))
            {
                t.Start();
                foreach (double x in new[] { 0.0, 30.0, 60.0 })
                {
                    ModelCurveArray lines;
                    CurveArray outline = new CurveArray();
                    XYZ[] corners = { new XYZ(x, 0, 0), new XYZ(x + 10, 0, 0), new XYZ(x + 10, x < 50 ? 10 : 20, 0), new XYZ(x, x < 50 ? 10 : 20, 0) };
                    for (int i = 0; i < 4; i++) outline.Append(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
                    scene.Doc.Create.NewFootPrintRoof(outline, scene.Level, type, out lines);
                }
                t.Commit();
            }

            scene.ShowList<RoofListCreat>(new ZentanorRoofListCreat(), grid =>
            {
                Assert.Equal(3, grid.Rows.Count);
                // 10 x 10 ft (9.29 m²) by the type's 125 mm, as the host computes it.
                Assert.Equal(new object[] { 1, "标高 1", "常规", "1.16", 2, 2.32 }, Enumerable.Range(0, 6).Select(c => grid[1, c]));
                Assert.Equal(1, grid[2, 4]);
            });
        }

        [Fact]
        public void RoofListMakesNoScheduleWhenTheRoofParametersCannotBeWritten()
        {
            RoofScene scene = new RoofScene("RoofListFailed.rvt");
            // The roof carries a whole number 编号 of the user's own, which takes no text.
            scene.AddSlopedRoof(0, 10, 0, 10, 0, 1).AddParameter("编号", 7);

            bool clicked = false;
            string message;
            HostRun.ExecuteAnswering(new ZentanorRoofListCreat(), scene.UIApp, f =>
            {
                if (!(f is RoofListCreat)) return false;
                if (clicked) f.Close(); else HostRun.Click(f, "btnSchedule");
                clicked = true;
                return true;
            }, out message);

            Assert.True(clicked);
            Assert.DoesNotContain(scene.Doc.FilterElements<ViewSchedule>(), v => v.Name == "屋顶工程量统计明细表");
        }
        [Fact]
        public void TigWindowsListGroupsTheDormerRoofs()
        {
            RoofScene scene = new RoofScene("TigWindowsList.rvt");
            RoofType dormer = scene.Doc.AddElement(new RoofType { Name = "老虎窗-双坡" });
            using (Transaction t = new Transaction(scene.Doc, "dormers"))
            {
                t.Start();
                foreach (double x in new[] { 0.0, 10.0 })
                {
                    ModelCurveArray lines;
                    CurveArray outline = new CurveArray();
                    XYZ[] corners = { new XYZ(x, 0, 0), new XYZ(x + 4, 0, 0), new XYZ(x + 4, 4, 0), new XYZ(x, 4, 0) };
                    for (int i = 0; i < 4; i++) outline.Append(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
                    FootPrintRoof roof = scene.Doc.Create.NewFootPrintRoof(outline, scene.Level, dormer, out lines);
                    roof.SetElementData<string>(DataEnum.老虎窗墙体积, "0.5");
                }
                t.Commit();
            }

            scene.ShowList<TigWindowsListCreat>(new ZentanorTigWindowsListCreat(), grid =>
            {
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new object[] { "标高 1", "老虎窗" }, new[] { grid[2, 1], grid[2, 2] });
                // The dormer type has no thickness, so the roof adds no volume to its wall's.
                Assert.Equal(0.5, Convert.ToDouble(grid[2, 5]));
                Assert.Equal("2", grid[2, 6].ToString());
            });
        }

        [Fact]
        public void TiaoYanListComputesTheGutterVolumeFromItsProfile()
        {
            RoofScene scene = new RoofScene("TiaoYanList.rvt");
            Family profileFamily = scene.Doc.AddElement(new Family { Name = "挑檐1" });
            FamilySymbol profile = scene.Doc.AddElement(new FamilySymbol(profileFamily) { Name = "挑檐" });
            foreach (var p in new[] { new KeyValuePair<string, string>("h", "100"), new KeyValuePair<string, string>("l", "200"), new KeyValuePair<string, string>("b", "50") })
            {
                profile.AddParameter(p.Key, p.Value);
            }
            profile.AddParameter("a", 0.0);
            Autodesk.Revit.DB.Architecture.GutterType gutterType = scene.Doc.AddElement(new Autodesk.Revit.DB.Architecture.GutterType { Name = "挑檐" });
            gutterType.AddParameter((BuiltInParameter)(-1012836), profile.Id);
            using (Transaction t = new Transaction(scene.Doc, "gutter"))
            {
                t.Start();
                var gutter = scene.Doc.Create.NewGutter(gutterType, new ReferenceArray());
                gutter.AddParameter(BuiltInParameter.CURVE_ELEM_LENGTH, 10000 / 304.8);
                gutter.SetElementData<string>(DataEnum.位置, "1F");
                t.Commit();
            }

            scene.ShowList<ZENTANOR.Roof.TiaoYanList.TiaoYanListCreat>(new ZentanorTiaoYanListCreat(), grid =>
            {
                Assert.Equal(new object[] { "1F", "挑檐1" }, new[] { grid[1, 1], grid[1, 2] });
                // (100 x 200 + 50 x 200 x cos 0 / 2) mm² over 10 m.
                Assert.Equal(0.25, Convert.ToDouble(grid[1, 3]));
            });
        }
        [Fact]
        public void StairsCreatPlacesTheLibraryStepAtEachPickedPoint()
        {
            RoofScene scene = new RoofScene("Stairs.rvt");
            Selection.Answers.Enqueue(new XYZ(5, -3, 0));
            Selection.Answers.Enqueue(new XYZ(15, -3, 0));

            // The shipped library's first step family.
            scene.RunFamilyDialog<ZENTANOR.Roof.Steps.Stairs1>(new ZentanorStairsCreat());

            List<FamilyInstance> steps = scene.Doc.FilterElements<FamilyInstance>().ToList();
            Assert.Equal(2, steps.Count);
            Assert.All(steps, s => Assert.Equal("二面台阶", s.Symbol.Family.Name));
            Assert.All(steps, s => Assert.Equal("step", s.GetElementData<string>(DataEnum.Step)));
            Assert.Equal(new[] { 5.0, 15.0 }, steps.Select(i => ((LocationPoint)i.Location).Point.X));
        }

        [Fact]
        public void StepCreatPlacesTheLibraryRampAndTagsIt()
        {
            RoofScene scene = new RoofScene("Step.rvt");
            Selection.Answers.Enqueue(new XYZ(5, -3, 0));

            scene.RunFamilyDialog<ZENTANOR.Roof.Steps.Step1>(new ZentanorStepCreat(), "坡道", "b1200");

            FamilyInstance ramp = scene.Doc.FilterElements<FamilyInstance>().Single();
            Assert.Equal("坡道", ramp.Symbol.Family.Name);
            Assert.Equal("ramp", ramp.GetElementData<string>(DataEnum.TAG));
        }
        [Fact]
        public void TigWindowCreatPlacesTheLibraryDormerOnThePickedSlope()
        {
            RoofScene scene = new RoofScene("TigWindow.rvt");
            RoofBase roof = scene.RunRoofSetup<SglSlopeRoofSetup>(new ZentanorSglSlopeRoof());
            // A point on the 30 degree slope, 160 mm thick, that rises from the eave 600 mm out of y = 0.
            Selection.Answers.Enqueue(new Reference(roof, new XYZ(10, 5, 160 * RoofScene.Mm / Math.Cos(Math.PI / 6) + Math.Tan(Math.PI / 6) * (5 + 600 * RoofScene.Mm)), null));
            Selection.Answers.Enqueue(new XYZ(10, 5, 5));

            scene.RunFamilyDialog<ZENTANOR.Roof.TigWindows.TigWindow1>(new ZentanorTigWindowCreat());

            FamilyInstance dormer = scene.Doc.FilterElements<FamilyInstance>().Single(i => i.GetElementData<string>(DataEnum.plateFormType) == "tigWindows");
            // The type made for the slope of the picked face.
            Assert.Equal(30, dormer.Symbol.GetParameterDouble("屋顶坡度"), 6);
        }

        [Fact]
        public void LightBarPlacesAStripOnTheRoofAtThePickedPoint()
        {
            RoofScene scene = new RoofScene("LightBar.rvt");
            FootPrintRoof roof = scene.AddSlopedRoof(0, 20, 0, 10, 10, 5);
            XYZ point = new XYZ(10, 5, 12.5);
            Selection.Answers.Enqueue(new Reference(roof, point, null));

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorLightBarSetUp(), scene.UIApp, out message));
            Form form = HostRun.Shown<ZENTANOR.Roof.LightBars.LightBarSetUp>();
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, () => scene.UIApp.RaiseIdling());

            FamilyInstance strip = scene.Doc.FilterElements<FamilyInstance>().Single(i => i.Host == roof);
            Assert.Equal("采光带", strip.Symbol.Family.Name);
            Assert.True(((LocationPoint)strip.Location).Point.IsAlmostEqualTo(point));
        }
        [Fact]
        public void GutterOnTheSlopedRoofsEaveIsListedWithItsVolumeAndStorey()
        {
            RoofScene scene = new RoofScene("Gutter.rvt");
            // A plinth (勒脚) on the front wall, boxed.
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZENTANOR.RevitWall.ZentanorWallPlinthAdorn(), scene.UIApp, out message));
            Form adorn = HostRun.Shown<ZENTANOR.RevitWall.WallAdorn.WallAdornForm>();
            Selection.Answers.Enqueue(new List<Element> { scene.Walls[0] });
            HostRun.Find<RadioButton>(adorn, "radArea").Checked = true;
            Selection.Prompt = (prompt, type) => { adorn.Close(); return null; };
            HostRun.Answering(f => false, () => scene.UIApp.RaiseIdling());
            Assert.Single(scene.Doc.FilterElements<WallSweep>());
            RoofBase roof = scene.RunRoofSetup<SglSlopeRoofSetup>(new ZentanorSglSlopeRoof());
            // The roof, then a point on its eave's top edge, as the host's pick gives them.
            BoundingBoxXYZ box = roof.get_BoundingBox(null);
            Selection.Answers.Enqueue(roof);
            Selection.Answers.Enqueue(new Reference(roof, new XYZ(10, box.Min.Y, 160 * RoofScene.Mm / Math.Cos(Math.PI / 6)), null));

            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorGutterSetup(), scene.UIApp, out message));
            Form form = HostRun.Shown<GutterSetup>();
            HostRun.Find<ComboBox>(form, "cmbHeight").Text = "100";
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, () => scene.UIApp.RaiseIdling());

            scene.ShowList<ZENTANOR.Roof.TiaoYanList.TiaoYanListCreat>(new ZentanorTiaoYanListCreat(), grid =>
            {
                // The plinth's row first (its type read by the wall sweep profile's number), then the gutter's.
                Assert.Equal(new object[] { "檐沟", "标高 1", "檐口1" }, new[] { grid[1, 2], grid[2, 1], grid[2, 2] });
                // h 100 and l 100 mm, b the roof's 160 mm over cos 30 degrees (185 mm), a 75 degrees, along
                // the eave's 7296 mm: (100 x 100 + 185 x 100 x cos 75° / 2) mm² by it.
                Assert.Equal(0.09, Convert.ToDouble(grid[2, 3]));
            });
        }
        [Fact]
        public void FootPrintFilterTakesOnlyTheTickedSources()
        {
            RoofScene scene = new RoofScene("Filter.rvt");
            Grid grid = scene.Doc.Create.NewGrid(Line.CreateBound(new XYZ(0, -5, 0), new XYZ(0, 15, 0)));
            FamilyInstance canopy = scene.AddGenericModel("钢雨蓬", new XYZ(0, -3, 0), 1);
            var walls = new RoofFootPrintFilter(scene.Doc, ZENTANOR.Roof.Service.RoofCreateTypes.Wall);
            var wallsAndGrids = new RoofFootPrintFilter(scene.Doc, ZENTANOR.Roof.Service.RoofCreateTypes.Wall | ZENTANOR.Roof.Service.RoofCreateTypes.Grid);

            Assert.True(walls.AllowElement(scene.Walls[0]));
            Assert.False(walls.AllowElement(grid));
            Assert.True(wallsAndGrids.AllowElement(grid));
            Assert.True(wallsAndGrids.AllowReference(new Reference(scene.Walls[1]), null));
            Assert.False(wallsAndGrids.AllowElement(canopy));
            Assert.False(wallsAndGrids.AllowReference(null, null));
        }
    }
}
