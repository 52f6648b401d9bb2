using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit;
using ZENTANOR.T3ptToRevit.Forms;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.T3ptToRevit
{
    /// <summary>The reinforcement tags of the plans: made per level, moved and mirrored.</summary>
    public class T3ptTagTests : IDisposable
    {
        private readonly UIApplication uiapp;
        private readonly Document doc;
        private readonly ViewPlan plan;

        public T3ptTagTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
            uiapp = T3ptCommandTests.OpenDocument("Tags.rvt");
            doc = uiapp.ActiveUIDocument.Document;
            doc.AddElement(new ViewFamilyType { Name = "楼层平面", ViewFamily = ViewFamily.FloorPlan });
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            plan = ViewPlan.Create(doc, doc.FilterElements<ViewFamilyType>().First(v => v.ViewFamily == ViewFamily.FloorPlan).Id, level.Id);
            plan.Name = "1F";
            plan.SketchPlane = SketchPlane.Create(doc, new Plane(XYZ.BasisZ, XYZ.Zero));
            uiapp.ActiveUIDocument.ActiveView = plan;
            new ExternalDataWrapper(new ExternalCommandData(uiapp));
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
        }

        private Result Run(IExternalCommand command)
        {
            string message;
            return HostRun.Execute(command, uiapp, out message);
        }

        [Fact]
        public void MoveTagMovesTheTextsOfThePickedTagToThePickedPoint()
        {
            Element text, line;
            using (Transaction t = new Transaction(doc, "tag"))
            {
                t.Start();
                Element host = doc.AddElement(new Wall());
                text = doc.AddElement(new Element { Location = new LocationPoint(new XYZ(1, 1, 0)) });
                line = doc.AddElement(new Element { Location = new LocationPoint(new XYZ(1, 0, 0)) });
                text.SetElementData(DataEnum.MoveTagPara, "0;" + text.Id.IntegerValue + ";-999;" + host.Id.IntegerValue + ";" + line.Id.IntegerValue);
                t.Commit();
            }
            Selection.Answers.Enqueue(new Reference(text));
            Selection.Answers.Enqueue(new XYZ(4, 5, 0));

            Assert.Equal(Result.Succeeded, Run(new ZentanorMoveTag()));

            Assert.True(((LocationPoint)text.Location).Point.IsAlmostEqualTo(new XYZ(4, 5, 0)));
            Assert.True(((LocationPoint)line.Location).Point.IsAlmostEqualTo(new XYZ(4, 4, 0)));
        }

        [Fact]
        public void MirrorTagReplacesTheTagByItsMirrorImage()
        {
            DetailCurve leader;
            Element text;
            using (Transaction t = new Transaction(doc, "tag"))
            {
                t.Start();
                leader = doc.Create.NewDetailCurve(plan, Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)));
                text = doc.Create.NewTextNote(plan, new XYZ(5, 1, 0), XYZ.BasisX, XYZ.BasisY, 1, TextAlignFlags.TEF_ALIGN_LEFT, "KL1");
                text.SetElementData(DataEnum.LinkDetailLinesOrModelCurves, "0;" + leader.Id.IntegerValue + ";" + text.Id.IntegerValue);
                t.Commit();
            }
            Selection.Answers.Enqueue(new Reference(text));
            Selection.Answers.Enqueue(new XYZ(20, 3, 0));

            Assert.Equal(Result.Succeeded, Run(new ZentanorMirrorTag()));

            Assert.Null(doc.GetElement(text.Id));
            Assert.Null(doc.GetElement(leader.Id));
            List<Element> mirrored = doc.FilterElements<Element>(e => e.OwnerViewId == plan.Id && e.GetElementData<string>(DataEnum.LinkDetailLinesOrModelCurves) != null);
            Assert.Equal(2, mirrored.Count);
        }

        /// <summary>
        /// 生成标注 turns a beam's note and dimension data, under the names the drawing import
        /// writes them, into a text, a line and a dimension in the level's reinforcement plan;
        /// 移动标注 picks that text and moves the tag, and 镜像标注 mirrors it.
        /// </summary>
        [Fact]
        public void MoveAndMirrorTagTakeTheTagThatGenerateNoteMade()
        {
            UIApplication project = HostRun.OpenNew("NoteTags.rvt");
            Document newDoc = project.ActiveUIDocument.Document;
            Level level = newDoc.FilterElements<Level>().Single(l => l.Name == "标高 1");
            FamilySymbol beamType = newDoc.FilterElements<FamilySymbol>().First(s => s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFraming);
            using (Transaction t = new Transaction(newDoc, "notes"))
            {
                t.Start();
                // The plan levels (the list leaves out the top one).
                newDoc.FilterElements<Level>().ForEach(l => l.SetElementData(DataEnum.Status, 1));
                FamilyInstance beam = newDoc.Create.NewFamilyInstance(Line.CreateBound(XYZ.Zero, new XYZ(20, 0, 0)), beamType, level, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                beam.SetElementData((DataEnum)ElementDataE.CurveTextDataVer2, new List<string> { "0,1,0", "10,1,0", "-1", "KL1", "5,2,0", "Left" });
                beam.SetElementData((DataEnum)ElementDataE.CurveDimensionVer2, new List<string> { "0,-1,0", "20,-1,0", "10,-2,0", "" });
                t.Commit();
            }
            string message;
            HostRun.ExecuteAnswering(new ZentanorGenerateNote(), project, form =>
            {
                if (!(form is SelectLevelForm)) return false;
                HostRun.Click(form, "btnSure");
                return true;
            }, out message);
            ViewPlan notes = newDoc.FilterElements<ViewPlan>().Single(v => v.Name.EndsWith("平面配筋图"));
            Assert.Single(newDoc.FilterElements<Dimension>(), d => d.OwnerViewId == notes.Id);
            project.ActiveUIDocument.ActiveView = notes;
            Element text = newDoc.FilterElements<FamilyInstance>().Single(f => f.OwnerViewId == notes.Id);
            Selection.Answers.Enqueue(new Reference(text));
            Selection.Answers.Enqueue(new XYZ(5, 6, 0));

            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorMoveTag(), project, out message));
            Assert.True(((LocationPoint)text.Location).Point.IsAlmostEqualTo(new XYZ(5, 6, 0)));
            Selection.Answers.Enqueue(new Reference(text));
            Selection.Answers.Enqueue(new XYZ(20, 5, 0));

            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorMirrorTag(), project, out message));
            Assert.Null(newDoc.GetElement(text.Id));
            Assert.Equal(2, newDoc.FilterElements<Element>(e => e.OwnerViewId == notes.Id && e.GetElementData<string>(DataEnum.MoveTagPara) != null).Count);
        }

        /// <summary>
        /// 数据中心 reads a detail file's storeys into levels with their plans; 生成标注 lists
        /// those levels (less the top one), and no level that the import did not make.
        /// </summary>
        [Fact]
        public void GenerateNoteListsTheLevelsThatTheDataCenterMade()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "NoteLevels.TsXml");
            string storey = "<楼层信息><基本><层高>3000</层高><层高差>0</层高差></基本></楼层信息>";
            System.IO.File.WriteAllText(file, "<图><自然层/>" + storey + storey + "</图>");
            string message;
            try
            {
                Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorDataCenter(), uiapp, form =>
                {
                    if (T3ptImportTests.AnswerFileDialog(form, file)) return true;
                    if (!(form is SectionSelectForm)) return false;
                    HostRun.Click(form, "btnOK");
                    return true;
                }, out message));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
            List<string> listed = null;
            HostRun.ExecuteAnswering(new ZentanorGenerateNote(), uiapp, form =>
            {
                if (!(form is SelectLevelForm)) return false;
                listed = form.Controls.Find("chklbPlan", true).OfType<CheckedListBox>().Single().Items.Cast<string>().ToList();
                HostRun.Click(form, "btnCancel");
                return true;
            }, out message);

            Assert.Equal(new[] { "1层", "2层" }, listed);
        }

        [Fact]
        public void GenerateNoteMakesAReinforcementPlanForEachChosenLevel()
        {
            foreach (var level in new[] { doc.FilterElements<Level>().Single(), doc.AddElement(new Level { Name = "2F", Elevation = 10 }) })
            {
                using (Transaction t = new Transaction(doc, "plan state"))
                {
                    t.Start();
                    level.SetElementData(DataEnum.Main_PlaneState, 1);
                    level.SetElementData(DataEnum.是否T3PT楼层, 1);
                    t.Commit();
                }
            }

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorGenerateNote(), uiapp, form =>
            {
                if (!(form is SelectLevelForm)) return false;
                HostRun.Click(form, "btnSure");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            ViewPlan notes = doc.FilterElements<ViewPlan>().Single(v => v.Name.StartsWith("1F_") && v.Name.EndsWith("平面配筋图"));
            Assert.Equal(50, notes.Scale);
            Assert.Equal(ViewDetailLevel.Fine, notes.DetailLevel);
        }
    }
}
