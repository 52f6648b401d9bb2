using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENTANOR.EvlaTo;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FenlabexToRevit.Beam;
using ZENTANOR.FenlabexToRevit.Column;
using ZENTANOR.FenlabexToRevit.Slab;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FenlabexToRevit
{
    /// <summary>
    /// What the general info and beam data commands read before they fill the side page (a WPF
    /// page, so their Execute needs WPF): the storeys of the imported model, and the beam marks of
    /// a standard floor.
    /// </summary>
    [Collection("ProjectDeal")]
    public class GeneralInfoTests
    {
        [Fact]
        public void GeneralInfoGivesARowPerStoreyAboveTheBase()
        {
            var scene = new RebarScene("GeneralInfo.rvt");
            scene.AddLevel(0, -1500, 1500);
            scene.AddLevel(2, 3600, 3300);
            scene.AddLevel(1, 0, 3600);
            Assert.True(DcpDataWrap.InitDcpData());

            BeamGeneralInfo.GetBeamGeneralData();
            SlabGeneralInfo.GetSlabGeneralData();
            HostRun.Answering(f => false, DealColumnsData.GetColumnGeneralData);

            Assert.Equal(new[] { 1, 2 }, ProjectDeal.DtBeamGeneral.Rows.Cast<DataRow>().Select(r => (int)r["StandardFloor"]));
            Assert.Equal("2F梁施工图", ProjectDeal.DtBeamGeneral.Rows[1]["PaperName"]);
            Assert.Equal(new[] { 1, 2 }, ProjectDeal.DtSlabGeneral.Rows.Cast<DataRow>().Select(r => (int)r["StructFloor"]));
            Assert.Equal(new[] { "1 底层 3600", "2 屋面层 3300" }, ProjectDeal.DtColumnGeneral.Select("", "StructFloor").Select(r => r["StructFloor"] + " " + r["FloorType"] + " " + r["FloorHigh"]));
        }

        [Fact]
        public void StandardFloorBeamsAreOrderedByTheirMarkNumber()
        {
            var scene = new RebarScene("BeamMarks.rvt");
            scene.Doc.ProjectInformation.SetElementData<IList<string>>(DataEnum.标准层梁三日版信息, new List<string>
            {
                "a;KL12;1;[1];", "a;KL2;3;[1];", "a;L1;2;[1];", "a;KL1;2;[2];",
            });

            IDictionary<string, int> marks = new BeamStandardInfo(ExternalDataWrapper.Current).GetStandardInfo(1);

            Assert.Equal(new[] { "KL2", "KL12", "L1" }, marks.Keys);
            Assert.Equal(new[] { 3, 1, 2 }, marks.Values);
        }

        [Fact]
        public void StandardFloorBeamsKeepMarksWithADashOrNoNumber()
        {
            var scene = new RebarScene("BeamMarksOdd.rvt");
            scene.Doc.ProjectInformation.SetElementData<IList<string>>(DataEnum.标准层梁三日版信息, new List<string>
            {
                "a;KL2;3;[1];", "a;KL-3;1;[1];", "a;XL;2;[1];", "a;L1a;4;[1];",
            });

            IDictionary<string, int> marks = new BeamStandardInfo(ExternalDataWrapper.Current).GetStandardInfo(1);

            Assert.Equal(new[] { "KL2", "KL-3", "L1a", "XL" }, marks.Keys);
            Assert.Equal(new[] { 3, 1, 4, 2 }, marks.Values);
        }
    }
}
