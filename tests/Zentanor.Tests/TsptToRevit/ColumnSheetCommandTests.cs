using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>The column sheet commands as the host runs them.</summary>
    public class ColumnSheetCommandTests
    {
        private static List<string> Texts(Document doc, View view)
        {
            return doc.FilterElements<TextNote>().Where(t => t.OwnerViewId == view.Id).Select(t => t.Text).ToList();
        }

        [Fact]
        public void AllColumnSheetListsOneRowPerColumnNumberAndFloor()
        {
            TsptScene scene = new TsptScene("AllColumnSheet.rvt");
            scene.AddColumn(new XYZ(0, 0, 0), "12");
            scene.AddColumn(new XYZ(6000, 0, 0), "12");
            scene.AddColumn(new XYZ(0, 6000, 0), "3");

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new AllColumnSheetCommand(), scene.UIApp, out message));

            View sheet = scene.UIApp.ActiveUIDocument.ActiveView;
            Assert.IsType<ViewDrafting>(sheet);
            Assert.StartsWith("柱表", sheet.Name);
            List<string> texts = Texts(scene.Doc, sheet);
            // The rows run by the column's serial number: KZ3 before KZ12.
            Assert.True(texts.IndexOf("KZ3") < texts.IndexOf("KZ12"));
            Assert.Equal(1, texts.Count(t => t == "KZ12"));
            Assert.Contains("600×500", texts);
        }

        [Fact]
        public void UpdateColumnSheetReplacesTheActiveSheet()
        {
            TsptScene scene = new TsptScene("UpdateColumnSheet.rvt");
            scene.AddColumn(new XYZ(0, 0, 0), "1");
            string message;
            HostRun.Execute(new AllColumnSheetCommand(), scene.UIApp, out message);
            View old = scene.UIApp.ActiveUIDocument.ActiveView;
            scene.AddColumn(new XYZ(6000, 0, 0), "5");

            Assert.Equal(Result.Succeeded, HostRun.Execute(new UpdateColumnSheetCommand(), scene.UIApp, out message));

            Assert.Null(scene.Doc.GetElement(old.Id));
            View sheet = scene.UIApp.ActiveUIDocument.ActiveView;
            Assert.NotEqual(old.Id, sheet.Id);
            Assert.Contains("KZ5", Texts(scene.Doc, sheet));
        }

        [Fact]
        public void SelectColumnSheetListsTheBoxedColumnsOnly()
        {
            TsptScene scene = new TsptScene("SelectColumnSheet.rvt");
            FamilyInstance first = scene.AddColumn(new XYZ(0, 0, 0), "1");
            scene.AddColumn(new XYZ(6000, 0, 0), "2");
            Autodesk.Revit.UI.Selection.Selection.Answers.Clear();
            Autodesk.Revit.UI.Selection.Selection.Answers.Enqueue(new List<Element> { first });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new SelectColumnSheetCommand(), scene.UIApp, out message));

            List<string> texts = Texts(scene.Doc, scene.UIApp.ActiveUIDocument.ActiveView);
            Assert.Contains("KZ1", texts);
            Assert.DoesNotContain("KZ2", texts);
        }

        /// <summary>The lengths (mm) of the single ties drawn in the view.</summary>
        private static List<double> TieLengths(Document doc, View view)
        {
            return doc.FilterElements<FamilyInstance>().Where(f => f.OwnerViewId == view.Id && f.Symbol.Family.Name == "拉筋(180度)")
                .Select(f => System.Math.Round(((LocationCurve)f.Location).Curve.Length.ConvertFromAPI())).OrderBy(l => l).ToList();
        }

        [Fact]
        public void TheMiddleTiesOfA3x3HoopRunPastTheHoop()
        {
            // 柱详图 draws the 600 x 500 section inside a hoop 540 x 440 (cover 30): each tie is 40 longer.
            TsptScene scene = new TsptScene("ColumnDetailTies.rvt");
            scene.AddColumn(new XYZ(0, 0, 0), "1").SetParameter("柱箍筋类型", "1(3x3)");
            string message;
            HostRun.ExecuteAnswering(new ColumnDetailSheetCommand(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Column.DetailSheetSet)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);
            Assert.Equal(new[] { 480.0, 580 }, TieLengths(scene.Doc, scene.UIApp.ActiveUIDocument.ActiveView));

            // 集中标注转换 draws it twice as large in the plan: a hoop 1140 x 940.
            scene = new TsptScene("TransformColumnTies.rvt");
            FamilyInstance column = scene.AddColumn(new XYZ(0, 0, 0), "1");
            column.SetParameter("柱箍筋类型", "1(3x3)");
            Autodesk.Revit.UI.Selection.Selection.Answers.Clear();
            Autodesk.Revit.UI.Selection.Selection.Answers.Enqueue(column);
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TransformColumnSheetCommand(), scene.UIApp, out message));
            Assert.Equal(new[] { 980.0, 1180 }, TieLengths(scene.Doc, scene.Plan));
        }

        private static FamilyInstance AddRatioTag(TsptScene scene)
        {
            FamilySymbol symbol = scene.AddSymbol("配筋率配箍率", "配筋率配箍率", BuiltInCategory.OST_GenericAnnotation);
            return scene.Doc.Create.NewFamilyInstance(XYZ.Zero, symbol, scene.Plan);
        }

        [Fact]
        public void HideRatioHidesTheRatioTagsInTheView()
        {
            TsptScene scene = new TsptScene("HideRatio.rvt");
            FamilyInstance tag = AddRatioTag(scene);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new HideRatioCommand(), scene.UIApp, out message));

            Assert.True(tag.IsHidden(scene.Plan));
        }

        [Fact]
        public void ShowRatioShowsTheHiddenRatioTags()
        {
            TsptScene scene = new TsptScene("ShowRatio.rvt");
            FamilyInstance tag = AddRatioTag(scene);
            scene.Plan.HideElements(new List<ElementId> { tag.Id });

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ShowRatioCommand(), scene.UIApp, out message));

            Assert.False(tag.IsHidden(scene.Plan));
        }

        [Fact]
        public void ColumnDetailSheetDrawsACellPerColumnInTheChosenGrid()
        {
            TsptScene scene = new TsptScene("ColumnDetailSheet.rvt");
            scene.AddColumn(new XYZ(0, 0, 0), "1");
            scene.AddColumn(new XYZ(6000, 0, 0), "2");

            string message;
            Result result = HostRun.ExecuteAnswering(new ColumnDetailSheetCommand(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Column.DetailSheetSet)) return false;
                HostRun.Find<System.Windows.Forms.NumericUpDown>(form, "nudCol").Value = 2;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            View sheet = scene.UIApp.ActiveUIDocument.ActiveView;
            Assert.StartsWith("柱详图", sheet.Name);
            List<string> texts = Texts(scene.Doc, sheet);
            Assert.Contains("KZ1", texts);
            Assert.Contains("KZ2", texts);
        }

        [Fact]
        public void ColumnDetailSheetPutsTheLowerFloorOfAColumnNumberFirst()
        {
            // KZ1 on floor 2 (3 m to 6 m), then KZ1 on floor 1 (0 to 3 m).
            TsptScene scene = new TsptScene("ColumnDetailFloors.rvt");
            Level level3 = scene.AddLevel(3, 6000, 3000);
            using (Transaction t = new Transaction(scene.Doc, "column"))
            {
                t.Start();
                scene.AddColumn(scene.Level2, level3, XYZ.Zero, 600, 500, "1");
                t.Commit();
            }
            scene.AddColumn(XYZ.Zero, "1");

            string message;
            HostRun.ExecuteAnswering(new ColumnDetailSheetCommand(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Column.DetailSheetSet)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            List<string> texts = Texts(scene.Doc, scene.UIApp.ActiveUIDocument.ActiveView);
            Assert.True(texts.IndexOf("3～0") >= 0 && texts.IndexOf("3～0") < texts.IndexOf("6～3"), string.Join(" ", texts));
        }
    }
}
