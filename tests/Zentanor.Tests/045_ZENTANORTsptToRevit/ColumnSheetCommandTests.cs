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
    }
}
