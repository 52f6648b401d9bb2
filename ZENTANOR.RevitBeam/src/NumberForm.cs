using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.RevitBeam
{
    /// <summary>
    /// 组合截面过梁的梁个数
    /// </summary>
    public class NumberForm : Form
    {
        private Label lblCount;
        private NumericUpDown numCount;
        private Button btnOK;
        private Button btnCancel;

        public NumberForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 梁个数
        /// </summary>
        public int BeamCount
        {
            get { return (int)numCount.Value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblCount = new Label { AutoSize = true, Location = new Point(12, 15), Name = "lblCount", Text = "梁个数" };
            this.numCount = new NumericUpDown { Location = new Point(70, 12), Name = "numCount", Size = new Size(80, 21), Minimum = 1, Maximum = 10, Value = 2 };
            this.btnOK = new Button { Location = new Point(12, 44), Name = "btnOK", Size = new Size(65, 23), Text = "确定" };
            this.btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(85, 44), Name = "btnCancel", Size = new Size(65, 23), Text = "取消" };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.SuspendLayout();
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(164, 78);
            this.Controls.AddRange(new Control[] { lblCount, numCount, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "NumberForm";
            this.Text = "梁个数";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
