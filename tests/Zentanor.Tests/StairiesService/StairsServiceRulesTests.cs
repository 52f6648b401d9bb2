using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Service;
using Zentanor.Tests.Stairies;
using Xunit;

namespace Zentanor.Tests.StairiesService
{
    public class StairsServiceRulesTests
    {
        [Fact]
        public void FloorTreadConfigsTakeTheHighestStoreyNotAboveTheHeight()
        {
            int floorHeight;
            StairsConfigParams.StepWidthConfigItem[] steps;

            Assert.True(StairsConfigParams.GetFloorTreadConfigs(3050, out floorHeight, out steps));
            Assert.Equal(3000, floorHeight);
            Assert.Equal(new[] { 16, 17, 18, 19, 20, 21 }, steps.Select(s => s.Step));
            Assert.Equal(new[] { 240, 250 }, steps[0].Widths);

            // Below the lowest storey of the table every count from 3 to 18 is offered.
            Assert.True(StairsConfigParams.GetFloorTreadConfigs(2500, out floorHeight, out steps));
            Assert.Equal(2500, floorHeight);
            Assert.Equal(Enumerable.Range(3, 16), steps.Select(s => s.Step));
        }

        [Fact]
        public void SingleRunComputeSharesHeightAndSpanOverRisersAndTreads()
        {
            var compute = new SingleRunCompute(0, 3000, 5700, 1200, 20);
            Assert.True(compute.Compute());
            Assert.Equal(150, compute.MaxRiserHeight);
            Assert.Equal(300, compute.MinTreadDepth);

            var upsideDown = new SingleRunCompute(3000, 0, 5700, 1200, 20);
            Assert.False(upsideDown.Compute());
            Assert.Equal("顶部高度不能小于底部高度", upsideDown.ErrorMassage);
        }

        /// <summary>
        /// Stairs between the two levels of the stair project, of the given risers and tread 300,
        /// laid out by a standard configuration of one landing.
        /// </summary>
        private static StairsRun[] BuildSwitchback(int risers, bool equalizeRuns, double? landingBeamWidth)
        {
            UIApplication uiapp = StairsProject.Open("Switchback.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            var levels = doc.FilterElements<Level>();
            doc.FilterElements<StairsType>().Single().MinTreadDepth = 300.0.ConvertToAPI();
            using (var scope = new StairsEditScope(doc, "switchback"))
            {
                var stairs = (Stairs)doc.GetElement(scope.Start(levels[0].Id, levels[1].Id));
                stairs.DesiredRisersNumber = risers;
                var config = new StairsStandardConfiguration(stairs, StairTypeOptions.SlabStairs, levels[0], Transform.Identity);
                config.SetNumberOfLandings(1);
                config.SetLandingBeam(landingBeamWidth, landingBeamWidth);
                config.RunWidth = 1200.0.ConvertToAPI();
                config.LandingLengths = new[] { 1500.0.ConvertToAPI() };
                config.EqualizeRuns = equalizeRuns;
                config.Initialize();
                config.Create(doc, stairs.Id);
                scope.Commit();
                return doc.GetElementsT<StairsRun>(stairs.GetStairsRuns()).ToArray();
            }
        }

        [Fact]
        public void StandardRunsShareTheRisersAndTheLastTakesTheRest()
        {
            Assert.Equal(new[] { 8, 9 }, BuildSwitchback(17, false, null).Select(r => r.ActualRisersNumber));
            Assert.Equal(new[] { 9, 9 }, BuildSwitchback(17, true, null).Select(r => r.ActualRisersNumber));
        }

        [Fact]
        public void SlabStairsWithoutLandingBeamEndTheLastRunWithARiser()
        {
            // Without a beam the last run has one tread fewer than risers: 8 treads of 300.
            Line withoutBeam = (Line)BuildSwitchback(18, false, null)[1].GetStairsPath().Single();
            Assert.Equal(2400, System.Math.Round(withoutBeam.Length.ConvertFromAPI(), 6));
            Line withBeam = (Line)BuildSwitchback(18, false, 250).Last().GetStairsPath().Single();
            Assert.Equal(2700, System.Math.Round(withBeam.Length.ConvertFromAPI(), 6));
        }

        [Fact]
        public void RectangleLandingCoversBothEdgesAndReachesItsLength()
        {
            // Two run edges side by side (a switchback) give a landing 1500 deep beyond them.
            var switchback = new StairsRectangleStraightLanding(
                Line.CreateBound(new XYZ(0, 10, 0), new XYZ(4, 10, 0)), Line.CreateBound(new XYZ(5, 10, 0), new XYZ(9, 10, 0)),
                XYZ.BasisY, 1.5, 0, 5);
            Assert.Equal(new[] { "0,10", "0,15", "9,10", "9,15" }, Corners(switchback));

            // Two edges one after the other (a straight flight) give the landing between them.
            var straight = new StairsRectangleStraightLanding(
                Line.CreateBound(new XYZ(0, 10, 0), new XYZ(4, 10, 0)), Line.CreateBound(new XYZ(0, 13, 0), new XYZ(4, 13, 0)),
                XYZ.BasisY, 1.5, 0, 3);
            Assert.Equal(new[] { "0,10", "0,13", "4,10", "4,13" }, Corners(straight));
        }

        private static string[] Corners(IStairsLanding landing)
        {
            return landing.GetLandingBoundary().Select(c => c.GetEndPoint(0)).Select(p => System.Math.Round(p.X, 6) + "," + System.Math.Round(p.Y, 6))
                .OrderBy(s => s).ToArray();
        }
    }
}
