using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.DotNetDll.WinForms.Shell;
using Xunit;

namespace Zentanor.Tests.DotNetDll
{
    public class WinFormsTests
    {
        private class DoubledReader : IMEItemDataReader
        {
            public Dictionary<ParameterName, object> GetNamedParams(MultiEditorItem editorItem)
            {
                return new Dictionary<ParameterName, object> { { new ParameterName(editorItem.Label + "x2"), 2 * (double)editorItem.Value } };
            }
        }

        [Fact]
        public void MultiEditorReadsEntriesByLabel()
        {
            var editor = new MultiEditor();
            var check = new MECheckItem("flag", true) { IsParameter = false };
            var doubled = new MEListNumberItem("L", new double[] { 400, 500, 600 }, 2);
            doubled.ExtendInfo.DataReader = new DoubledReader();
            editor.LoadGroupEditorItems(new List<MultiEditorItem[]>
            {
                new MultiEditorItem[] { new MEListNumberItem("B", new double[] { 300, 350 }, 320.0, 300, 350), check },
                new MultiEditorItem[] { doubled, new MENumberItem("H", 20) }
            }, new[] { "a", "b" });

            Assert.Equal(320, editor.GetDouble("B"));
            Assert.Equal(600, editor.GetDouble("L"));
            Assert.True(editor.GetEditorItemT<MECheckItem>("flag").GetValueT<bool>());
            Assert.Null(editor.GetEditorItem("none"));
            Assert.Throws<NotFindLableException>(() => editor.GetDouble("none"));

            var named = new Dictionary<string, object>();
            foreach (var pair in editor.GetNamedParams())
            {
                named.Add(pair.Key.StringName, pair.Value);
            }
            Assert.Equal(new Dictionary<string, object> { { "B", 320.0 }, { "Lx2", 1200.0 }, { "H", 20.0 } }, named);
        }

        [Fact]
        public void MultiEditorReportsChangedEntry()
        {
            var editor = new MultiEditor();
            var number = new MENumberItem("H", 20);
            editor.LoadEditorItems(new MultiEditorItem[] { number, new METextItem("T") }, 120);
            MultiEditorItem changed = null;
            editor.EditorItemValueChanged += (s, e) => changed = e.EditorItem;
            number.Value = 35;
            Assert.Same(number, changed);
            editor.SetEnabled("T", false);
            Assert.False(editor.GetEditorItem("T").Enabled);
        }

        [Fact]
        public void ComboBoxExHoldsBackSelectionEventsWhileLoading()
        {
            var box = new ComboBoxEx();
            box.Items.AddRange(new object[] { "1.5", "2", "x" });
            int raised = 0;
            box.SelectedIndexChanged += (s, e) => raised++;
            box.BeginLoad();
            box.SelectedIndex = 1;
            box.EndLoad();
            Assert.Equal(0, raised);
            box.SelectedIndex = 0;
            Assert.Equal(1, raised);
            Assert.Equal(1.5, box.Value);
            box.AllowFireSelectedIndexChanged = false;
            box.SelectedIndex = 2;
            Assert.Equal(1, raised);
            Assert.Null(box.Value);
        }

        [Fact]
        public void ExtendCellTakesArraysAndShowsValuesOutsideItsList()
        {
            var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewComboBoxColumnExtend { Name = "v", Numeric = true });
            grid.Rows.Add();
            var cell = (DataGridViewComboBoxCellExtend)grid.Rows[0].Cells[0];
            cell.Items.AddRange(new double[] { 100, 200 });
            cell.Items.AddRange((System.Collections.ICollection)new List<object> { "300" });
            Assert.Equal(3, cell.Items.Count);
            Assert.True(cell.Numeric);
            cell.Value = "250";
            Assert.Equal("250", cell.FormattedValue);
            Assert.Equal(200.0, cell.ParseFormattedValue("200", cell.InheritedStyle, null, null));
        }

        [Fact]
        public void PictureBoxOfNoWidthStillPaintsAfterGetGI()
        {
            var box = new PictureBox { Size = new Size(0, 20), Image = new Bitmap(10, 10) };
            Assert.Throws<ArgumentException>(() => DrawOperate.GetGI(box, Color.White));
            box.Size = new Size(20, 20);
            box.DrawToBitmap(new Bitmap(20, 20), new Rectangle(0, 0, 20, 20));
        }

        [Fact]
        public void BrowserHandlerReadsTheNewSelection()
        {
            var browser = new Browser();
            browser.InitBrowser();
            ShellItem read = null;
            browser.SelectedFolderChanged += (s, e) => read = browser.SelectedItem;
            TreeNode computer = browser.Nodes[0].Nodes[1];
            browser.SelectedNode = computer;
            Assert.Same(computer.Tag, read);
        }
    }
}
