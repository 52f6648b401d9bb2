using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.Foundation;
using ZENTANOR.Foundation.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.Foundation
{
    /// <summary>
    /// The foundation commands as the host runs them: the command opens its setup form, the
    /// form raises its placement on the next Idling, the picks come from the queue and the user
    /// closes the form once they run out.
    /// </summary>
    public class FoundationCommandTests : IDisposable
    {
        public FoundationCommandTests()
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

        private static Document OpenPlan(UIApplication uiapp, out Level level)
        {
            Document doc = uiapp.ActiveUIDocument.Document;
            level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            ViewFamilyType floorPlan = doc.AddElement(new ViewFamilyType { Name = "楼层平面", ViewFamily = ViewFamily.FloorPlan });
            ViewPlan plan = ViewPlan.Create(doc, floorPlan.Id, level.Id);
            plan.Name = "1F";
            uiapp.ActiveUIDocument.ActiveView = plan;
            return doc;
        }

        private static Wall AddWall(Document doc, Level level, XYZ start, XYZ end)
        {
            using (Transaction t = new Transaction(doc, "wall"))
            {
                t.Start();
                Wall wall = Wall.Create(doc, Line.CreateBound(start, end), level.Id, true);
                t.Commit();
                return wall;
            }
        }

        /// <summary>
        /// Runs the command; the user picks the placement's first choice on the form, then the
        /// placement runs on Idling until the picks run out and the user closes the form.
        /// </summary>
        private static void RunPlacement<TForm>(IExternalCommand command, UIApplication uiapp, string choice = "chkUsePickPoint", Action<TForm> setUp = null) where TForm : Form
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(command, uiapp, out message));
            TForm form = HostRun.Shown<TForm>();
            HostRun.Find<RadioButton>(form, choice).Checked = true;
            if (setUp != null) setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, uiapp.RaiseIdling);
            Assert.True(form.IsDisposed);
        }

        private static FamilyInstance PlacedFooting(Document doc)
        {
            return doc.FilterElements<FamilyInstance>().Single();
        }

        /// <summary>
        /// Runs the wall footing command on a new project's 20 ft wall along the X axis, with the
        /// kind of footing at that index of the form's list and its defaults, and returns the
        /// footing it placed.
        /// </summary>
        private static FamilyInstance WallBar(string file, int supportType)
        {
            UIApplication uiapp = HostRun.OpenNew(file);
            Level level;
            Document doc = OpenPlan(uiapp, out level);
            Wall wall = AddWall(doc, level, new XYZ(0, 0, 0), new XYZ(20, 0, 0));
            Selection.Answers.Enqueue(wall);

            RunPlacement<WallBarSetup>(new ZentanorWallBar(), uiapp, setUp: form => HostRun.Find<ComboBox>(form, "drpSupportTypes").SelectedIndex = supportType);

            return PlacedFooting(doc);
        }

        /// <summary>
        /// A plain concrete footing under the new project's 200 mm wall: the defaults (base 1200,
        /// projection 120, step 120) give three steps, so the family with three steps, each step
        /// narrower by two steps' widths.
        /// </summary>
        [Fact]
        public void WallBarPlacesAStripFootingAlongThePickedWall()
        {
            FamilyInstance footing = WallBar("WallBar.rvt", 1);
            Assert.Equal("素砼基础-3阶", footing.Symbol.Family.Name);
            Assert.Equal(480 / 304.8, footing.Symbol.GetParameterDouble("连接构件台阶宽3"), 6);
            Curve curve = ((LocationCurve)footing.Location).Curve;
            Assert.True(curve.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, 0, 0)));
            Assert.True(curve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(20, 0, 0)));
        }

        /// <summary>
        /// A rubble-stone footing with the form's defaults (height 600, step 300): two steps, the
        /// bottom one 500 wide and the top one 400.
        /// </summary>
        [Fact]
        public void WallBarPlacesARubbleStoneFootingWithTheDefaults()
        {
            FamilyInstance footing = WallBar("WallBarStone.rvt", 4);
            Assert.Equal("块石片石基础-2阶", footing.Symbol.Family.Name);
            Assert.Equal(500 / 304.8, footing.Symbol.GetParameterDouble("一阶宽度"), 6);
            Assert.Equal(400 / 304.8, footing.Symbol.GetParameterDouble("二阶宽度"), 6);
        }

        [Fact]
        public void ColumnBarSpansTheGridBayAndExtendsBothEnds()
        {
            UIApplication uiapp = HostRun.Open("ColumnBar.rvt");
            Level level;
            Document doc = OpenPlan(uiapp, out level);
            doc.ActiveView.SetDiscipline(ZENTANOR.RevitBaseDll.Extends.ViewDisciplineT.Structural);
            doc.Create.NewGrid(Line.CreateBound(new XYZ(-5, 0, 0), new XYZ(25, 0, 0)));
            foreach (double x in new[] { 0.0, 10.0, 20.0 })
            {
                doc.Create.NewGrid(Line.CreateBound(new XYZ(x, -5, 0), new XYZ(x, 5, 0)));
            }
            // A point on the A grid inside the first bay.
            Selection.Answers.Enqueue(new XYZ(5, 0, 0));

            RunPlacement<ColumnBarSetup>(new ZentanorColumnBar(), uiapp);

            FamilyInstance footing = PlacedFooting(doc);
            Assert.Equal("柱下条基-矩形梁", footing.Symbol.Family.Name);
            Curve curve = ((LocationCurve)footing.Location).Curve;
            // The bay from 0 to 10, both ends extended by the default 600 mm.
            Assert.Equal(10 + 2 * 600 / 304.8, curve.Length, 6);
            Assert.Equal(5.0, curve.Evaluate(0.5, true).X, 6);
        }

        [Fact]
        public void SupportPlacesAPileCapAtThePickedPoint()
        {
            UIApplication uiapp = HostRun.Open("Support.rvt");
            Level level;
            Document doc = OpenPlan(uiapp, out level);
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));

            RunPlacement<SupportSetup>(new ZentanorSupport(), uiapp);

            FamilyInstance cap = PlacedFooting(doc);
            Assert.Equal("承台-1桩-1阶", cap.Symbol.Family.Name);
            Assert.True(((LocationPoint)cap.Location).Point.IsAlmostEqualTo(new XYZ(5, 5, 0)));
            Assert.Equal(level.Id, cap.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM).AsElementId());
        }

        [Fact]
        public void SelfColumnPlacesAnIsolatedFootingAtEveryCrossingOfThePickedGrid()
        {
            UIApplication uiapp = HostRun.Open("SelfColumn.rvt");
            Level level;
            Document doc = OpenPlan(uiapp, out level);
            Grid a = doc.Create.NewGrid(Line.CreateBound(new XYZ(-5, 0, 0), new XYZ(25, 0, 0)));
            foreach (double x in new[] { 0.0, 10.0, 20.0 })
            {
                doc.Create.NewGrid(Line.CreateBound(new XYZ(x, -5, 0), new XYZ(x, 5, 0)));
            }
            Selection.Answers.Enqueue(a);

            RunPlacement<SelfStakeSetup>(new ZentanorSelfColumn(), uiapp, "chkUseGrid");

            var footings = doc.FilterElements<FamilyInstance>();
            Assert.Equal(new[] { 0.0, 10.0, 20.0 }, footings.Select(f => ((LocationPoint)f.Location).Point.X).OrderBy(x => x).ToArray());
            Assert.All(footings, f => Assert.Equal("台阶形-1阶-平形", f.Symbol.Family.Name));
            // The shipped family's type carries the sizes the form sets, here its first length.
            Assert.All(footings, f => Assert.Equal(400 / 304.8, f.Symbol.get_Parameter("长度").AsDouble(), 6));
        }

        [Fact]
        public void StakeFoundPlacesPilesInThePickedArea()
        {
            UIApplication uiapp = HostRun.Open("StakeFound.rvt");
            Level level;
            Document doc = OpenPlan(uiapp, out level);
            doc.Create.NewGrid(Line.CreateBound(new XYZ(-5, 0, 0), new XYZ(25, 0, 0)));
            doc.Create.NewGrid(Line.CreateBound(new XYZ(-5, 10, 0), new XYZ(25, 10, 0)));
            foreach (double x in new[] { 0.0, 10.0, 20.0 })
            {
                doc.Create.NewGrid(Line.CreateBound(new XYZ(x, -5, 0), new XYZ(x, 15, 0)));
            }
            // The box takes the crossings at x 0 and 10 on both lines.
            Selection.Answers.Enqueue(new PickedBox(new XYZ(-1, -1, 0), new XYZ(11, 11, 0)));

            RunPlacement<StakeFoudSetup>(new ZentanorStakeFound(), uiapp, "chkUseRange");

            var piles = doc.FilterElements<FamilyInstance>();
            Assert.Equal(4, piles.Count);
            Assert.All(piles, p => Assert.Equal("桩基-预制砼方桩", p.Symbol.Family.Name));
        }

        /// <summary>
        /// The cast-in-place pile, the last kind in the form's list, takes its own family.
        /// </summary>
        [Fact]
        public void StakeFoundPlacesCastInPlacePilesWithTheirFamily()
        {
            UIApplication uiapp = HostRun.Open("StakeFoundGuanZhu.rvt");
            Level level;
            Document doc = OpenPlan(uiapp, out level);
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));

            RunPlacement<StakeFoudSetup>(new ZentanorStakeFound(), uiapp, setUp: form =>
            {
                ComboBox kinds = HostRun.Find<ComboBox>(form, "drpSupportTypes");
                kinds.SelectedIndex = 3;
                // The form saves its choice on close: the first kind is left for the next start.
                form.FormClosing += (s, e) => kinds.SelectedIndex = 0;
            });

            Assert.Equal("桩基-灌注桩", PlacedFooting(doc).Symbol.Family.Name);
        }

        [Fact]
        public void FzDaoJiChuBringsTheWallBaseDownToTheFootingTop()
        {
            UIApplication uiapp = HostRun.Open("Attach.rvt");
            Level level;
            Document doc = OpenPlan(uiapp, out level);
            Family family = doc.AddElement(new Family { Name = "独立基础", FamilyCategory = doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFoundation) });
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(family) { Name = "J-1" });
            FamilyInstance footing = doc.Create.NewFamilyInstance(new XYZ(5, 0, -3), symbol, level, Autodesk.Revit.DB.Structure.StructuralType.Footing);
            Wall wall = AddWall(doc, level, new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            Selection.Answers.Enqueue(footing);
            Selection.Answers.Enqueue(new[] { wall }.ToList<Element>());

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new FzDaoJiChu(), uiapp, out message));
            AttachFoundation form = HostRun.Shown<AttachFoundation>();
            HostRun.Find<CheckBox>(form, "ckWall").Checked = true;
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            uiapp.RaiseIdling();

            // The wall's base at 0 drops by 3 onto the footing's top.
            Assert.Equal(-3.0, wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble(), 6);
        }
    }
}
