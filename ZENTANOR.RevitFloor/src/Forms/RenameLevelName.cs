using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitFloor.Forms
{
    /// <summary>
    /// 楼层重命名: the prefix and postfix that FloorFrom puts around the storey numbers of the
    /// selected rows, or the choice to go back to the default names.
    /// </summary>
    public class RenameLevelName : BaseForm
    {
        private Label lblPrefix;
        private TextBox txtPrefix;
        private Label lblPostfix;
        private TextBox txtPostfix;
        private CheckBox chkDefault;
        private Button btnOK;
        private Button btnCancel;

        public RenameLevelName()
        {
            InitializeComponent();
        }

        /// <summary>前缀</summary>
        public string StrPrefix
        {
            get { return this.txtPrefix.Text.Trim(); }
        }

        /// <summary>后缀</summary>
        public string StrPostfix
        {
            get { return this.txtPostfix.Text.Trim(); }
        }

        /// <summary>恢复默认名称</summary>
        public bool ReformDefault
        {
            get { return this.chkDefault.Checked; }
        }

        private void chkDefault_CheckedChanged(object sender, EventArgs e)
        {
            this.txtPrefix.Enabled = !this.chkDefault.Checked;
            this.txtPostfix.Enabled = !this.chkDefault.Checked;
        }

        private void InitializeComponent()
        {
            this.lblPrefix = new Label();
            this.txtPrefix = new TextBox();
            this.lblPostfix = new Label();
            this.txtPostfix = new TextBox();
            this.chkDefault = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new Point(12, 15);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Text = "前缀";
            this.txtPrefix.Location = new Point(60, 12);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new Size(150, 21);
            this.lblPostfix.AutoSize = true;
            this.lblPostfix.Location = new Point(12, 42);
            this.lblPostfix.Name = "lblPostfix";
            this.lblPostfix.Text = "后缀";
            this.txtPostfix.Location = new Point(60, 39);
            this.txtPostfix.Name = "txtPostfix";
            this.txtPostfix.Size = new Size(150, 21);
            this.chkDefault.AutoSize = true;
            this.chkDefault.Location = new Point(12, 68);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Text = "恢复默认名称";
            this.chkDefault.CheckedChanged += new EventHandler(this.chkDefault_CheckedChanged);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(54, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(135, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(224, 131);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.lblPostfix);
            this.Controls.Add(this.txtPostfix);
            this.Controls.Add(this.chkDefault);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameLevelName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "楼层重命名";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
