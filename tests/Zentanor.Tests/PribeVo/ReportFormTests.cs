using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo.UserForm;
using ZENTANOR.PribeVo.UserForm.Statistics;
using Xunit;

namespace Zentanor.Tests.PribeVo
{
    [Collection("ProjectDeal")]
    public class ReportFormTests
    {
        private static void AddProject(DataTable table, int floor, string grade, double dia, double length, double weight, int count, string remark)
        {
            DataRow row = table.NewRow();
            row["DefId"] = "C1";
            row["StructFloor"] = floor;
            row["SerialNo"] = "KZ1";
            row["Count"] = count;
            row["ClearHigh"] = 2900;
            row["PositionType"] = "中柱";
            row["UpAZNo"] = "";
            row["RebarGrade"] = grade;
            row["RebarDia"] = dia;
            row["TotalLength"] = length;
            row["TotalWeight"] = weight;
            row["Remark"] = remark;
            table.Rows.Add(row);
        }

        private static object Cell(C1FlexGrid grid, int row, string col)
        {
            return grid[row, grid.Cols[col].Index];
        }

        private static void ClickHeader(C1FlexGrid grid, string col)
        {
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Cols[col].Index, 0) });
        }

        [Fact]
        public void SimpleTableSumsByGradeAndDiameterAndSortsOnHeaderClick()
        {
            ProjectDeal.ClearData();
            ProjectDeal.DtColumnProject = ProjTableDef.MakeColumnProjectTb();
            AddProject(ProjectDeal.DtColumnProject, 2, "HRB400", 25, 12000, 46.2, 1, "角筋");
            AddProject(ProjectDeal.DtColumnProject, 2, "HRB400", 25, 6000, 23.1, 1, "");
            AddProject(ProjectDeal.DtColumnProject, 2, "HPB300", 8, 30000, 11.85, 1, "箍筋");
            AddProject(ProjectDeal.DtColumnProject, 2, "HRB400", 20, 9000, 22.23, 1, "");
            AddProject(ProjectDeal.DtColumnProject, 3, "HRB400", 25, 9000, 99, 1, "");

            using (var form = new ColumnSimpleData("C1", "2", "2900", "中柱", ""))
            {
                C1FlexGrid grid = form.Controls.OfType<C1FlexGrid>().Single();
                // Header row, one row per grade and diameter (grade, then diameter order), totals.
                Assert.Equal(5, grid.Rows.Count);
                Assert.Equal(new object[] { "1", "HPB300", 8.0, 30.0, 11.85, "箍筋" },
                    new[] { "Index", "RebarGrade", "RebarDia", "Length", "Weight", "Remark" }.Select(c => Cell(grid, 1, c)));
                Assert.Equal(new object[] { "2", 20.0, 9.0 }, new[] { "Index", "RebarDia", "Length" }.Select(c => Cell(grid, 2, c)));
                Assert.Equal(new object[] { "3", 25.0, 18.0, 3.85, 69.3, "角筋" }, new[] { "Index", "RebarDia", "Length", "PjWeight", "Weight", "Remark" }.Select(c => Cell(grid, 3, c)));
                Assert.Equal(new object[] { "合计", 57.0, 103.38 }, new[] { "Index", "Length", "Weight" }.Select(c => Cell(grid, 4, c)));

                // A click on a header sorts the data rows by that column, ascending first; the totals
                // row stays last, and the next click reverses the order.
                ClickHeader(grid, "Weight");
                List<double> first = Enumerable.Range(1, 3).Select(r => (double)Cell(grid, r, "Weight")).ToList();
                Assert.Equal(new[] { 11.85, 22.23, 69.3 }, first.OrderBy(w => w));
                Assert.True(first.SequenceEqual(first.OrderBy(w => w)) || first.SequenceEqual(first.OrderByDescending(w => w)));
                Assert.Equal(new[] { 11.85, 22.23, 69.3 }, first);
                Assert.Equal("合计", Cell(grid, 4, "Index"));
                ClickHeader(grid, "Weight");
                Assert.Equal(Enumerable.Reverse(first), Enumerable.Range(1, 3).Select(r => (double)Cell(grid, r, "Weight")));
                Assert.Equal("合计", Cell(grid, 4, "Index"));
            }
        }

        [Fact]
        public void WholeBuildingTableGivesOneRowPerFloorWithConcreteAndRebarColumns()
        {
            ProjectDeal.ClearData();
            ProjectDeal.DtColumnProject = ProjTableDef.MakeColumnProjectTb();
            AddProject(ProjectDeal.DtColumnProject, 1, "HRB400", 25, 12000, 46.2, 2, "");
            AddProject(ProjectDeal.DtColumnProject, 1, "HPB300", 8, 20000, 7.9, 2, "");
            AddProject(ProjectDeal.DtColumnProject, 2, "HRB400", 25, 6000, 23.1, 1, "");
            ProjectDeal.DtColumn = ProjTableDef.MakeColumnTb();
            ProjectDeal.DtColumnGeneral = ProjTableDef.MakeColumnGeneralTb();
            foreach (int floor in new[] { 1, 2 })
            {
                DataRow column = ProjectDeal.DtColumn.NewRow();
                column["StructFloor"] = floor;
                column["DataOrder"] = 1;
                column["ConcreteVolume"] = 0.9;
                column["Count"] = 3 - floor;
                ProjectDeal.DtColumn.Rows.Add(column);
                DataRow general = ProjectDeal.DtColumnGeneral.NewRow();
                general["StructFloor"] = floor;
                general["ConcreteGrade"] = "C30";
                ProjectDeal.DtColumnGeneral.Rows.Add(general);
            }

            using (var form = new AllLDataForm())
            {
                TabControl tabs = form.Controls.OfType<TabControl>().Single();
                C1FlexGrid grid = tabs.TabPages[0].Controls.OfType<C1FlexGrid>().Single();
                // Two header rows (grade over diameter), a row per floor, then the totals.
                Assert.Equal(5, grid.Rows.Count);
                Assert.Equal(new[] { "Floor", "C30", "ConcreteVolume", "A8", "C25", "Total" },
                    Enumerable.Range(1, grid.Cols.Count - 1).Select(c => grid.Cols[c].Name));
                Assert.Equal(new object[] { "混凝土量m³", "HPB300", "HRB400" }, new[] { "C30", "A8", "C25" }.Select(c => Cell(grid, 0, c)));
                Assert.Equal(new object[] { "8", "25" }, new[] { "A8", "C25" }.Select(c => Cell(grid, 1, c)));
                Assert.Equal(new object[] { "1", 1.8, 1.8, 40.0, 24.0, 64.0 },
                    new[] { "Floor", "C30", "ConcreteVolume", "A8", "C25", "Total" }.Select(c => Cell(grid, 2, c)));
                Assert.Equal(new object[] { "2", 0.9, 6.0, 6.0 }, new[] { "Floor", "C30", "C25", "Total" }.Select(c => Cell(grid, 3, c)));
                Assert.Equal(new object[] { "合计", 2.7, 40.0, 30.0, 70.0 }, new[] { "Floor", "C30", "A8", "C25", "Total" }.Select(c => Cell(grid, 4, c)));
            }
        }

        [Fact]
        public void BeamRebarDetailMultipliesEachFloorByItsOwnNumberOfSameFloors()
        {
            ProjectDeal.ClearData();
            ProjectDeal.DtBeamGeneral = ProjTableDef.MakeBeamGeneralTb();
            DataRow general = ProjectDeal.DtBeamGeneral.NewRow();
            general["StandardFloor"] = 1;
            general["IsAdd"] = 0;
            general["SameCount"] = 3;
            ProjectDeal.DtBeamGeneral.Rows.Add(general);
            byte[] image;
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                image = stream.ToArray();
            }
            // The same bars on floor 1, which stands for three floors, and on floor 2, which has
            // no beam summary and so stands for itself.
            ProjectDeal.DtBeamProject = ProjTableDef.MakeBeamProjectTb();
            foreach (int floor in new[] { 1, 2 })
            {
                DataRow row = ProjectDeal.DtBeamProject.NewRow();
                row["StandardFloor"] = floor;
                row["IsAdd"] = 0;
                row["SerialNo"] = "KL1";
                row["Count"] = 2;
                row["RebarOrder"] = 1;
                row["RebarGrade"] = "HRB400";
                row["RebarDia"] = 20;
                row["CountImage"] = image;
                row["RebarCount"] = 4;
                row["PerLength"] = 6000;
                row["TotalLength"] = 24000;
                row["TotalWeight"] = 59.2;
                ProjectDeal.DtBeamProject.Rows.Add(row);
            }

            using (var form = new BeamRebarForm())
            {
                C1FlexGrid grid = form.Controls.OfType<C1FlexGrid>().Single();
                Assert.Equal(new object[] { 3, 1 }, new[] { 1, 2 }.Select(r => Cell(grid, r, "SameCount")));
                // 4 bars of 24 m and 59.2 kg, of two beams, on 3 + 1 floors.
                Assert.Equal(new object[] { "合计", 32.0, 192.0, 473.6 },
                    new[] { "StandardFloor", "RebarCount", "TotalLength", "TotalWeight" }.Select(c => Cell(grid, 3, c)));
            }
        }
    }
}
