using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitText;
using ZENTANOR.RevitText.AlignTool;
using ZENTANOR.RevitText.Text;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitText
{
    public class TextCommandTests : IDisposable
    {
        public TextCommandTests()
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

        private static Curve CurveOf(Element element) { return ((LocationCurve)element.Location).Curve; }
        private static XYZ PointOf(Element element) { return ((LocationPoint)element.Location).Point; }

        [Fact]
        public void SingleTextPlacesTheTextAtEachPickedPoint()
        {
            PlanScene scene = new PlanScene("SingleText.rvt");
            Selection.Answers.Enqueue(new XYZ(1, 2, 0));

            scene.RunForm<SingleText>(new ZentanorSingleText(), form => HostRun.Find<TextBox>(form, "txtContent").Text = "KL1");

            TextNote note = scene.All<TextNote>().Single();
            Assert.Equal("KL1", note.Text);
            Assert.True(note.Coord.IsAlmostEqualTo(new XYZ(1, 2, 0)));
            Assert.Equal(scene.Plan.Id, note.OwnerViewId);
        }

        [Fact]
        public void MuitTextPlacesTheTextOfTheDialogAtThePickedPoint()
        {
            PlanScene scene = new PlanScene("MuitText.rvt");
            Selection.Answers.Enqueue(new XYZ(3, 4, 0));

            Result result = scene.Execute(new ZentanorMuitText(), form =>
            {
                if (!(form is MutiText)) return false;
                HostRun.Find<TextBox>(form, "txtContent").Text = "第一行\r\n第二行";
                HostRun.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });

            Assert.Equal(Result.Succeeded, result);
            TextNote note = scene.All<TextNote>().Single();
            Assert.Equal("第一行\r\n第二行", note.Text);
            Assert.True(note.Coord.IsAlmostEqualTo(new XYZ(3, 4, 0)));
        }

        [Fact]
        public void FindAndReplaceReplacesTheTextInTheNotesOfTheView()
        {
            PlanScene scene = new PlanScene("FindAndReplace.rvt");
            TextNote first = scene.AddNote("梁A-1", new XYZ(0, 0, 0));
            TextNote second = scene.AddNote("柱A-2", new XYZ(0, 5, 0));
            TextNote other = scene.AddNote("墙-3", new XYZ(0, 9, 0));
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorFindAndReplace(), scene.UIApp, out message));
            FindAndReplace form = HostRun.Shown<FindAndReplace>();
            try
            {
                HostRun.Find<ComboBox>(form, "cboFindValue").Text = "A";
                HostRun.Find<ComboBox>(form, "cboReplaceValue").Text = "B";
                HostRun.Find<Button>(form, "btnAll").PerformClick();
                HostRun.Find<Button>(form, "btnReplaceAll").PerformClick();
            }
            finally
            {
                HostRun.Close(form);
            }

            Assert.Equal("梁B-1", first.Text);
            Assert.Equal("柱B-2", second.Text);
            Assert.Equal("墙-3", other.Text);
        }

        [Fact]
        public void AllBrushCopiesTheTickedValuesOfTheSourceToThePickedElements()
        {
            PlanScene scene = new PlanScene("AllBrush.rvt");
            Wall source = scene.AddWall(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            Wall target = scene.AddWall(new XYZ(0, 5, 0), new XYZ(10, 5, 0));
            source.AddParameter("注释", "外墙");
            target.AddParameter("注释", "");
            Selection.Answers.Enqueue(source);
            Selection.Answers.Enqueue(new List<Element> { target });

            scene.RunForm<AllBrushForm>(new ZentanorAllBrush(), form =>
            {
                HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Multiple;
                HostRun.Find<Button>(form, "btnAll").PerformClick();
            });

            Assert.Equal("外墙", target.get_Parameter("注释").AsString());
        }

        [Fact]
        public void BeamTagWritesTheNumberToTheBeamAndTagsIt()
        {
            PlanScene scene = new PlanScene("BeamTag.rvt");
            // The template's beam tag.
            FamilySymbol tagType = scene.Doc.FilterElements<FamilySymbol>().Single(t => t.Family.Name == "梁原位标注");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0, 3), new XYZ(10, 0, 3));
            beam.AddParameter("梁编号", "");
            Selection.Answers.Enqueue(new Reference(beam, new XYZ(5, 0, 3), null));
            Selection.Answers.Enqueue(new XYZ(5, 2, 0));

            scene.RunForm<BeamTagForm>(new ZentanorBeamTag(), form =>
            {
                HostRun.Find<CheckBox>(form, "chkUseCurrentValue").Checked = true;
                form.Controls.Find("cboNumber1", true).Single().Text = "KL7";
            });

            IndependentTag tag = scene.All<IndependentTag>().Single();
            Assert.Equal(beam.Id, tag.TaggedLocalElementId);
            Assert.Equal(tagType.Id, tag.GetTypeId());
            Assert.Equal("KL7", beam.get_Parameter("梁编号").AsString());
        }

        [Fact]
        public void TypeTagCreateTagsThePickedWallWithTheWallTypeTag()
        {
            PlanScene scene = new PlanScene("TypeTag.rvt");
            Wall wall = scene.AddWall(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            Selection.Answers.Enqueue(new List<Element> { wall });

            scene.RunForm<TypeTagSetup>(new ZentanorTypeTagCreate(), form =>
            {
                HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Multiple;
                HostRun.Find<CheckBox>(form, "ckWall").Checked = true;
            });

            IndependentTag tag = scene.All<IndependentTag>().Single();
            Assert.Equal(wall.Id, tag.TaggedLocalElementId);
            Assert.Equal("墙类型标记", scene.Doc.GetElement(tag.GetTypeId()).Name);
        }

        /// <summary>A wall picked together with the wall tag it already has gets no second tag.</summary>
        [Fact]
        public void TypeTagCreateLeavesATaggedWallWithItsTag()
        {
            PlanScene scene = new PlanScene("TypeTagTagged.rvt");
            Wall wall = scene.AddWall(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            FamilySymbol wallTag = scene.AddSymbol("墙标记", "墙标记", (BuiltInCategory)(-2005011));
            IndependentTag tag;
            using (Transaction t = new Transaction(scene.Doc, "tag"))
            {
                t.Start();
                tag = scene.Doc.Create.NewTag(scene.Plan, wall, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, new XYZ(5, 1, 0));
                tag.ChangeTypeId(wallTag.Id);
                t.Commit();
            }
            Selection.Answers.Enqueue(new List<Element> { wall, tag });

            scene.RunForm<TypeTagSetup>(new ZentanorTypeTagCreate(), form =>
            {
                HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Multiple;
                HostRun.Find<CheckBox>(form, "ckWall").Checked = true;
            });

            Assert.Same(tag, scene.All<IndependentTag>().Single());
        }

        /// <summary>
        /// A first pick that fails and is undone (the template's column has no B and H) takes the
        /// tag families it loaded with it; the next pick loads them again and tags the wall with them.
        /// </summary>
        [Fact]
        public void TypeTagCreateLoadsTheTagFamiliesAgainAfterAFailedPick()
        {
            PlanScene scene = new PlanScene("TypeTagAgain.rvt");
            FamilyInstance column = scene.AddColumn(new XYZ(20, 20, 0));
            Wall wall = scene.AddWall(new XYZ(0, 0, 0), new XYZ(10, 0, 0));
            Selection.Answers.Enqueue(new List<Element> { column });
            Selection.Answers.Enqueue(new List<Element> { wall });

            scene.RunForm<TypeTagSetup>(new ZentanorTypeTagCreate(), form =>
            {
                HostRun.Find<SelectControl>(form, "selectControl1").SelectStyle = SelectStyle.Multiple;
                HostRun.Find<CheckBox>(form, "ckWall").Checked = true;
                HostRun.Find<CheckBox>(form, "ckStColumn").Checked = true;
            });

            IndependentTag tag = scene.All<IndependentTag>().Single();
            Assert.Equal(wall.Id, tag.TaggedLocalElementId);
            Element tagType = scene.Doc.GetElement(tag.GetTypeId());
            Assert.NotNull(tagType);
            Assert.Equal("墙类型标记", tagType.Name);
        }

        [Fact]
        public void WeldBeadDrawsTheArrowAndTheWeldSymbolBesideTheLine()
        {
            PlanScene scene = new PlanScene("WeldBead.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(5, 5, 0));
            Selection.Answers.Enqueue(new XYZ(12, 7, 0));

            scene.RunForm<WeldBeadForm>(new ZentanorWeldBead(), form =>
            {
                HostRun.Find<ListBox>(form, "lbType").SelectedItem = "角焊缝";
                HostRun.Find<RadioButton>(form, "rdoSimple").Checked = true;
            });

            List<FamilyInstance> placed = scene.All<FamilyInstance>();
            FamilyInstance arrowPlaced = placed.Single(f => f.Symbol.Family.Name == "箭头");
            Assert.True(CurveOf(arrowPlaced).GetEndPoint(1).IsAlmostEqualTo(new XYZ(5, 5, 0)));
            FamilyInstance symbol = placed.Single(f => f.Symbol.Family.Name.StartsWith("焊接符号_角焊缝"));
            Assert.True(PointOf(symbol).IsAlmostEqualTo(new XYZ(5, 5, 0)));
            Assert.Equal(scene.Plan.Id, symbol.OwnerViewId);
        }

        /// <summary>Runs an align command in centre mode: the base element, then the one to move.</summary>
        private static void Align(PlanScene scene, IExternalCommand command, Element fixedElement, Element moved)
        {
            Selection.Answers.Enqueue(fixedElement);
            Selection.Answers.Enqueue(moved);
            scene.RunForm<AlignForm>(command, form => HostRun.Find<RadioButton>(form, "rdoCenter").Checked = true);
        }

        [Fact]
        public void BeamAlignToColumnMovesTheBeamOntoTheColumnCentre()
        {
            PlanScene scene = new PlanScene("BeamAlignToColumn.rvt");
            FamilyInstance column = scene.AddColumn(new XYZ(5, 0, 0));
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0.5, 3), new XYZ(10, 0.5, 3));

            Align(scene, new ZentanorBeamAlignToColumn(), column, beam);

            FamilyInstance aligned = scene.All<FamilyInstance>().Single(f => f.StructuralType == StructuralType.Beam);
            Assert.Equal(0, CurveOf(aligned).GetEndPoint(0).Y, 6);
            Assert.Equal(0, CurveOf(aligned).GetEndPoint(1).Y, 6);
        }

        [Fact]
        public void BeamAlignToColumnInEdgeModeMovesTheBeamSideOntoThePickedColumnFace()
        {
            PlanScene scene = new PlanScene("BeamAlignToColumnEdge.rvt");
            // The template's 300 x 450 column at (5, 0), up to the next level.
            FamilyInstance column;
            using (Transaction t = new Transaction(scene.Doc, "column"))
            {
                t.Start();
                column = scene.Doc.Create.NewFamilyInstance(new XYZ(5, 0, 0), scene.ColumnSymbol, scene.Level, StructuralType.Column);
                column.SetTopLevel(scene.All<Level>().Single(l => l.Elevation > scene.Level.Elevation));
                t.Commit();
            }
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0.5, 3), new XYZ(10, 0.5, 3));
            // A click on the column's face on its -Y side, then on the beam.
            Selection.Answers.Enqueue(new Reference(column, new XYZ(5, -225 / 304.8, 1), null));
            Selection.Answers.Enqueue(beam);

            scene.RunForm<AlignForm>(new ZentanorBeamAlignToColumn());

            // The 300 mm beam's -Y side on the face: its line 225 - 150 mm below the column's centre.
            FamilyInstance aligned = scene.All<FamilyInstance>().Single(f => f.StructuralType == StructuralType.Beam);
            Assert.Equal(-75 / 304.8, CurveOf(aligned).GetEndPoint(0).Y, 6);
            Assert.Equal(-75 / 304.8, CurveOf(aligned).GetEndPoint(1).Y, 6);
        }

        [Fact]
        public void BeamAlignToColumnInEdgeModeMovesABeamApartFromTheColumnOnItsGrid()
        {
            PlanScene scene = new PlanScene("BeamAlignToColumnGrid.rvt");
            FamilyInstance column;
            using (Transaction t = new Transaction(scene.Doc, "column"))
            {
                t.Start();
                column = scene.Doc.Create.NewFamilyInstance(new XYZ(5, 0, 0), scene.ColumnSymbol, scene.Level, StructuralType.Column);
                column.SetTopLevel(scene.All<Level>().Single(l => l.Elevation > scene.Level.Elevation));
                scene.Doc.Create.NewGrid(Line.CreateBound(new XYZ(5, -10, 0), new XYZ(5, 10, 0)));
                t.Commit();
            }
            // The beam does not touch the column, but the grid through the column crosses it.
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 2, 3), new XYZ(10, 2, 3));
            Selection.Answers.Enqueue(new Reference(column, new XYZ(5, -225 / 304.8, 1), null));
            Selection.Answers.Enqueue(beam);

            scene.RunForm<AlignForm>(new ZentanorBeamAlignToColumn());

            FamilyInstance aligned = scene.All<FamilyInstance>().Single(f => f.StructuralType == StructuralType.Beam);
            Assert.Equal(-75 / 304.8, CurveOf(aligned).GetEndPoint(0).Y, 6);
            Assert.Equal(-75 / 304.8, CurveOf(aligned).GetEndPoint(1).Y, 6);
        }

        [Fact]
        public void BeamAlignToWallMovesTheBeamOntoTheWallLine()
        {
            PlanScene scene = new PlanScene("BeamAlignToWall.rvt");
            Wall wall = scene.AddWall(new XYZ(0, -0.5, 0), new XYZ(10, -0.5, 0));
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0.5, 3), new XYZ(10, 0.5, 3));

            Align(scene, new ZentanorBeamAlignToWall(), wall, beam);

            FamilyInstance aligned = scene.All<FamilyInstance>().Single(f => f.StructuralType == StructuralType.Beam);
            Assert.Equal(-0.5, CurveOf(aligned).GetEndPoint(0).Y, 6);
        }

        [Fact]
        public void ColumnAlignToBeamMovesTheColumnOntoTheBeamLine()
        {
            PlanScene scene = new PlanScene("ColumnAlignToBeam.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0.5, 3), new XYZ(10, 0.5, 3));
            FamilyInstance column = scene.AddColumn(new XYZ(5, 0, 0));

            Align(scene, new ZentanorColumnAlignToBeam(), beam, column);

            Assert.True(PointOf(column).IsAlmostEqualTo(new XYZ(5, 0.5, 0)));
        }

        [Fact]
        public void ColumnAlignToWallMovesTheColumnOntoTheWallLine()
        {
            PlanScene scene = new PlanScene("ColumnAlignToWall.rvt");
            Wall wall = scene.AddWall(new XYZ(0, -0.5, 0), new XYZ(10, -0.5, 0));
            FamilyInstance column = scene.AddColumn(new XYZ(5, 0, 0));

            Align(scene, new ZentanorColumnAlignToWall(), wall, column);

            Assert.True(PointOf(column).IsAlmostEqualTo(new XYZ(5, -0.5, 0)));
        }

        /// <summary>A column standing above the plan's level moves onto the line in plan only, keeping its height.</summary>
        [Fact]
        public void ColumnAlignKeepsTheHeightOfARaisedColumn()
        {
            PlanScene scene = new PlanScene("ColumnAlignRaised.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0.5, 3), new XYZ(10, 0.5, 3));
            FamilyInstance column = scene.AddColumn(new XYZ(5, 0, 1));
            Align(scene, new ZentanorColumnAlignToBeam(), beam, column);
            Assert.True(PointOf(column).IsAlmostEqualTo(new XYZ(5, 0.5, 1)));

            scene = new PlanScene("ColumnAlignToWallRaised.rvt");
            Wall wall = scene.AddWall(new XYZ(0, -0.5, 0), new XYZ(10, -0.5, 0));
            column = scene.AddColumn(new XYZ(5, 0, 1));
            Align(scene, new ZentanorColumnAlignToWall(), wall, column);
            Assert.True(PointOf(column).IsAlmostEqualTo(new XYZ(5, -0.5, 1)));
        }

        [Fact]
        public void WallAlignToBeamMovesTheWallOntoTheBeamLine()
        {
            PlanScene scene = new PlanScene("WallAlignToBeam.rvt");
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0.5, 3), new XYZ(10, 0.5, 3));
            Wall wall = scene.AddWall(new XYZ(0, -0.5, 0), new XYZ(10, -0.5, 0));

            Align(scene, new ZentanorWallAlignToBeam(), beam, wall);

            Assert.Equal(0.5, CurveOf(wall).GetEndPoint(0).Y, 6);
            Assert.Equal(0.5, CurveOf(wall).GetEndPoint(1).Y, 6);
        }

        [Fact]
        public void WallAlignToColumnMovesTheWallOntoTheColumnCentre()
        {
            PlanScene scene = new PlanScene("WallAlignToColumn.rvt");
            FamilyInstance column = scene.AddColumn(new XYZ(5, 0, 0));
            Wall wall = scene.AddWall(new XYZ(0, -0.5, 0), new XYZ(10, -0.5, 0));

            Align(scene, new ZentanorWallAlignToColumn(), column, wall);

            Assert.Equal(0, CurveOf(wall).GetEndPoint(0).Y, 6);
        }

        [Fact]
        public void WallColumnBeamAlignMovesTheBeamOntoTheWallLine()
        {
            PlanScene scene = new PlanScene("WallColumnBeamAlign.rvt");
            Wall wall = scene.AddWall(new XYZ(0, -0.5, 0), new XYZ(10, -0.5, 0));
            FamilyInstance beam = scene.AddBeam(new XYZ(0, 0.5, 3), new XYZ(10, 0.5, 3));

            Align(scene, new ZentanorWallColumnBeamAlign(), wall, beam);

            Assert.Equal(-0.5, CurveOf(beam).GetEndPoint(0).Y, 6);
            Assert.Equal(3, CurveOf(beam).GetEndPoint(0).Z, 6);
        }
    }
}
