using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Win.UI;
using ZENTANOR.XTManage.Common.Forms;

namespace Zentanor.Tests.XTManageCommon
{
    public class PagingControlTests
    {
        private static T Field<T>(object control, string name)
        {
            return (T)control.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        [Fact]
        public void PaginationCountsPagesAndStopsAtTheLastOne()
        {
            using (Form host = new Form())
            {
                ZentanorPagination pager = new ZentanorPagination();
                host.Controls.Add(pager);
                host.Show();
                List<int> pages = new List<int>();
                pager.PageChanged += (s, e) => pages.Add(pager.Page);

                pager.TotalRows = 23;
                Assert.Equal(5, pager.TotalPage);
                Field<ZentanorButton>(pager, "btnNextPage").PerformClick();
                Field<ZentanorButton>(pager, "btnLastPage").PerformClick();

                Assert.Equal(new[] { 2, 5 }, pages.ToArray());
                Assert.False(Field<ZentanorButton>(pager, "btnNextPage").Enabled);
            }
        }

        [Fact]
        public void PaginationWithoutAListenerMovesAndASmallerPageSizeOffersTheLaterPages()
        {
            using (Form host = new Form())
            {
                ZentanorPagination pager = new ZentanorPagination();
                host.Controls.Add(pager);
                host.Show();
                Field<ZentanorDropDownList>(pager, "drpPageRows").SelectedIndex = 1;
                pager.TotalRows = 20;
                Field<ZentanorButton>(pager, "btnLastPage").PerformClick();
                Assert.Equal(2, pager.Page);

                // 5 rows a page: page 2 of 4.
                Field<ZentanorDropDownList>(pager, "drpPageRows").SelectedIndex = 0;
                Assert.Equal(new[] { 2, 4 }, new[] { pager.Page, pager.TotalPage });
                Assert.True(Field<ZentanorButton>(pager, "btnNextPage").Enabled);
                Assert.True(Field<ZentanorButton>(pager, "btnLastPage").Enabled);
                Field<ZentanorButton>(pager, "btnNextPage").PerformClick();
                Assert.Equal(3, pager.Page);
            }
        }

        [Fact]
        public void PageableGridShowsOnePageOfRowsNumberedAcrossPages()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            for (int i = 1; i <= 45; i++)
                table.Rows.Add("row" + i);
            using (Form host = new Form())
            {
                ZentanorGridViewPageable grid = new ZentanorGridViewPageable();
                host.Controls.Add(grid);
                host.Show();
                grid.Initialize(new[] { new GridColumnInfo { ColName = "Name", HeaderText = "名称", ColumnType = ColumnTypes.TextBox, Width = 80 } },
                    (s, e) => e.DataSource = table);

                grid.Rebind();
                Assert.Equal(30, grid.OwnerGridView.Rows.Count);
                Assert.Equal("当前第1页，共2页，总共45项  ", grid.PageInfoLable.Text);

                grid.NextButton.PerformClick();
                Assert.Equal(15, grid.OwnerGridView.Rows.Count);
                Assert.Equal(31, grid.OwnerGridView.Rows[0].Cells[0].Value);
                Assert.Equal("row31", grid.OwnerGridView.Rows[0].Cells[1].Value);
            }
        }
    }
}
