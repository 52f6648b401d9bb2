using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit;
using Zentanor.Tests.RevitBaseDll;
using Selection = Autodesk.Revit.UI.Selection.Selection;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>The beam drawing commands as the host runs them, on beams the import left on floor 1.</summary>
    public class BeamCommandTests
    {
        /// <summary>A beam (300 x 600) on floor 1 along x from x0 to x1 at y (mm), numbered code + serial.</summary>
        internal static FamilyInstance AddBeam(TsptScene scene, double x0, double x1, double y, string code, string serial, string strideNo = "1")
        {
            FamilyInstance beam = scene.AddBeam(scene.Level1, new XYZ(x0, y, 0), new XYZ(x1, y, 0), 300, 600, code + serial, strideNo);
            beam.AddParameter("梁编号", code);
            beam.AddParameter("梁序号", serial);
            return beam;
        }

        private static IndependentTag AddBeamTag(TsptScene scene, FamilyInstance beam, string typeName)
        {
            // The tag family of the drawing import (the commands load their own tag family by file).
            FamilySymbol symbol = scene.AddSymbol("梁标注", typeName, BuiltInCategory.OST_StructuralFramingTags);
            IndependentTag tag = scene.Doc.Create.NewTag(scene.Plan, beam, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, XYZ.Zero);
            tag.ChangeTypeId(symbol.Id);
            tag.Name = typeName;
            return tag;
        }

        [Fact]
        public void FlagMarksThePickedBeam()
        {
            TsptScene scene = new TsptScene("TsptFlag.rvt");
            FamilyInstance beam = AddBeam(scene, 0, 6000, 0, "KL", "1");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(beam);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptFlag(), scene.UIApp, out message));

            Assert.Equal(1, beam.GetElementData<int>(DataEnum.TsptFlag));
        }

        [Fact]
        public void HideShowBeamTagsHidesTheTagsThenShowsThemAgain()
        {
            TsptScene scene = new TsptScene("HideShowBeamTags.rvt");
            IndependentTag tag = AddBeamTag(scene, AddBeam(scene, 0, 6000, 0, "KL", "1"), "梁单行集中标注右上");

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptHideShowBeamTags(), scene.UIApp, out message));
            Assert.True(tag.IsHidden(scene.Plan));
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptHideShowBeamTags(), scene.UIApp, out message));
            Assert.False(tag.IsHidden(scene.Plan));
        }

        [Fact]
        public void BeamNoArrangeRenumbersTheBeamsOfACodeByPosition()
        {
            TsptScene scene = new TsptScene("BeamNoArrange.rvt");
            FamilyInstance right = AddBeam(scene, 6000, 12000, 0, "KL", "3");
            FamilyInstance left = AddBeam(scene, 0, 6000, 0, "KL", "7");
            FamilyInstance other = AddBeam(scene, 0, 6000, 5000, "L", "4");

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamNoArrange(), scene.UIApp, out message));

            Assert.Equal(new[] { "1", "2", "1" }, new[] { left, right, other }.Select(b => b.GetParameterString("梁序号")));
            Assert.Equal(new[] { "KL1", "KL2", "L1" }, new[] { left, right, other }.Select(b => b.GetBeamNo()));
        }

        [Fact]
        public void BeamStrideSetsTheEnteredNumbersOnThePickedBeams()
        {
            TsptScene scene = new TsptScene("BeamStride.rvt");
            FamilyInstance first = AddBeam(scene, 0, 6000, 0, "KL", "1");
            FamilyInstance second = AddBeam(scene, 6000, 12000, 0, "KL", "1");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(new List<Element> { first, second });

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorTsptBeamStrideCmd(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Beam.BeamStride.BeamStrideForm)) return false;
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txtBeamNo").Text = "KL2";
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txtBeamStrideNo").Text = "3";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            foreach (FamilyInstance beam in new[] { first, second })
            {
                Assert.Equal("KL2", beam.GetElementData<string>(DataEnum.构件类型代号));
                Assert.Equal("3", beam.GetElementData<string>(DataEnum.构件代号));
            }
        }

        [Fact]
        public void BeamAttributeRefusesABeamWithoutSpanData()
        {
            TsptScene scene = new TsptScene("BeamAttribute.rvt");
            FamilyInstance beam = AddBeam(scene, 0, 6000, 0, "KL", "1", "");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(beam);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamAttribute(), scene.UIApp, out message));

            Assert.Contains(TaskDialog.Shown, s => s.EndsWith("梁分跨信息不完整，请先手动校正！"));
        }
        [Fact]
        public void BeamAttributeWritesTheEditOfASpanThatHasItsOwnValuesButNoSummaryTag()
        {
            // KL1 of two spans: the summary tag on span 1, span 2 with its own bottom bars.
            TsptScene scene = new TsptScene("BeamNoteModify.rvt");
            FamilyInstance first = AddBeam(scene, 0, 6000, 0, "KL", "1", "1");
            FamilyInstance second = AddBeam(scene, 6000, 12000, 0, "KL", "1", "2");
            first.SetElementData(DataEnum.PrimaryKey, 1);
            first.AddParameter("梁箍筋", "C8@100/200(2)");
            second.AddParameter("单梁箍筋", "");
            second.AddParameter("单梁下部纵筋", "4C25");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(second);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new TsptBeamAttribute(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Beam.BeamAttribute.BeamAttributeForm)) return false;
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txt箍筋").Text = "C10@100(2)";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message));

            Assert.Equal("C10@100(2)", second.GetParameterString("单梁箍筋"));
        }

        [Fact]
        public void BeamAttributeRenumbersASimpleBeamAfterTheSerialsOfItsOwnCode()
        {
            // KL1 noted in one line as KL1&1, beside L5 and a KL without serial.
            TsptScene scene = new TsptScene("BeamNoteModifySimple.rvt");
            FamilyInstance simple = AddBeam(scene, 0, 6000, 0, "KL", "1");
            simple.SetBeamNo("KL1&1");
            simple.SetElementData(DataEnum.PrimaryKey, 1);
            AddBeam(scene, 0, 6000, 0, "KL", "1");
            AddBeam(scene, 0, 6000, 5000, "L", "5");
            AddBeam(scene, 0, 6000, 9000, "KL", "");
            scene.AddSymbol("梁原位标中", "梁原位标中", BuiltInCategory.OST_StructuralFramingTags);
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(simple);

            string message;
            HostRun.ExecuteAnswering(new TsptBeamAttribute(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Beam.BeamAttribute.BeamAttributeForm)) return false;
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txt箍筋").Text = "C10@100(2)";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal("2", simple.GetParameterString("梁序号"));
        }

            private static List<IndependentTag> TagsOn(TsptScene scene, Element beam)
        {
            return scene.Doc.FilterElements<IndependentTag>().Where(t => t.TaggedLocalElementId == beam.Id).ToList();
        }

        private static string TypeName(TsptScene scene, Element element)
        {
            return scene.Doc.GetElement(element.GetTypeId()).Name;
        }

        [Fact]
        public void QuickNotePutsTheSummaryTagOnTheBeam()
        {
            TsptScene scene = new TsptScene("BeamQuickNote.rvt");
            FamilyInstance beam = AddBeam(scene, 0, 6000, 0, "KL", "1");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(beam);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamQuickNote(), scene.UIApp, out message));

            IndependentTag tag = TagsOn(scene, beam).Single();
            Assert.Equal("梁单行集中标注右上", TypeName(scene, tag));
            Assert.Equal(scene.Plan.Id, tag.OwnerViewId);
        }

        [Fact]
        public void QuickNoteTagsABeamWhoseSpanTheStrideCorrectionSet()
        {
            TsptScene scene = new TsptScene("BeamStrideQuickNote.rvt");
            FamilyInstance beam = AddBeam(scene, 0, 6000, 0, "KL", "1", "");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(new List<Element> { beam });
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorTsptBeamStrideCmd(), scene.UIApp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Beam.BeamStride.BeamStrideForm)) return false;
                // The beam number the drawing gave is offered; the span number is entered.
                Assert.Equal("KL1", HostRun.Find<System.Windows.Forms.TextBox>(form, "txtBeamNo").Text);
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txtBeamStrideNo").Text = "1";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);
            Assert.Equal(Result.Succeeded, result);
            Selection.Answers.Enqueue(beam);

            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamQuickNote(), scene.UIApp, out message));

            Assert.DoesNotContain(TaskDialog.Shown, s => s.Contains("梁分跨信息不完整"));
            Assert.Equal("梁单行集中标注右上", TypeName(scene, TagsOn(scene, beam).Single()));
        }

        [Fact]
        public void TagMovementMovesTheSummaryTagToTheBeamNearestThePoint()
        {
            TsptScene scene = new TsptScene("BeamTagMovement.rvt");
            FamilyInstance first = AddBeam(scene, 0, 6000, 0, "KL", "1");
            FamilyInstance second = AddBeam(scene, 0, 6000, 5000, "KL", "1");
            first.SetElementData(DataEnum.炸开梁, 1);
            IndependentTag old = AddBeamTag(scene, first, "梁单行集中标注右上");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(old);
            // Below the second beam.
            Selection.Answers.Enqueue(new XYZ(3000, 4500, 0).ConvertToAPI());

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamTagMoveMent(), scene.UIApp, out message));

            Assert.Null(scene.Doc.GetElement(old.Id));
            Assert.Equal("梁单行集中标注右下", TypeName(scene, TagsOn(scene, second).Single()));
            Assert.Equal(1, second.GetElementData<int>(DataEnum.炸开梁));
            Assert.Equal(0, first.GetElementData<int>(DataEnum.炸开梁));
        }

        [Fact]
        public void SimpleToComplexMovesTheSummaryToTheDetailedBeamAndLinksThem()
        {
            TsptScene scene = new TsptScene("BeamSimpleToComplex.rvt");
            FamilyInstance simple = AddBeam(scene, 0, 6000, 0, "KL", "1");
            simple.SetBeamNo("KL1&1");
            simple.SetElementData(DataEnum.梁动态图关系选项, 1);
            FamilyInstance detailed = AddBeam(scene, 0, 6000, 0, "KL", "1");
            detailed.SetElementData(DataEnum.梁动态图关系选项, 1);
            IndependentTag summary = AddBeamTag(scene, simple, "梁单行集中标注右上");
            IndependentTag detail = AddBeamTag(scene, detailed, "梁原位标左上");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(simple);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptSimpleToComplex(), scene.UIApp, out message));

            Assert.Null(scene.Doc.GetElement(summary.Id));
            Assert.Null(scene.Doc.GetElement(detail.Id));
            Assert.Equal("梁单行集中标注右上", TypeName(scene, TagsOn(scene, detailed).Single()));
            Assert.Equal("KL1", simple.GetElementData<string>(DataEnum.梁跨关系));
            Assert.Equal("KL1&1", detailed.GetElementData<string>(DataEnum.梁跨关系));
        }

        [Fact]
        public void SimpleToComplexMovesTheSummaryWhenNoSimpleBeamCarriesIt()
        {
            TsptScene scene = new TsptScene("BeamSimpleToComplexUnflagged.rvt");
            FamilyInstance simple = AddBeam(scene, 0, 6000, 0, "KL", "1");
            simple.SetBeamNo("KL1&1");
            FamilyInstance detailed = AddBeam(scene, 0, 6000, 0, "KL", "1");
            detailed.SetElementData(DataEnum.梁动态图关系选项, 1);
            // The one-line summary type that 梁施工图 loaded.
            scene.AddSymbol("梁集中标注", "梁单行集中标注右上", BuiltInCategory.OST_StructuralFramingTags);
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(simple);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptSimpleToComplex(), scene.UIApp, out message));

            Assert.Equal("梁单行集中标注右上", TypeName(scene, TagsOn(scene, detailed).Single()));
            Assert.Equal("KL1", simple.GetElementData<string>(DataEnum.梁跨关系));
        }
    }
}
