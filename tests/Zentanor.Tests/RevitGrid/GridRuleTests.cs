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
using ZENTANOR.RevitGrid;
using ZENTANOR.RevitGrid.Forms;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitGrid
{
    public class GridRuleTests : IDisposable
    {
        public GridRuleTests()
        {
            Selection.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
        }

        [Fact]
        public void GridNamesStepByTheirRuleSkippingTheLettersLeftOut()
        {
            List<string> skip = new List<string> { "I", "O", "Z" };
            Assert.Equal("10", GridNameManage.GetGridNameByRule(GridNameRule.Number, "9", skip));
            Assert.Equal("J", GridNameManage.GetGridNameByRule(GridNameRule.ChristcrossRow, "H", skip));
            Assert.Equal("AA", GridNameManage.GetGridNameByRule(GridNameRule.ChristcrossRow, "Y", skip));
            Assert.Equal("BA", GridNameManage.GetGridNameByRule(GridNameRule.ChristcrossRow, "AY", skip));
            Assert.Equal("C3", GridNameManage.GetGridNameByRule(GridNameRule.Both, "B3", skip));
            Assert.Equal("A10", GridNameManage.NowValueAdd(true, "A9"));
        }

        /// <summary>
        /// The arc grid dialog closes to pick the start angle in the view; the next dialog opens
        /// with the angle picked and the other values kept, and the grids turn by it.
        /// </summary>
        [Fact]
        public void ArcGridTakesThePickedStartAngleIntoTheNextDialog()
        {
            GridScene scene = new GridScene("ArcGridAngle.rvt");
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(Math.Cos(Math.PI / 6), Math.Sin(Math.PI / 6), 0));
            int shown = 0;
            string angleShown = null;
            scene.Execute(new ZentanorArcGrid(), form =>
            {
                ArcGridForm dialog = form as ArcGridForm;
                if (dialog == null) return false;
                shown++;
                if (shown == 1)
                {
                    HostRun.Find<ListBox>(dialog, "lstAngle").Items.Clear();
                    HostRun.Find<ListBox>(dialog, "lstDepth").Items.Clear();
                    HostRun.Find<ListBox>(dialog, "lstAngle").Items.Add(90.0);
                    HostRun.Find<TextBox>(dialog, "txtRadius").Text = "5000";
                    HostRun.Find<CheckBox>(dialog, "chkStartLine").Checked = true;
                    HostRun.Find<CheckBox>(dialog, "chkEndLine").Checked = false;
                    HostRun.Find<CheckBox>(dialog, "chkCombine").Checked = false;
                    HostRun.Find<CheckBox>(dialog, "chkCenter").Checked = false;
                    HostRun.Find<ComboBox>(dialog, "cboInsert").SelectedIndex = 5;
                    HostRun.Find<Button>(dialog, "btnPickAngle").PerformClick();
                }
                else
                {
                    angleShown = HostRun.Find<TextBox>(dialog, "txtStartAngle").Text;
                    Assert.Equal("5000", HostRun.Find<TextBox>(dialog, "txtRadius").Text);
                    HostRun.Find<Button>(dialog, "btnOK").PerformClick();
                }
                return true;
            });

            Assert.Equal(2, shown);
            Assert.Equal("30", angleShown);
            Line start = scene.Grids.Select(g => g.Curve).OfType<Line>().Single();
            Assert.Equal(30, Math.Round(Math.Atan2(Math.Abs(start.Direction.Y), Math.Abs(start.Direction.X)) * 180 / Math.PI), 6);
        }
    }
}
