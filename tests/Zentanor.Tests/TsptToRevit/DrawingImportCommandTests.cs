using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using ZENTANOR.TsptToRevit;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.T3ptToRevit;
using static Zentanor.Tests.TsptInterfaceWrap.DxfDrawing;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>
    /// The drawing import commands as the host runs them: the user picks drawing files of a floor
    /// (named by its number, here 1F.dwg) in the open dialog.
    /// </summary>
    public class DrawingImportCommandTests
    {
        /// <summary>Runs the command on the drawing; returns the messages it showed in message boxes.</summary>
        private static List<string> Import(IExternalCommand command, TsptScene scene, string file, out Result result)
        {
            List<string> messages = new List<string>();
            string message;
            result = HostRun.ExecuteAnswering(command, scene.UIApp, form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, file)) return true;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && !messages.Contains((string)text.GetValue(form))) messages.Add((string)text.GetValue(form));
                return false;
            }, out message);
            return messages;
        }

        /// <summary>A drawing with only a line on the layer.</summary>
        private static string LineOn(string layer)
        {
            return Write(Entity("LINE", 5, "1A", 8, layer, 10, 0, 20, 0, 30, 0, 11, 3, 21, 0, 31, 0));
        }

        [Fact]
        public void WpjDataDrawsTheReinforcementLinesOfTheDrawingInThePlan()
        {
            TsptScene scene = new TsptScene("WpjData.rvt");
            string file = Write(
                Entity("LINE", 5, "1A", 8, "20000", 10, 0, 20, 0, 30, 0, 11, 1, 21, 0, 31, 0),
                Entity("LINE", 5, "1B", 8, "21000", 10, 0, 20, 0, 30, 0, 11, 3, 21, 0, 31, 0),
                Entity("LINE", 5, "1C", 8, "24000", 10, 0, 20, 2, 30, 0, 11, 0, 21, 6, 31, 0));

            Result result;
            List<string> messages = Import(new ZentanorTsptWpjDataCmd(), scene, file, out result);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "生成完成。" }, messages);
            List<double> lengths = scene.Doc.FilterElements<DetailCurve>().Where(c => c.OwnerViewId == scene.Plan.Id)
                .Select(c => System.Math.Round(c.GeometryCurve.Length.ConvertFromAPI())).OrderBy(l => l).ToList();
            // Beam (21000) and wall (24000) data, drawn in metres; the floor's own layer 20000 is not drawn.
            Assert.Equal(new[] { 3000.0, 4000 }, lengths);
        }

        [Fact]
        public void ColumnImportRefusesADrawingWithoutColumnData()
        {
            TsptScene scene = new TsptScene("TsptColumn.rvt");
            Result result;
            List<string> messages = Import(new ZentanorTsptColumnCmd(), scene, LineOn("梁集中标注"), out result);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "“1F.dwg”没有找到柱的数据！", "生成完成。" }, messages);
            Assert.Empty(scene.Doc.FilterElements<DetailCurve>());
        }

        /// <summary>
        /// 柱施工图 on a new project after 打开模型 of a small steel frame: the floor's plan is made,
        /// its beams drawn in the template's long dash line pattern, and the notes are read without error;
        /// 柱简标图 lists the plan.
        /// </summary>
        [Fact]
        public void ColumnImportMakesTheFloorsPlanOnTheOpenedModel()
        {
            string folder = Path.Combine(Path.GetTempPath(), "TsptColumnPlan");
            Directory.CreateDirectory(folder);
            string model = Path.Combine(folder, "frame.Ofcep");
            RAxOfcepProxy.ClearAll();
            T3ptExportTests.SaveSteelFrame(model);
            RAxOfcepProxy.ClearAll();
            UIApplication uiapp = HostRun.OpenNew("TsptColumnPlan.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            try
            {
                string message;
                Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new File_Open(), uiapp, form =>
                {
                    if (T3ptImportTests.AnswerFileDialog(form, model)) return true;
                    if (!(form is T3PTSelectForm)) return false;
                    HostRun.Click(form, "btnOK");
                    return true;
                }, out message));
                // The drawing holds a leader line of the column notes only, no note to read.
                string drawing = LineOn("柱集中标注");
                List<string> errors = new List<string>();

                Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorTsptColumnCmd(), uiapp, form =>
                {
                    if (T3ptImportTests.AnswerFileDialog(form, drawing) || Zentanor.Tests.RevitSlab.SlabScene.ShownError(form, errors)) return true;
                    if (!(form is DwgDrawingScale)) return false;
                    HostRun.Click(form, "btnOK");
                    return true;
                }, out message));

                Assert.True(errors.Count == 0, string.Join(" | ", errors));
                ViewPlan plan = doc.FilterElements<ViewPlan>().Single(v => v.Name == "1层柱施工图");
                OverrideGraphicSettings beams = plan.GetCategoryOverrides(new ElementId(BuiltInCategory.OST_StructuralFraming));
                Assert.Equal(LinePatternElement.GetLinePatternElementByName(doc, "长划线").Id, beams.ProjectionLinePatternId);

                // 柱简标图 then lists the plan, a structural plan.
                List<string> listed = null;
                HostRun.ExecuteAnswering(new CreateSimpleColumnSignCommand(), uiapp, form =>
                {
                    if (!(form is ZENTANOR.TsptToRevit.Column.SelectPlanView)) return false;
                    listed = HostRun.Find<CheckedListBox>(form, "chklbShow").Items.Cast<ViewPlan>().Select(v => v.Name).ToList();
                    form.Close();
                    return true;
                }, out message);
                Assert.Contains("1层柱施工图", listed);
            }
            finally
            {
                ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.AllDcpLevel = null;
                RAxOfcepProxy.ClearAll();
                T3ptCommandTests.DeleteWrittenProject();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BeamImportRefusesADrawingWithoutBeamData()
        {
            TsptScene scene = new TsptScene("TsptBeam.rvt");
            Result result;
            List<string> messages = Import(new ZentanorTsptBeamCmd(), scene, LineOn("柱集中标注"), out result);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "没有找到梁的数据！", "生成完成。" }, messages);
        }

        [Fact]
        public void WallImportRefusesADrawingWithoutWallData()
        {
            TsptScene scene = new TsptScene("TsptWall.rvt");
            Result result;
            List<string> messages = Import(new ZentanorTsptWallCmd(), scene, LineOn("梁集中标注"), out result);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "没有找到墙的数据！", "生成完成。" }, messages);
        }

        /// <summary>
        /// 墙施工图 on a drawing whose main bar layer also holds a plain line, and whose positioning
        /// layer holds a lone note before a dimension: the plan is drawn and dimensioned all the same.
        /// </summary>
        [Fact]
        public void WallImportDrawsThePlanPastALineOnTheBarLayerAndALoneNote()
        {
            TsptScene scene = new TsptScene("TsptWallPlan.rvt");
            string file = Write(
                Entity("TEXT", 5, "1A", 8, "墙柱文字", 10, 0, 20, 900, 30, 0, 40, 300, 1, "GBZ1"),
                Entity("LINE", 5, "1B", 8, "墙柱纵筋", 10, 0, 20, 0, 30, 0, 11, 100, 21, 0, 31, 0),
                Entity("TEXT", 5, "1C", 8, "墙柱定位", 10, 0, 20, 700, 30, 0, 40, 300, 1, "见详图"),
                Entity("LINE", 5, "1D", 8, "墙柱定位", 10, 0, 20, 0, 30, 0, 11, 3000, 21, 0, 31, 0),
                Entity("LINE", 5, "1E", 8, "墙柱定位", 10, 0, 20, 0, 30, 0, 11, 0, 21, 500, 31, 0),
                Entity("LINE", 5, "1F", 8, "墙柱定位", 10, 3000, 20, 0, 30, 0, 11, 3000, 21, 500, 31, 0),
                Entity("TEXT", 5, "20", 8, "墙柱定位", 10, 1500, 20, 300, 30, 0, 40, 300, 1, "<>"));
            List<string> messages = new List<string>();
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorTsptWallCmd(), scene.UIApp, form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, file) || Zentanor.Tests.RevitSlab.SlabScene.ShownError(form, messages)) return true;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null) messages.Add((string)text.GetValue(form));
                if (!(form is DwgDrawingScale)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "生成完成。" }, messages);
            Autodesk.Revit.DB.View plan = scene.UIApp.ActiveUIDocument.ActiveView;
            List<string> texts = scene.Doc.FilterElements<TextNote>().Where(t => t.OwnerViewId == plan.Id).Select(t => t.Text).ToList();
            Assert.Contains("GBZ1", texts);
            Assert.Contains("见详图", texts);
            Assert.Single(scene.Doc.FilterElements<Dimension>().Where(d => d.OwnerViewId == plan.Id));
        }

        [Fact]
        public void SlabImportRefusesADrawingWithoutSlabData()
        {
            TsptScene scene = new TsptScene("TsptSlab.rvt");
            Result result;
            List<string> messages = Import(new ZentanorTsptSlabCmd(), scene, LineOn("墙柱文字"), out result);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "没有找到板的数据！", "生成完成。" }, messages);
        }
    }
}
