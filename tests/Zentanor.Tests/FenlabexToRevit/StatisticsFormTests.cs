using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using ZENTANOR.PribeVo.UserForm.Statistics;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FenlabexToRevit
{
    /// <summary>
    /// The reports of the side page's menus (the page is WPF; the reports are WinForms on the
    /// quantity tables): one row per member, floor or grade and diameter, and the totals row.
    /// </summary>
    [Collection("ProjectDeal")]
    public class StatisticsFormTests
    {
        /// <summary>The cells of a grid row in the named columns.</summary>
        private static object[] Row(C1FlexGrid grid, int row, params string[] cols)
        {
            return cols.Select(c => grid[row, grid.Cols[c].Index]).ToArray();
        }

        /// <summary>The form's grids, the length tab's first where there are tabs.</summary>
        private static List<C1FlexGrid> Grids(Control control)
        {
            var grids = new List<C1FlexGrid>();
            foreach (Control child in control.Controls)
            {
                if (child is C1FlexGrid) grids.Add((C1FlexGrid)child);
                grids.AddRange(Grids(child));
            }
            return grids;
        }

        private static void Report(Func<Form> open, Action<List<C1FlexGrid>> check)
        {
            Form form = null;
            HostRun.Answering(f => false, () => form = open());
            using (form)
            {
                check(Grids(form));
            }
        }

        private static void AddColumnProject(DataTable table, int floor, string grade, double dia, int rebarCount, double length, double weight, int count)
        {
            DataRow row = table.NewRow();
            row["DefId"] = "C" + floor;
            row["StructFloor"] = floor;
            row["SerialNo"] = "KZ-1";
            row["Count"] = count;
            row["ClearHigh"] = 2900;
            row["PositionType"] = "中柱";
            row["UpAZNo"] = "";
            row["RebarOrder"] = table.Rows.Count + 1;
            row["RebarGrade"] = grade;
            row["RebarDia"] = dia;
            row["CountImage"] = ComMethod.ImageToByte(CommonBusData.BuildRebarImage(length / rebarCount, 0, 0));
            row["RebarCount"] = rebarCount;
            row["PerLength"] = length / rebarCount;
            row["TotalLength"] = length;
            row["TotalWeight"] = weight;
            row["RebarDivision"] = "纵筋";
            row["Remark"] = "";
            table.Rows.Add(row);
        }

        [Fact]
        public void ColumnReportsSumTheFloorsAndTheSameNumberedColumns()
        {
            ProjectDeal.ClearData();
            ProjectDeal.DtColumnProject = ProjTableDef.MakeColumnProjectTb();
            // KZ-1 stands for two columns on floor 1 and one on floor 2.
            AddColumnProject(ProjectDeal.DtColumnProject, 1, "HRB400", 25, 4, 12000, 46.2, 2);
            AddColumnProject(ProjectDeal.DtColumnProject, 1, "HPB300", 8, 20, 20000, 7.9, 2);
            AddColumnProject(ProjectDeal.DtColumnProject, 2, "HRB400", 25, 4, 6000, 23.1, 1);
            ProjectDeal.DtColumn = ProjTableDef.MakeColumnTb();
            ProjectDeal.DtColumnGeneral = ProjTableDef.MakeColumnGeneralTb();
            foreach (int floor in new[] { 1, 2 })
            {
                DataRow column = ProjectDeal.DtColumn.NewRow();
                column["StructFloor"] = floor;
                column["SerialNo"] = "KZ-1";
                column["ClassType"] = "框架柱";
                column["B"] = 500.0;
                column["H"] = 600.0;
                column["DataOrder"] = 1;
                column["ConcreteVolume"] = 0.9;
                column["Count"] = 3 - floor;
                ProjectDeal.DtColumn.Rows.Add(column);
                DataRow general = ProjectDeal.DtColumnGeneral.NewRow();
                general["StructFloor"] = floor;
                general["ConcreteGrade"] = "C30";
                ProjectDeal.DtColumnGeneral.Rows.Add(general);
            }

            // Per member, the sums count the two columns KZ-1 stands for.
            Report(() => new ColumnDataForm("C1", "1", "2900", "中柱", "", "KZ-1"), grids =>
                Assert.Equal(new object[] { "合计", 48.0, 64.0 }, Row(grids.Single(), 3, "StandardFloor", "RebarCount", "TotalLength")));
            // Floor 1 per column number: lengths (m) times the two columns, by grade and diameter.
            Report(() => new ColumnCDataForm(1), grids =>
            {
                Assert.Equal(new object[] { "1", "KZ-1", 2, 1.8, 40.0, 24.0, 64.0 }, Row(grids[0], 2, "StandardFloor", "SerialNo", "SerialCount", "TotalConcreteVolume", "A8", "C25", "TotalLength"));
                Assert.Equal(new object[] { 15.8, 92.4, 108.2 }, Row(grids[1], 2, "A8", "C25", "TotalLength"));
            });
            Report(() => new ColumnLDataForm(), grids =>
            {
                Assert.Equal(new object[] { "2", 0.9, 6.0, 6.0 }, Row(grids[0], 3, "Floor", "ConcreteVolume", "C25", "Total"));
                Assert.Equal(new object[] { "合计", 2.7, 40.0, 30.0, 70.0 }, Row(grids[0], 4, "Floor", "ConcreteVolume", "A8", "C25", "Total"));
            });
            Report(() => new ColumnSimpleCData(1), grids => Assert.Equal(new object[] { "合计", 64.0, 108.2 }, Row(grids.Single(), 3, "Index", "Length", "Weight")));
            Report(() => new ColumnSimpleLData(), grids => Assert.Equal(new object[] { "合计", 70.0, 131.3 }, Row(grids.Single(), 3, "Index", "Length", "Weight")));
            Report(() => new ColumnConcreteForm(1), grids =>
                Assert.Equal(new object[] { "KZ-1", "C30", 500.0, 1.8 }, Row(grids.Single(), 1, "SerialNo", "ConcreteGrade", "Width", "AllConcreteVolume")));
            Report(() => new ColumnRebarDetailForm(), grids => Assert.Equal(5, grids.Single().Rows.Count));
            Report(() => new AllSimpleLDataForm(), grids => Assert.Equal(new object[] { "合计", 70.0, 131.3 }, Row(grids.Single(), 3, "Index", "Length", "Weight")));
        }

        [Fact]
        public void BeamReportsSumTheSpansAndCountTheJointsByDiameter()
        {
            ProjectDeal.ClearData();
            // Bars longer than 3 m get joints, sleeves here.
            ProjectDeal.AddSysParameter("BFixedLen", "定长尺寸", "3");
            ProjectDeal.AddSysParameter("BLinkType", "接头类型", "套筒连接");
            BeamCommandTests.ReadBeamData();
            HostRun.Answering(f => false, new BeamRebar().BeamProjectCount);

            Report(() => { var form = new BeamDataForm { StandardFloor = 1, IsAdd = 0, SerialNo = "KL1" }; form.SetReportData(); return form; }, grids =>
                Assert.Equal(new object[] { "合计", 40.0, 84.51 }, Row(grids.Single(), 4, "StandardFloor", "RebarCount", "TotalLength")));
            Report(() => { var form = new BeamCDataForm(); form.SetData(1, 0); return form; }, grids =>
                Assert.Equal(new object[] { "KL1", 1, 49.63, 13.88, 21.0, 84.51 }, Row(grids[0], 2, "SerialNo", "StrideCount", "A8", "C20", "C22", "TotalLength")));
            Report(() => new BeamLDataFrom(), grids => Assert.Equal(new object[] { "1", 84.51 }, Row(grids[0], 2, "Floor", "Total")));
            Report(() => new BeamSimpleData(1, "KL1", 0), grids => Assert.Equal(new object[] { "合计", 84.51 }, Row(grids.Single(), 4, "Index", "Length")));
            Report(() => new BeamSimpleCData(1, 0), grids => Assert.Equal(new object[] { "HRB400", 22.0, 21.0 }, Row(grids.Single(), 3, "RebarGrade", "RebarDia", "Length")));
            Report(() => new BeamSimpleLData(), grids => Assert.Equal(new object[] { "合计", 84.51 }, Row(grids.Single(), 4, "Index", "Length")));
            Report(() => new BeamConcreteForm(1, 0), grids => Assert.Equal(new object[] { "KL1", "C35", 250.0, 500.0 }, Row(grids.Single(), 1, "SerialNo", "ConcreteGrade", "Width", "Height")));
            // A row per counted bar and the totals, under the header row.
            Report(() => new BeamRebarForm(), grids => Assert.Equal(5, grids.Single().Rows.Count));
            // Two joints in each of the 2 top bars, the 3 bottom bars and the 35 hoops.
            Report(() => new BLinkForm(1, 0), grids =>
            {
                Assert.Equal(new object[] { 20.0, 4, 4 }, Row(grids[0], 1, "RebarDia", "sleeve", "SubTotal"));
                Assert.Equal(new object[] { "合计", 80.0 }, Row(grids[0], 4, "Index", "sleeve"));
                Assert.Equal(new object[] { 20.0, 4144 }, Row(grids[1], 1, "RebarDia", "sleeve"));
            });
            Report(() => new AllBLinkForm(), grids => Assert.Equal(new object[] { "合计", 80.0 }, Row(grids[0], 4, "Index", "sleeve")));
        }
    }
}
