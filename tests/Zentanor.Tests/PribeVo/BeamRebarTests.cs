using System;
using System.Data;
using System.Linq;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using Zentanor.Tests.FenlabexToRevit;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.PribeVo
{
    [Collection("ProjectDeal")]
    public class BeamRebarTests
    {
        [Fact]
        public void HangerBarsOfABeamUpTo800DeepRiseAt45Degrees()
        {
            ProjectDeal.ClearData();
            BeamCommandTests.ReadBeamData();
            DataRow beam = ProjectDeal.DtBeam.Rows[0];
            beam["Height"] = 600;
            beam["AddSuspendRebar"] = "2C18";
            beam["LBeamSerialNo"] = "L1";
            var count = new BeamRebar();
            HostRun.Answering(f => false, count.BeamProjectCount);

            RebarData hanger = count.BeamRebarList.Single(r => r.RebarType == "AddSuspendRebar");
            // Two 20d legs and two slopes over 600 - 60 at 45°, 100 across the supported beam
            // (none here), less four bends of 0.43d, kept to the millimetre.
            double slope = 540 / Math.Sin(Math.PI / 4);
            Assert.Equal(Math.Round((20 * 18 + slope) * 2 + 100 - 4 * 0.43 * 18), hanger.PerLength);
        }

        [Fact]
        public void ASpanBeyondAnOverlongSpanKeepsItsBottomBars()
        {
            ProjectDeal.ClearData();
            BeamCommandTests.ReadBeamData();
            DataRow first = ProjectDeal.DtBeam.Rows[0];
            first["Span"] = 3000;
            foreach (int span in new[] { 2, 3 })
            {
                DataRow row = ProjectDeal.DtBeam.NewRow();
                row.ItemArray = first.ItemArray;
                row["StrideNo"] = span;
                row["Span"] = span == 2 ? 9000 : 3000;
                ProjectDeal.DtBeam.Rows.Add(row);
            }
            var count = new BeamRebar();
            HostRun.Answering(f => false, count.BeamProjectCount);

            // The 9 m span does not fit the 9 m stock bar with either neighbour, so each span has
            // its own bottom bars.
            Assert.Equal(new[] { "1-1", "2-2", "3-3" }, count.BeamRebarList.Where(r => r.RebarType == "DownRebar")
                .Select(r => r.StartStrideNo + "-" + r.EndStrideNo));
        }

        [Fact]
        public void ABeamWhoseNotationCannotBeCountedLeavesNoBarsAndIsNamed()
        {
            ProjectDeal.ClearData();
            BeamCommandTests.ReadBeamData();
            // Additional stirrups written without their leg count: read after the through,
            // bottom and stirrup bars are already counted.
            ProjectDeal.DtBeam.Rows[0]["AddHoopRebar"] = "8C10";
            var count = new BeamRebar();
            var shown = new System.Collections.Generic.List<string>();
            HostRun.Answering(f =>
            {
                var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (text != null) shown.Add((string)text.GetValue(f));
                return false;
            }, count.BeamProjectCount);

            Assert.Empty(count.BeamRebarList);
            Assert.Equal(0, ProjectDeal.DtBeamProject.Rows.Count);
            Assert.Contains(shown, text => text.Contains("KL1"));
        }
    }
}
