using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Xunit;
using ZENTANOR.DotNetDll.Office;

namespace Zentanor.Tests.DotNetDll
{
    public class ExcelUtilityTests
    {
        [Fact]
        public void ExportedTableLoadsBackWithItsHeaderAsColumns()
        {
            // As the shortcut-key form exports its keys and imports them again.
            var table = new DataTable();
            table.Columns.Add("Command");
            table.Columns.Add("Key");
            table.Rows.Add("RevitBeam", "BM");
            table.Rows.Add("RevitColumn", "");
            string file = Path.Combine(Path.GetTempPath(), "zentanor-keys-" + Guid.NewGuid().ToString("N") + ".xls");

            Assert.True(ExcelUtility.ExportToExcel(table, file, new Dictionary<int, double> { { 1, 30 } }));
            DataTable back = ExcelUtility.LoadExcel(file);

            Assert.Equal(new[] { "Command", "Key" }, new[] { back.Columns[0].ColumnName, back.Columns[1].ColumnName });
            Assert.Equal(2, back.Rows.Count);
            Assert.Equal("BM", back.Rows[0]["Key"]);
            Assert.Equal("RevitColumn", back.Rows[1]["Command"]);
            Assert.Null(ExcelUtility.LoadExcel(file + ".missing"));
            File.Delete(file);
        }
    }
}
