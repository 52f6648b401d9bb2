using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using C1.Win.C1FlexGrid;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.StairiesList;
using ZENTANOR.Stairies.Forms;
using ZENTANOR.Stairies.Service;
using ZENTANOR.RevitBaseDll.ErrorSupports;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.Stairies
{
    /// <summary>
    /// A new project as the host opens it (its plan of the lower level open, the built-in stairs,
    /// run and landing types), its upper level moved to 3000, and the beam family for landing
    /// beams.
    /// </summary>
    internal static class StairsProject
    {
        public static UIApplication Open(string fileName)
        {
            UIApplication uiapp = HostRun.OpenNew(fileName);
            Document doc = uiapp.ActiveUIDocument.Document;
            doc.FilterElements<Level>().Single(l => l.Name == "标高 2").Elevation = 3000.0.ConvertToAPI();

            return uiapp;
        }

        /// <summary>A loaded family with one type of its own name.</summary>
        public static Family AddFamily(Document doc, string name, BuiltInCategory category)
        {
            Family family = doc.AddElement(new Family { Name = name });
            family.FamilyCategory = doc.Settings.Categories.get_Item(category);
            doc.AddElement(new FamilySymbol(family) { Name = name });
            return family;
        }

        /// <summary>
        /// Runs the stair command with the picks queued (the insertion line, or the points to
        /// place at): the dialog opens, builds from the picks on the host's next idle time, and
        /// closes when the next pick is cancelled. Notices are confirmed; an error shown fails the
        /// run with its text.
        /// </summary>
        public static Result Run(IExternalCommand command, UIApplication uiapp, params XYZ[] picks)
        {
            Selection.Answers.Clear();
            foreach (XYZ pick in picks)
            {
                Selection.Answers.Enqueue(pick);
            }
            Result result = Result.Failed;
            string error = null;
            try
            {
                HostRun.Answering(f =>
                {
                    if (!(f is TErrorSupport)) return false;
                    error = error ?? string.Join(Environment.NewLine, f.Controls.Cast<Control>().Select(c => c.Text));
                    f.Close();
                    return true;
                }, () =>
                {
                    string message;
                    result = HostRun.Execute(command, uiapp, out message);
                    Application.DoEvents();
                    uiapp.RaiseIdling();
                });
            }
            finally
            {
                Selection.Answers.Clear();
            }
            Assert.True(error == null, error);
            return result;
        }
    }

    public class StairsCommandTests
    {
        [Fact]
        public void SingleStraightStairsBuildsOneRunOfTheChosenRisers()
        {
            UIApplication uiapp = StairsProject.Open("SingleStraight.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;

            Assert.Equal(Result.Succeeded, StairsProject.Run(new ZentanorSingleStraightStairs(), uiapp, XYZ.Zero, new XYZ(10, 0, 0)));

            Stairs stairs = doc.FilterElements<Stairs>().Single();
            StairsRun run = doc.GetElementsT<StairsRun>(stairs.GetStairsRuns()).Single();
            Assert.Equal(16, stairs.DesiredRisersNumber);
            Assert.Equal(16, run.ActualRisersNumber);
            Assert.Equal(3000.0, Math.Round(run.Height.ConvertFromAPI(), 6));
            Assert.Empty(stairs.GetStairsLandings());
        }

        [Theory]
        [InlineData(typeof(ZentanorDoubleStraightStairs), 2, 1)]
        [InlineData(typeof(ZentanorDoubleParallelStairs), 2, 1)]
        [InlineData(typeof(ZentanorThreeParallelStairs), 3, 2)]
        [InlineData(typeof(ZentanorDoubleSpliteParallelStairs), 3, 1)]
        [InlineData(typeof(ZentanorDoubleSpliteRolateStairs), 3, 1)]
        [InlineData(typeof(ZentanorDoubleSingleRolateStairs), 2, 1)]
        [InlineData(typeof(ZentanorThreeTreadStairs), 3, 2)]
        [InlineData(typeof(ZentanorTriangleStairs), 3, 3)]
        [InlineData(typeof(ZentanorForfexStairs), 4, 1)]
        [InlineData(typeof(ZentanorAcrossStairs), 2, 0)]
        [InlineData(typeof(ZentanorArcStairs), 1, 0)]
        [InlineData(typeof(ZentanorSingleStraightStairsEx), 1, 0)]
        public void StairsCommandBuildsItsRunsAndLandings(Type command, int runs, int landings)
        {
            UIApplication uiapp = StairsProject.Open(command.Name + ".rvt");
            Document doc = uiapp.ActiveUIDocument.Document;

            Assert.Equal(Result.Succeeded, StairsProject.Run((IExternalCommand)Activator.CreateInstance(command), uiapp, XYZ.Zero, new XYZ(10, 0, 0)));

            Stairs stairs = doc.FilterElements<Stairs>().Single();
            Assert.Equal(runs, stairs.GetStairsRuns().Count);
            Assert.Equal(landings, stairs.GetStairsLandings().Count);
        }

        [Theory]
        [InlineData(typeof(ZentanorElectricityStairs), "住宅电梯", BuiltInCategory.OST_SpecialityEquipment)]
        [InlineData(typeof(ZentanorAutoRailStairs), "自动扶梯", BuiltInCategory.OST_SpecialityEquipment)]
        [InlineData(typeof(ZentanorFloorStairs), "板式楼梯", BuiltInCategory.OST_StructuralFraming)]
        [InlineData(typeof(ZentanorSingleFloorStairs), "单平台板式楼梯", BuiltInCategory.OST_StructuralFraming)]
        public void FamilyStairsCommandPlacesItsFamilyAtThePickedPoint(Type command, string familyName, BuiltInCategory category)
        {
            UIApplication uiapp = StairsProject.Open(command.Name + ".rvt");
            Document doc = uiapp.ActiveUIDocument.Document;

            Assert.Equal(Result.Succeeded, StairsProject.Run((IExternalCommand)Activator.CreateInstance(command), uiapp, new XYZ(5, 6, 0)));

            FamilyInstance placed = doc.FilterElements<FamilyInstance>().Single();
            Assert.Equal(familyName + "_ZENTANOR", placed.Symbol.Name);
            Assert.True(((LocationPoint)placed.Location).Point.IsAlmostEqualTo(new XYZ(5, 6, 0)));
        }

        [Fact]
        public void StairiesListCountsTheStairsOfTheDocument()
        {
            UIApplication uiapp = StairsProject.Open("StairiesList.rvt");
            StairsProject.Run(new ZentanorSingleStraightStairs(), uiapp, XYZ.Zero, new XYZ(10, 0, 0));
            StairsProject.Run(new ZentanorSingleStraightStairs(), uiapp, new XYZ(0, 20, 0), new XYZ(10, 20, 0));
            object[] row = null;
            int rows = 0;

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorStairiesListCreat(), uiapp, form =>
            {
                if (!(form is StairiesListCreat)) return false;
                C1FlexGrid grid = HostRun.Find<C1FlexGrid>(form, "dgvView");
                rows = grid.Rows.Count;
                row = Enumerable.Range(0, 13).Select(c => grid.Rows[2][c]).ToArray();
                HostRun.Click(form, "btnClose");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(3, rows);
            Assert.Equal("单跑直梯", row[3]);
            Assert.Equal("板式梯", row[4]);
            Assert.Equal(2, Convert.ToInt32(row[11]));
        }

        [Fact]
        public void StairsInfoLeavesTheDocumentAsItWas()
        {
            UIApplication uiapp = StairsProject.Open("StairsInfo.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            int before = doc.FilterElements<Element>().Count;

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new DalveTroStairsInfo(), uiapp, out message));
            Assert.Equal(before, doc.FilterElements<Element>().Count);
        }

        [Fact]
        public void AllStairsSetupOfNoStyleLeavesNoStairs()
        {
            UIApplication uiapp = StairsProject.Open("AllStairsSetup.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;

            Assert.Equal(Result.Succeeded, StairsProject.Run(new ZentanorAllStairsSetup(), uiapp, XYZ.Zero, new XYZ(10, 0, 0)));

            Assert.Empty(doc.FilterElements<Stairs>());
            Assert.Empty(Application.OpenForms.OfType<AllStairsSetup>());
        }

        [Fact]
        public void BaseStairsFormShowsTheRisersOfTheStoreyHeight()
        {
            UIApplication uiapp = StairsProject.Open("BaseStairsForm.rvt");

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorBaseStairsForm(), uiapp, out message));
            BaseStairsForm form = HostRun.Shown<BaseStairsForm>();
            try
            {
                Assert.Equal("16", HostRun.Find<ComboBox>(form, "drpRisersNumber").Text);
                Assert.Equal("188", HostRun.Find<NumericTextBox>(form, "txtRiserHeight").Text);
                Assert.Equal("3600", HostRun.Find<NumericTextBox>(form, "txtStairsSpan").Text);
            }
            finally
            {
                HostRun.Close(form);
            }
        }

        [Theory]
        [InlineData(typeof(ZentanorSingleStraightStairs), typeof(T1SingleStraightStairs))]
        [InlineData(typeof(ZentanorTriangleStairs), typeof(T12TriangleStairs))]
        public void ATreadDepthTypedWithNoLevelAboveTheBaseKeepsTheDialog(Type command, Type dialog)
        {
            UIApplication uiapp = StairsProject.Open(dialog.Name + "NoTop.rvt");
            Form form = null;
            try
            {
                HostRun.Answering(f => false, () =>
                {
                    string message;
                    Assert.Equal(Result.Succeeded, HostRun.Execute((IExternalCommand)Activator.CreateInstance(command), uiapp, out message));
                    form = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == dialog);
                    // The upper level as base leaves the top list empty.
                    ComboBox baseLevels = HostRun.Find<ComboBox>(form, "drpBaseLevels");
                    baseLevels.SelectedIndex = baseLevels.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "标高 2");
                    HostRun.Find<ComboBox>(form, "drpTreadDepth").Text = "280";
                });
                Assert.Empty(HostRun.Find<ComboBox>(form, "drpTopLevels").Items);
            }
            finally
            {
                if (form != null) HostRun.Close(form);
                ConfigSupport.Default.Remove(dialog.FullName);
            }
        }

        [Fact]
        public void BeamStairsGetACopyOfTheStringerTypeOfTheChosenBeam()
        {
            UIApplication uiapp = StairsProject.Open("BeamStairs.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            StairsProject.AddFamily(doc, "梯边梁", BuiltInCategory.OST_StairsStringerCarriage);
            FamilySymbol stringer = doc.FilterElements<FamilySymbol>().Single(s => s.Name == "梯边梁");
            stringer.AddParameter(BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH, 0.0);
            stringer.AddParameter(BuiltInParameter.STAIRS_SUPPORTTYPE_TOTAL_DEPTH, 0.0);
            Selection.Answers.Clear();
            Selection.Answers.Enqueue(XYZ.Zero);
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            double beamWidth = 0;

            try
            {
                HostRun.Answering(f => false, () =>
                {
                    string message;
                    Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSingleStraightStairs(), uiapp, out message));
                    T1SingleStraightStairs form = HostRun.Shown<T1SingleStraightStairs>();
                    HostRun.Find<ComboBox>(form, "drpStairsTypes").SelectedIndex = 1;
                    beamWidth = form.StairBeamWidth.Value;
                    uiapp.RaiseIdling();
                });
            }
            finally
            {
                Selection.Answers.Clear();
                // The dialog keeps its last settings for the next one; later runs start from slab stairs.
                ConfigSupport.Default.Remove(typeof(T1SingleStraightStairs).FullName);
            }

            Stairs stairs = doc.FilterElements<Stairs>().Single();
            StairsType type = (StairsType)doc.GetElement(stairs.GetTypeId());
            ElementType support = (ElementType)doc.GetElement(type.LeftSideSupportType);
            Assert.NotEqual(stringer.Id, support.Id);
            Assert.StartsWith("梯边梁_TSRA_", support.Name);
            Assert.Equal(beamWidth, Math.Round(support.GetParameterDouble(BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH).ConvertFromAPI(), 6));
            Assert.Equal(0.0, stringer.GetParameterDouble(BuiltInParameter.STAIRS_SUPPORTTYPE_WIDTH));
        }
    }
}
