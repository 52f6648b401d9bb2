using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using ZENTANOR.TsptToRevit;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.T3ptToRevit;
using static Zentanor.Tests.TsptInterfaceWrap.DxfDrawing;
using Selection = Autodesk.Revit.UI.Selection.Selection;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>
    /// The drawing jobs on a new project after 打开模型 of a small concrete frame: floors 0 and 3000,
    /// four 600x500 columns at the corners of a 6 m square and four 300x600 beams round the top.
    /// The drawings of floor 1 are at 1:100 and mark the four nodes of the floor.
    /// </summary>
    public class ModelDrawingCommandTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "TsptModelDrawing");
        private readonly UIApplication uiapp;
        private readonly Document doc;

        public ModelDrawingCommandTests()
        {
            Directory.CreateDirectory(folder);
            string model = Path.Combine(folder, "frame.Ofcep");
            RAxOfcepProxy.ClearAll();
            clrMetaOprationReturn re = new clrMetaOprationReturn();
            int bottom = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1", mEleVation = 0, mHeight = 3000 }, re);
            int top = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F2", mEleVation = 3000, mHeight = 3000 }, re);
            int column = RClrOfcepB_Property.AddSect(new TDbSect { mData = new TDbSectBase { mShape = "SectRect", Size = { 600, 500 } } }, re);
            int beam = RClrOfcepB_Property.AddSect(new TDbSect { mData = new TDbSectBase { mShape = "SectRect", Size = { 300, 600 } } }, re);
            int[] heads = Corners.Select(c => RClrOfcep_Db_Post.AddPNode(c[0], c[1], 3000, top)).ToArray();
            for (int i = 0; i < 4; i++)
            {
                int foot = RClrOfcep_Db_Post.AddPNode(Corners[i][0], Corners[i][1], 0, bottom);
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPColumn(new TDbDcpPColumn { mIdFloor = top }, new TDbPMemb { mIdSect = column, mIdNodes = { foot, heads[i] } }, re);
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPBeam(new TDbDcpPBeam { mIdFloor = top }, new TDbPMemb { mIdSect = beam, mIdNodes = { heads[i], heads[(i + 1) % 4] } }, re);
            }
            Assert.True(RClrOfcep_UPI_Menu.File_Save(model));
            RAxOfcepProxy.ClearAll();
            uiapp = HostRun.OpenNew("TsptModelDrawing.rvt");
            doc = uiapp.ActiveUIDocument.Document;
            string message;
            List<string> errors = new List<string>();
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new File_Open(), uiapp, form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, model) || Zentanor.Tests.RevitSlab.SlabScene.ShownError(form, errors)) return true;
                if (!(form is T3PTSelectForm)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message));
            Assert.True(errors.Count == 0, string.Join(" | ", errors));
        }

        public void Dispose()
        {
            ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.AllDcpLevel = null;
            RAxOfcepProxy.ClearAll();
            T3ptCommandTests.DeleteWrittenProject();
            Directory.Delete(folder, true);
            // The logs 梁施工图 writes beside the program.
            foreach (string log in new[] { "计时.txt", "error.log", "梁分组标注.txt", "梁标注.txt", "梁.txt", "梁线对.txt", "梁ID.txt", "梁分跨.txt" })
            {
                File.Delete(Path.Combine(ZENTANOR.DotNetDll.AppBaseInfo.AppRunPath, log));
            }
        }

        private static readonly double[][] Corners = { new double[] { 0, 0 }, new double[] { 6000, 0 }, new double[] { 6000, 6000 }, new double[] { 0, 6000 } };

        private static int handle = 0x100;

        private static string On(string type, string layer, params object[] pairs)
        {
            return Entity(type, new object[] { 5, (handle++).ToString("X"), 8, layer }.Concat(pairs).ToArray());
        }

        /// <summary>A polyline through the points (drawing units).</summary>
        private static string Polyline(string layer, params double[] xy)
        {
            List<object> pairs = new List<object> { 90, xy.Length / 2, 70, 0 };
            for (int i = 0; i < xy.Length; i += 2) pairs.AddRange(new object[] { 10, xy[i], 20, xy[i + 1] });
            return On("LWPOLYLINE", layer, pairs.ToArray());
        }

        private static string Text(string layer, string text, double x, double y)
        {
            return On("TEXT", layer, 10, x, 20, y, 30, 0, 40, 3, 1, text);
        }

        /// <summary>The nodes of floor 1, each marked by a small square starting at it.</summary>
        private static IEnumerable<string> Nodes()
        {
            return Corners.Select(c => Polyline("节点", c[0] / 100, c[1] / 100, c[0] / 100 + 1, c[1] / 100, c[0] / 100 + 1, c[1] / 100 + 1));
        }

        /// <summary>Runs a drawing import on the drawing; returns the errors it showed.</summary>
        private List<string> Import(IExternalCommand command, string drawing)
        {
            List<string> errors = new List<string>();
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(command, uiapp, form =>
            {
                return T3ptImportTests.AnswerFileDialog(form, drawing) || Zentanor.Tests.RevitSlab.SlabScene.ShownError(form, errors);
            }, out message));
            return errors;
        }

        /// <summary>
        /// 柱施工图 of floor 1: each column's filled section with a leader from its corner noted KZ1,
        /// the first one in full (number, size, bars, and hoops unless noHoops) with its hoop, and with
        /// mainBars its four corner bars, each a small square on 柱平法纵筋; with local one in-place
        /// text of those bars along its b side; with secondNote a note KZ2 from its opposite corner.
        /// </summary>
        private List<string> ColumnDrawing(bool mainBars = false, bool noHoops = false, string local = null, bool secondNote = false)
        {
            List<string> entities = Nodes().ToList();
            foreach (double[] c in Corners)
            {
                double x = c[0] / 100, y = c[1] / 100;
                entities.Add(On("SOLID", "柱涂实", 10, x - 3, 20, y - 2.5, 11, x + 3, 21, y - 2.5, 12, x - 3, 22, y + 2.5, 13, x + 3, 23, y + 2.5));
                entities.Add(On("LINE", "柱集中标注", 10, x + 3, 20, y + 2.5, 11, x + 10, 21, y + 10));
                entities.Add(Text("柱集中标注", "KZ1", x + 10, y + 20));
                if (c == Corners[0])
                {
                    entities.Add(Text("柱集中标注", "600x500", x + 10, y + 16));
                    entities.Add(Text("柱集中标注", "4C25", x + 10, y + 12));
                    if (!noHoops) entities.Add(Text("柱集中标注", "C8@100/200", x + 10, y + 8));
                    if (local != null) entities.Add(On("TEXT", "柱原位标注", 10, x - 2, 20, y - 4, 30, 0, 11, x, 21, y - 4, 31, 0, 40, 3, 72, 1, 1, local));
                    entities.Add(Polyline("柱平法箍筋", x - 2, y - 2, x - 2, y - 1.5, x - 2, y - 1, x + 2, y - 1, x + 2, y - 1.5, x + 2, y - 2));
                    for (int k = 0; mainBars && k < 4; k++)
                    {
                        double bx = k % 2 == 0 ? x - 2.4 : x + 2.2, by = k < 2 ? y - 1.9 : y + 1.7;
                        entities.Add(Polyline("柱平法纵筋", bx, by, bx + 0.2, by, bx + 0.2, by + 0.2, bx, by + 0.2, bx, by));
                    }
                }
            }
            if (secondNote) entities.AddRange(new[] { On("LINE", "柱集中标注", 10, -3, 20, -2.5, 11, -10, 21, -10), Text("柱集中标注", "KZ2", -20, -10) });
            return Import(new ZentanorTsptColumnCmd(), Write(entities.ToArray()));
        }

        /// <summary>
        /// 梁施工图 of floor 1: the columns' filled sections, each beam's two edges between them and
        /// its note (number, span and size, hoops, bars) with a leader from its outer edge across it;
        /// the note of beam number simple is one line, the opposite beam's number and span (简标);
        /// the notes on the layers mass and local.
        /// </summary>
        private List<string> BeamDrawing(int simple = 0, string mass = "梁集中标注", string local = "梁原位标注")
        {
            List<string> entities = Nodes().ToList();
            foreach (double[] c in Corners)
            {
                double x = c[0] / 100, y = c[1] / 100;
                entities.Add(On("SOLID", "柱涂实", 10, x - 3, 20, y - 2.5, 11, x + 3, 21, y - 2.5, 12, x - 3, 22, y + 2.5, 13, x + 3, 23, y + 2.5));
            }
            for (int i = 0; i < 4; i++)
            {
                double[] a = Corners[i].Select(v => v / 100).ToArray(), b = Corners[(i + 1) % 4].Select(v => v / 100).ToArray();
                // Across the beam, half its width.
                double nx = (a[1] - b[1]) / 60 * 1.5, ny = (b[0] - a[0]) / 60 * 1.5;
                double ux = (b[0] - a[0]) / 60 * 3, uy = (b[1] - a[1]) / 60 * 3;
                entities.Add(On("LINE", "梁", 10, a[0] + ux + nx, 20, a[1] + uy + ny, 11, b[0] - ux + nx, 21, b[1] - uy + ny));
                entities.Add(On("LINE", "梁", 10, a[0] + ux - nx, 20, a[1] + uy - ny, 11, b[0] - ux - nx, 21, b[1] - uy - ny));
                double mx = (a[0] + b[0]) / 2, my = (a[1] + b[1]) / 2;
                entities.Add(On("LINE", mass, 10, mx - nx, 20, my - ny, 11, mx + nx * 4, 21, my + ny * 4));
                if (i + 1 == simple)
                {
                    entities.Add(Text(mass, "KL" + ((i + 2) % 4 + 1) + "(1)", mx + nx * 4 + 1, my + ny * 4));
                    continue;
                }
                entities.Add(Text(mass, "C8@100/200(2)", mx + nx * 4 + 1, my + ny * 4 + 3));
                entities.Add(Text(mass, "2C25;4C25", mx + nx * 4 + 1, my + ny * 4));
                entities.Add(Text(mass, "KL" + (i + 1) + "(1) 300x600", mx + nx * 4 + 1, my + ny * 4 + 6));
                entities.Add(Text(local, "4C25", mx - nx * 2, my - ny * 2));
            }
            return Import(new ZentanorTsptBeamCmd(), Write(entities.ToArray()));
        }

        private List<FamilyInstance> Beams()
        {
            return doc.FilterElements<FamilyInstance>().Where(m => m.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Beam).ToList();
        }

        /// <summary>梁施工图, then the beams it numbered (the note's leader crosses them), ordered by number.</summary>
        private List<FamilyInstance> NumberedBeams(int simple = 0, string mass = "梁集中标注", string local = "梁原位标注")
        {
            List<string> errors = BeamDrawing(simple, mass, local);
            Assert.True(errors.Count == 0, string.Join(" | ", errors));
            return Beams().Where(b => b.GetParameterString("梁编号") != "").OrderBy(b => b.GetParameterString("梁序号")).ToList();
        }

        private List<IndependentTag> TagsOn(Element beam)
        {
            return doc.FilterElements<IndependentTag>().Where(t => t.TaggedLocalElementId == beam.Id).ToList();
        }

        [Fact]
        public void BeamDrawingNumbersAndTagsTheNotedBeams()
        {
            List<FamilyInstance> beams = NumberedBeams();

            Assert.Equal(new[] { "KL1", "KL2", "KL3", "KL4" }, beams.Select(b => b.GetParameterString("梁编号") + b.GetParameterString("梁序号")));
            Assert.All(beams, b => Assert.Equal("C8@100/200(2)", b.GetParameterString("梁箍筋")));
            Assert.All(beams, b => Assert.Equal("梁三行集中标注右上", TagsOn(b).Single().Name));
        }

        [Fact]
        public void BeamDrawingNumbersTheBeamsOfNotesOnTheSLayers()
        {
            // The notes on the S_ layers, and no HIDE_ layers in the drawing.
            List<FamilyInstance> beams = NumberedBeams(0, "S_BEAMDIMMASS", "S_BEAMDIMLOCAL");

            Assert.Equal(new[] { "KL1", "KL2", "KL3", "KL4" }, beams.Select(b => b.GetParameterString("梁编号") + b.GetParameterString("梁序号")));
        }

        [Fact]
        public void BeamNoArrangeRenumbersTheNumberedBeams()
        {
            List<FamilyInstance> beams = NumberedBeams();
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamNoArrange(), uiapp, out message));

            Assert.Equal(new[] { "1", "2", "3", "4" }, beams.Select(b => b.GetParameterString("梁序号")).OrderBy(n => n));
        }

        [Fact]
        public void BeamQuickNoteTagsThePickedBeam()
        {
            // KL1, whose span has no bottom value, and KL3, whose in-place note gave its span one.
            List<FamilyInstance> beams = NumberedBeams();
            string message;
            foreach (FamilyInstance beam in new[] { beams[0], beams[2] })
            {
                Selection.Answers.Clear();
                Selection.Answers.Enqueue(beam);
                Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamQuickNote(), uiapp, out message));
                Assert.Contains(TagsOn(beam), t => t.Name == "梁双行集中标注右上");
            }

            Assert.DoesNotContain(TagsOn(beams[0]), t => t.Name == "梁原位标中");
            Assert.Contains(TagsOn(beams[2]), t => t.Name == "梁原位标中");
        }

        [Fact]
        public void BeamQuickNoteTagsAndRenumbersASimpleNotedBeam()
        {
            FamilyInstance beam = NumberedBeams(3).Single(b => b.GetBeamNo() == "KL1&2");
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(beam);
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamQuickNote(), uiapp, out message));

            // The next serial after KL1, KL2, KL1 and KL4.
            Assert.Equal("5", beam.GetParameterString("梁序号"));
            Assert.Contains(TagsOn(beam), t => t.Name == "梁原位标左上");
            Assert.Contains(TagsOn(beam), t => t.Name == "梁双行集中标注右上");

            // 梁标注修改 then edits it as KL5.
            Selection.Answers.Enqueue(beam);
            string number = null;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new TsptBeamAttribute(), uiapp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Beam.BeamAttribute.BeamAttributeForm)) return false;
                number = HostRun.Find<System.Windows.Forms.ComboBox>(form, "cmbBeamNo").Text;
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txt箍筋").Text = "C10@100/200(2)";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message));
            Assert.Equal("KL5", number);
            Assert.Equal("C10@100/200(2)", beam.GetParameterString("梁箍筋"));
        }

        [Fact]
        public void BeamNoteModifySavesTheChangedHoopsAndLeftSupportBars()
        {
            FamilyInstance beam = NumberedBeams()[2];
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(beam);
            string message, number = null, hoops = null;

            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new TsptBeamAttribute(), uiapp, form =>
            {
                if (!(form is ZENTANOR.TsptToRevit.Beam.BeamAttribute.BeamAttributeForm)) return false;
                number = HostRun.Find<System.Windows.Forms.ComboBox>(form, "cmbBeamNo").Text;
                hoops = HostRun.Find<System.Windows.Forms.TextBox>(form, "txt箍筋").Text;
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txt箍筋").Text = "C10@100/200(2)";
                HostRun.Find<System.Windows.Forms.TextBox>(form, "txt左支座筋").Text = "6C25";
                HostRun.Click(form, "btnOK");
                return true;
            }, out message));

            Assert.Equal("KL3", number);
            Assert.Equal("C8@100/200(2)", hoops);
            Assert.Equal("C10@100/200(2)", beam.GetParameterString("梁箍筋"));
            Assert.Equal("6C25", beam.GetParameterString("单梁支座上部纵筋（左）"));
            Assert.Contains(TagsOn(beam), t => t.Name == "梁原位标左上");
        }

        [Fact]
        public void BeamTagMovementPlacesTheSummaryTagsOfTwoBeamsAgainOnThePickedSide()
        {
            // KL1, then KL2: the second finds its beam marked by 梁施工图 after the first moved.
            foreach (FamilyInstance beam in NumberedBeams().Take(2))
            {
                IndependentTag tag = TagsOn(beam).Single();
                Selection.Answers.Clear();
                Selection.Answers.Enqueue(tag);
                // Inside the frame, beside the middle of the beam.
                Selection.Answers.Enqueue(((LocationCurve)beam.Location).Curve.Evaluate(0.5, true) - new XYZ(1, 0, 0));
                string message;

                Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptBeamTagMoveMent(), uiapp, out message));

                Assert.Null(doc.GetElement(tag.Id));
                Assert.Contains("集中标注", TagsOn(beam).Single().Name);
            }
        }

        [Fact]
        public void SimpleToComplexTagsTheSimpleBeamInFullAndItsDetailedBeamInOneLine()
        {
            // KL3 in full, and the beam opposite it (KL1's place) noted KL3(1) in one line.
            List<FamilyInstance> beams = NumberedBeams(1);
            FamilyInstance detailed = beams.Single(b => b.GetBeamNo() == "KL3"), simple = beams.Single(b => b.GetBeamNo().StartsWith("KL3&"));
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(simple);
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new TsptSimpleToComplex(), uiapp, out message));

            Assert.Equal(new[] { "梁原位标左上", "梁双行集中标注右上" }, TagsOn(simple).Select(t => t.Name).OrderBy(n => n));
            Assert.Equal("4C25", simple.GetParameterString("单梁支座上部纵筋（左）"));
            Assert.Equal("梁单行集中标注右上", TagsOn(detailed).Single().Name);
        }

        private List<FamilyInstance> Columns()
        {
            return doc.FilterElements<FamilyInstance>().Where(m => m.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Column).ToList();
        }

        [Fact]
        public void ColumnDrawingNumbersAndTagsTheNotedColumn()
        {
            List<string> errors = ColumnDrawing();

            Assert.True(errors.Count == 0, string.Join(" | ", errors));
            Assert.All(Columns(), c => Assert.Equal("KZ1", c.GetParameterString("柱编号") + c.GetParameterString("柱序号")));
            Assert.All(Columns(), c => Assert.Equal("4C25", c.GetParameterString("柱纵筋")));
            List<string> tags = doc.FilterElements<IndependentTag>().Select(t => t.Name).ToList();
            Assert.Equal(new[] { "原位标注", "原位标注", "原位标注", "柱集中标" }, tags.OrderBy(t => t));
        }

        [Fact]
        public void ColumnDrawingCountsTheLegsOfTheHoopAlongTheNotedSides()
        {
            ColumnDrawing();

            // The noted column is 600 wide (b) along x; its one tie runs along x, a leg across h.
            Assert.All(Columns(), c => Assert.Equal("1(0x1)", c.GetParameterString("柱箍筋类型")));
        }

        [Fact]
        public void ColumnDrawingNumbersTheColumnsOfANoteWithoutHoops()
        {
            List<string> errors = ColumnDrawing(false, true);

            Assert.True(errors.Count == 0, string.Join(" | ", errors));
            Assert.All(Columns(), c => Assert.Equal("KZ1", c.GetParameterString("柱编号") + c.GetParameterString("柱序号")));
        }

        [Fact]
        public void ColumnDrawingPlacesTheMainBarsOfTheNotedColumn()
        {
            List<string> errors = ColumnDrawing(true);

            Assert.True(errors.Count == 0, string.Join(" | ", errors));
            Assert.Equal(4, doc.FilterElements<FamilyInstance>().Count(f => f.Symbol.Family.Name == "点钢筋"));
        }

        [Fact]
        public void ColumnDrawingReadsTheMiddleBarsOfAColumnWithOneInPlaceText()
        {
            List<string> errors = ColumnDrawing(local: "3C20");

            Assert.True(errors.Count == 0, string.Join(" | ", errors));
            Assert.All(Columns(), c => Assert.Equal("4C25", c.GetParameterString("柱角筋")));
            Assert.All(Columns(), c => Assert.Equal("3C20", c.GetParameterString("截面B边中部筋")));
            // The h side has no middle bars, as on a column without in-place texts.
            Assert.All(Columns(), c => Assert.Null(c.GetParameterString("截面H边中部筋")));
        }

        [Fact]
        public void ColumnDrawingKeepsTheFirstNoteOfAColumnThatTwoNotesReach()
        {
            List<string> errors = ColumnDrawing(secondNote: true);

            Assert.True(errors.Count == 0, string.Join(" | ", errors));
            Assert.All(Columns(), c => Assert.Equal("KZ1", c.GetParameterString("柱编号") + c.GetParameterString("柱序号")));
            Assert.Equal(4, doc.FilterElements<IndependentTag>().Count());
        }

        [Fact]
        public void SelectColumnSheetListsTheBoxedColumns()
        {
            ColumnDrawing();
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(Columns().Cast<Element>().ToList());
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new SelectColumnSheetCommand(), uiapp, out message));

            View sheet = uiapp.ActiveUIDocument.ActiveView;
            Assert.Contains("KZ1", doc.FilterElements<TextNote>().Where(t => t.OwnerViewId == sheet.Id).Select(t => t.Text));
        }

        [Fact]
        public void AllColumnSheetListsTheNotedColumn()
        {
            ColumnDrawing();
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new AllColumnSheetCommand(), uiapp, out message));

            View sheet = uiapp.ActiveUIDocument.ActiveView;
            Assert.StartsWith("柱表", sheet.Name);
            List<string> texts = doc.FilterElements<TextNote>().Where(t => t.OwnerViewId == sheet.Id).Select(t => t.Text).ToList();
            Assert.Contains("KZ1", texts);
        }
    }
}
