using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit;
using ZENTANOR.TsptToRevit.Slab;
using Zentanor.Tests.RevitBaseDll;
using Selection = Autodesk.Revit.UI.Selection.Selection;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>The slab steel drawing commands as the host runs them, on the plan of floor 1.</summary>
    public class SlabSteelCommandTests
    {
        /// <summary>A slab bar drawn in the plan from p0 to p1 (mm), of the bar family (板正筋, 板负筋).</summary>
        private static FamilyInstance AddBar(TsptScene scene, FamilySymbol symbol, XYZ p0, XYZ p1, string number)
        {
            FamilyInstance bar = scene.Doc.Create.NewFamilyInstance(Line.CreateBound(p0.ConvertToAPI(), p1.ConvertToAPI()), symbol, scene.Plan);
            bar.AddParameter("钢筋编号", number);
            foreach (string name in new[] { "等级", "直径", "间距", "总长度" }) bar.AddParameter(name, "");
            foreach (string name in new[] { "编号文字", "文字", "编号", "总长度值" }) bar.AddParameter(name, 0);
            return bar;
        }

        [Fact]
        public void DrawOutNSteelJoinsTwoBarsIntoOneThroughThePickedPoint()
        {
            TsptScene scene = new TsptScene("DrawOutNSteel.rvt");
            FamilySymbol symbol = scene.AddSymbol("板负筋", "板负筋", BuiltInCategory.OST_DetailComponents);
            FamilyInstance start = AddBar(scene, symbol, new XYZ(0, 0, 0), new XYZ(0, 1000, 0), "7");
            FamilyInstance end = AddBar(scene, symbol, new XYZ(0, 3000, 0), new XYZ(0, 4000, 0), "8");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(start);
            Selection.Answers.Enqueue(end);
            Selection.Answers.Enqueue(new XYZ(500, 2000, 0).ConvertToAPI());

            string message;
            // The plan has no work plane yet: the pick of the point says so first.
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorDrawOutNSteel(), scene.UIApp, f => false, out message));

            Assert.Null(scene.Doc.GetElement(start.Id));
            Assert.Null(scene.Doc.GetElement(end.Id));
            FamilyInstance bar = scene.Doc.FilterElements<FamilyInstance>().Single();
            Line line = (Line)((LocationCurve)bar.Location).Curve;
            Assert.Equal(4000, line.Length.ConvertFromAPI(), 3);
            Assert.Equal(500, line.GetEndPoint(0).X.ConvertFromAPI(), 3);
            Assert.Equal(symbol.Id, bar.Symbol.Id);
        }

        [Fact]
        public void DrawOutPSteelRefusesBarsThatAreNotParallel()
        {
            TsptScene scene = new TsptScene("DrawOutPSteel.rvt");
            FamilySymbol symbol = scene.AddSymbol("板正筋", "板正筋(圆钩)", BuiltInCategory.OST_DetailComponents);
            FamilyInstance start = AddBar(scene, symbol, new XYZ(0, 0, 0), new XYZ(0, 1000, 0), "1");
            FamilyInstance end = AddBar(scene, symbol, new XYZ(0, 3000, 0), new XYZ(1000, 3000, 0), "2");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(start);
            Selection.Answers.Enqueue(end);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorDrawOutPSteel(), scene.UIApp, out message));

            Assert.Contains(TaskDialog.Shown, s => s.EndsWith("选择的起始筋跟终止筋必须平行！"));
            Assert.Equal(2, scene.Doc.FilterElements<FamilyInstance>().Count);
        }

        [Fact]
        public void RanSteelPlacesBarsAtThePickedPointsAndCountsTheNumberOn()
        {
            TsptScene scene = new TsptScene("RanSteel.rvt");
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorRanSteel(), scene.UIApp, out message));
            RanSteel form = HostRun.Shown<RanSteel>();
            HostRun.Find<CheckBox>(form, "chbNum").Checked = true;
            // The form starts from the number it was left at.
            int first = int.Parse(HostRun.Find<ComboBox>(form, "ncmbNum").Text);
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(new XYZ(1, 2, 0));
            HostRun.Find<Button>(form, "btnOk").PerformClick();

            // The placement runs on Idling; then the form comes back for the next bars, and the
            // user closes it.
            bool back = false;
            string number = null;
            HostRun.Answering(f =>
            {
                if (!(f is RanSteel)) return false;
                back = true;
                number = HostRun.Find<ComboBox>(f, "ncmbNum").Text;
                f.DialogResult = DialogResult.Cancel;
                return true;
            }, () =>
            {
                scene.UIApp.RaiseIdling();
                Stopwatch watch = Stopwatch.StartNew();
                while (!back && watch.ElapsedMilliseconds < 5000) Application.DoEvents();
            });

            Assert.True(back);
            FamilyInstance bar = scene.Doc.FilterElements<FamilyInstance>().Single();
            Assert.Equal("板正筋(圆钩)", bar.Symbol.Family.Name);
            // The shipped family's bar carries the number it was placed with.
            Assert.Equal(first.ToString(), bar.get_Parameter("钢筋编号").AsString());
            Assert.True(new XYZ(1, 2, 0).IsAlmostEqualTo(((LocationPoint)bar.Location).Point));
            Assert.Equal((first + 1).ToString(), number);
        }
    }
}
