using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitDimension;
using ZENTANOR.RevitDimension.SplitCombin;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.RevitBeam;

namespace Zentanor.Tests.RevitDimension
{
    /// <summary>
    /// The dimension split as the host runs it, on a plan with a dimension between two lines.
    /// </summary>
    public class DimensionCommandTests : IDisposable
    {
        public DimensionCommandTests()
        {
            Selection.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
        }

        /// <summary>A plan of 1F with a dimension from the line at x 0 to the line at x 10.</summary>
        private static Dimension Plan(UIApplication uiapp)
        {
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            ViewPlan plan = doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan, GenLevel = level });
            uiapp.ActiveUIDocument.ActiveView = plan;
            ReferenceArray references = new ReferenceArray();
            foreach (double x in new[] { 0.0, 10.0 })
            {
                references.Append(new Reference(doc.Create.NewModelCurve(Line.CreateBound(new XYZ(x, -1, 0), new XYZ(x, 1, 0)), null)));
            }
            DimensionType type = doc.AddElement(new DimensionType { Name = "线性尺寸标注样式" });
            return doc.Create.NewDimension(plan, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)), references, type);
        }

        /// <summary>
        /// Runs the split command: the form raises the split on the host's Idling, the user picks
        /// the dimension and then the points; once the points run out the user closes the form.
        /// </summary>
        private static void RunSplit(UIApplication uiapp, Action<SplitForm> setUp)
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSplitForm(), uiapp, out message));
            SplitForm form = HostRun.Shown<SplitForm>();
            setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, () => uiapp.RaiseIdling());
            Assert.True(form.IsDisposed);
        }

        private static double[] SegmentValues(Document doc)
        {
            Dimension dim = doc.FilterElements<Dimension>().Single();
            return dim.Segments.Cast<DimensionSegment>().Select(s => Math.Round(s.Value.Value, 6)).ToArray();
        }

        [Fact]
        public void SplitBreaksTheDimensionAtThePickedPoint()
        {
            UIApplication uiapp = HostRun.Open("Split.rvt");
            Dimension dim = Plan(uiapp);
            DimensionType type = dim.DimensionType;
            Selection.Answers.Enqueue(new Reference(dim, new XYZ(5, 0, 0), null));
            Selection.Answers.Enqueue(new XYZ(4, 2, 0));

            RunSplit(uiapp, form => HostRun.Find<RadioButton>(form, "rdoPick").Checked = true);

            Assert.Equal(new[] { 4.0, 6.0 }, SegmentValues(uiapp.ActiveUIDocument.Document));
            Assert.Equal(type.Id, uiapp.ActiveUIDocument.Document.FilterElements<Dimension>().Single().DimensionType.Id);
        }

        [Fact]
        public void SplitIntoPartsTakesTenPartsForACountBelowTwo()
        {
            UIApplication uiapp = HostRun.Open("SplitParts.rvt");
            Dimension dim = Plan(uiapp);
            Selection.Answers.Enqueue(new Reference(dim, new XYZ(5, 0, 0), null));

            RunSplit(uiapp, form =>
            {
                HostRun.Find<RadioButton>(form, "rdoPart").Checked = true;
                HostRun.Find<TextBox>(form, "txtPart").Text = "1";
            });

            Assert.Equal(Enumerable.Repeat(1.0, 10), SegmentValues(uiapp.ActiveUIDocument.Document));
        }
            /// <summary>
        /// A new project's plan with two 30 ft walls along X at y 0 and 20 (along Y at x 0 and 20
        /// with alongY), each with a door at 10 and a window at 20 of the template, the window's
        /// sill 900 mm up, grids on their lines and across at 0 and 30; with section, a section
        /// across them looking along +Y is on show.
        /// </summary>
        private static UIApplication Walls(string fileName, out List<Wall> walls, out List<Grid> grids, bool section = false, bool alongY = false)
        {
            UIApplication uiapp = HostRun.OpenNew(fileName);
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = ((ViewPlan)uiapp.ActiveUIDocument.ActiveView).GenLevel;
            Func<BuiltInCategory, FamilySymbol> symbol = c => doc.FilterElements<FamilySymbol>().First(s => s.Category.Id.IntegerValue == (int)c);
            Func<double, double, XYZ> at = (x, y) => alongY ? new XYZ(y, x, 0) : new XYZ(x, y, 0);
            walls = new List<Wall>();
            grids = new List<Grid>();
            using (Transaction t = new Transaction(doc, "scene"))
            {
                t.Start();
                foreach (double y in new[] { 0.0, 20.0 })
                {
                    Wall wall = Wall.Create(doc, Line.CreateBound(at(0, y), at(30, y)), doc.FilterElements<WallType>().First(w => w.Kind == WallKind.Basic).Id, level.Id, 10, 0, false, false);
                    walls.Add(wall);
                    doc.Create.NewFamilyInstance(at(10, y), symbol(BuiltInCategory.OST_Doors), wall, level, StructuralType.NonStructural);
                    doc.Create.NewFamilyInstance(at(20, y), symbol(BuiltInCategory.OST_Windows), wall, level, StructuralType.NonStructural)
                        .get_Parameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM).Set(900 / 304.8);
                    grids.Add(doc.Create.NewGrid(Line.CreateBound(at(-10, y), at(40, y))));
                }
                foreach (double x in new[] { 0.0, 30.0 }) grids.Add(doc.Create.NewGrid(Line.CreateBound(at(x, -10), at(x, 30))));
                if (section)
                {
                    Transform transform = Transform.Identity;
                    transform.Origin = new XYZ(15, -10, 0);
                    transform.BasisY = XYZ.BasisZ;
                    transform.BasisZ = -XYZ.BasisY;
                    BoundingBoxXYZ box = new BoundingBoxXYZ { Min = new XYZ(-20, -5, -5), Max = new XYZ(20, 30, 5), Transform = transform };
                    uiapp.ActiveUIDocument.ActiveView = ViewSection.CreateSection(doc, doc.FilterElements<ViewFamilyType>().First(v => v.ViewFamily == ViewFamily.Section).Id, box);
                }
                t.Commit();
            }
            return uiapp;
        }

        /// <summary>Runs the command as the host does, answering its picks; the dimensions it made, each as its values in mm.</summary>
        private static string[] Dimensions(UIApplication uiapp, IExternalCommand command, params object[] answers)
        {
            foreach (object answer in answers) Selection.Answers.Enqueue(answer);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, uiapp, out message));
            Assert.Empty(Selection.Answers);
            return Values(uiapp.ActiveUIDocument.Document);
        }

        private static string[] Values(Document doc)
        {
            return doc.FilterElements<Dimension>().Select(d => d.NumberOfSegments == 0 ? Math.Round(d.Value.Value * 304.8).ToString()
                : string.Join(",", d.Segments.Cast<DimensionSegment>().Select(s => Math.Round(s.Value.Value * 304.8)))).ToArray();
        }

        private const string DoorAndWindow = "2673,750,2223,900,2598";

        [Fact]
        public void InnerWallDimensionMeasuresTheDoorsAndWindowsOfEachPickedWallBetweenItsGrids()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("InDimension.rvt", out walls, out grids);
            Assert.Equal(new[] { DoorAndWindow, DoorAndWindow }, Dimensions(uiapp, new ZentanorInDimension(), walls.Cast<object>().ToList(), new XYZ(15, -5, 0)));
        }

        [Fact]
        public void OuterDimensionMeasuresTheDoorsAndWindowsOfTheOuterWalls()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("OutDimension.rvt", out walls, out grids);
            Assert.Equal(new[] { DoorAndWindow, DoorAndWindow }, Dimensions(uiapp, new ZentanorOutDimension(), walls.Cast<object>().ToList(), new XYZ(15, -5, 0)));
        }

        [Fact]
        public void InnerAndOuterDimensionsMeasureTheDoorsAndWindowsOfWallsAlongY()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("InDimensionY.rvt", out walls, out grids, alongY: true);
            Assert.Equal(new[] { DoorAndWindow, DoorAndWindow }, Dimensions(uiapp, new ZentanorInDimension(), walls.Cast<object>().ToList(), new XYZ(-5, 15, 0)));
            uiapp = Walls("OutDimensionY.rvt", out walls, out grids, alongY: true);
            Assert.Equal(new[] { DoorAndWindow, DoorAndWindow }, Dimensions(uiapp, new ZentanorOutDimension(), walls.Cast<object>().ToList(), new XYZ(-5, 15, 0)));
        }

        [Fact]
        public void EpibolyDimensionMeasuresTheOuterFacesOfTwoParallelWallsAtBothGridEnds()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("EpibolyDimension.rvt", out walls, out grids);
            Assert.Equal(new[] { "6296", "100,6096,100", "6296", "100,6096,100" }, Dimensions(uiapp, new ZentanorEpibolyDimension(), new Reference(walls[0]), new Reference(walls[1])));
        }

        [Fact]
        public void RandomPointDimensionMeasuresBetweenThePickedPoints()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("RandomDimension.rvt", out walls, out grids);
            Assert.Equal(new[] { "3048" }, Dimensions(uiapp, new ZentanorRandomPointDimension(), new XYZ(0, -5, 0), new XYZ(10, -5, 0), new XYZ(5, -8, 0)));
        }

        [Fact]
        public void CenterAndThicknessDimensionsMeasureTheWallsThePickedLineCrosses()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("CenterDimension.rvt", out walls, out grids);
            Assert.Equal(new[] { "6096" }, Dimensions(uiapp, new ZentanorCenterDimension(), new XYZ(5, -5, 0), new XYZ(5, 25, 0), new XYZ(8, 10, 0)));
            uiapp = Walls("ThicknessDimension.rvt", out walls, out grids);
            Assert.Equal(new[] { "100,100", "100,100" }, Dimensions(uiapp, new ZentanorThicknessDimension(), new XYZ(5, -5, 0), new XYZ(5, 25, 0)));
        }

        [Fact]
        public void ThicknessDimensionGoesOnWhenThePickedLineAlsoCrossesACurvedWall()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("ThicknessCurved.rvt", out walls, out grids);
            Document doc = uiapp.ActiveUIDocument.Document;
            using (Transaction t = new Transaction(doc, "curved wall"))
            {
                t.Start();
                // Between the two, a half circle about (5, 10) that the picked line crosses at y 15.
                Wall.Create(doc, Arc.Create(new XYZ(5, 10, 0), 5, 0, Math.PI, XYZ.BasisX, XYZ.BasisY), walls[0].WallType.Id, walls[0].LevelId, 10, 0, false, false);
                t.Commit();
            }
            Selection.Answers.Enqueue(new XYZ(5, -5, 0));
            Selection.Answers.Enqueue(new XYZ(5, 25, 0));
            string message;
            // An error form the command shows is closed, as a user would.
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorThicknessDimension(), uiapp, f => { f.Close(); return true; }, out message));
            // The straight walls as without the curved one, which gets a dimension of its own.
            string[] values = Values(doc);
            Assert.Equal(new[] { "100,100", "100,100" }, values.Take(2));
            Assert.Equal(3, values.Length);
        }

        [Fact]
        public void SectionDimensionsMeasureGridsAndLevelsInASectionOnly()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("SectionInPlan.rvt", out walls, out grids);
            TaskDialog.Answers.Clear();
            Assert.Empty(Dimensions(uiapp, new ZentanorSectionGridDimension()));
            uiapp = Walls("SectionGrid.rvt", out walls, out grids, true);
            Assert.Equal(new[] { "9144", "9144" }, Dimensions(uiapp, new ZentanorSectionGridDimension(), new Reference(grids[2]), new Reference(grids[3])));
            List<Level> levels = uiapp.ActiveUIDocument.Document.FilterElements<Level>().OrderBy(l => l.Elevation).ToList();
            uiapp = Walls("SectionLevel.rvt", out walls, out grids, true);
            Assert.Equal(new[] { "4000" }, Dimensions(uiapp, new ZentanorSectionLevelDimension(), new Reference(levels[0]), new Reference(levels[1]), new XYZ(-5, -10, 0), new XYZ(-8, -10, 0)));
            uiapp = Walls("SectionWD.rvt", out walls, out grids, true);
            // The window's sill and head and the door's head, at the edges of the walls' openings, between the levels.
            Assert.Equal(new[] { "900,1100,400,1600" }, Dimensions(uiapp, new ZentanorSectionWDDimension(), walls.Cast<object>().ToList(), new XYZ(-5, -10, 0)));
        }

        [Fact]
        public void PositionAndLineLengthAlignMoveThePickedDimensions()
        {
            List<Wall> walls; List<Grid> grids;
            UIApplication uiapp = Walls("DimensionAlign.rvt", out walls, out grids);
            Document doc = uiapp.ActiveUIDocument.Document;
            Dimensions(uiapp, new ZentanorRandomPointDimension(), new XYZ(0, -5, 0), new XYZ(10, -5, 0), new XYZ(5, -8, 0));
            Dimensions(uiapp, new ZentanorRandomPointDimension(), new XYZ(10, -5, 0), new XYZ(20, -5, 0), new XYZ(15, -6, 0));
            foreach (Dimension dim in doc.FilterElements<Dimension>())
            {
                Selection.Answers.Enqueue(dim);
                Selection.Answers.Enqueue(new XYZ(0, -12, 0));
            }

            new BeamScene(uiapp).RunPlacement<ElementSelect>(new ZentanorDimPositionAlign());

            Assert.All(doc.FilterElements<Dimension>(), d => Assert.Equal(-12, ((Line)d.Curve).Origin.Y, 6));
            // Line length align draws each picked dimension anew, of the program's type, in its place.
            List<ElementId> aligned = doc.FilterElements<Dimension>().Select(d => d.Id).ToList();
            foreach (ElementId id in aligned) Selection.Answers.Enqueue(doc.GetElement(id));

            new BeamScene(uiapp).RunPlacement<ElementSelect>(new ZentanorDimLineLengthAlign());

            Assert.All(aligned, id => Assert.Null(doc.GetElement(id)));
            Assert.Equal(new[] { "3048", "3048" }, Values(doc));
            Assert.All(doc.FilterElements<Dimension>(), d => Assert.Equal(-12, ((Line)d.Curve).Origin.Y, 6));
        }
    }
}
