using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 背楞受力验算：按简支梁均布荷载计算跨中弯矩 M = qL²/8，弯曲应力 σ = M/W，与抗弯强度设计值比较
    /// </summary>
    public class CheckBeilengForm : Form
    {
        private NumericTextBox txtSpan;
        private NumericTextBox txtLoad;
        private NumericTextBox txtW;
        private NumericTextBox txtF;
        private Label lblResult;

        public CheckBeilengForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtSpan = new NumericTextBox { Name = "txtSpan", Text = "900" };
            this.txtLoad = new NumericTextBox { Name = "txtLoad", Text = "20" };
            this.txtW = new NumericTextBox { Name = "txtW", Text = "10000" };
            this.txtF = new NumericTextBox { Name = "txtF", Text = "215" };
            this.lblResult = new Label { Name = "lblResult", AutoSize = true, Location = new System.Drawing.Point(12, 132) };
            string[] captions = { "跨度L(mm)：", "线荷载q(kN/m)：", "截面抵抗矩W(mm³)：", "抗弯强度f(N/mm²)：" };
            TextBox[] boxes = { txtSpan, txtLoad, txtW, txtF };
            for (int i = 0; i < boxes.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], AutoSize = true, Location = new System.Drawing.Point(12, 15 + i * 28) });
                boxes[i].Location = new System.Drawing.Point(150, 12 + i * 28);
                this.Controls.Add(boxes[i]);
            }
            Button btnCheck = new Button { Name = "btnCheck", Text = "验算", Location = new System.Drawing.Point(150, 160) };
            btnCheck.Click += btnCheck_Click;
            Button btnClose = new Button { Name = "btnClose", Text = "关闭", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(230, 160) };
            this.Controls.Add(this.lblResult);
            this.Controls.Add(btnCheck);
            this.Controls.Add(btnClose);
            this.CancelButton = btnClose;
            this.ClientSize = new System.Drawing.Size(320, 195);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "受力验算";
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            double span = txtSpan.GetDouble();
            double load = txtLoad.GetDouble();
            double w = txtW.GetDouble();
            double f = txtF.GetDouble();
            // q 以 kN/m 计即 N/mm，L 以 mm 计，弯矩单位 N·mm
            double moment = load * span * span / 8;
            double stress = moment / w;
            lblResult.Text = string.Format("M={0:0.##}kN·m  σ={1:0.##}N/mm²  {2}", moment / 1e6, stress, stress <= f ? "满足" : "不满足");
        }
    }
}
