using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.TsptToRevit.Column
{
    /// <summary>
    /// 柱详图排布：输入表格的列数与行数；列数改变时行数取放下全部柱所需的行数
    /// </summary>
    public class DetailSheetSet : Form
    {
        private readonly int maxCount;
        private readonly NumericUpDown nudCol = new NumericUpDown { Name = "nudCol", Location = new Point(80, 12), Width = 100, Minimum = 1, Maximum = 1000 };
        private readonly NumericUpDown nudRow = new NumericUpDown { Name = "nudRow", Location = new Point(80, 42), Width = 100, Minimum = 1, Maximum = 1000 };

        public DetailSheetSet(int maxCount)
        {
            this.maxCount = maxCount;
            Text = "柱详图排布";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(196, 110);
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(24, 76), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(108, 76), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "列数：", Location = new Point(12, 15), AutoSize = true }, nudCol,
                new Label { Text = "行数：", Location = new Point(12, 45), AutoSize = true }, nudRow,
                btnOK, btnCancel
            });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            nudCol.ValueChanged += (s, e) => nudRow.Value = RowsFor((int)nudCol.Value);
            nudCol.Value = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(maxCount)));
            nudRow.Value = RowsFor((int)nudCol.Value);
        }

        private int RowsFor(int col)
        {
            return Math.Max(1, (maxCount + col - 1) / col);
        }

        /// <summary> 列数 </summary>
        public int Col
        {
            get { return (int)nudCol.Value; }
        }

        /// <summary> 行数 </summary>
        public int Row
        {
            get { return (int)nudRow.Value; }
        }
    }
}
