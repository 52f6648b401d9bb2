using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitFloor.Forms
{
    /// <summary>
    /// 标高标注方向: whether LevelAutoNote puts the level tags at the left (lower) or the right
    /// (upper) end of the element; 右 unless the user picks 左.
    /// </summary>
    public class LevelSignForm : BaseForm
    {
        private RadioButton rdoLeft;
        private RadioButton rdoRight;
        private Button btnOK;

        public LevelTagDir levelTagDir = LevelTagDir.右;

        public LevelSignForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.levelTagDir = this.rdoLeft.Checked ? LevelTagDir.左 : LevelTagDir.右;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.rdoLeft = new RadioButton();
            this.rdoRight = new RadioButton();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.rdoLeft.AutoSize = true;
            this.rdoLeft.Location = new Point(20, 15);
            this.rdoLeft.Name = "rdoLeft";
            this.rdoLeft.Text = "左";
            this.rdoRight.AutoSize = true;
            this.rdoRight.Checked = true;
            this.rdoRight.Location = new Point(90, 15);
            this.rdoRight.Name = "rdoRight";
            this.rdoRight.Text = "右";
            this.btnOK.Location = new Point(45, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(170, 80);
            this.Controls.Add(this.rdoLeft);
            this.Controls.Add(this.rdoRight);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LevelSignForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "标高标注方向";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
