using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit;
using ZENTANOR.TsptToRevit.Column;
using Zentanor.Tests.RevitBaseDll;
using Selection = Autodesk.Revit.UI.Selection.Selection;
using View = Autodesk.Revit.DB.View;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>The column number, attribute and tag commands as the host runs them.</summary>
    public class ColumnEditCommandTests
    {
        private static void Pick(params object[] answers)
        {
            Selection.Answers.Clear();
            foreach (object answer in answers) Selection.Answers.Enqueue(answer);
        }

        private static IndependentTag AddColumnTag(TsptScene scene, FamilyInstance column, string familyName, string typeName)
        {
            FamilySymbol symbol = scene.AddSymbol(familyName, typeName, BuiltInCategory.OST_StructuralColumnTags);
            IndependentTag tag = scene.Doc.Create.NewTag(scene.Plan, column, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, XYZ.Zero);
            tag.ChangeTypeId(symbol.Id);
            tag.Name = typeName;
            return tag;
        }

        private static string TypeName(TsptScene scene, Element element)
        {
            return scene.Doc.GetElement(element.GetTypeId()).Name;
        }

        [Fact]
        public void EditColumnNoPacksTheNumbersOfTheFloor()
        {
            TsptScene scene = new TsptScene("EditColumnNo.rvt");
            FamilyInstance second = scene.AddColumn(new XYZ(0, 0, 0), "2");
            FamilyInstance fifth = scene.AddColumn(new XYZ(6000, 0, 0), "5");
            Pick(second);

            string message;
            Result result = HostRun.ExecuteAnswering(new EditColumnNoCommand(), scene.UIApp, form =>
            {
                if (!(form is ColumnNoEdit)) return false;
                HostRun.Find<Button>(form, "btnReSort").PerformClick();
                HostRun.Click(form, "btnOk");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("2", second.GetParameterString("柱序号"));
            Assert.Equal("3", fifth.GetParameterString("柱序号"));
        }

        [Fact]
        public void EditColumnNoShiftsEachColumnOnceWhenOneTakesTheOthersNumber()
        {
            TsptScene scene = new TsptScene("EditColumnNoShift.rvt");
            FamilyInstance first = scene.AddColumn(new XYZ(0, 0, 0), "1");
            FamilyInstance second = scene.AddColumn(new XYZ(6000, 0, 0), "2");
            Pick(first);

            string message;
            Result result = HostRun.ExecuteAnswering(new EditColumnNoCommand(), scene.UIApp, form =>
            {
                if (!(form is ColumnNoEdit)) return false;
                // Both numbers are moved up by one: KZ1 becomes KZ2 and KZ2 becomes KZ3.
                HostRun.Find<DataGridView>(form, "dataGridColumnNo").SelectAll();
                HostRun.Find<TextBox>(form, "txtNewNo").Text = "1";
                HostRun.Find<Button>(form, "btnEditNo").PerformClick();
                HostRun.Click(form, "btnOk");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("2", first.GetParameterString("柱序号"));
            Assert.Equal("3", second.GetParameterString("柱序号"));
        }

        [Fact]
        public void ColumnAttributeGivesAnEditedColumnTheNextNumber()
        {
            TsptScene scene = new TsptScene("ColumnAttribute.rvt");
            FamilyInstance column = scene.AddColumn(new XYZ(0, 0, 0), "1");
            FamilyInstance other = scene.AddColumn(new XYZ(6000, 0, 0), "4");
            Pick(column);

            string message;
            Result result = HostRun.ExecuteAnswering(new ColumnAttributeCommand(), scene.UIApp, form =>
            {
                if (!(form is ColumnAttributeForm)) return false;
                // The corner bars of the column (row 4 of the grid).
                HostRun.Find<DataGridView>(form, "dataGridRebar").Rows[3].Cells[1].Value = "4C28";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal("4C28", column.GetParameterString("柱角筋"));
            Assert.Equal("5", column.GetParameterString("柱序号"));
            Assert.Equal("4C25", other.GetParameterString("柱角筋"));
        }

        [Fact]
        public void SimpleColumnSignTagsTheColumnsOfTheChosenFloorInANewPlan()
        {
            TsptScene scene = new TsptScene("SimpleColumnSign.rvt");
            scene.Doc.AddElement(new FillPatternElement { Name = "实体填充", Target = FillPatternTarget.Drafting });
            // The floor plan is a structural plan.
            scene.Plan.ChangeTypeId(scene.Doc.AddElement(new ViewFamilyType { Name = "结构平面", ViewFamily = ViewFamily.StructuralPlan }).Id);
            FamilyInstance column = scene.AddColumn(new XYZ(0, 0, 0), "1");

            string message;
            Result result = HostRun.ExecuteAnswering(new CreateSimpleColumnSignCommand(), scene.UIApp, form =>
            {
                if (!(form is SelectPlanView)) return false;
                HostRun.Find<CheckBox>(form, "chkAllSelect").Checked = true;
                HostRun.Click(form, "btnDisplay");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            View plan = scene.UIApp.ActiveUIDocument.ActiveView;
            Assert.Equal("1层-柱简标图", plan.Name);
            IndependentTag tag = scene.Doc.FilterElements<IndependentTag>().Single(t => t.OwnerViewId == plan.Id);
            Assert.Equal(column.Id, tag.TaggedLocalElementId);
            Assert.Equal("原位标注", TypeName(scene, tag));
            Assert.Equal(0, column.GetLabelType());
        }

        [Fact]
        public void TransformColumnSheetMovesTheSummaryToThePickedColumn()
        {
            TsptScene scene = new TsptScene("TransformColumnSheet.rvt");
            FamilyInstance complex = scene.AddColumn(new XYZ(0, 0, 0), "1");
            FamilyInstance picked = scene.AddColumn(new XYZ(6000, 0, 0), "1");
            complex.SetLabelType(1);
            IndependentTag summary = AddColumnTag(scene, complex, "柱集中标", "柱集中标");
            IndependentTag side = AddColumnTag(scene, complex, "柱边标", "B边原位标注");
            IndependentTag simple = AddColumnTag(scene, picked, "柱简标", "原位标注");
            Pick(picked);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TransformColumnSheetCommand(), scene.UIApp, out message));

            Assert.Equal("原位标注", TypeName(scene, summary));
            Assert.Equal(0, complex.GetLabelType());
            Assert.Equal("柱集中标", TypeName(scene, simple));
            Assert.Equal(1, picked.GetLabelType());
            Assert.Null(scene.Doc.GetElement(side.Id));
            List<IndependentTag> tags = scene.Doc.FilterElements<IndependentTag>().Where(t => t.TaggedLocalElementId == picked.Id).ToList();
            Assert.Contains(tags, t => TypeName(scene, t) == "B边原位标注");
        }

        [Fact]
        public void TransformColumnSheetOnTheSummaryColumnOfAnUpperFloorKeepsItsSummary()
        {
            TsptScene scene = new TsptScene("TransformSummaryColumn.rvt");
            FamilyInstance column;
            using (Transaction t = new Transaction(scene.Doc, "column"))
            {
                t.Start();
                // A column of floor 2, turned 30 degrees.
                column = scene.AddColumn(scene.Level2, scene.AddLevel(3, 6000, 3000), new XYZ(0, 0, 3000), 600, 500, "1");
                XYZ p = ((LocationPoint)column.Location).Point;
                ElementTransformUtils.RotateElement(scene.Doc, column.Id, Line.CreateBound(p, p + XYZ.BasisZ), System.Math.PI / 6);
                t.Commit();
            }
            column.SetLabelType(1);
            IndependentTag side = AddColumnTag(scene, column, "柱边标", "B边原位标注");
            IndependentTag summary = AddColumnTag(scene, column, "柱集中标", "柱集中标");
            Pick(column);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TransformColumnSheetCommand(), scene.UIApp, out message));

            Assert.Equal("柱集中标", TypeName(scene, summary));
            Assert.Equal("B边原位标注", TypeName(scene, scene.Doc.GetElement(side.Id)));
            Assert.Equal(1, column.GetLabelType());
            // The column's frame is turned as the column is.
            FamilyInstance frame = scene.Doc.FilterElements<FamilyInstance>().Single(f => f.Symbol.Family.Name == "框架柱详图-仅柱框");
            Assert.Equal(System.Math.PI / 6, ((LocationPoint)frame.Location).Rotation, 6);
        }
    }
}
