using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitFloor;
using ZENTANOR.RevitFloor.Forms;
using ZENTANOR.RevitFloor.Forms.FloorCopies;
using Autodesk.Revit.UI.Selection;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitFloor
{
    /// <summary>
    /// The floor commands as the host runs them, on an architectural plan; their dialogs are
    /// answered as a user would.
    /// </summary>
    public class FloorCommandTests
    {
        private const double Mm = 1 / 304.8;

        /// <summary>An architectural plan of a level at 0 (and of the further levels given, in mm).</summary>
        private static Document ArchitecturalPlan(UIApplication uiapp, params double[] elevations)
        {
            Document doc = uiapp.ActiveUIDocument.Document;
            ViewFamilyType floorPlan = doc.AddElement(new ViewFamilyType { Name = "楼层平面", ViewFamily = ViewFamily.FloorPlan });
            doc.AddElement(new LevelType { Name = "上标头" });
            ViewPlan first = null;
            int floor = 1;
            foreach (double elevation in new[] { 0.0 }.Concat(elevations))
            {
                Level level = doc.AddElement(new Level { Name = floor + "F", Elevation = elevation * Mm });
                ViewPlan plan = ViewPlan.Create(doc, floorPlan.Id, level.Id);
                plan.Name = floor + "层平面";
                plan.SetDiscipline(ViewDisciplineT.Architectural);
                first = first ?? plan;
                floor++;
            }
            uiapp.ActiveUIDocument.ActiveView = first;
            return doc;
        }

        private static List<Level> Levels(Document doc)
        {
            return doc.FilterElements<Level>().OrderBy(l => l.Elevation).ToList();
        }

        /// <summary>
        /// Runs 楼层设置 as a user confirms it: the storeys given (if any) into the first standard
        /// floor's row, then OK on it and on the 楼层表 form it opens.
        /// </summary>
        internal static Result RunFloorSetup(UIApplication uiapp, string storeys = null)
        {
            HashSet<Form> answered = new HashSet<Form>();
            string message;
            return HostRun.ExecuteAnswering(new ZentanorFloorSetup(), uiapp, form =>
            {
                if (!(form is FloorSetup || form is FloorFrom)) return false;
                if (answered.Add(form))
                {
                    if (storeys != null && form is FloorSetup) HostRun.Find<DataGridView>(form, "dgMain").Rows[0].Cells[1].Value = storeys;
                    HostRun.Click(form, "btnOK");
                }
                return true;
            }, out message);
        }

        [Fact]
        public void FloorSetupMakesALevelForEveryStoreyAndTheRoof()
        {
            UIApplication uiapp = HostRun.Open("FloorSetup.rvt");
            Document doc = ArchitecturalPlan(uiapp);

            // Two storeys of the standard floor 1, 3000 mm high.
            Result result = RunFloorSetup(uiapp, "2");

            Assert.Equal(Result.Succeeded, result);
            List<Level> levels = Levels(doc);
            Assert.Equal(new[] { "室外地坪", "1F-1", "2F-1", "WF" }, levels.Select(l => l.Name));
            Assert.Equal(-500 * Mm, levels[0].Elevation, 6);
            Assert.Equal(6000 * Mm, levels[3].Elevation, 6);
        }

        [Fact]
        public void FloorTableRenamesTheLevelsAsTheTableNamesThem()
        {
            UIApplication uiapp = HostRun.Open("FloorFrom.rvt");
            Document doc = ArchitecturalPlan(uiapp, 3000);
            HashSet<Form> answered = new HashSet<Form>();

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorFloorFrom(), uiapp, form =>
            {
                if (!(form is FloorFrom)) return false;
                if (answered.Add(form))
                {
                    DataGridView grid = HostRun.Find<DataGridView>(form, "dgMain");
                    grid.Rows.Cast<DataGridViewRow>().Single(r => "2F".Equals(r.Cells["LevelName"].Value)).Cells["LevelName"].Value = "二层";
                    HostRun.Click(form, "btnOK");
                }
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("二层", Levels(doc).Select(l => l.Name));
            Assert.DoesNotContain("2F", Levels(doc).Select(l => l.Name));
        }

        [Fact]
        public void FloorSetupKeepsTheNameEditedInARowAboveAStoreySharingItsPlan()
        {
            UIApplication uiapp = HostRun.Open("FloorSetupRename.rvt");
            Document doc = ArchitecturalPlan(uiapp);
            HashSet<Form> answered = new HashSet<Form>();

            // Two storeys of the standard floor 1 share one plan, so the second row has no plan
            // name; the roof row above it is renamed.
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorFloorSetup(), uiapp, form =>
            {
                if (!(form is FloorSetup || form is FloorFrom)) return false;
                if (answered.Add(form))
                {
                    if (form is FloorSetup) HostRun.Find<DataGridView>(form, "dgMain").Rows[0].Cells[1].Value = "2";
                    else HostRun.Find<DataGridView>(form, "dgMain").Rows.Cast<DataGridViewRow>().Single(r => "WF".Equals(r.Cells["LevelName"].Value)).Cells["LevelName"].Value = "屋顶";
                    HostRun.Click(form, "btnOK");
                }
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "室外地坪", "1F-1", "2F-1", "屋顶" }, Levels(doc).Select(l => l.Name));
        }

        [Fact]
        public void FloorTableOnTheNewProjectPutsTheOutdoorGroundBelowTheStoreys()
        {
            UIApplication uiapp = HostRun.OpenNew("FloorTableNew.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            HashSet<Form> answered = new HashSet<Form>();

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorFloorFrom(), uiapp, form =>
            {
                if (!(form is FloorFrom)) return false;
                if (answered.Add(form))
                {
                    HostRun.Find<Control>(form, "TxtLevel").Text = "-0.45";
                    HostRun.Click(form, "btnOK");
                }
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            List<Level> levels = Levels(doc);
            Assert.Equal(new[] { "室外地坪", "标高 1", "标高 2" }, levels.Select(l => l.Name));
            // The template's storeys at 0 and 4000 less the default face of 0.1 m.
            Assert.Equal(3900 * Mm, levels[2].Elevation, 6);
        }

        [Fact]
        public void LevelNameAsksForANameAndKeepsItTrimmed()
        {
            UIApplication uiapp = HostRun.Open("LevelName.rvt");
            ArchitecturalPlan(uiapp);
            LevelNameForm shown = null;

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorLevelNameForm(), uiapp, form =>
            {
                if (!(form is LevelNameForm) || shown != null) return form is LevelNameForm;
                shown = (LevelNameForm)form;
                HostRun.Find<TextBox>(form, "txtLevelName").Text = "  屋面层 ";
                HostRun.Click(form, "btnOk");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(DialogResult.OK, shown.DialogResult);
            Assert.Equal("屋面层", shown.LevelName);
        }

        /// <summary>Runs the view range command on the active plan, filling its dialog once and confirming it.</summary>
        private static Result ViewRange(UIApplication uiapp, Action<Form> fill)
        {
            HashSet<Form> answered = new HashSet<Form>();
            string message;
            return HostRun.ExecuteAnswering(new ZentanorViewAreaForm(), uiapp, form =>
            {
                if (!(form is ViewAreaForm)) return false;
                if (answered.Add(form))
                {
                    fill(form);
                    HostRun.Click(form, "btnOk");
                }
                return true;
            }, out message);
        }

        [Fact]
        public void ViewRangeSetsTheOffsetsOfThePlanFromItsLevel()
        {
            UIApplication uiapp = HostRun.Open("ViewArea.rvt");
            Document doc = ArchitecturalPlan(uiapp, 3000);
            ViewPlan plan = (ViewPlan)doc.ActiveView;

            Result result = ViewRange(uiapp, form =>
            {
                HostRun.Find<TextBox>(form, "txtTop").Text = "2300";
                HostRun.Find<TextBox>(form, "txtCut").Text = "1200";
                HostRun.Find<TextBox>(form, "txtDown").Text = "0";
            });

            Assert.Equal(Result.Succeeded, result);
            PlanViewRange range = plan.GetViewRange();
            Assert.Equal(1200 * Mm, range.GetOffset(PlanViewPlane.CutPlane), 6);
            Assert.Equal(2300 * Mm, range.GetOffset(PlanViewPlane.TopClipPlane), 6);
            Assert.Equal(plan.GenLevel.Id, range.GetLevelId(PlanViewPlane.TopClipPlane));
        }

        [Fact]
        public void ViewRangeOnTheOnlyLevelTakesAStoreyOf3000()
        {
            UIApplication uiapp = HostRun.Open("ViewAreaOneLevel.rvt");
            Document doc = ArchitecturalPlan(uiapp);
            ViewPlan plan = (ViewPlan)doc.ActiveView;

            Result result = ViewRange(uiapp, form =>
            {
                // Above the storey assumed for a plan with no level above or below it.
                HostRun.Find<TextBox>(form, "txtTop").Text = "3500";
                HostRun.Find<TextBox>(form, "txtCut").Text = "1200";
            });

            Assert.Equal(Result.Succeeded, result);
            PlanViewRange range = plan.GetViewRange();
            Assert.Equal(1200 * Mm, range.GetOffset(PlanViewPlane.CutPlane), 6);
            Assert.Equal(3000 * Mm, range.GetOffset(PlanViewPlane.TopClipPlane), 6);
        }

        [Fact]
        public void FloorCopyToTheStoreyAboveCopiesTheChosenElementsOfTheStoreyOntoTheLevelAbove()
        {
            UIApplication uiapp = HostRun.OpenNew("FloorCopySuper.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            // The structural plan of 标高 1: its storey reaches up to 标高 2.
            doc.ActiveView.SetDiscipline(ViewDisciplineT.Structural);
            List<Level> levels = Levels(doc);
            FamilySymbol symbol = doc.FilterElements<FamilySymbol>().First(t => t.Category != null && t.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralColumns);
            FamilyInstance column;
            using (Transaction t = new Transaction(doc, "column"))
            {
                t.Start();
                column = doc.Create.NewFamilyInstance(new XYZ(5, 5, 0), symbol, levels[0], Autodesk.Revit.DB.Structure.StructuralType.Column);
                column.SetTopLevel(levels[1]);
                t.Commit();
            }

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorFloorCopySuper(), uiapp, form =>
            {
                // 未发现预先设定的楼层数据，是否继续? Yes; then every kind of element offered.
                if (form.GetType().Name == "MessageBoxForm") form.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                else if (form is SelectElements && form.DialogResult == DialogResult.None) HostRun.Click(form, "btnOK");
                else return form is SelectElements;
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            FamilyInstance copy = doc.FilterElements<FamilyInstance>().Single(f => f.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Column && f.Id != column.Id);
            Assert.Equal(levels[1].Id, copy.LevelId);
            Assert.Equal(levels[1].Elevation, ((LocationPoint)copy.Location).Point.Z, 6);
        }

        /// <summary>
        /// 楼层设置 with three storeys and a column on the lowest; 楼层复制(上层) from the plan above it
        /// copies the storey below that plan onto the next storey, its base and top levels with it.
        /// </summary>
        [Fact]
        public void FloorCopyToTheStoreyAboveStandsTheCopyOnTheNextStorey()
        {
            UIApplication uiapp = HostRun.OpenNew("FloorCopyStoreys.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            string message;
            Assert.Equal(Result.Succeeded, RunFloorSetup(uiapp, "3"));
            // 室外地坪, 1F-1, 2F-1, 3F-1, WF.
            List<Level> levels = Levels(doc);
            FamilySymbol symbol = doc.FilterElements<FamilySymbol>().First(t => t.Category != null && t.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralColumns);
            FamilyInstance column;
            using (Transaction t = new Transaction(doc, "column"))
            {
                t.Start();
                column = doc.Create.NewFamilyInstance(new XYZ(5, 5, levels[1].Elevation), symbol, levels[1], Autodesk.Revit.DB.Structure.StructuralType.Column);
                column.SetTopLevel(levels[2]);
                t.Commit();
            }
            uiapp.ActiveUIDocument.ActiveView = doc.FilterElements<ViewPlan>().First(v => v.GenLevel != null && v.GenLevel.Id == levels[2].Id && v.ViewType == ViewType.FloorPlan);

            Result result = HostRun.ExecuteAnswering(new ZentanorFloorCopySuper(), uiapp, form =>
            {
                if (form is SelectElements && form.DialogResult == DialogResult.None) HostRun.Click(form, "btnOK");
                return form is SelectElements;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            FamilyInstance copy = doc.FilterElements<FamilyInstance>().Single(f => f.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Column && f.Id != column.Id);
            Assert.Equal(levels[2].Id, copy.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId());
            Assert.Equal(levels[3].Id, copy.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId());
        }

        [Fact]
        public void LevelAutoNoteMarksTheTopOfThePickedSlabAtThePickedLine()
        {
            UIApplication uiapp = HostRun.OpenNew("LevelAutoNote.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Level upper = Levels(doc)[1];
            using (Transaction t = new Transaction(doc, "floor"))
            {
                t.Start();
                XYZ[] corners = { new XYZ(0, 0, 0), new XYZ(20, 0, 0), new XYZ(20, 10, 0), new XYZ(0, 10, 0) };
                CurveArray profile = new CurveArray();
                for (int i = 0; i < 4; i++) profile.Append(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
                doc.Create.NewFloor(profile, doc.FilterElements<FloorType>().First(), upper, true);
                t.Commit();
            }
            Selection.Answers.Enqueue(doc.FilterElements<Floor>().Single());
            // The start and end storey picked on one line across the slab, from below to above it.
            Selection.Answers.Enqueue(new XYZ(30, 0, 0));
            Selection.Answers.Enqueue(new XYZ(30, 10, 20));

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorLevelAutoNote(), uiapp, form =>
            {
                if (!(form is LevelSignForm)) return false;
                if (form.Visible) HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            FamilyInstance mark = doc.FilterElements<FamilyInstance>().Single(f => f.Symbol.Name == "右下");
            Assert.True(((LocationPoint)mark.Location).Point.IsAlmostEqualTo(new XYZ(30, 5, upper.Elevation)));
            Assert.Equal((upper.Elevation.ConvertFromAPI() / 1000).ToString("0.000"), mark.GetParameterString("文字1"));
        }
    }
}
