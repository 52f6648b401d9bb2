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
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.FenlabexToRevit;
using ZENTANOR.FenlabexToRevit.Slab;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FenlabexToRevit
{
    /// <summary>
    /// Slab rebar: the quantities of the slab rebar table, and the bars the creation commands lay
    /// in the slabs from them.
    /// </summary>
    [Collection("ProjectDeal")]
    public class SlabCommandTests : IDisposable
    {
        public SlabCommandTests()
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

        /// <summary>A bar of slab LB1 on floor 1 along the line (mm), between supports 200 wide.</summary>
        private static void AddSlabRebar(DataTable table, int serialNo, string reinClass, string grade, double x0, double y0, double x1, double y1, double cleanLength)
        {
            DataRow row = table.NewRow();
            row["DefId"] = "R" + serialNo;
            row["FloorRange"] = "1";
            row["SerialNo"] = serialNo;
            row["ReinClass"] = reinClass;
            row["RebarChar"] = grade + "10@200";
            row["ReinDia"] = 10.0;
            row["ReinSpace"] = 200.0;
            row["RebarGrade"] = grade;
            row["RefCount"] = 2;
            row["RefBoard"] = "(LB1)";
            row["StartPoint"] = new XYZ(x0, y0, 0).ConvertToAPI().ToString();
            row["EndPoint"] = new XYZ(x1, y1, 0).ConvertToAPI().ToString();
            row["LayLength"] = cleanLength - 200;
            row["LayCount"] = (int)((cleanLength - 200) / 200) + 1;
            row["CleanLength"] = cleanLength;
            row["LeftHc"] = 200.0;
            row["RightHc"] = 200.0;
            table.Rows.Add(row);
        }

        /// <summary>Slab LB1 (6000 x 4000) on floor 1 with a bottom bar each way, their quantities counted.</summary>
        private static RebarScene SlabScene(string fileName, out Floor floor)
        {
            var scene = new RebarScene(fileName);
            Level level = scene.AddLevel(1, 0, 3000);
            floor = scene.OnFloor(scene.AddFloor(level, 0, 0, 6000, 4000), 1);
            floor.SetElementData(DataEnum.StandardNumber, 1);
            ProjectDeal.DtSlabRebar = ProjTableDef.MakeSlabRebarTb();
            AddSlabRebar(ProjectDeal.DtSlabRebar, 1, "正筋", "C", 0, 2000, 6000, 2000, 5800);
            AddSlabRebar(ProjectDeal.DtSlabRebar, 2, "正筋", "C", 3000, 0, 3000, 4000, 3800);
            var count = new SlabRebar();
            count.SlabProjectCount();
            ProjectDeal.SlabRebarList = count.SlabRebarList;
            return scene;
        }

        /// <summary>The bottom bars become one set of the design's type and spacing, spread across the slab.</summary>
        private static void AssertSlabBars(Document doc)
        {
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(AreaReinforcement)));
            Rebar set = new FilteredElementCollector(doc).OfClass(typeof(Rebar)).Cast<Rebar>().Single();
            Assert.Equal("10HRB400", doc.GetElement(set.GetTypeId()).Name);
            Assert.Equal(200.0.ConvertToAPI(), set.get_Parameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING).AsDouble(), 6);
            Assert.True(set.Quantity > 1);
        }

        [Fact]
        public void SlabRebarCreateLaysTheBarsOfEverySlab()
        {
            Floor floor;
            RebarScene scene = SlabScene("SlabRebarCreate.rvt", out floor);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new SlabRebarCreate(), scene.UIApp, out message));
            AssertSlabBars(scene.Doc);
            Assert.Contains("板算量: 板钢筋生成完成！", TaskDialog.Shown);
        }

        [Fact]
        public void SlabRebarCreatOneLaysTheBarsOfThePickedSlab()
        {
            Floor floor;
            RebarScene scene = SlabScene("SlabRebarCreatOne.rvt", out floor);
            Selection.Answers.Enqueue(floor);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new SlabRebarCreatOne(), scene.UIApp, out message));
            ElementSelect form = HostRun.Shown<ElementSelect>();
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            scene.UIApp.RaiseIdling();
            Assert.True(form.IsDisposed);
            AssertSlabBars(scene.Doc);
        }

        [Fact]
        public void SlabRebarCreateNeedsTheSlabQuantities()
        {
            Floor floor;
            RebarScene scene = SlabScene("SlabRebarCreateNoCount.rvt", out floor);
            ProjectDeal.SlabRebarList = null;

            string message;
            Result result = HostRun.ExecuteAnswering(new SlabRebarCreate(), scene.UIApp, f => false, out message);
            Assert.Equal(Result.Failed, result);
            Assert.Empty(new FilteredElementCollector(scene.Doc).OfClass(typeof(Rebar)));
        }

        [Fact]
        public void SlabProjectCountAnchorsBottomBarsAndBendsTopBars()
        {
            ProjectDeal.ClearData();
            ProjectDeal.DtSlabRebar = ProjTableDef.MakeSlabRebarTb();
            // A bottom HRB400 bar: each end anchors max(5d, 200/2) = 100 into its support.
            AddSlabRebar(ProjectDeal.DtSlabRebar, 1, "正筋", "C", 0, 2000, 6000, 2000, 5800);
            // A bottom HPB300 bar also gets a 6.25d hook at each end.
            AddSlabRebar(ProjectDeal.DtSlabRebar, 2, "正筋", "A", 0, 1000, 6000, 1000, 5800);
            // A top bar: its clear length, bent down 15d at each end.
            AddSlabRebar(ProjectDeal.DtSlabRebar, 3, "负筋", "C", 0, 500, 1500, 500, 1500);

            var count = new SlabRebar();
            count.SlabProjectCount();

            Assert.Equal(new[] { 6000.0, 6125.0, 1800.0 }, count.SlabRebarList.Select(r => r.PerLength));
            DataRow[] rows = ProjectDeal.DtSlabProject.Select("", "SerialNo");
            Assert.Equal(new[] { "HRB400", "HPB300", "HRB400" }, rows.Select(r => (string)r["RebarGrade"]));
            // 29 bars of 6000 in one slab, twice that over the two slabs that use it.
            Assert.Equal(29, (int)rows[0]["RebarCount"]);
            Assert.Equal(174000.0, (double)rows[0]["TotalLength"]);
            Assert.Equal(348000.0, (double)rows[0]["TotalLength2"]);
            Assert.Equal(150.0, (double)rows[2]["LeftVertical"]);
        }

        /// <summary>
        /// What GetSlabData runs for each storey before it fills the side page (a WPF page, so
        /// its Execute needs WPF): the standard slabs of the storey, the bars drawn in each slab
        /// (detail components), and a row of the slab rebar table per bar with its laid length
        /// and count across the slab.
        /// </summary>
        [Fact]
        public void SlabDataReadsTheBarsDrawnInEachStandardSlab()
        {
            var scene = new RebarScene("SlabData.rvt");
            Level level = scene.AddLevel(1, 0, 3000);
            Floor floor = scene.OnFloor(scene.AddFloor(level, 0, 0, 6000, 4000), 1);
            XYZ start = new XYZ(0, 2000, 0).ConvertToAPI();
            XYZ end = new XYZ(6000, 2000, 0).ConvertToAPI();
            FamilySymbol symbol = scene.Doc.AddElement(new FamilySymbol(scene.Doc.AddElement(new Family { Name = "板正筋" })) { Name = "板正筋" });
            FamilyInstance bar = scene.Doc.AddElement(new FamilyInstance(symbol, StructuralType.NonStructural) { Name = "板正筋", Location = new LocationCurve(Line.CreateBound(start, end)) });
            bar.AddParameter("钢筋编号", "1");
            bar.AddParameter("等级", "C");
            bar.AddParameter("直径", "10");
            bar.AddParameter("间距", "200");
            floor.SetElementData(DataEnum.StdBlockNum, 1);
            floor.SetElementData(DataEnum.StandardNumber, 1);
            floor.SetElementData(DataEnum.顺序ID, 1);
            floor.SetElementData<string, string>(DataEnum.有剪力墙钢筋, new Dictionary<string, string> { { start + "|0", end.ToString() } });
            floor.SetElementData<int, string>(DataEnum.板底筋有关联板钢筋, new Dictionary<int, string>());
            DcpDataWrap.InitDcpData();

            var standard = new SlabStandardInfo(ExternalDataWrapper.Current);
            var info = new SlabInfo(ExternalDataWrapper.Current);
            List<Floor> floors = scene.Doc.FilterElements<Floor>().FindAll(f => f.GetDcpLevel().FloorNo == 1);
            DataTable standards = standard.GetStandardDataTable(1, floors);
            DataTable table = ProjTableDef.MakeSlabRebarTb();
            foreach (int key in standard.GetStandardInfo(1, floors).Keys)
            {
                Floor slab = floors.Find(f => f.GetElementData<int>(DataEnum.StandardNumber) == key);
                info.GetDataTable(1, slab, info.GetFloorRebar(slab, 1, new List<Element> { bar }), table, new Dictionary<string, string>());
            }

            Assert.Equal("LB1", standards.Rows.Cast<DataRow>().Single()[1]);
            DataRow row = table.Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 1, "正筋", "C10@200", "(LB1)", 6000.0 },
                new[] { "SerialNo", "ReinClass", "RebarChar", "RefBoard", "CleanLength" }.Select(c => row[c]));
            // Laid across the 6000 span less one spacing: 5800 / 200 + 1 bars.
            Assert.Equal(5800.0, Convert.ToDouble(row["LayLength"]));
            Assert.Equal(30.0, Convert.ToDouble(row["LayCount"]));
        }

        /// <summary>
        /// A bar that other slabs already show (its tag holds their ids), and a stored bar that is
        /// gone: the bar keeps the other ids beside this slab's, and its row names the slabs found.
        /// </summary>
        [Fact]
        public void SlabDataKeepsTheOtherSlabsOfABarAndSkipsABarThatIsGone()
        {
            var scene = new RebarScene("SlabDataTags.rvt");
            Level level = scene.AddLevel(1, 0, 3000);
            Floor floor = scene.OnFloor(scene.AddFloor(level, 0, 0, 6000, 4000), 1);
            XYZ start = new XYZ(0, 2000, 0).ConvertToAPI();
            XYZ end = new XYZ(6000, 2000, 0).ConvertToAPI();
            FamilySymbol symbol = scene.Doc.AddElement(new FamilySymbol(scene.Doc.AddElement(new Family { Name = "板正筋" })) { Name = "板正筋" });
            FamilyInstance bar = scene.Doc.AddElement(new FamilyInstance(symbol, StructuralType.NonStructural) { Name = "板正筋", Location = new LocationCurve(Line.CreateBound(start, end)) });
            bar.AddParameter("钢筋编号", "1");
            bar.AddParameter("等级", "C");
            bar.AddParameter("直径", "10");
            bar.AddParameter("间距", "200");
            bar.SetElementData(DataEnum.在哪个楼层显示, "12");
            floor.SetElementData(DataEnum.顺序ID, 1);
            floor.SetElementData<string, string>(DataEnum.有剪力墙钢筋, new Dictionary<string, string>
            {
                { new XYZ(0, 1000, 0).ConvertToAPI() + "|0", new XYZ(6000, 1000, 0).ConvertToAPI().ToString() },
                { start + "|1", end.ToString() },
            });
            floor.SetElementData<int, string>(DataEnum.板底筋有关联板钢筋, new Dictionary<int, string>());
            DcpDataWrap.InitDcpData();

            var info = new SlabInfo(ExternalDataWrapper.Current);
            List<Element> bars = info.GetFloorRebar(floor, 1, new List<Element> { bar });
            DataTable table = ProjTableDef.MakeSlabRebarTb();
            info.GetDataTable(1, floor, bars, table, new Dictionary<string, string>());

            Assert.Equal(new Element[] { bar }, bars);
            Assert.Equal("12;1", bar.GetElementData<string>(DataEnum.在哪个楼层显示));
            Assert.Equal("(LB1)", table.Rows.Cast<DataRow>().Single()["RefBoard"]);
        }

        /// <summary>
        /// A top bar over the beam on the slab's left edge, where the slab still names the beam
        /// that one replaced: the gone beam is passed over and the bar is laid along the beam.
        /// </summary>
        [Fact]
        public void SlabDataLaysATopBarAlongItsBeamWhenAnotherSupportIsGone()
        {
            var scene = new RebarScene("SlabDataGone.rvt");
            Level level = scene.AddLevel(1, 0, 3000);
            Floor floor = scene.OnFloor(scene.AddFloor(level, 0, 0, 6000, 4000), 1);
            FamilyInstance beam = scene.AddBeam(level, new XYZ(0, 0, 0), new XYZ(0, 4000, 0), 200, 500, "KL1", "1");
            string edge = new XYZ(0, 0, 0).ConvertToAPI() + ";" + new XYZ(0, 4000, 0).ConvertToAPI();
            FamilySymbol symbol = scene.Doc.AddElement(new FamilySymbol(scene.Doc.AddElement(new Family { Name = "板负筋" })) { Name = "板负筋" });
            FamilyInstance bar = scene.Doc.AddElement(new FamilyInstance(symbol, StructuralType.NonStructural) { Name = "板负筋", Location = new LocationCurve(Line.CreateBound(new XYZ(-750, 2000, 0).ConvertToAPI(), new XYZ(750, 2000, 0).ConvertToAPI())) });
            bar.AddParameter("钢筋编号", "1");
            bar.AddParameter("等级", "C");
            bar.AddParameter("直径", "10");
            bar.AddParameter("间距", "200");
            bar.SetElementData(DataEnum.在哪个楼层显示, "1");
            floor.SetElementData(DataEnum.顺序ID, 1);
            floor.SetElementData<int, string>(DataEnum.板底筋有关联板钢筋, new Dictionary<int, string> { { 999, edge }, { int.Parse(beam.GetDcpElementId()), edge } });
            DcpDataWrap.InitDcpData();

            DataTable table = ProjTableDef.MakeSlabRebarTb();
            new SlabInfo(ExternalDataWrapper.Current).GetDataTable(1, floor, new List<Element> { bar }, table, new Dictionary<string, string>());

            DataRow row = table.Rows.Cast<DataRow>().Single();
            Assert.Equal(4000 - 200 / 2 - 200.0, Convert.ToDouble(row["LayLength"]));
            Assert.Equal(19.0, Convert.ToDouble(row["LayCount"]));
        }
    }
}
