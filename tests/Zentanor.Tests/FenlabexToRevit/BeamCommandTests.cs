using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using ZENTANOR.FenlabexToRevit.Beam;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.FenlabexToRevit;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FenlabexToRevit
{
    /// <summary>
    /// Beam rebar: the creation commands lay the counted bars of each beam along it.
    /// </summary>
    [Collection("ProjectDeal")]
    public class BeamCommandTests : IDisposable
    {
        public BeamCommandTests()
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

        /// <summary>A row of the table with every column set, numbers to 0 and text empty.</summary>
        private static DataRow NewRow(DataTable table)
        {
            DataRow row = table.NewRow();
            foreach (DataColumn c in table.Columns) row[c] = c.DataType == typeof(string) ? (object)"" : Convert.ChangeType(0, c.DataType);
            table.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// The beam data GetBeamGeneralInfo and GetBeamData read: floor 1's settings, and beam KL1
        /// (250 x 500, one 6 m span between 500 wide supports) with its notation.
        /// </summary>
        internal static void ReadBeamData()
        {
            ProjectDeal.DtBeamGeneral = ProjTableDef.MakeBeamGeneralTb();
            DataRow general = NewRow(ProjectDeal.DtBeamGeneral);
            general["StandardFloor"] = 1; general["StartFloor"] = 1; general["EndFloor"] = 1; general["SameCount"] = 1;
            general["Kzdj"] = 2; general["ProtectThick"] = 30; general["ConcreteGrade"] = "C35";
            general["MainRebarGrade"] = "HRB335"; general["HoopRebarGrade"] = "HPB300"; general["RebarMaterial"] = "普通钢筋";
            ProjectDeal.DtBeam = ProjTableDef.MakeBeamTb();
            DataRow beam = NewRow(ProjectDeal.DtBeam);
            beam["DefId"] = "B1"; beam["StandardFloor"] = 1; beam["SerialNo"] = "KL1"; beam["ClassType"] = "KL"; beam["Count"] = 1;
            beam["StrideNo"] = 1; beam["Span"] = 6000; beam["Width"] = 250; beam["Height"] = 500;
            beam["UpThroughRebar"] = "2C20"; beam["DownRebar"] = "3C22"; beam["HoopRebar"] = "A8@100/200(2)";
            beam["T1"] = 250; beam["T2"] = 250; beam["T3"] = 250; beam["T4"] = 250; beam["LeftSeatWidth"] = 500; beam["RightSeatWidth"] = 500;
        }

        /// <summary>Beam KL1 on floor 1 of the model, its data read and counted as BeamProjectCount does.</summary>
        private static RebarScene BeamScene(string fileName, out FamilyInstance beam)
        {
            var scene = new RebarScene(fileName);
            Level level = scene.AddLevel(1, 0, 3000);
            beam = scene.AddBeam(level, new XYZ(0, 0, 3000), new XYZ(6000, 0, 3000), 250, 500, "KL1", "1");
            DcpDataWrap.InitDcpData();
            ReadBeamData();
            var count = new BeamRebar();
            HostRun.Answering(f => false, count.BeamProjectCount);
            ProjectDeal.BeamRebarList = count.BeamRebarList;
            return scene;
        }

        private static void AssertBeamBars(Document doc)
        {
            List<Rebar> bars = new FilteredElementCollector(doc).OfClass(typeof(Rebar)).Cast<Rebar>().ToList();
            Assert.Equal(new[] { "20HRB400", "20HRB400", "22HRB400", "22HRB400", "22HRB400" }, bars.Select(b => doc.GetElement(b.GetTypeId()).Name).OrderBy(n => n));
            // Along the beam, inside its width; the through bars at its top, the bottom bars below.
            List<Line> lines = bars.Select(b => (Line)b.GetCenterlineCurves(false, false, false)[0]).ToList();
            Assert.All(lines, l => Assert.True(l.Direction.IsAlmostEqualTo(XYZ.BasisX) && Math.Abs(l.GetEndPoint(0).Y) < 125.0.ConvertToAPI()));
            Func<string, double> z = name => lines.Where((l, i) => doc.GetElement(bars[i].GetTypeId()).Name == name).Max(l => l.GetEndPoint(0).Z);
            Assert.Equal(3000.0.ConvertToAPI(), z("20HRB400"), 6);
            Assert.True(z("22HRB400") < 3000.0.ConvertToAPI() - 400.0.ConvertToAPI());
        }

        /// <summary>
        /// What BeamProjectCount runs before it refreshes the side page (a WPF page, so its
        /// Execute needs WPF): each span's notation counted into bars with their lengths.
        /// </summary>
        [Fact]
        public void BeamProjectCountCountsTheBarsOfEachSpan()
        {
            ProjectDeal.ClearData();
            ReadBeamData();
            var count = new BeamRebar();
            HostRun.Answering(f => false, count.BeamProjectCount);

            Assert.Equal(new[] { "UpThroughRebar 2 20", "DownRebar 3 22", "HoopRebar 19 8", "HoopRebar 16 8" },
                count.BeamRebarList.Select(r => r.RebarType + " " + r.RebarCount + " " + r.RebarDia));
            Assert.Equal(new[] { ZentanorRebarFunType.BeamThroughRebar, ZentanorRebarFunType.BeamDownRebar, ZentanorRebarFunType.BeamHoopRebar, ZentanorRebarFunType.BeamHoopRebar },
                count.BeamRebarList.Select(r => r.RebarFunction).ToArray());
            // The span less the two half supports, plus the anchorage into each support.
            Assert.Equal(6340.0, count.BeamRebarList[0].HorizontalLength);
            Assert.Equal(3, ProjectDeal.DtBeamProject.Rows.Count);
        }

        /// <summary>
        /// BeamRebarCreate and BeamRebarCreateOne run this after their checks, then the shelf and
        /// waist bars (ShelfRebar, whose error path shows a WPF message box, so neither command's
        /// Execute runs without WPF) and the hoops.
        /// </summary>
        [Fact]
        public void BeamRebarManageLaysTheCountedBarsAlongEachBeam()
        {
            FamilyInstance beam;
            RebarScene scene = BeamScene("BeamRebarManage.rvt", out beam);

            var create = new BeamRebarManage(ProjectDeal.BeamRebarList);
            create.CreateBeamThroughRebar();
            create.CreateBeamSeatUpRebar();
            create.CreateBeamDownRebar();
            AssertBeamBars(scene.Doc);
        }

        /// <summary>
        /// KL1's rows also lay the bars of a second KL1 (KL1&amp;2) of another depth: each beam's
        /// bottom bars sit at the same height above its own bottom.
        /// </summary>
        [Fact]
        public void BeamRebarManageLaysEachBeamsBarsByItsOwnSection()
        {
            var scene = new RebarScene("BeamRebarManageSections.rvt");
            Level level = scene.AddLevel(1, 0, 3000);
            FamilyInstance shallow = scene.AddBeam(level, new XYZ(0, 0, 3000), new XYZ(6000, 0, 3000), 250, 500, "KL1", "1");
            FamilyInstance deep = scene.AddBeam(level, new XYZ(0, 5000, 3000), new XYZ(6000, 5000, 3000), 250, 700, "KL1&2", "1");
            DcpDataWrap.InitDcpData();
            ReadBeamData();
            var count = new BeamRebar();
            HostRun.Answering(f => false, count.BeamProjectCount);
            ProjectDeal.BeamRebarList = count.BeamRebarList;

            new BeamRebarManage(ProjectDeal.BeamRebarList).CreateBeamDownRebar();

            List<Rebar> bars = new FilteredElementCollector(scene.Doc).OfClass(typeof(Rebar)).Cast<Rebar>().ToList();
            Func<FamilyInstance, double> aboveBottom = beam => bars.Where(b => b.Host.Id == beam.Id)
                .Min(b => ((Line)b.GetCenterlineCurves(false, false, false)[0]).GetEndPoint(0).Z) - (3000.0 - beam.Symbol.GetParameterDoubleMm("H")).ConvertToAPI();
            Assert.Equal(aboveBottom(shallow), aboveBottom(deep), 6);
        }
    }
}
