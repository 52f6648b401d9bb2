using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitSign;
using ZENTANOR.RevitSign.SectionTag;
using ZENTANOR.RevitSign.Signs;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.RevitText;

namespace Zentanor.Tests.RevitSign
{
    public class SignCommandTests : IDisposable
    {
        public SignCommandTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
        }

        private static XYZ PointOf(Element element) { return ((LocationPoint)element.Location).Point; }
        private static Curve CurveOf(Element element) { return ((LocationCurve)element.Location).Curve; }

        private static List<FamilyInstance> Placed(PlanScene scene, FamilySymbol symbol)
        {
            return scene.All<FamilyInstance>().Where(f => f.Symbol.Id == symbol.Id).ToList();
        }

        [Fact]
        public void DrawLevelsDrawsTheLevelMarkWithTheLevelOfTheView()
        {
            PlanScene scene = new PlanScene("DrawLevels.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(0, 5, 0));

            scene.RunForm<DrawLevel>(new ZentanorDrawLevels(), form =>
            {
                HostRun.Find<RadioButton>(form, "rdoSingle").Checked = true;
                form.Controls.Find("chkUnderline", true).OfType<CheckBox>().Single().Checked = false;
                form.Controls.Find("chkRefLine", true).OfType<CheckBox>().Single().Checked = false;
            });

            Assert.NotEmpty(scene.All<DetailCurve>());
            TextNote text = scene.All<TextNote>().Single();
            Assert.Contains("0.000", text.Text);
        }

        [Fact]
        public void SectionTagMakesASectionViewAlongThePickedLineLookingToThePickedSide()
        {
            PlanScene scene = new PlanScene("SectionTag.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            Selection.Answers.Enqueue(new XYZ(5, 3, 0));

            scene.RunForm<SectionTagForm>(new ZentanorSectionTag(), form =>
            {
                HostRun.Find<TextBox>(form, "txtViewName").Text = "1-1";
                HostRun.Find<ComboBox>(form, "cboTitleType").SelectedIndex = 0;
            });

            ViewSection section = scene.All<ViewSection>().Single();
            Assert.Equal("1-1", section.Name);
            Assert.True(section.ViewDirection.IsAlmostEqualTo(XYZ.BasisY));
            Assert.Empty(scene.All<DetailCurve>());
        }

        [Fact]
        public void IndexTagPlacesTheDetailIndexSymbolAtThePickedPoint()
        {
            PlanScene scene = new PlanScene("IndexTag.rvt");
            FamilySymbol symbol = scene.AddSymbol("详图符号-右", "详图符号-右", BuiltInCategory.OST_GenericAnnotation);
            Selection.Answers.Enqueue(new XYZ(4, 4, 0));

            scene.RunForm<IndexTagForm>(new ZentanorIndexTag(), form => HostRun.Find<RadioButton>(form, "rdoNoLine").Checked = true);

            FamilyInstance placed = Placed(scene, symbol).Single();
            Assert.True(PointOf(placed).IsAlmostEqualTo(new XYZ(4, 4, 0)));
            Assert.Equal(scene.Plan.Id, placed.OwnerViewId);
        }

        [Fact]
        public void DetailTagPlacesTheDetailSymbolAtThePickedPoint()
        {
            PlanScene scene = new PlanScene("DetailTag.rvt");
            List<FamilySymbol> symbols = new[] { "详图符号", "详图符号1", "详图符号2" }.Select(n => scene.AddSymbol(n, n, BuiltInCategory.OST_GenericAnnotation)).ToList();
            Selection.Answers.Enqueue(new XYZ(2, 6, 0));

            scene.RunForm<DetailTag>(new ZentanorDetailTag());

            FamilyInstance placed = scene.All<FamilyInstance>().Single(f => symbols.Any(s => s.Id == f.Symbol.Id));
            Assert.True(PointOf(placed).IsAlmostEqualTo(new XYZ(2, 6, 0)));
        }

        [Fact]
        public void JointTagPlacesTheBreakSymbolAlongThePickedLine()
        {
            PlanScene scene = new PlanScene("JointTag.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            FamilySymbol symbol = scene.AddSymbol("单剖断线", "单剖断线", BuiltInCategory.OST_DetailComponents);

            scene.RunForm<JointTagForm>(new ZentanorJointTag(), form => HostRun.Find<RadioButton>(form, "rdoSingle").Checked = true);

            FamilyInstance placed = Placed(scene, symbol).Single();
            Assert.True(CurveOf(placed).GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, 0, 0)));
            Assert.True(CurveOf(placed).GetEndPoint(1).IsAlmostEqualTo(new XYZ(10, 0, 0)));
            Assert.Equal(scene.Plan.Id, placed.OwnerViewId);
        }

        [Fact]
        public void ElicitTagDrawsTheLeaderAndItsTexts()
        {
            PlanScene scene = new PlanScene("ElicitTag.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));
            Selection.Answers.Enqueue(new XYZ(10, 5, 0));

            scene.RunForm<ElicitTagForm>(new ZentanorElicitTag(), form =>
            {
                HostRun.Find<RadioButton>(form, "radioSingPoint").Checked = true;
                HostRun.Find<ComboBox>(form, "cmbArrowStyle").Text = "无";
                form.Controls.Find("txtTopText", true).Single().Text = "上部文字";
                form.Controls.Find("txtDownText", true).Single().Text = "下部文字";
            });

            List<string> texts = scene.All<TextNote>().Select(t => t.Text).ToList();
            Assert.Contains("上部文字", texts);
            Assert.Contains("下部文字", texts);
            Assert.Contains(scene.All<DetailCurve>(), c => CurveOf(c) != null);
        }

        /// <summary>A leader up and to the left at a fixed 30 degrees leans 150 degrees from the view's right.</summary>
        [Fact]
        public void ElicitTagTurnsAnUpLeftLeaderToTheFormsAngle()
        {
            PlanScene scene = new PlanScene("ElicitTagAngle.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(-5, 5, 0));
            Selection.Answers.Enqueue(new XYZ(-15, 5, 0));

            scene.RunForm<ElicitTagForm>(new ZentanorElicitTag(), form =>
            {
                HostRun.Find<RadioButton>(form, "radioSingPoint").Checked = true;
                HostRun.Find<ComboBox>(form, "cmbArrowStyle").Text = "无";
                form.Controls.Find("cboAngle", true).Single().Text = "30";
                form.Controls.Find("txtTopText", true).Single().Text = "上部文字";
            });

            XYZ end = new XYZ(Math.Cos(Math.PI * 5 / 6), Math.Sin(Math.PI * 5 / 6), 0) * Math.Sqrt(50);
            Assert.Contains(scene.All<DetailCurve>(), c => CurveOf(c).GetEndPoint(0).IsAlmostEqualTo(XYZ.Zero) && CurveOf(c).GetEndPoint(1).IsAlmostEqualTo(end));
        }

        [Fact]
        public void ModusLabelDrawsTheLeaderWithALineOfTextPerEntry()
        {
            PlanScene scene = new PlanScene("ModusLabel.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));
            Selection.Answers.Enqueue(new XYZ(10, 5, 0));

            scene.RunForm<ModusLabelForm>(new ZentanorModusLabel(), form =>
            {
                HostRun.Find<TextBox>(form, "txtContext").Text = "C30\r\nHRB400";
                HostRun.Find<CheckBox>(form, "chkMultiLine").Checked = false;
                HostRun.Find<CheckBox>(form, "chkPoint").Checked = false;
            });

            List<string> texts = scene.All<TextNote>().Select(t => t.Text).ToList();
            Assert.Contains("C30", texts);
            Assert.Contains("HRB400", texts);
            Assert.NotEmpty(scene.All<DetailCurve>());
        }

        [Fact]
        public void SymmetryTagPlacesTheSymmetrySymbolAlongThePickedLine()
        {
            PlanScene scene = new PlanScene("SymmetryTag.rvt");
            FamilySymbol symbol = scene.AddSymbol("对称符号", "对称符号", BuiltInCategory.OST_DetailComponents);
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(0, 8, 0));

            Result result = scene.Execute(new ZentanorSymmetryTag(), f => false);

            Assert.Equal(Result.Succeeded, result);
            FamilyInstance placed = Placed(scene, symbol).Single();
            Assert.True(CurveOf(placed).GetEndPoint(1).IsAlmostEqualTo(new XYZ(0, 8, 0)));
            Assert.Empty(scene.All<DetailCurve>());
        }

        [Fact]
        public void PoDuTagMarksTheSlopeOfThePickedFace()
        {
            PlanScene scene = new PlanScene("PoDuTag.rvt");
            scene.AddSymbol("箭头", "arrow100", BuiltInCategory.OST_DetailComponents);
            // A roof face rising 1 in 2 along Y.
            XYZ up = new XYZ(0, 2, 1).Normalize();
            EdgeArray loop = new EdgeArray();
            XYZ[] corners = { XYZ.Zero, new XYZ(10, 0, 0), new XYZ(10, 0, 0) + up * 10, up * 10 };
            for (int i = 0; i < 4; i++) loop.Append(new Edge(Line.CreateBound(corners[i], corners[(i + 1) % 4])));
            EdgeArrayArray loops = new EdgeArrayArray();
            loops.Append(loop);
            PlanarFace face = new PlanarFace(XYZ.Zero, XYZ.BasisX, up, loops);
            Element roof = scene.Doc.AddElement(new Element { Name = "roof" });
            roof.AddGeometry(face);
            Selection.Answers.Enqueue(new Reference(roof, new XYZ(5, 5, 0.5), face));

            scene.RunForm<GradeDeno>(new ZentanorPoDuTag(), form =>
            {
                CheckBox fromFace = HostRun.Find<CheckBox>(form, "checkBox1");
                if (!fromFace.Checked) fromFace.Checked = true;
                HostRun.Find<CheckBox>(form, "chkAngle").Checked = true;
            });

            FamilyInstance arrow = scene.All<FamilyInstance>().Single();
            Assert.Equal("箭头", arrow.Symbol.Family.Name);
            Assert.Equal(scene.Plan.Id, arrow.OwnerViewId);
            Assert.Equal("i=50%", scene.All<TextNote>().Single().Text);
        }

        [Fact]
        public void PoDuTagInLineModePlacesTheArrowAndTheTypedSlope()
        {
            PlanScene scene = new PlanScene("PoDuTagLine.rvt");
            // The form opens with its default slope, not the one an earlier run kept.
            ZENTANOR.DotNetDll.ConfigSupport.Default.Remove(typeof(GradeDeno).FullName);
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            try
            {
                scene.RunForm<GradeDeno>(new ZentanorPoDuTag(), form => HostRun.Find<CheckBox>(form, "checkBox1").Checked = false);
            }
            finally
            {
                // The form keeps its mode in a static field; the next form opens in face mode again.
                typeof(GradeDeno).GetField("b", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            }

            FamilyInstance arrow = scene.All<FamilyInstance>().Single();
            Assert.Equal("箭头", arrow.Symbol.Family.Name);
            Assert.Equal("i=3%", scene.All<TextNote>().Single().Text);
        }

        [Fact]
        public void SignGraphicsNamePlacesTheTitleOfTheViewAtThePickedPoint()
        {
            PlanScene scene = new PlanScene("GraphicsName.rvt");
            Selection.Answers.Enqueue(new XYZ(3, -4, 0));

            scene.RunForm<GraphicsNameSetup>(new ZentanorSignGraphicsName(), form => HostRun.Find<ComboBox>(form, "drpGraphicsNames").Text = "一层平面");

            Assert.Contains("一层平面", scene.All<TextNote>().Select(t => t.Text));
        }

        /// <summary>A width ratio left empty takes the default ratio instead of failing the title.</summary>
        [Fact]
        public void SignGraphicsNameWithNoWidthRatioStillPlacesTheTitle()
        {
            PlanScene scene = new PlanScene("GraphicsNameNoRatio.rvt");
            Selection.Answers.Enqueue(new XYZ(3, -4, 0));

            scene.RunForm<GraphicsNameSetup>(new ZentanorSignGraphicsName(), form =>
            {
                HostRun.Find<ComboBox>(form, "drpGraphicsNames").Text = "一层平面";
                HostRun.Find<ComboBox>(form, "drpHeightWidths").Text = "";
            });

            Assert.Contains("一层平面", scene.All<TextNote>().Select(t => t.Text));
        }

        [Fact]
        public void FilledRegionsFillsAStripAlongThePickedLine()
        {
            PlanScene scene = new PlanScene("FilledRegions.rvt");
            FilledRegionType type = scene.All<FilledRegionType>().Single();
            FillPatternElement solid = scene.All<FillPatternElement>().Single(p => p.Name == "实体填充");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));

            Result result = scene.Execute(new ZentanorFilledRegions(), f => false);

            Assert.Equal(Result.Succeeded, result);
            FilledRegion region = scene.All<FilledRegion>().Single();
            Assert.Equal(4, region.Boundaries.Single().Count());
            // A white solid fill of its own; the template's type keeps its black.
            Element strip = scene.Doc.GetElement(region.GetTypeId());
            Assert.Equal(solid.Id, strip.get_Parameter((BuiltInParameter)(-1002115)).AsElementId());
            Assert.Equal(16777215, strip.get_Parameter((BuiltInParameter)(-1006304)).AsInteger());
            Assert.Equal(0, type.get_Parameter((BuiltInParameter)(-1006304)).AsInteger());
        }

        [Fact]
        public void AreaFillFillsTheOutlineOfThePickedWall()
        {
            PlanScene scene = new PlanScene("AreaFill.rvt");
            // The soil pattern the fill takes, which the template lacks.
            FillPatternElement soil = scene.Doc.AddElement(new FillPatternElement { Name = "土壤" });
            Wall wall = scene.AddWall(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            Selection.Answers.Enqueue(new List<Element> { wall });

            scene.RunForm<ElementSelect>(new ZentanorAreaFill(), form => HostRun.Find<RadioButton>(form, "rdoMutilPick").Checked = true);

            FilledRegion region = scene.All<FilledRegion>().Single();
            Assert.Equal(scene.Plan.Id, region.OwnerViewId);
            Assert.Equal(soil.Id, scene.Doc.GetElement(region.GetTypeId()).get_Parameter((BuiltInParameter)(-1002115)).AsElementId());
        }

        [Fact]
        public void AreaFillLeavesTheWhiteStripOfFilledRegionsWhite()
        {
            PlanScene scene = new PlanScene("AreaFillAfterStrip.rvt");
            FillPatternElement solid = scene.All<FillPatternElement>().Single(p => p.Name == "实体填充");
            scene.Doc.AddElement(new FillPatternElement { Name = "土壤" });
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            Assert.Equal(Result.Succeeded, scene.Execute(new ZentanorFilledRegions(), f => false));
            FilledRegion strip = scene.All<FilledRegion>().Single();
            Wall wall = scene.AddWall(new XYZ(0, 5, 0), new XYZ(10, 5, 0));
            Selection.Answers.Enqueue(new List<Element> { wall });

            scene.RunForm<ElementSelect>(new ZentanorAreaFill(), form => HostRun.Find<RadioButton>(form, "rdoMutilPick").Checked = true);

            Assert.Equal(2, scene.All<FilledRegion>().Count());
            Assert.Equal(solid.Id, scene.Doc.GetElement(strip.GetTypeId()).get_Parameter((BuiltInParameter)(-1002115)).AsElementId());
        }

        [Fact]
        public void SignAlignMovesThePickedNotesOntoTheRowOfTheBaseNote()
        {
            PlanScene scene = new PlanScene("SignAlign.rvt");
            TextNote baseNote = scene.AddNote("基准", new XYZ(0, 5, 0));
            TextNote other = scene.AddNote("其他", new XYZ(8, 2, 0));
            Selection.Answers.Enqueue(baseNote);
            Selection.Answers.Enqueue(new List<Element> { other });

            scene.RunForm<SignAlign>(new ZentanorSignAlign(), form => HostRun.Find<RadioButton>(form, "rdoHorizontal").Checked = true);

            Assert.True(other.Coord.IsAlmostEqualTo(new XYZ(8, 5, 0)));
            Assert.True(baseNote.Coord.IsAlmostEqualTo(new XYZ(0, 5, 0)));
        }

        [Fact]
        public void ParameterFilterSelectsTheElementsWhoseParameterMatches()
        {
            PlanScene scene = new PlanScene("ParameterFilter.rvt");
            Wall outer = scene.AddWall(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            Wall inner = scene.AddWall(new XYZ(0, 5, 0), new XYZ(10, 5, 0));
            outer.AddParameter("注释", "外墙");
            inner.AddParameter("注释", "内墙");
            new ExternalDataWrapper(scene.UIApp);

            Result result = scene.Execute(new ZentanorParameterFilter(), form =>
            {
                if (!(form is ParameterFilterForm)) return false;
                ComboBox parameters = HostRun.Find<ComboBox>(form, "cboParameter");
                parameters.SelectedItem = parameters.Items.Cast<FilterParamterList>().Single(p => p.Name == "注释");
                HostRun.Find<ComboBox>(form, "cboCondition").SelectedIndex = 0;
                HostRun.Find<TextBox>(form, "txtValue").Text = "外墙";
                HostRun.Find<Button>(form, "btnSelect").PerformClick();
                return true;
            });

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { outer.Id }, scene.UIApp.ActiveUIDocument.Selection.Elements.Cast<Element>().Select(e => e.Id));
        }
    }
}
