using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolroNex;
using Xunit;

namespace Zentanor.Tests.SolroNex
{
    /// <summary>
    /// Form1 reads and writes Tables.xml one folder above its assembly's folder, so the tests load
    /// SolroNex.exe from a copy in a folder of their own (the project reference is not copied).
    /// </summary>
    public class Form1Tests
    {
        private static readonly string RunDir = Path.Combine(Path.GetTempPath(), "SolroNexTests." + Process.GetCurrentProcess().Id);
        private static readonly string TablesXml = Path.Combine(RunDir, "Tables.xml");
        private static readonly string RepoRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Form1Tests).Assembly.Location), "..", "..", ".."));

        static Form1Tests()
        {
            string exe = Path.Combine(RunDir, "bin", "SolroNex.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(exe));
            File.Copy(Path.Combine(RepoRoot, "out", "SolroNex", "bin", "SolroNex.exe"), exe, true);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) => new AssemblyName(e.Name).Name == "SolroNex" ? Assembly.LoadFrom(exe) : null;
        }

        /// <summary>
        /// Writes the shipped Tables.xml with the given rows as the file the form reads.
        /// </summary>
        private static void WriteTables(string[] tables, params string[][] columns)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(Path.Combine(RepoRoot, "SolroNex", "Tables.xml"), XmlReadMode.ReadSchema);
            foreach (string name in tables) ds.Tables["Tables"].Rows.Add(name);
            foreach (string[] column in columns) ds.Tables["Columns"].Rows.Add(column[0], column[1]);
            ds.WriteXml(TablesXml, XmlWriteMode.WriteSchema);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        private static Form Open()
        {
            Form form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void SelectRow(Form form, string grid, int row)
        {
            DataGridView dgv = Find<DataGridView>(form, grid);
            dgv.CurrentCell = dgv.Rows[row].Cells[0];
            Application.DoEvents();
        }

        [Fact]
        public void TableAndFieldAddedAreSavedAndReadBack()
        {
            WriteTables(new[] { "Beam" });
            Form form = Open();
            Find<Button>(form, "btnTableInsert").PerformClick();
            DataTable tables = (DataTable)Find<DataGridView>(form, "dgvTables").DataSource;
            tables.Rows[0]["TableName"] = "Column";
            Find<TextBox>(form, "txColumnName1").Text = "Width";
            Find<ComboBox>(form, "cboColumnType1").SelectedItem = "double";
            Find<Button>(form, "btnInsertColumn1").PerformClick();
            tables.Rows[0]["Width"] = 0.5;
            form.Close();

            form = Open();
            tables = (DataTable)Find<DataGridView>(form, "dgvTables").DataSource;
            Assert.Equal(new[] { "Column", "Beam" }, tables.Rows.Cast<DataRow>().Select(r => r["TableName"].ToString()));
            Assert.Equal(typeof(double), tables.Columns["Width"].DataType);
            Assert.Equal(0.5, tables.Rows[0]["Width"]);
            form.Close();
        }

        [Fact]
        public void FieldAddedAloneIsSaved()
        {
            WriteTables(new string[0]);
            Form form = Open();
            Find<TextBox>(form, "txColumnName2").Text = "Unit";
            Find<Button>(form, "btnInsertColumn2").PerformClick();
            form.Close();

            DataSet ds = new DataSet();
            ds.ReadXml(TablesXml, XmlReadMode.ReadSchema);
            Assert.NotNull(ds.Tables["Columns"].Columns["Unit"]);
        }

        [Fact]
        public void DeletingTheSelectedRowsDeletesThoseRows()
        {
            WriteTables(new[] { "Beam", "Column", "Wall" }, new[] { "Beam", "b" }, new[] { "Column", "b" }, new[] { "Column", "h" }, new[] { "Wall", "t" });
            Form form = Open();
            // The lower grid shows the rows of the selected table: Column's b and h.
            SelectRow(form, "dgvTables", 1);
            SelectRow(form, "dgvTableParam", 1);
            Find<Button>(form, "btnColumnDelete").PerformClick();
            SelectRow(form, "dgvTables", 2);
            Find<Button>(form, "btnTableDelete").PerformClick();
            form.Close();

            DataSet ds = new DataSet();
            ds.ReadXml(TablesXml, XmlReadMode.ReadSchema);
            Assert.Equal(new[] { "Beam", "Column" }, ds.Tables["Tables"].Rows.Cast<DataRow>().Select(r => r["TableName"].ToString()));
            Assert.Equal(new[] { "Beam b", "Column b" }, ds.Tables["Columns"].Rows.Cast<DataRow>().Select(r => r["TableName"] + " " + r["ColumnName"]));
        }

        [Fact]
        public void DeletingTheSelectedTableOfTheSortedListDeletesThatTable()
        {
            WriteTables(new[] { "Wall", "Beam", "Column" }, new[] { "Wall", "t" }, new[] { "Beam", "b" }, new[] { "Column", "b" });
            Form form = Open();
            // A click on the header sorts the upper grid: Beam, Column, Wall.
            DataGridView grid = Find<DataGridView>(form, "dgvTables");
            grid.Sort(grid.Columns[0], ListSortDirection.Ascending);
            SelectRow(form, "dgvTables", 1);
            SelectRow(form, "dgvTables", 0);
            Assert.Equal("TableName = 'Beam'", ((DataView)Find<DataGridView>(form, "dgvTableParam").DataSource).RowFilter);
            Find<Button>(form, "btnTableDelete").PerformClick();
            form.Close();

            DataSet ds = new DataSet();
            ds.ReadXml(TablesXml, XmlReadMode.ReadSchema);
            Assert.Equal(new[] { "Wall", "Column" }, ds.Tables["Tables"].Rows.Cast<DataRow>().Select(r => r["TableName"].ToString()));
            Assert.Equal(new[] { "Wall t", "Column b" }, ds.Tables["Columns"].Rows.Cast<DataRow>().Select(r => r["TableName"] + " " + r["ColumnName"]));
        }

        [Fact]
        public void InsertedFieldRowBelongsToTheSelectedTable()
        {
            WriteTables(new[] { "Beam", "Column" }, new[] { "Beam", "b" }, new[] { "Column", "b" });
            Form form = Open();
            SelectRow(form, "dgvTables", 1);
            Find<Button>(form, "btnColumnInsert").PerformClick();
            // Entering the new row and leaving it ends its edit; it stays in the lower grid.
            SelectRow(form, "dgvTableParam", 1);
            SelectRow(form, "dgvTableParam", 0);
            Assert.Equal(2, ((DataView)Find<DataGridView>(form, "dgvTableParam").DataSource).Count);
            form.Close();

            DataSet ds = new DataSet();
            ds.ReadXml(TablesXml, XmlReadMode.ReadSchema);
            Assert.Equal(new[] { "Beam b", "Column b", "Column " }, ds.Tables["Columns"].Rows.Cast<DataRow>().Select(r => r["TableName"] + " " + r["ColumnName"]));
        }

        [Fact]
        public void FieldWithEmptyNameGetsTheTablesDefaultName()
        {
            WriteTables(new[] { "Beam" });
            Form form = Open();
            Find<TextBox>(form, "txColumnName2").Text = "  ";
            Find<ComboBox>(form, "cboColumnType2").SelectedItem = "int";
            Find<Button>(form, "btnInsertColumn2").PerformClick();
            DataTable columns = ((DataView)Find<DataGridView>(form, "dgvTableParam").DataSource).Table;
            Assert.Equal(typeof(int), columns.Columns["Column1"].DataType);
            form.Close();
        }
    }
}
