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
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBeam;
using ZENTANOR.RevitBeam.Underprop;
using ZENTANOR.RevitBeam.WallFrameSection;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitBeam
{
    /// <summary>
    /// The rules the beam jobs rest on: the geometry of the bracing, which beams overlap or may
    /// be joined, and the cases a job refuses.
    /// </summary>
    public class BeamRuleTests : IDisposable
    {
        public BeamRuleTests()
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
            TaskDialog.Shown.Clear();
        }

        private static XYZ Start(FamilyInstance beam) { return ((LocationCurve)beam.Location).Curve.GetEndPoint(0); }

        [Fact]
        public void BracingCurvesAreTrimmedAtBothEndsAndTheShorterDiagonalIsTheOneWithTheLowestEnd()
        {
            Curve top = Line.CreateBound(new XYZ(0, 0, 10), new XYZ(10, 0, 10));
            Curve trimmed = top.ChangeTopCurve(null, 2, 1);
            Assert.True(trimmed.GetEndPoint(0).IsAlmostEqualTo(new XYZ(2, 0, 9)));
            Assert.True(trimmed.GetEndPoint(1).IsAlmostEqualTo(new XYZ(8, 0, 9)));

            Curve one = Line.CreateBound(new XYZ(0, 0, 10), new XYZ(10, 0, 2));
            Curve two = Line.CreateBound(new XYZ(0, 0, 1), new XYZ(10, 0, 10));
            Assert.Same(two, one.GetMinCurve(two));
            Assert.Same(two, two.GetMinCurve(one));
        }

        [Fact]
        public void OverlappingBeamsAreGroupedByChainsAndAModelWithoutOverlapsOnlyTellsSo()
        {
            BeamScene scene = new BeamScene("OverlapRule.rvt");
            Func<double, double, FamilyInstance> box = (x0, x1) =>
            {
                FamilyInstance beam = scene.AddBeam(new XYZ(x0, 0, 0), new XYZ(x1, 0, 0));
                beam.AddGeometry(Line.CreateBound(new XYZ(x0, -0.5, -1), new XYZ(x1, 0.5, 0)));
                return beam;
            };
            FamilyInstance apart = box(100, 110);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorBeamOvlapCheck(), scene.UIApp, out message));
            Assert.Contains(TaskDialog.Shown, s => s.EndsWith("项目中无重叠梁"));

            // a overlaps b and b overlaps c: one group of three, though a and c do not touch.
            FamilyInstance a = box(0, 10), b = box(8, 20), c = box(18, 30);
            FamilyInstance d = box(50, 60), e = box(55, 65);
            List<List<Element>> groups = scene.Doc.GetOverlapElements(BuiltInCategory.OST_StructuralFraming);
            Assert.Equal(2, groups.Count);
            Assert.Equal(new[] { a.Id, b.Id, c.Id }.OrderBy(i => i.IntegerValue), groups.Single(g => g.Count == 3).Select(x => x.Id).OrderBy(i => i.IntegerValue));
            Assert.Equal(new[] { d.Id, e.Id }.OrderBy(i => i.IntegerValue), groups.Single(g => g.Count == 2).Select(x => x.Id).OrderBy(i => i.IntegerValue));
            Assert.DoesNotContain(groups, g => g.Contains(apart));
        }

        [Fact]
        public void BeamsOfAnotherTypeOrOffTheLineAreNotCombined()
        {
            BeamScene scene = new BeamScene("CombineRule.rvt");
            FamilySymbol other = scene.AddSymbol("矩形梁_ZENTANOR", "400x800 mm", BuiltInCategory.OST_StructuralFraming);
            FamilyInstance first = scene.AddBeam(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            FamilyInstance otherType = scene.AddBeam(new XYZ(10, 0, 0), new XYZ(20, 0, 0), other);
            FamilyInstance offLine = scene.AddBeam(new XYZ(10, 1, 0), new XYZ(20, 1, 0));
            Selection.Answers.Enqueue(new List<Element> { first, otherType, offLine });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorBeamCombineCmd(), scene.UIApp, out message));

            Assert.Equal(3, scene.Beams.Count);
            Assert.All(new[] { first, otherType, offLine }, beam => Assert.NotNull(scene.Doc.GetElement(beam.Id)));
        }

        [Fact]
        public void TieBarRefusesTwoBeamsOnOneLine()
        {
            BeamScene scene = new BeamScene("TieBarRule.rvt");
            List<FamilyInstance> frames = new[] { 0.0, 40.0 }.Select(y => scene.AddBeam(new XYZ(0, y, 0), new XYZ(0, y + 30, 0))).ToList();
            frames.ForEach(b => b.SetBeamXData(BeamTypeEnum.Default));
            Selection.Answers.Enqueue(frames[0]);
            Selection.Answers.Enqueue(frames[1]);

            scene.RunPlacement<TieBarForm>(new ZentanorTieBarCreate());

            Assert.Contains(TaskDialog.Shown, s => s.EndsWith("所选梁在同一直线，无法创建系杆！"));
            Assert.Equal(2, scene.Beams.Count);
        }

        [Fact]
        public void LintelIsRefusedOverAWallWithoutAStandardThickness()
        {
            BeamScene scene = new BeamScene("LintelRule.rvt");
            WallType type = scene.Doc.AddElement(new WallType { Name = "砌块墙200" });
            type.SetCompoundStructure(new CompoundStructure(new[] { new CompoundStructureLayer(200 / 304.8, MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) }));
            Opening opening;
            using (Transaction t = new Transaction(scene.Doc, "wall"))
            {
                t.Start();
                Wall wall = Wall.Create(scene.Doc, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(30, 0, 0)), type.Id, scene.Level.Id, 10, 0, false, false);
                opening = scene.Doc.Create.NewOpening(wall, new XYZ(8, 0, 3), new XYZ(12, 0, 8));
                t.Commit();
            }
            Selection.Answers.Enqueue(opening);

            scene.RunPlacement<LintelSetup>(new ZentanorLintelCreate());

            Assert.Contains(TaskDialog.Shown, s => s.EndsWith("编号为空:墙厚不符合规范要求，请查证！"));
            Assert.DoesNotContain(scene.Doc.FilterElements<FamilyInstance>(), f => f.Symbol.Family.Name == "矩形截面过梁");
        }

        [Fact]
        public void DoorOpeningOffTheCentreStandsItsDistanceFromTheFirstColumn()
        {
            BeamScene scene = new BeamScene("DoorRule.rvt");
            Level top = scene.Doc.AddElement(new Level { Name = "2F", Elevation = 20 });
            FamilySymbol columnType = scene.AddSymbol("H型钢柱", "HN400", BuiltInCategory.OST_StructuralColumns);
            FamilyInstance left = scene.AddSteelColumn(new XYZ(0, 0, 0), top, columnType);
            FamilyInstance right = scene.AddSteelColumn(new XYZ(20, 0, 0), top, columnType);
            FamilyInstance girt = scene.AddBeam(new XYZ(-1, 0, 12), new XYZ(21, 0, 12));
            girt.SetElementData<int>(DataEnum.硕正, (int)BeamTypeEnum.WallBeam);
            Selection.Answers.Enqueue(new List<Element> { left, right });

            scene.RunPlacement<DoorOpening>(new ZentanorDooorOpenCreate(), null, f =>
            {
                HostRun.Find<CheckBox>(f, "chkCenter").Checked = false;
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtDistance").Text = "609.6";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtWidth").Text = "1219.2";
                HostRun.Find<ZENTANOR.DotNetDll.NumericTextBox>(f, "txtHeight").Text = "2400";
            });

            // The jambs stand 2 and 2 + 4 feet from the first column.
            List<double> jambs = scene.Doc.FilterElements<FamilyInstance>()
                .Where(f => f.GetElementData<int>(DataEnum.硕正) == (int)BeamTypeEnum.Column)
                .Select(j => Math.Round(((LocationPoint)j.Location).Point.X, 6)).OrderBy(x => x).ToList();
            Assert.Equal(new[] { 2.0, 6.0 }, jambs);
        }
    }
}
