using System;
using System.Linq;
using System.Windows.Forms;

namespace ZENTANOR.FormworkBuild.StreamDesign
{
    /// <summary>
    /// 流水段设计：每行一个流水段名称；确定后 sSave 为新的设计，取消时保留原设计
    /// </summary>
    public class Design : Form
    {
        private TextBox txtSegments;

        /// <summary>
        /// 设计结果
        /// </summary>
        public SchemeDataSave sSave = SchemeDataSave.SData;

        public Design()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtSegments = new TextBox { Name = "txtSegments", Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new System.Drawing.Point(12, 32), Size = new System.Drawing.Size(260, 160) };
            if (sSave != null)
            {
                this.txtSegments.Lines = sSave.streamSegment.ToArray();
            }
            Button btnConfirm = new Button { Name = "btnConfirm", Text = "确定", Location = new System.Drawing.Point(116, 200) };
            Button btnCancle = new Button { Name = "btnCancle", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(197, 200) };
            btnConfirm.Click += btnConfirm_Click;
            this.Controls.Add(new Label { Text = "流水段（每行一段）：", AutoSize = true, Location = new System.Drawing.Point(12, 12) });
            this.Controls.AddRange(new Control[] { txtSegments, btnConfirm, btnCancle });
            this.CancelButton = btnCancle;
            this.ClientSize = new System.Drawing.Size(284, 234);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "流水段设计";
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            SchemeDataSave save = new SchemeDataSave();
            save.streamSegment = txtSegments.Lines.Select(l => l.Trim()).Where(l => l != "").Distinct().ToList();
            sSave = save;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
